/*
 * Shows one stage background at a time. Every entry in all four lists is hidden first. Then only
 * the entry at stageBgID in the list for battleType 1, 3, 4 or 9 is shown.
 */
using UnityEngine;

public class BGList : MonoBehaviour {
	public GameObject[] Stage1BBGList;
	public GameObject[] Stage3BBGList;
	public GameObject[] Stage4BBGList;
	public GameObject[] Stage9BBGList;

	/// <summary>
	/// Any other battleType leaves every background hidden. stageBgID must be below the chosen
	/// list's Length, or the indexing throws IndexOutOfRangeException.
	/// </summary>
	public void StageBgSelect(int battleType, int stageBgID) {
		for(int i = 0; i < Stage1BBGList.Length; i++) {
			Stage1BBGList[i].SetActive(false);
		}
		for(int i = 0; i < Stage3BBGList.Length; i++) {
			Stage3BBGList[i].SetActive(false);
		}
		for(int i = 0; i < Stage4BBGList.Length; i++) {
			Stage4BBGList[i].SetActive(false);
		}
		for(int i = 0; i < Stage9BBGList.Length; i++) {
			Stage9BBGList[i].SetActive(false);
		}

		if(battleType == 1) {
			Stage1BBGList[stageBgID].SetActive(true);
		}
		if(battleType == 3) {
			Stage3BBGList[stageBgID].SetActive(true);
		}
		if(battleType == 4) {
			Stage4BBGList[stageBgID].SetActive(true);
		}
		if(battleType == 9) {
			Stage9BBGList[stageBgID].SetActive(true);
		}
	}
}
