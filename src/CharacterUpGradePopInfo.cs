using Common_Define;
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;
using UnityEngine;

public class CharacterUpGradePopInfo : MonoBehaviour
{
	public GameObject upgrade_PopUp;
	public GameObject blackFade;

	public UILabel PopUp_UpgradeName;
	public UILabel PopUp_UpgradeType;
	public UILabel PopUp_UpgradeEffect;

	public string popUp_UpgradeName = string.Empty;
	public int popUp_UpgradeStat;
	public int popUp_IncreaseStat;
	public int popUp_UpgradeGrade;
	public int popUp_UpgradeGradeNext;
	public string popUp_UpgradeIncreaseType = string.Empty;
	public int popUp_UpgradeIncreaseStat;
	public string popUp_PrefsUpgradeName = string.Empty;
	public string popUp_PrefsUpgradeGrade = string.Empty;
	public int popUp_CoinPrice;
	private UI_MainMenu UI;
	private string saveUpgradeID = string.Empty;

	private GameObject upGradePanel;
	private CharacterUpGrade upGradePanelInfo;
	private string popUp_upgradeReloadName = string.Empty;
	void Start()
	{
		UI = GameObject.Find ("GameManager").GetComponent<UI_MainMenu>();
	}

	public void PopUpPanelOn(string upgradeName, int upgradeStat, int increaseStat, int upgradeGrade, string upgradeIncreaseType, int upgradeIncreaseStat, string prefsUpgradeName, string prefsUpgradeGrade, int coinPrice)
	{
		MyU3dCallJava.JavaEvent (561);
		ClosePopUpPanel();
		UI.upgradePopMenu.SetActive (false);

		popUp_UpgradeName = upgradeName;
		popUp_UpgradeStat = upgradeStat;
		popUp_IncreaseStat = increaseStat;
		popUp_UpgradeGrade = upgradeGrade;
		popUp_UpgradeGradeNext = upgradeGrade + 1;
		popUp_UpgradeIncreaseType = upgradeIncreaseType;
		popUp_UpgradeIncreaseStat = upgradeIncreaseStat;
		popUp_PrefsUpgradeName = prefsUpgradeName;
		popUp_PrefsUpgradeGrade = prefsUpgradeGrade;
		popUp_CoinPrice = coinPrice;
		PopUp_UpgradeName.text = popUp_UpgradeName + " " + Localization.Get ("MenuUpgrade");
		upgradeIncreaseStat = popUp_UpgradeStat + increaseStat;
		PopUp_UpgradeType.text = popUp_UpgradeIncreaseType + string.Empty;

		//수호돔 업그레이드 홀,짝 처리 변경을 팝업 보여줄 떄 공식 추가
		if(prefsUpgradeName == "Skill_Shield")
		{
		
			float minNumber = ((popUp_UpgradeStat + (popUp_UpgradeGrade-1) * popUp_IncreaseStat) * 0.5f) ;
			float maxNumber = ((popUp_UpgradeStat + popUp_UpgradeGrade * popUp_IncreaseStat) * 0.5f) ;
			PopUp_UpgradeEffect.text = popUp_UpgradeGrade + " LEVEL (" + minNumber + ") > " + popUp_UpgradeGradeNext + " LEVEL (" + maxNumber + ")";
		}

		else
		{
			PopUp_UpgradeEffect.text = popUp_UpgradeGrade + " LEVEL (" + (popUp_UpgradeStat + (popUp_UpgradeGrade-1) * popUp_IncreaseStat) + ") > " + popUp_UpgradeGradeNext + " LEVEL (" + (popUp_UpgradeStat + popUp_UpgradeGrade * popUp_IncreaseStat) + ")";
		}

		CancelInvoke ("ClosePopUpPanel");
		upgrade_PopUp.SetActive (true);
		blackFade.SetActive (true);
		UI.cameraArea.SetActive (false);
		Common.dontControlPad = true;
		UI.OperatorBallonShow ("Upgrade");
	}

