/*
 * Resets NGUI tweeners to their starting state every time the object is enabled, when resetOnAwake
 * is on. The reset covers the tweeners on this object, or, with includeChildren, those on all
 * descendants, inactive ones included. Each tweener's object is activated and the tweener
 * restarted.
 */
using UnityEngine;

public class UIAniReset : MonoBehaviour 
{
	public bool resetOnAwake = true;
	public bool includeChildren = true;

	void OnEnable()
    {
        if (resetOnAwake)
        {
            ResetAni();
        }
    }

    public void ResetAni() 
	{
		if (includeChildren)
        {
			// Passing true includes inactive children, which are activated below so that their
			// tweens can run.
			UITweener[] tweens = GetComponentsInChildren<UITweener>(true);
			foreach (UITweener tween in tweens)
            {
                tween.gameObject.SetActive(true);
                tween.ResetToBeginning();
                tween.enabled = true;
            }
		}
		else
        {
			UITweener[] tweens = GetComponents<UITweener>();
			foreach (UITweener tween in tweens)
            {
                tween.gameObject.SetActive(true);
                tween.ResetToBeginning();
                tween.enabled = true;
            }
		}
	}
}
