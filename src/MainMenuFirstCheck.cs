/*
 * Marks which menu entry starts selected, using indices stored on Common that Start resets to the
 * first entry.
 */
using UnityEngine;

public class MainMenuFirstCheck : MonoBehaviour {

	public UIKeyNavigation[] menuList;
	public UIKeyNavigation[] menuUpgradeList;

    void Start()
    {
        Common.GameMenuFirstCheck = 0;
		Common.GameUpgradeMenuFirstCheck = 0;
    }

	public void FirstMenuCheck() {

		// Every flag is cleared first so that exactly one entry starts selected.
		// Common.GameMenuFirstCheck must be a valid index into menuList.
		for (int i = 0; i < menuList.Length; i++) {

			menuList[i].startsSelected = false;
		}

		menuList[Common.GameMenuFirstCheck].startsSelected = true;
	}

	public void FirstUpgradeMenuCheck() {
		
		for (int i = 0; i < menuUpgradeList.Length; i++) {
			
			menuUpgradeList[i].startsSelected = false;
		}
		
		menuUpgradeList[Common.GameUpgradeMenuFirstCheck].startsSelected = true;
	}
}