	public void Button_ClosePopUp()
	{
		MyU3dCallJava.JavaEvent (562);
		MasterAudio.PlaySoundAndForget("UI_Cancel");
		Invoke ("ClosePopUpPanel", 0.3f);
		UI.cameraArea.SetActive (true);
		Common.dontControlPad = false;
		blackFade.GetComponent<TweenAlpha> ().PlayReverse ();
		upgrade_PopUp.GetComponent<TweenPosition> ().PlayReverse ();
		upgrade_PopUp.GetComponent<TweenAlpha> ().PlayReverse ();
		UI.OperatorBallonOff ();
	}

	public void ClosePopUpPanel()
	{
		
		blackFade.SetActive (false);
		upgrade_PopUp.SetActive (false);

		blackFade.GetComponent<TweenAlpha> ().PlayForward ();
		upgrade_PopUp.GetComponent<TweenAlpha> ().PlayForward ();
		upgrade_PopUp.GetComponent<TweenPosition> ().PlayForward ();
		Common.buttonTwiceDont = false;
		UI.upgradePopMenu.SetActive (true);
	}

	public void Button_UpgradeCoinUseSuccess()
	{
		if (!Common.buttonTwiceDont)
		{
			MasterAudio.PlaySoundAndForget("UI_Buy");
			Common.ownCoin -= popUp_CoinPrice;
	
			//감소된 캐쉬 표시하기
			UI.CoinUpdate ();

			Common.dontControlPad = false;
	
			//패닝 올리기
			ObscuredPrefs.SetFloat(popUp_PrefsUpgradeName, popUp_UpgradeIncreaseStat);
	
			//단계 올리기
			ObscuredPrefs.SetInt (popUp_PrefsUpgradeGrade, popUp_UpgradeGradeNext);
	
			//감소된 캐쉬 저장하기
			ObscuredPrefs.SetInt ("Coin", Common.ownCoin);
		
			//인포 다시 세팅하기
			UpgradeInstall ();

			//팝업 사라지기
			Button_ClosePopUp ();
			UI.OperatorBallonOff ();

			//주인공 성장 애니메이션
			GameObject.FindWithTag ("Player").GetComponent<Player_Controller> ().anim.SetTrigger ("IncreaseStat");
	
			//Cash가 충분합니다
			UI.CaptionShow (Localization.Get ("CapSuccessUpgrade"));
		
			//강화된 숫자 ++
			if (Common.upgradeSuccessNumbers < Common.upgradeSuccessNumbersMax) {
				Common.upgradeSuccessNumbers++;
				ObscuredPrefs.SetInt ("upgradeSuccessNumbers", Common.upgradeSuccessNumbers);
			}
			Common.buttonTwiceDont = true;
		}
	}

	public void UpgradePanelUpdate(GameObject currentUpgrade, string upgradeReloadName)
	{
		upGradePanel = currentUpgrade;
		upGradePanelInfo = upGradePanel.GetComponent<CharacterUpGrade> ();
		popUp_upgradeReloadName = upgradeReloadName;
	}

	private void UpgradeInstall()
	{
		//현재 업그레이드 가젯 ID 리로드
		UI.LoadStat ();
		upGradePanelInfo.upgradeTypeName = popUp_upgradeReloadName;
		upGradePanelInfo.PriceInfoInit ();

		UI.CharacterUpgradeEffectOn ();

		UI.armorPopMenu.SetActive (true);
		UI.shopPopMenu.SetActive (true);
		UI.upgradePopMenu.SetActive (true);
		
		GameObject.Find ("Anchor_Right").BroadcastMessage ("PriceInfoInit");

		UI.shopPopMenu.SetActive (false);
		UI.armorPopMenu.SetActive (false);
		UI.upgradePopMenu.SetActive (false);
	}
}
