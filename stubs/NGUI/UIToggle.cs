// Stand-in for NGUI's UIToggle: a check box / radio button. Keeps its checked state, shows or hides
// its check mark and unchecks the other toggles of its group. UIToggle.current is the toggle whose
// change handler runs (the scripts' handlers read UIToggle.current.value).
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	// The toggle whose change handlers are running; null otherwise.
	public static UIToggle current;

	// Every toggle made, for the radio groups.
	static readonly List<UIToggle> all = new List<UIToggle>();

	static UIToggle()
	{
		Engine.OnReset += () => { current = null; all.Clear(); };
	}

	public UIToggle()
	{
		all.RemoveAll(t => t == null);
		all.Add(this);
	}

	// Radio group: among the toggles with the same non-zero group, at most one is checked.
	public int group;
	// The check mark, shown while checked.
	public UIWidget activeSprite;

	bool mValue;

	// Checked state. Setting it updates the check mark and the group; the handlers are the host's to run.
	public bool value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if (activeSprite != null) activeSprite.alpha = value ? 1f : 0f;
			if (value && group != 0)
				foreach (UIToggle other in all.ToArray())
					if (other != this && other != null && other.group == group && other.mValue) other.value = false;
		}
	}
}
