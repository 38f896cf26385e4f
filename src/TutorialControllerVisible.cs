/*
 * Shows tutorial images only in game modes 1, 2 and 3 and three fixed larger mode numbers, and
 * deactivates itself in any other mode. Mode 3 and 1234568 show only the third image and stop
 * there. Other modes cycle: each page shows for 6 s, then ChangeTutorialImage fades it out and
 * moves to the next page, wrapping to 0, and 0.5 s later ViewTutorialImage shows that page and
 * schedules the next change.
 */
using UnityEngine;

public class TutorialControllerVisible : MonoBehaviour
{
    public int stageNumber;

	public GameObject[] TutorialList;

	int page;

	// Use this for initialization
	void Start () {

        if(Common.gameMode == 1 || Common.gameMode == 2 || Common.gameMode == 3 || Common.gameMode == 1234566 || Common.gameMode == 1234567 || Common.gameMode == 1234568)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }

		page = 0;

        if(Common.gameMode == 3 || Common.gameMode == 1234568)
        {
            ViewTutorialImageOnlyStage3();
        }
        else
        {
            ViewTutorialImage();
        }
			
	}

	void ViewTutorialImage()
    {
		for(int i = 0; i < TutorialList.Length; i++)
        {
			TutorialList[i].SetActive(false);
			// Every entry needs a TweenAlpha; all are hidden and their forward fade is started
			// before the current page is shown.
			TutorialList[i].GetComponent<TweenAlpha>().PlayForward();
        }
		// Needs a non-empty list, since page starts at 0.
		TutorialList[page].SetActive(true);

        Invoke("ChangeTutorialImage", 6.0f);

	}

    void ViewTutorialImageOnlyStage3()
    {
        for (int i = 0; i < TutorialList.Length; i++)
        {
            TutorialList[i].SetActive(false);
            TutorialList[i].GetComponent<TweenAlpha>().PlayForward();
        }
        // Needs at least three entries; no rotation is scheduled on this path.
        TutorialList[2].SetActive(true);
    }

    void ChangeTutorialImage()
    {
        TutorialList[page].GetComponent<TweenAlpha>().PlayReverse();

        // With three images the order is 0, 1, 2, 0 and so on, about 6.5 s per page.
        if(page < TutorialList.Length - 1)
        {
            page++;
        }
        else
        {
            page = 0;
        }

        Invoke("ViewTutorialImage", 0.5f);
    }
}
