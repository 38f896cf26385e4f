/*
 * Shows focusPanel while the application is out of focus and hides it on return. If portraitPanel
 * is assigned, it is turned off and back on in step with that.
 */
using UnityEngine;

public class LostFocus : MonoBehaviour {

    public GameObject focusPanel;
    public GameObject portraitPanel;

    void OnApplicationFocus(bool focusStatus)
    {
            if (!focusStatus)
            {
                focusPanel.SetActive(true);
                if(portraitPanel != null)
                {
                    portraitPanel.SetActive(false);
                }
            }
            else
            {
                focusPanel.SetActive(false);

                if (portraitPanel != null)
                {
                    portraitPanel.SetActive(true);
                }
            }
    }
}
