/*
 * Runs the main menu scene. Awake copies saved progress, currency, achievement counters and
 * costume ownership from PlayerPrefs and ObscuredPrefs into the static fields of Common and
 * Common_CharacterDB, fills the labels, unlocks the second character, and opens any one-time clear
 * popups. Button handlers named Mode_ each open one popup only while alreadyPopMenu is false and
 * buttonOnCheck is true, then set alreadyPopMenu to block the others. Stage, challenge, costume,
 * fanart and mission lists keep a 1-based page counter that wraps at both ends and selects array
 * element page-1. Switching character writes Common_CharacterDB.characterID, reruns LoadStat,
 * saves the ID and rebuilds the player model. Update calls CoinUpdate every frame, so the currency
 * labels and saved values follow Common.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_MainMenu : MonoBehaviour
{
	/// <summary>
	/// Receives the "LoadEnd" and "LoadStart" triggers. When VR is off and a "Loading" object
	/// exists, Awake replaces it with that object's Animator.
	/// </summary>
	public Animator loadScreen;
	public GameObject mainCamera;
	public Camera UICamera;
	/// <summary>
	/// The most recently found armor object. GameObject.Find only returns active objects, so this
	/// cached reference is the only way to switch the armor back on once it has been hidden.
	/// </summary>
	public GameObject armorHide;
	public GameObject armorHideButton;
	/// <summary>
	/// Forced to true whenever a character is picked, so the toggle matches the armor, which is
	/// always put back on.
	/// </summary>
	public UIToggle armorCheckToggle;
	public UILabel playerCharacterName;
	public UISlider playerHpUpgradeGauge;
	public UILabel playerHpUpgradeInfo;
	public UISlider playerSpUpgradeGauge;
	public UILabel playerSpUpgradeInfo;
	public UISlider playerArmorUpgradeGauge;
	public UILabel playerArmorUpgradeInfo;
	public UISlider playerPowerUpgradeGauge;
	public UILabel playerPowerUpgradeInfo;
	public UILabel playerSkill1UpgradeName;
	public UILabel playerSkill1UpgradeInfo;
	public UILabel playerSkill2UpgradeName;
	public UILabel playerSkill2UpgradeInfo;
	public UILabel key;
	public UILabel coin;
	public UILabel specialCoin;

	public GameObject menuButton;

	//스테이지
	public GameObject stagePopMenu;
	/// <summary>
	/// Episode 1 stage pages. Element stagePage-1 is the one shown. Episode 2 uses the next array,
	/// and both must hold at least Common.stageListMax elements.
	/// </summary>
	public GameObject[] stageEpisode1List;
	public GameObject[] stageEpisode2List;
	public UILabel stageEpisodeLabel;
	public UILabel stageMainEpisodeLabel;
	public UILabel stageListPage;

	//챌린지
	public GameObject challengePopMenu;
	public GameObject[] challengeList;
	public UILabel challengeListPage;

	//캐릭터 변경
	public GameObject armorPopMenu;
	public GameObject[] characterArmor1List;
	public GameObject[] characterArmor2List;
	public UILabel armorListPage;

	//업그레이드
	public GameObject upgradePopMenu;
	public GameObject shopPopMenu;
	public GameObject[] player1_UpgradeSlot;
	public GameObject[] player2_UpgradeSlot;
	public UIGrid upgradeSkillGrid;

	public GameObject blackFade;

	public GameObject UIRoot;

	public GameObject Operator;
	public UILabel OperatorBallon;

	public GameObject cameraArea;

	//이펙트
	public GameObject characterUpgradeEffect;
	public GameObject characterCostumeEffect;

	private int clearFloor;

	//코스튬
	public UIGrid characterGrid;
	public GameObject costumeBuyButton;
	public GameObject costumeNotBuyButton;
	public GameObject costumeCloseButton;
	public GameObject costumeNoCloseButton;

	public PlayerCharacterSelect playerSelect;

	public GameObject characterChangePanel;

	public GameObject character2LockPanel;
	/// <summary>
	/// Set in Awake once the episode 1 floor number passes Common.gameEpisode1Max. Character2Select
	/// checks it before allowing the switch.
	/// </summary>
	private bool episode2Unlock;

	public GameObject character1Button;
	public GameObject character2Button;

	/// <summary>
	/// 1-based costume page. characterPageView derives it from the current character ID, and
	/// characterNext/characterPrev move it.
	/// </summary>
	public int characterPage;
	/// <summary>
	/// Copy of characterPage taken each time ChangeArmorPanel opens the costume panel.
	/// </summary>
	public int characterCurrentPage;

	//팬아트
	public GameObject fanartPopMenu;
	public GameObject[] fanartList;
	public UILabel fanartListPage;

	//1급기밀문서
	public GameObject secretDocumentPopMenu;
	
	//미션
	public GameObject missionPopMenu;
	public GameObject[] missionList;
	public UILabel missionListPage;
	
	//캡션
	public GameObject caption;
	public UILabel captionLabel;

	//에피소드 격파
	public GameObject clearEpisode1Panel;
	public GameObject clearEpisode2Panel;
	public GameObject clearChallengePanel;
	public GameObject staffPopMenu;

	public UILabel resqueNumbers;
	public MainMenuFirstCheck firstCheck;

	//코스튬스탯 증가
	private float costumeIncreaseHp;
	private float costumeIncreaseSp;
	private float costumeIncreaseArmorHp;
	private float costumeIncreasePower;  

	public GameObject loadOn;
	public GameObject loadOff;

	/// <summary>
	/// Transform of the object tagged Player. Every 3D UI sound in this class is played at this
	/// position.
	/// </summary>
	private Transform menuSoundPosition;

	//랭킹
	public UILabel[] rankingIDLabel;
	public UILabel[] rankingScoreLabel;
	
	public UILabel rankMyScore;
	
	public GameObject entitledAccessFail;
	public GameObject rankingAccessFail;
	
	private RaycastHit hit;
	private Ray ray;

	public GameObject thanks;

	/// <summary>
	/// Counts HideArmor calls. The first call plays no sound and every later call does.
	/// </summary>
	private int soundFirstNo;

	/// <summary>
	/// Latch that lets NextScene or GameQuit run only once in this scene.
	/// </summary>
	private bool buttonTwice;

	/// <summary>
	/// Second gate, alongside alreadyPopMenu, that every Mode_ handler checks. ButtonOn sets it
	/// back to true.
	/// </summary>
	public bool buttonOnCheck = true;

	private int stagePage;
	private int challengePage;
	/// <summary>
	/// Selects the costume list for characterPageCurrentView: 1 for the IDs 1–10 list, 2 for the
	/// IDs 101–110 list.
	/// </summary>
	private int characterTypeNumber;
	private int fanartPage = 1;
	private int missionPage = 1;
	
	/// <summary>
	/// True while a menu popup is open. Every Mode_ handler refuses to open another until it is
	/// cleared. In this class CharacterChangePanelButtonOff clears it, and because the field is
	/// public other scripts can clear it too.
	/// </summary>
	public bool alreadyPopMenu;

	/// <summary>
	/// Order matters here. Costume ownership must load before LoadStat, and LoadStat must run
	/// before any clear popup hides the menu. Every key read that was never written comes back as
	/// 0, which is the first-run path for each flag.
	/// </summary>
	void Awake(){

		// PlayerPrefs.GetInt returns 0 for a missing key. On the first launch, a Korean system
		// language shows the thanks object once. The flag is then saved as 1, so later launches
		// skip it on any language.
		Common.thanksToYou = PlayerPrefs.GetInt("thanksToYou");
		if(Common.thanksToYou == 0){
			
			if(Application.systemLanguage == SystemLanguage.Korean){
				thanks.SetActive(true);
			}
			PlayerPrefs.SetInt("thanksToYou",1);
		}
		
		
		// The score is read every time but only written to its label in VR mode.
		Common.playerScore = ObscuredPrefs.GetInt("Score");   
		if(Common.Option_VR==1){
			rankMyScore.text = Common.playerScore+"";
		}
		Debug.Log(Common.playerScore);


		//타임스케일 1로 리셋
		Time.timeScale = 1;
					
		// On the first run FirstPlay is saved as 1 and read back, so Common.firstPlay is non-zero
		// on later runs.
		if(Common.firstPlay == 0){
			ObscuredPrefs.SetInt("FirstPlay",1);
			Common.firstPlay = ObscuredPrefs.GetInt("FirstPlay");
		}
				
		
		// Needs an object tagged Player in the scene. Otherwise FindWithTag returns null and
		// reading .transform throws.
		menuSoundPosition = GameObject.FindWithTag("Player").transform;
		
		System.GC.Collect();
	
		//변수 초기화
		Common.buttonTwice = false;
		Common.GameProgress = false;
		Common.GameProgressPlayer = false;
		Common.startConversation = false;
		Common.GamePause = false;
		
		// These two extras are read with plain PlayerPrefs, unlike the ObscuredPrefs values around
		// them.
		Common.extraData = PlayerPrefs.GetInt("extraData");
		Common.extraCostume = PlayerPrefs.GetInt("extraCostume");
		
		CostumeGetInfoInit();
		//셋팅
		blackFade.SetActive(false);
		
		// Only the labels are filled here. From now on Update calls CoinUpdate every frame, which
		// rewrites these labels and saves the three values.
		Common.ownCoin = ObscuredPrefs.GetInt("Coin");
		Common.ownSpecialCoin = ObscuredPrefs.GetInt("SpecialCoin");
		Common.ownKey = ObscuredPrefs.GetInt("Key");
		Common.rescueNumber = ObscuredPrefs.GetInt("RescueNumber");
		
		//도전과제 (업적)
		Common.massiveKillSuccessNumbers = ObscuredPrefs.GetInt("massiveKillSuccessNumbers");
		Common.UnLockFanart = ObscuredPrefs.GetInt("UnLockFanart");
		Common.UnLockSecret = ObscuredPrefs.GetInt("UnLockSecret");
		Common.killEnemyNumbers = ObscuredPrefs.GetInt("killEnemyNumbers");
		Common.killBossEnemyNumbers = ObscuredPrefs.GetInt("killBossEnemyNumbers");
		Common.evadeSuccessNumbers = ObscuredPrefs.GetInt("evadeSuccessNumbers");
		Common.itemStorageDesroyNumbers = ObscuredPrefs.GetInt("itemStorageDesroyNumbers");
		Common.upgradeSuccessNumbers = ObscuredPrefs.GetInt("upgradeSuccessNumbers");
		Common.costumeBuyNumbers = ObscuredPrefs.GetInt("costumeBuyNumbers");
		Common.itemBuyNumbers = ObscuredPrefs.GetInt("itemBuyNumbers");
		
		Common.staffView = ObscuredPrefs.GetInt("staffView");
		
		key.text = Common.ownKey+"";
		coin.text = Common.ownCoin+"";
		specialCoin.text = Common.ownSpecialCoin+"";
		
		resqueNumbers.text = Common.rescueNumber+" ";
		
		// Floors and levels use separate number ranges: episode 1 starts at 1, episode 2 at 101,
		// and challenge levels at 1001. StagePageView and ChallengePageView rely on these ranges
		// to pick a page.
		Common.stageEpisode1FloorNumber = ObscuredPrefs.GetInt("ClearEpisode1FloorNumber");
		Common.stageEpisode2FloorNumber = ObscuredPrefs.GetInt("ClearEpisode2FloorNumber");
		Common.ChallengeLevelNumber = ObscuredPrefs.GetInt("ClearChallengeNumber");
		Common.ChallengeCharacter1ClearLevel = ObscuredPrefs.GetInt("ChallengeCharacter1ClearLevel");
		Common.ChallengeCharacter2ClearLevel = ObscuredPrefs.GetInt("ChallengeCharacter2ClearLevel");

		//character ID가 다 집어 넣어지면 에피소드 2를 켜는 코드
		if(Common.stageEpisode1FloorNumber > Common.gameEpisode1Max){
			character2LockPanel.SetActive(false);
			episode2Unlock = true;
			character2Button.GetComponent<UIKeyNavigation>().enabled = true;
		}
		else{
			character2Button.GetComponent<UIKeyNavigation>().enabled = false;
			episode2Unlock = false;
		}
		
		LoadStat();
		// Finds nothing if the armor object is inactive, which leaves armorHide null at this
		// point.
		armorHide = GameObject.Find("Armor");
		
		// Outside VR the loading animator fades out only if a "Loading" object survived into this
		// scene. In VR the loadOn/loadOff pair is swapped instead.
		if(Common.Option_VR==0){
			if(GameObject.Find("Loading")!=null){
				loadScreen = GameObject.Find("Loading").GetComponent<Animator>();
				StartCoroutine("LoadScreenDisappear");
			}
		}
		
		else{
			loadOff.SetActive(false);
			loadOn.SetActive(true);
		}
		
		// The playlist starts only when a MasterAudio object is present in the scene.
		if(GameObject.Find("MasterAudio")!=null){
			DarkTonic.MasterAudio.MasterAudio.StartPlaylist("Main");
		}
		
		//에피소드 1 격파 최초 1회
		Common.episode1Clear = ObscuredPrefs.GetInt("ClearEpisode1PopUp");
		// Each popup opens once. Its Close method saves the flag to 1, so later Awakes skip it. If
		// both conditions hold, Awake can open more than one popup.
		if(Common.stageEpisode1FloorNumber > Common.gameEpisode1Max && Common.episode1Clear == 0){
			clearEpisode1PopUp();
		}
		
		Common.episode2Clear = ObscuredPrefs.GetInt("ClearEpisode2PopUp");
		// Episode 2 floors are offset by 100. Example: if Common.gameEpisode2Max were 30, the
		// popup needs floor 131 or higher.
		if(Common.stageEpisode2FloorNumber > Common.gameEpisode2Max+100 && Common.episode2Clear == 0){
			clearEpisode2PopUp();
		}
		
		Common.episodeChallenge = ObscuredPrefs.GetInt("ClearChallengePopUp");
		// Challenge levels are offset by 1000, so the threshold is Common.gameChallengeMax + 1000.
		if(Common.ChallengeLevelNumber > Common.gameChallengeMax+1000 && Common.episodeChallenge == 0){
			clearChallengePopUp();
		}

		alreadyPopMenu = false;

		buttonOnCheck = true;
	}
	
	/// <summary>
	/// Reopens the Mode_ handlers for input. Nothing in this class sets buttonOnCheck to false.
	/// </summary>
	public void ButtonOn(){
		buttonOnCheck = true;
	}

	/// <summary>
	/// The two post-effects on the main camera are enabled only at quality level 2 and disabled at
	/// every other level.
	/// </summary>
	public void OptionHigh(){

		if(Common.Option_Quality == 2){
			mainCamera.GetComponent<CC_LookupFilter>().enabled = true;
			mainCamera.GetComponent<CC_RGBSplit>().enabled = true;
		}
		else{
			mainCamera.GetComponent<CC_LookupFilter>().enabled = false;
			mainCamera.GetComponent<CC_RGBSplit>().enabled = false;
		}
	}

	/// <summary>
	/// The caption is switched off before the text changes and back on afterwards. This restarts
	/// whatever runs on enable even if the caption is already showing.
	/// </summary>
	public void CaptionShow(string text){
		caption.SetActive(false);
		captionLabel.text = text;
		caption.SetActive(true);
	}
	
	public void CaptionClose(){
		caption.SetActive(false);
	}

	/// <summary>
	/// The pending turn-off is cancelled and the effect is restarted by an off/on toggle. Repeated
	/// calls therefore replay it, and it stays visible 2 seconds after the latest call.
	/// </summary>
	public void CharacterUpgradeEffectOn(){
		
		CancelInvoke("CharacterUgradeEffectOff");
		characterUpgradeEffect.SetActive(false);
		characterUpgradeEffect.SetActive(true);
		Invoke("CharacterUgradeEffectOff", 2f);
	}
	
	void CharacterUgradeEffectOff(){
		characterUpgradeEffect.SetActive(false);
	}
	
	/// <summary>
	/// Same restart-and-timeout pattern as the upgrade effect: 2 seconds after the latest call.
	/// </summary>
	public void CharacterCostumeBuyEffectOn(){
		
		CancelInvoke("CharacterCostumeBuyEffectOff");
		characterCostumeEffect.SetActive(false);
		characterCostumeEffect.SetActive(true);
		Invoke("CharacterCostumeBuyEffectOff", 2f);
	}
	
	void CharacterCostumeBuyEffectOff(){
		characterCostumeEffect.SetActive(false);
	}

	
	/// <summary>
	/// Started by name from Awake. It sends the "LoadEnd" trigger and then waits; the waits have no
	/// effect after them.
	/// </summary>
	IEnumerator LoadScreenDisappear()
	{
		loadScreen.SetTrigger("LoadEnd");
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.5f);
	}

	//캐릭터 코스튬 획득 여부
	public void CostumeGetInfoInit(){
		
		Common_CharacterDB.chID001_Get = ObscuredPrefs.GetInt("ChID001Get");
		Common_CharacterDB.chID002_Get = ObscuredPrefs.GetInt("ChID002Get");
		Common_CharacterDB.chID003_Get = ObscuredPrefs.GetInt("ChID003Get");
		Common_CharacterDB.chID004_Get = ObscuredPrefs.GetInt("ChID004Get");
		Common_CharacterDB.chID005_Get = ObscuredPrefs.GetInt("ChID005Get");
		Common_CharacterDB.chID006_Get = ObscuredPrefs.GetInt("ChID006Get");
		Common_CharacterDB.chID007_Get = ObscuredPrefs.GetInt("ChID007Get");
		Common_CharacterDB.chID101_Get = ObscuredPrefs.GetInt("ChID101Get");
		Common_CharacterDB.chID102_Get = ObscuredPrefs.GetInt("ChID102Get");
		Common_CharacterDB.chID103_Get = ObscuredPrefs.GetInt("ChID103Get");
		Common_CharacterDB.chID104_Get = ObscuredPrefs.GetInt("ChID104Get");
		Common_CharacterDB.chID105_Get = ObscuredPrefs.GetInt("ChID105Get");
		Common_CharacterDB.chID106_Get = ObscuredPrefs.GetInt("ChID106Get");
	}







	//캐릭터 스탯
	public void LoadStat(){

		//노말 캐릭터 1
		float player1HpStat = 0;
		float player1SpStat = 0;
		float player1ArmorHpStat = 0;
		float player1PowerStat = 0;
		
		// Besides the stats, this branch also sets the episode title on the stage page for
		// character 1.
		if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100){
			
			stageMainEpisodeLabel.text = Localization.Get("MenuSubStory1");
			Common_CharacterDB.player1_HpGrade = ObscuredPrefs.GetInt("Player1_UpgradeHpGrade")-1;
			Common_CharacterDB.player1_SpGrade = ObscuredPrefs.GetInt("Player1_UpgradeSpGrade")-1;
			Common_CharacterDB.player1_ArmorHpGrade = ObscuredPrefs.GetInt("Player1_UpgradeArmorHpGrade")-1;
			Common_CharacterDB.player1_PowerGrade = ObscuredPrefs.GetInt("Player1_UpgradePowerGrade")-1;
			
			player1HpStat = Common_CharacterDB.player1_Hp+Common_CharacterDB.player1_HpGrade*Common_CharacterDB.PlayerUpgradeIncreaseHp;
			player1SpStat = Common_CharacterDB.player1_Sp+Common_CharacterDB.player1_SpGrade*Common_CharacterDB.PlayerUpgradeIncreaseSp;
			player1ArmorHpStat = Common_CharacterDB.player1_ArmorHp+Common_CharacterDB.player1_ArmorHpGrade*Common_CharacterDB.PlayerUpgradeIncreaseArmorHp;
			player1PowerStat = Common_CharacterDB.player1_Power+Common_CharacterDB.player1_PowerGrade*Common_CharacterDB.PlayerUpgradeIncreasePower;
		}
		
		
		//노말 캐릭터 2
		float player2HpStat = 0;
		float player2SpStat = 0;
		float player2ArmorHpStat = 0;
		float player2PowerStat = 0;
		if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200){
			
			stageMainEpisodeLabel.text = Localization.Get("MenuSubStory2");
			Common_CharacterDB.player2_HpGrade = ObscuredPrefs.GetInt("Player2_UpgradeHpGrade")-1;
			Common_CharacterDB.player2_SpGrade = ObscuredPrefs.GetInt("Player2_UpgradeSpGrade")-1;
			Common_CharacterDB.player2_ArmorHpGrade = ObscuredPrefs.GetInt("Player2_UpgradeArmorHpGrade")-1;
			Common_CharacterDB.player2_PowerGrade = ObscuredPrefs.GetInt("Player2_UpgradePowerGrade")-1;
			
			player2HpStat = Common_CharacterDB.player2_Hp+Common_CharacterDB.player2_HpGrade*Common_CharacterDB.PlayerUpgradeIncreaseHp;
			player2SpStat = Common_CharacterDB.player2_Sp+Common_CharacterDB.player2_SpGrade*Common_CharacterDB.PlayerUpgradeIncreaseSp;
			player2ArmorHpStat = Common_CharacterDB.player2_ArmorHp+Common_CharacterDB.player2_ArmorHpGrade*Common_CharacterDB.PlayerUpgradeIncreaseArmorHp;
			player2PowerStat = Common_CharacterDB.player2_Power+Common_CharacterDB.player2_PowerGrade*Common_CharacterDB.PlayerUpgradeIncreasePower;
		}
		
		// Skill grades for both characters load on every call, whichever character is active. Only
		// the active character's two skills are displayed.
		Common_CharacterDB.player1_SkillGiantSpannerPowerGrade = ObscuredPrefs.GetInt("Skill_GiantSpannerGrade")-1;
		Common_CharacterDB.player1_SkillMinePowerGrade = ObscuredPrefs.GetInt("Skill_MineGrade")-1;
		Common_CharacterDB.player2_SkillCallRemoteBotStatGrade = ObscuredPrefs.GetInt("Skill_CallRemoteBotGrade")-1;
		Common_CharacterDB.player2_SkillShieldGrade = ObscuredPrefs.GetInt("Skill_ShieldGrade")-1;
		
		float giantSpannerPower = Common_CharacterDB.player1_SkillGiantSpannerPower+Common_CharacterDB.player1_SkillGiantSpannerPowerGrade*Common_CharacterDB.player1_SkillGiantSpannerIncreasePower;
		float minePower = Common_CharacterDB.player1_SkillMinePower+Common_CharacterDB.player1_SkillMinePowerGrade*Common_CharacterDB.player1_SkillMineIncreasePower;
		float remoteBotStat = Common_CharacterDB.player2_SkillCallRemoteBotStat+Common_CharacterDB.player2_SkillCallRemoteBotStatGrade*Common_CharacterDB.player2_SkillCallRemoteBotIncreaseStat;
		float shieldKeepTime = Common_CharacterDB.player2SkillShieldKeepTime+Common_CharacterDB.player2_SkillShieldGrade*Common_CharacterDB.player2_SkillShieldIncreaseStat;
		
		//코스튬에 따른 증가 수치 적용
		if(Common_CharacterDB.characterID == 1){
			costumeIncreaseHp = Common_CharacterDB.chID001_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID001_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID001_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID001_IncreasePower;
		}	
		
		if(Common_CharacterDB.characterID == 2){
			costumeIncreaseHp = Common_CharacterDB.chID002_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID002_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID002_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID002_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 3){
			costumeIncreaseHp = Common_CharacterDB.chID003_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID003_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID003_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID003_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 4){
			costumeIncreaseHp = Common_CharacterDB.chID004_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID004_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID004_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID004_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 5){
			costumeIncreaseHp = Common_CharacterDB.chID005_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID005_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID005_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID005_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 6){
			costumeIncreaseHp = Common_CharacterDB.chID006_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID006_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID006_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID006_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 7){
			costumeIncreaseHp = Common_CharacterDB.chID007_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID007_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID007_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID007_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 8){
			costumeIncreaseHp = Common_CharacterDB.chID008_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID008_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID008_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID008_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 9){
			costumeIncreaseHp = Common_CharacterDB.chID009_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID009_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID009_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID009_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 10){
			costumeIncreaseHp = Common_CharacterDB.chID010_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID010_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID010_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID010_IncreasePower;
		}
		if(Common_CharacterDB.characterID == 101){
			costumeIncreaseHp = Common_CharacterDB.chID101_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID101_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID101_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID101_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 102){
			costumeIncreaseHp = Common_CharacterDB.chID102_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID102_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID102_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID102_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 103){
			costumeIncreaseHp = Common_CharacterDB.chID103_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID103_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID103_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID103_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 104){
			costumeIncreaseHp = Common_CharacterDB.chID104_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID104_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID104_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID104_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 105){
			costumeIncreaseHp = Common_CharacterDB.chID105_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID105_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID105_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID105_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 106){
			costumeIncreaseHp = Common_CharacterDB.chID106_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID106_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID106_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID106_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 107){
			costumeIncreaseHp = Common_CharacterDB.chID107_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID107_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID107_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID107_IncreasePower;
		}
		if(Common_CharacterDB.characterID == 108){
			costumeIncreaseHp = Common_CharacterDB.chID108_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID108_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID108_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID108_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 109){
			costumeIncreaseHp = Common_CharacterDB.chID109_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID109_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID109_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID109_IncreasePower;
		}
		
		if(Common_CharacterDB.characterID == 110){
			costumeIncreaseHp = Common_CharacterDB.chID110_IncreaseHp;
			costumeIncreaseSp = Common_CharacterDB.chID110_IncreaseSp;
			costumeIncreaseArmorHp = Common_CharacterDB.chID110_IncreaseArmorHp;
			costumeIncreasePower = Common_CharacterDB.chID110_IncreasePower;
		}

		
		//노말 캐릭터 1 업그레이드 반영
		if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100){
			
			playerCharacterName.text = Localization.Get("Player1Name");
			// The gauge fills as stat divided by Common_CharacterDB.playerMaxUpgradeStat. Example:
			// 150 / 300 gives 0.5.
			playerHpUpgradeGauge.value = player1HpStat/Common_CharacterDB.playerMaxUpgradeStat;
			// The labels use NGUI color tags: [ff0200] for red, [b4ff00] for green, and [-] to end
			// a color. The number turns red once the grade reaches upgradeMaxGrade. Example: HP
			// 120, costume +10, not maxed gives "120[b4ff00] (+10)[-]".
			if(costumeIncreaseHp > 0)
			{
				if(Common_CharacterDB.player1_HpGrade < Common_CharacterDB.upgradeMaxGrade ){
					playerHpUpgradeInfo.text = player1HpStat+"[b4ff00] (+"+costumeIncreaseHp+")[-]";
				}
				else{
					playerHpUpgradeInfo.text = "[ff0200]"+player1HpStat+"[-][b4ff00] (+"+costumeIncreaseHp+")[-]";
				}
			}
			else{
				if(Common_CharacterDB.player1_HpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerHpUpgradeInfo.text = player1HpStat+"";
				}
				else{
					playerHpUpgradeInfo.text = "[ff0200]"+player1HpStat+"[-]";
				}
			}
			
			playerSpUpgradeGauge.value = player1SpStat/Common_CharacterDB.playerMaxUpgradeStat;
			if(costumeIncreaseSp > 0)
			{
				if(Common_CharacterDB.player1_SpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerSpUpgradeInfo.text = player1SpStat+"[b4ff00] (+"+costumeIncreaseSp+")[-]";
				}
				else{
					playerSpUpgradeInfo.text = "[ff0200]"+player1SpStat+"[-][b4ff00] (+"+costumeIncreaseSp+")[-]";
				}
			}
			else{
				if(Common_CharacterDB.player1_SpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerSpUpgradeInfo.text = player1SpStat+"";
				}
				else{
					playerSpUpgradeInfo.text = "[ff0200]"+player1SpStat+"[-]";
				}
			}

			
			playerArmorUpgradeGauge.value = player1ArmorHpStat/Common_CharacterDB.playerMaxUpgradeStat;
			if(costumeIncreaseArmorHp > 0)
			{
				if(Common_CharacterDB.player1_ArmorHpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerArmorUpgradeInfo.text = player1ArmorHpStat+"[b4ff00] (+"+costumeIncreaseArmorHp+")[-]";
				}
				else{
					playerArmorUpgradeInfo.text = "[ff0200]"+player1ArmorHpStat + "[-][b4ff00] (+"+costumeIncreaseArmorHp+")[-]";
				}
			}
			else{
				if(Common_CharacterDB.player1_ArmorHpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerArmorUpgradeInfo.text = player1ArmorHpStat+"";
				}
				else{
					playerArmorUpgradeInfo.text = "[ff0200]"+player1ArmorHpStat + "[-]";
				}
			}

			
			playerPowerUpgradeGauge.value = player1PowerStat/Common_CharacterDB.playerMaxUpgradeStat;
			if(costumeIncreasePower > 0)
			{
				if(Common_CharacterDB.player1_PowerGrade < Common_CharacterDB.upgradeMaxGrade){
					playerPowerUpgradeInfo.text = player1PowerStat+"[b4ff00] (+"+costumeIncreasePower+")[-]";
				}
				else{
					playerPowerUpgradeInfo.text = "[ff0200]"+player1PowerStat+"[-][b4ff00] (+"+costumeIncreasePower+")[-]";
				}
			}
			else{
				if(Common_CharacterDB.player1_PowerGrade < Common_CharacterDB.upgradeMaxGrade){
					playerPowerUpgradeInfo.text = player1PowerStat+"";
				}
				else{
					playerPowerUpgradeInfo.text = "[ff0200]"+player1PowerStat+"[-]";
				}
			}
			
			
			playerSkill1UpgradeName.text = Localization.Get("SpannerPower");
			// Skill labels have no costume bonus. They turn red at a grade of upgradeMaxGrade or
			// higher.
			if(Common_CharacterDB.player1_SkillGiantSpannerPowerGrade >= Common_CharacterDB.upgradeMaxGrade){
				playerSkill1UpgradeInfo.text = "[ff0200]"+giantSpannerPower+"[-]";
			}
			else{
				playerSkill1UpgradeInfo.text = giantSpannerPower+"";	
			}
			
			
			playerSkill2UpgradeName.text = Localization.Get("MinePower");
			if(Common_CharacterDB.player1_SkillMinePowerGrade >= Common_CharacterDB.upgradeMaxGrade){
				playerSkill2UpgradeInfo.text = "[ff0200]"+minePower+"[-]";
			}
			else{
				playerSkill2UpgradeInfo.text = minePower+"";
			}
		}
		
		//노말 캐릭터 2 업그레이드 반영
		if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200){

			playerCharacterName.text = Localization.Get("Player2Name");
			playerHpUpgradeGauge.value = player2HpStat/Common_CharacterDB.playerMaxUpgradeStat;
			if(costumeIncreaseHp > 0)
			{
				if(Common_CharacterDB.player2_HpGrade < Common_CharacterDB.upgradeMaxGrade ){
					playerHpUpgradeInfo.text = player2HpStat+"[b4ff00] (+"+costumeIncreaseHp+")[-]";
				}
				else{
					playerHpUpgradeInfo.text = "[ff0200]"+player2HpStat+"[-][b4ff00] (+"+costumeIncreaseHp+")[-]";
				}
			}
			else{
				if(Common_CharacterDB.player2_HpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerHpUpgradeInfo.text = player2HpStat+"";
				}
				else{
					playerHpUpgradeInfo.text = "[ff0200]"+player2HpStat+"[-]";
				}
			}
			
			playerSpUpgradeGauge.value = player2SpStat/Common_CharacterDB.playerMaxUpgradeStat;
			if(costumeIncreaseSp > 0)
			{
				if(Common_CharacterDB.player2_SpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerSpUpgradeInfo.text = player2SpStat+"[b4ff00] (+"+costumeIncreaseSp+")[-]";
				}
				else{
					playerSpUpgradeInfo.text = "[ff0200]"+player2SpStat+"[-][b4ff00] (+"+costumeIncreaseSp+")[-]";
				}
			}
			else{
				if(Common_CharacterDB.player2_SpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerSpUpgradeInfo.text = player2SpStat+"";
				}
				else{
					playerSpUpgradeInfo.text = "[ff0200]"+player2SpStat+"[-]";
				}
			}
			
			
			playerArmorUpgradeGauge.value = player2ArmorHpStat/Common_CharacterDB.playerMaxUpgradeStat;
			if(costumeIncreaseArmorHp > 0)
			{
				if(Common_CharacterDB.player2_ArmorHpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerArmorUpgradeInfo.text = player2ArmorHpStat+"[b4ff00] (+"+costumeIncreaseArmorHp+")[-]";
				}
				else{
					playerArmorUpgradeInfo.text = "[ff0200]"+player2ArmorHpStat + "[-][b4ff00] (+"+costumeIncreaseArmorHp+")[-]";
				}
			}
			else{
				if(Common_CharacterDB.player2_ArmorHpGrade < Common_CharacterDB.upgradeMaxGrade){
					playerArmorUpgradeInfo.text = player2ArmorHpStat+"";
				}
				else{
					playerArmorUpgradeInfo.text = "[ff0200]"+player2ArmorHpStat + "[-]";
				}
			}

			
			playerPowerUpgradeGauge.value = player2PowerStat/Common_CharacterDB.playerMaxUpgradeStat;
			// Same red/green rules as the other stats. The text assigned first is always replaced
			// by one of the two branches below.
			if(costumeIncreasePower > 0)
			{
				playerPowerUpgradeInfo.text = player2PowerStat+"[b4ff00] +"+costumeIncreasePower+"[-]";
				if(Common_CharacterDB.player2_PowerGrade < Common_CharacterDB.upgradeMaxGrade){
					playerPowerUpgradeInfo.text = player2PowerStat+"[b4ff00] (+"+costumeIncreasePower+")[-]";
				}
				else{
					playerPowerUpgradeInfo.text = "[ff0200]"+player2PowerStat+"[-][b4ff00] (+"+costumeIncreasePower+")[-]";
				}
			}
			else{
				if(Common_CharacterDB.player2_PowerGrade < Common_CharacterDB.upgradeMaxGrade){
					playerPowerUpgradeInfo.text = player2PowerStat+"";
				}
				else{
					playerPowerUpgradeInfo.text = "[ff0200]"+player2PowerStat+"[-]";
				}
			}
			
			playerSkill1UpgradeName.text = Localization.Get("RemoteBotPower");
			if(Common_CharacterDB.player2_SkillCallRemoteBotStatGrade >= Common_CharacterDB.upgradeMaxGrade){
				playerSkill1UpgradeInfo.text = "[ff0200]"+remoteBotStat+"[-]";
			}
			else{
				playerSkill1UpgradeInfo.text = remoteBotStat+"";	
			}
			
			
			
			playerSkill2UpgradeName.text = Localization.Get("ShieldKeepTime");
			if(Common_CharacterDB.player2_SkillShieldGrade >= Common_CharacterDB.upgradeMaxGrade){
				// The shield value is displayed as half of shieldKeepTime. Example: 6 is shown as
				// "3".
				playerSkill2UpgradeInfo.text = "[ff0200]"+shieldKeepTime*0.5f+"[-]";
			}
			else{
				playerSkill2UpgradeInfo.text = shieldKeepTime*0.5f+"";
			}
		}
	}
	

	/// <summary>
	/// Called by the armor toggle. UIToggle.current is the toggle whose change is being reported.
	/// When the armor is active, Find succeeds: it is cached and set to the toggle value, and
	/// costumeArmorHide becomes 1. When it is already hidden, Find fails and the cached object is
	/// used instead, recording 0.
	/// </summary>
	public void HideArmor(){
		
		//Effect Sound
		if(soundFirstNo > 0){
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Select");
			}
		}

		soundFirstNo++;

		if(GameObject.Find("Armor")!=null){
			armorHide = GameObject.Find("Armor");
			armorHide.SetActive(UIToggle.current.value);
			Common.costumeArmorHide = 1;
		}
		else{
			armorHide.SetActive(UIToggle.current.value);
			Common.costumeArmorHide = 0;
		}
	}
	
	/// <summary>
	/// Runs every frame from Update. It mirrors Common's key, coin and special-coin counts into the
	/// labels and saves all three to ObscuredPrefs.
	/// </summary>
	public void CoinUpdate(){
		coin.text = Common.ownCoin+"";
		specialCoin.text = Common.ownSpecialCoin+"";
		key.text = Common.ownKey+"";
		
		ObscuredPrefs.SetInt("Key",Common.ownKey);
		ObscuredPrefs.SetInt("Coin",Common.ownCoin);
		ObscuredPrefs.SetInt("SpecialCoin",Common.ownSpecialCoin);
	}
	
	/// <summary>
	/// Any pending close is cancelled and the operator is hidden before new text is picked.
	/// Random.Range with ints excludes the upper bound. For "Upgrade", a roll of 0–99 in bands of
	/// 20 makes the five lines equally likely. The other types pick 0..n-1 directly. An unknown
	/// type keeps the previous text but still plays the show tweens.
	/// </summary>
	public void OperatorBallonShow(string type){

		CancelInvoke("OperatorBallonClose");
		Operator.SetActive(false);
		if(type=="Upgrade"){
			int randomLine = Random.Range(0, 100);
			if(randomLine<20){
				OperatorBallon.text = Localization.Get("BuyUpgrade1");
			}
			else if(randomLine<40){
				OperatorBallon.text = Localization.Get("BuyUpgrade2");
			}
			else if(randomLine<60){
				OperatorBallon.text = Localization.Get("BuyUpgrade3");
			}
			else if(randomLine<80){
				OperatorBallon.text = Localization.Get("BuyUpgrade4");
			}
			else if(randomLine<100){
				OperatorBallon.text = Localization.Get("BuyUpgrade5");
			}
		}
		
		if(type=="Costume"){
			int randomLine = Random.Range(0, 4);
			if(randomLine == 0){
				OperatorBallon.text = Localization.Get("BuyCostume1");
			}
			if(randomLine == 1){
				OperatorBallon.text = Localization.Get("BuyCostume2");
			}
			if(randomLine == 2){
				OperatorBallon.text = Localization.Get("BuyCostume3");
			}
			if(randomLine == 3){
				OperatorBallon.text = Localization.Get("BuyCostume4");
			}
		}
		
		if(type=="FanArt"){
			int randomLine = Random.Range(0, 3);
			if(randomLine == 0){
				OperatorBallon.text = Localization.Get("BuyFanart1");
			}
			if(randomLine == 1){
				OperatorBallon.text = Localization.Get("BuyFanart2");
			}
			if(randomLine == 2){
				OperatorBallon.text = Localization.Get("BuyFanart3");
			}
		}
		
		if(type=="Secret"){
			int randomLine = Random.Range(0, 4);
			if(randomLine == 0){
				OperatorBallon.text = Localization.Get("BuySecret1");
			}
			if(randomLine == 1){
				OperatorBallon.text = Localization.Get("BuySecret2");
			}
			if(randomLine == 2){
				OperatorBallon.text = Localization.Get("BuySecret3");
			}
			if(randomLine == 3){
				OperatorBallon.text = Localization.Get("BuySecret4");
			}
		}
		
		
		if(type=="Shop"){
			int randomLine = Random.Range(0, 2);		
			if(randomLine == 0){
				OperatorBallon.text = Localization.Get("BuyShopItem1");
			}
			if(randomLine == 1){
				OperatorBallon.text = Localization.Get("BuyShopItem2");
			}
		}
		
		Operator.GetComponent<TweenPosition>().PlayForward();
		OperatorBallon.GetComponent<TweenAlpha>().PlayForward();
		Operator.SetActive(true);

	}

	/// <summary>
	/// Plays the show tweens backwards and deactivates the operator 0.3 s later.
	/// </summary>
	public void OperatorBallonOff(){
		Operator.GetComponent<TweenPosition>().PlayReverse();
		OperatorBallon.GetComponent<TweenAlpha>().PlayReverse();
		Invoke("OperatorBallonClose",0.3f);
	}
	
	void OperatorBallonClose(){
		Operator.SetActive(false);
	}

	/// <summary>
	/// buttonTwice makes later calls do nothing. Outside VR, the loading animation plays for 1 s
	/// only if a "Loading" object exists. The scene then loads asynchronously and is polled once
	/// per frame. The logged progress is rounded to hundredths; example: 0.456 becomes 46, then
	/// 0.46.
	/// </summary>
	IEnumerator NextScene (string sceneName)
	{
		if(!buttonTwice){	
			buttonTwice = true;
			if(Common.Option_VR==0){
				if(GameObject.Find("Loading")!=null){
					loadScreen.SetTrigger("LoadStart");
					yield return new WaitForSeconds(1);
				}
			}
			else{
				loadOn.SetActive(false);
				loadOff.SetActive(true);
				yield return new WaitForSeconds(1);
			}

			AsyncOperation async = Application.LoadLevelAsync(sceneName);
			while(!async.isDone){
				Debug.Log(Mathf.RoundToInt(async.progress * 100) * 0.01f );
				yield return true;
			}
			async = null;
		}
	}
	
	
	//스테이지
	public void Mode_Stage(){
	
		if(!alreadyPopMenu && buttonOnCheck){
			alreadyPopMenu = true;
			menuButton.SetActive(false);
			StagePageView();
			stagePopMenu.SetActive(true);
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
			}
			Common.GameMenuFirstCheck = 0;
			firstCheck.FirstMenuCheck();
		}
	}
	
	/// <summary>
	/// Opens the page holding the furthest floor reached. Floors 1–10 map to page 1, 11–20 to page
	/// 2, 21–31 to page 3; episode 2 uses the same ranges plus 100. Example: floor 15 gives page 2
	/// and element 1. A floor outside these ranges activates no page and leaves stagePage
	/// unchanged.
	/// </summary>
	void StagePageView(){
		
		for(int i=0;i<stageEpisode1List.Length;i++){
			stageEpisode1List[i].SetActive(false);
		}
		
		for(int i=0;i<stageEpisode2List.Length;i++){
			stageEpisode2List[i].SetActive(false);
		}
		
	
		if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100){
			
			stageEpisodeLabel.text = Localization.Get("MenuSubStory1");

			if(Common.stageEpisode1FloorNumber >= 1 && Common.stageEpisode1FloorNumber <= 10){
				stageEpisode1List[0].SetActive(true);
				stagePage = 1;
			}
			
			if(Common.stageEpisode1FloorNumber >= 11 && Common.stageEpisode1FloorNumber <= 20){
				stageEpisode1List[1].SetActive(true);
				stagePage = 2;
			}
			
			if(Common.stageEpisode1FloorNumber >= 21 && Common.stageEpisode1FloorNumber <= 31){
				stageEpisode1List[2].SetActive(true);
				stagePage = 3;
			}
		}
		
		if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200){
			
			stageEpisodeLabel.text = Localization.Get("MenuSubStory2");

			if(Common.stageEpisode2FloorNumber >= 101 && Common.stageEpisode2FloorNumber <= 110){
				stageEpisode2List[0].SetActive(true);
				stagePage = 1;
			}
			
			if(Common.stageEpisode2FloorNumber >= 111 && Common.stageEpisode2FloorNumber <= 120){
				stageEpisode2List[1].SetActive(true);
				stagePage = 2;
			}
			
			if(Common.stageEpisode2FloorNumber >= 121 && Common.stageEpisode2FloorNumber <= 131){
				stageEpisode2List[2].SetActive(true);
				stagePage = 3;
			}
		}
		
		stageListPage.text = Localization.Get("MenuStorySub")+" "+"[ffc000]"+stagePage+"/"+Common.stageListMax;
	}
	
	/// <summary>
	/// The popup is switched off while the page is swapped and back on afterwards, so its
	/// enable-time behaviour runs again with the new page.
	/// </summary>
	void StagePageCurrentView(){

		stagePopMenu.SetActive(false);

		
		for(int i=0;i<stageEpisode1List.Length;i++){
			stageEpisode1List[i].SetActive(false);
		}
		
		for(int i=0;i<stageEpisode2List.Length;i++){
			stageEpisode2List[i].SetActive(false);
		}
		
		if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100){
			stageEpisode1List[stagePage-1].SetActive(true);
		}
		
		if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200){
			stageEpisode2List[stagePage-1].SetActive(true);
		}
		
		stagePopMenu.SetActive(true);
		stageListPage.text = Localization.Get("MenuStorySub")+" "+"[ffc000]"+stagePage+"/"+Common.stageListMax;
		
	}
	
	/// <summary>
	/// Moving past Common.stageListMax wraps to page 1.
	/// </summary>
	public void StageNext(){
		
		if(Common.Option_3DSound == 1){
		    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}

		stagePage++;
		if(stagePage>Common.stageListMax){
			stagePage = 1;
			StagePageCurrentView();
		}
		else{
			StagePageCurrentView();
		}
	}
	
	/// <summary>
	/// Moving below page 1 wraps to Common.stageListMax.
	/// </summary>
	public void StagePrev(){
		
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}
		
		stagePage--;
		if(stagePage < 1){
			stagePage = Common.stageListMax;
			StagePageCurrentView();
		}
		else{
			StagePageCurrentView();
		}
	}
	
	//챌린지
	
	public void Mode_Challenge(){
		
		if(!alreadyPopMenu && buttonOnCheck){
			alreadyPopMenu = true;
			menuButton.SetActive(false);
			ChallengePageView();
			challengePopMenu.SetActive(true);
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
			}	
			Common.GameMenuFirstCheck = 1;
			firstCheck.FirstMenuCheck();
		}
	}
	
	/// <summary>
	/// Ten levels per page, starting at 1001. The last range reaches 1081. Example: level 1034
	/// gives page 4 and element 3. A level outside 1001–1081 activates no page.
	/// </summary>
	void ChallengePageView(){
		
		for(int i=0;i<challengeList.Length;i++){
			challengeList[i].SetActive(false);
		}

				
		if(Common.ChallengeLevelNumber >= 1001 && Common.ChallengeLevelNumber <= 1010){
			challengeList[0].SetActive(true);
			challengePage = 1;
		}
		
		if(Common.ChallengeLevelNumber >= 1011 && Common.ChallengeLevelNumber <= 1020){
			challengeList[1].SetActive(true);
			challengePage = 2;
		}
		
		if(Common.ChallengeLevelNumber >= 1021 && Common.ChallengeLevelNumber <= 1030){
			challengeList[2].SetActive(true);
			challengePage = 3;
		}
		
		if(Common.ChallengeLevelNumber >= 1031 && Common.ChallengeLevelNumber <= 1040){
			challengeList[3].SetActive(true);
			challengePage = 4;
		}
		
		if(Common.ChallengeLevelNumber >= 1041 && Common.ChallengeLevelNumber <= 1050){
			challengeList[4].SetActive(true);
			challengePage = 5;
		}
		
		if(Common.ChallengeLevelNumber >= 1051 && Common.ChallengeLevelNumber <= 1060){
			challengeList[5].SetActive(true);
			challengePage = 6;
		}
		
		if(Common.ChallengeLevelNumber >= 1061 && Common.ChallengeLevelNumber <= 1070){
			challengeList[6].SetActive(true);
			challengePage = 7;
		}
		
		if(Common.ChallengeLevelNumber >= 1071 && Common.ChallengeLevelNumber <= 1081){
			challengeList[7].SetActive(true);
			challengePage = 8;
		}
		

		challengeListPage.text = Localization.Get("MenuChallengeSub")+" "+"[ffc000]"+challengePage+"/"+Common.challengeListMax;
	}
	
	/// <summary>
	/// The selected challenge page is shown after the other elements are switched off.
	/// challengeList needs at least Common.challengeListMax elements.
	/// </summary>
	void ChallengePageCurrentView(){
		
		challengePopMenu.SetActive(false);
		
		
		for(int i=0;i<challengeList.Length;i++){
			challengeList[i].SetActive(false);
		}

		challengeList[challengePage-1].SetActive(true);

		challengePopMenu.SetActive(true);
		challengeListPage.text = Localization.Get("MenuChallengeSub")+" "+"[ffc000]"+challengePage+"/"+Common.challengeListMax;
		
	}
	
	/// <summary>
	/// Wraps from Common.challengeListMax to page 1.
	/// </summary>
	public void ChallengeNext(){
		
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}
		
		challengePage++;
		if(challengePage>Common.challengeListMax){
			challengePage = 1;
			ChallengePageCurrentView();
		}
		else{
			ChallengePageCurrentView();
		}
	}
	
	/// <summary>
	/// Wraps from page 1 to Common.challengeListMax.
	/// </summary>
	public void ChallengePrev(){
		
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}
		
		challengePage--;
		if(challengePage < 1){
			challengePage = Common.challengeListMax;
			ChallengePageCurrentView();
		}
		else{
			ChallengePageCurrentView();
		}
	}
	
	

	
	/// <summary>
	/// Opens the costume list on the page of the current costume and records that page in
	/// characterCurrentPage. Only the close button is left visible.
	/// </summary>
	public void ChangeArmorPanel(){
			
		characterPageView(); //무조건 현재 아머있는 곳으로

		characterCurrentPage = characterPage;
	
		costumeBuyButton.SetActive(false);
		costumeNotBuyButton.SetActive(false);	
		costumeNoCloseButton.SetActive(false);
		costumeCloseButton.SetActive(true);
		
		armorPopMenu.SetActive(true);
	}
	

	
	/// <summary>
	/// Turns on the toggle for the current character's button. With controller type 1, it also
	/// makes that button the one initially selected, clearing the flag on the other button first.
	/// </summary>
	private void CharacterSelectChange(){
		
		if(Common.Option_ControllerType==1){
			character1Button.GetComponent<UIKeyNavigation>().startsSelected = false;
			character2Button.GetComponent<UIKeyNavigation>().startsSelected = false;
		}
		
		if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100){
			character1Button.GetComponent<UIToggle>().value = true;

			if(Common.Option_ControllerType==1){
				character1Button.GetComponent<UIKeyNavigation>().startsSelected = true;
			}
		}
		
		if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200){
			character2Button.GetComponent<UIToggle>().value = true;
			
			if(Common.Option_ControllerType==1){
				character2Button.GetComponent<UIKeyNavigation>().startsSelected = true;
			}
		}
	}
	
	/// <summary>
	/// The armor-hide button is tweened away before the character panel opens.
	/// </summary>
	public void Mode_Character(){
		
		if(!alreadyPopMenu && buttonOnCheck){
			
			ArmorHideButtonClose();
					
			alreadyPopMenu = true;
			menuButton.SetActive(false);
			CharacterSelectChange();
			characterChangePanel.SetActive(true);
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
			}
	
			Common.GameMenuFirstCheck = 2;
			firstCheck.FirstMenuCheck();
		}
		
		
	}
	
	/// <summary>
	/// Records whether the armor is currently active. GameObject.Find only returns active objects,
	/// so a hidden armor reads as 0.
	/// </summary>
	void ArmorCostumeCheck(){
		
		if(GameObject.Find("Armor")!=null){
			Common.costumeArmorHide = 1;
		}
		else{
			Common.costumeArmorHide = 0;
		}
	}
	
	
	/// <summary>
	/// Reapplies the recorded armor state to the Player_Controller found after the model rebuild.
	/// When hidden, the armor is cached in armorHide so HideArmor can show it again.
	/// </summary>
	void ArmorCostumeOnOff(){
		
		Player_Controller playerData = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
		
		if(Common.costumeArmorHide == 0){
			playerData.armor.SetActive(false);
			armorHide = playerData.armor;
		}
		else{
			playerData.armor.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Switches to ID 1 only when the current ID is 101 or higher; otherwise the costume is kept.
	/// The armor is always put back on. ChangeArmorPanel runs twice with the panel switched off in
	/// between, so the panel ends open and goes through a disable/enable cycle after the switch.
	/// </summary>
	public void Character1Select(){
		
		characterChangePanel.SetActive(false);
		
		//우선 캐릭터 변경
		if(Common_CharacterDB.characterID >= 101){
			CharacterChangeCheck(1);
		}
		
		//아머착장
		GameObject.FindWithTag("Player").GetComponent<Player_Controller>().armor.SetActive(true);
		armorCheckToggle.value = true;
		
		CharacterSelectChange();
		
		//초기화
		ChangeArmorPanel();
		armorPopMenu.SetActive(false);
		
		ChangeArmorPanel();
	}
	
	/// <summary>
	/// Works only after the unlock. When MyU3dCallJava.JavaEvent(554) returns 0, the method returns
	/// before any change and the character panel stays open. While locked, it re-selects the
	/// character 1 toggle and shows a caption instead of switching.
	/// </summary>
	public void Character2Select(){
		
		if(episode2Unlock){
			
			if(MyU3dCallJava.JavaEvent(554)==0)
				return;
			
			characterChangePanel.SetActive(false);
			
			//우선 캐릭터 변경
			if(Common_CharacterDB.characterID <= 100){
				CharacterChangeCheck(101);
			}
			
			//아머착장
			GameObject.FindWithTag("Player").GetComponent<Player_Controller>().armor.SetActive(true);
			armorCheckToggle.value = true;
			
			CharacterSelectChange();

			//초기화
			ChangeArmorPanel();
			armorPopMenu.SetActive(false);
			
			ChangeArmorPanel();
		}
		else{
			if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100){
				character1Button.GetComponent<UIToggle>().value = true;
			}
			
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
			}
			
			CaptionShow(Localization.Get("CapClearEp1"));
		}
	}
	
	/// <summary>
	/// The button is activated and tweened in. ArmorHideButtonClose tweens it out and deactivates
	/// it after 0.3 s.
	/// </summary>
	public void ArmorHideButtonAppear(){
		armorHideButton.GetComponent<TweenPosition>().PlayForward();
		armorHideButton.SetActive(true);
	}
	
	public void ArmorHideButtonClose(){
		armorHideButton.GetComponent<TweenPosition>().PlayReverse();
		Invoke("ArmorHideButtonEnd",0.3f);
	}
	
	void ArmorHideButtonEnd(){
		armorHideButton.SetActive(false);
	}

	/// <summary>
	/// Order matters. The ID is set before LoadStat so the labels describe the new character. The
	/// ID is saved and also backed up for Button_Quit. The armor state is read before
	/// ManualCharacterSelect replaces the model and reapplied after it. The upgrade menu is
	/// switched on only while "Anchor_Right" receives PriceInfoInit, then closed again.
	/// </summary>
	private void CharacterChangeCheck(int characterID){
		
		Common_CharacterDB.characterID = characterID;
		
		//해당 캐릭터 스크립트에 들어있는 업그레이드 스탯 불러오기
		LoadStat();
		
		ObscuredPrefs.SetInt("CharacterID", Common_CharacterDB.characterID);
		Common_CharacterDB.characterIDBackUp = Common_CharacterDB.characterID;
		
		//아머체크를 꺼주면서 바꿔준다
		
		//캐릭터 변경의 경우 아머는 항상 시작은 아머를 착장한체로 시작하기에 
		ArmorCostumeCheck();			//체크하고
		playerSelect.ManualCharacterSelect(); //캐릭터 싹다 변경
		ArmorCostumeOnOff();		//끄거나 켜준다.
		armorPopMenu.SetActive(false);
		
		
		//캐릭터 바뀌고 나서 업글 페이지로 가서 다시 로드포지션한번
		characterPage = 1;
		upgradePopMenu.SetActive(true);
		
		GameObject.Find("Anchor_Right").BroadcastMessage("PriceInfoInit");

		upgradePopMenu.SetActive(false);

	}
	
	
	/// <summary>
	/// Fades the character panel out and reopens the costume panel. Unlike
	/// CharacterChangePanelButtonOff, it leaves alreadyPopMenu set.
	/// </summary>
	void CharacterChangePanelOff(){
		characterChangePanel.GetComponent<TweenAlpha>().duration = 0.3f;
		characterChangePanel.GetComponent<TweenAlpha>().PlayReverse();
		ChangeArmorPanel();
		cameraArea.SetActive(true);
		Invoke("CharacterChangePanelClose",0.3f);
	}

	/// <summary>
	/// Closing through the button also clears alreadyPopMenu, which lets other menus open again.
	/// </summary>
	public void CharacterChangePanelButtonOff(){
		characterChangePanel.GetComponent<TweenAlpha>().duration = 0.3f;
		characterChangePanel.GetComponent<TweenAlpha>().PlayReverse();
		cameraArea.SetActive(true);
		alreadyPopMenu = false;
		Invoke("CharacterChangePanelClose",0.3f);
	}

	/// <summary>
	/// After hiding the panel, the tween is set to play forward again, so the next activation fades
	/// in.
	/// </summary>
	void CharacterChangePanelClose(){
		characterChangePanel.SetActive(false);
		characterChangePanel.GetComponent<TweenAlpha>().duration = 0.3f;
		characterChangePanel.GetComponent<TweenAlpha>().PlayForward();
	}
	
	//페이지 뷰어
	private void characterPageView(){
		
		for(int i=0;i<characterArmor1List.Length;i++){
			characterArmor1List[i].SetActive(false);
		}
		
		for(int i=0;i<characterArmor2List.Length;i++){
			characterArmor2List[i].SetActive(false);
		}
		
		if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 5){
			characterArmor1List[0].SetActive(true);
			characterTypeNumber = 1;
			characterPage = 1;
		}
		
		if(Common_CharacterDB.characterID >= 6 && Common_CharacterDB.characterID <= 10){
			characterArmor1List[1].SetActive(true);
			characterTypeNumber = 1;
			characterPage = 2;
		}
		
		if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 105){
			characterArmor2List[0].SetActive(true);
			characterTypeNumber = 2;
			characterPage = 1;
		}
		
		if(Common_CharacterDB.characterID >= 106 && Common_CharacterDB.characterID <= 110){
			characterArmor2List[1].SetActive(true);
			characterTypeNumber = 2;
			characterPage = 2;
		}
		
		armorListPage.text = Localization.Get("MenuCharacterSub")+" "+"[ffc000]"+characterPage+"/"+Common.armorListMax;

	}
	
	/// <summary>
	/// Shows element characterPage-1 of the list chosen by characterTypeNumber. The popup is
	/// toggled off and on around the change.
	/// </summary>
	private void characterPageCurrentView(){
		
		armorPopMenu.SetActive(false);
		
		for(int i=0;i<characterArmor1List.Length;i++){
			characterArmor1List[i].SetActive(false);
		}
		
		for(int i=0;i<characterArmor2List.Length;i++){
			characterArmor2List[i].SetActive(false);
		}
		
		int j = characterPage-1;
		
		if(characterTypeNumber == 1){
			characterArmor1List[j].SetActive(true);
		}
		
		if(characterTypeNumber == 2){
			characterArmor2List[j].SetActive(true);
		}
			
		armorPopMenu.SetActive(true);
		armorListPage.text = Localization.Get("MenuCharacterSub")+" "+"[ffc000]"+characterPage+"/"+Common.armorListMax;
		
	}
	
	/// <summary>
	/// Wraps from Common.armorListMax to page 1.
	/// </summary>
	public void characterNext(){
		
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}

		characterPage++;
		if(characterPage>Common.armorListMax){
			characterPage = 1;
			characterPageCurrentView();
		}
		else{
			characterPageCurrentView();
		}
	}
	
	/// <summary>
	/// Wraps from page 1 to Common.armorListMax.
	/// </summary>
	public void characterPrev(){
		
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}
		
		characterPage--;
		if(characterPage < 1){
			characterPage = Common.armorListMax;
			characterPageCurrentView();
		}
		else{
			characterPageCurrentView();
		}
	}
	
	/// <summary>
	/// Cancels the selection and restores the character ID backed up by the last
	/// CharacterChangeCheck, both in ObscuredPrefs and in memory, then reloads the stats.
	/// </summary>
	public void Button_Quit(){
		
		
		
		playerSelect.CancelCharacterSelect();
		ObscuredPrefs.SetInt("CharacterID", Common_CharacterDB.characterIDBackUp);
		Common_CharacterDB.characterID = Common_CharacterDB.characterIDBackUp;
		//해당 캐릭터 스크립트에 들어있는 업그레이드 스탯 불러오기
		LoadStat();
	}
	
	
	//업글 
	public void Mode_Upgrade(){
		
		// Only the current character's upgrade slots stay active. The grid is then repositioned,
		// because the set of active slots has just changed.
		if(!alreadyPopMenu && buttonOnCheck){
			//켜질때 누구인지 체크하고 슬롯 설정
			if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100){

				for(int i=0;i<player2_UpgradeSlot.Length;i++){
					player2_UpgradeSlot[i].SetActive(false);
				}
				
				for(int i=0;i<player1_UpgradeSlot.Length;i++){
					player1_UpgradeSlot[i].SetActive(true);
				}
			}
			
			if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200){

				for(int i=0;i<player1_UpgradeSlot.Length;i++){
					player1_UpgradeSlot[i].SetActive(false);
				}
				
				for(int i=0;i<player2_UpgradeSlot.Length;i++){
					player2_UpgradeSlot[i].SetActive(true);
				}
			}
			menuButton.SetActive(false);

			//업글 그리드 재배열
			upgradeSkillGrid.Reposition();
			upgradeSkillGrid.repositionNow = true;
			upgradePopMenu.SetActive(true);
			alreadyPopMenu = true;
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
			}	
			Common.GameMenuFirstCheck = 3;
			firstCheck.FirstMenuCheck();
		}
	}
	
	//상점 
	public void Mode_Shop(){
	// Opens the shop under the same two gates as the other Mode_ handlers.
	if(!alreadyPopMenu  && buttonOnCheck){
		menuButton.SetActive(false);
		shopPopMenu.SetActive(true);
		alreadyPopMenu = true;
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}	
		Common.GameMenuFirstCheck = 4;
		firstCheck.FirstMenuCheck();
	}
	}
	
	
	//팬아트
	public void Mode_FanArt(){
		
		// Always opens on fanart page 1.
		if(!alreadyPopMenu && buttonOnCheck){
			
			alreadyPopMenu = true;
			menuButton.SetActive(false);
			fanartPage = 1;
			FanartPageCurrentView();
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
			}
			Common.GameMenuFirstCheck = 6;
			firstCheck.FirstMenuCheck();
		}
	}
	
	/// <summary>
	/// The label has no page number. fanartList needs at least two elements for the fixed two-page
	/// cycle.
	/// </summary>
	void FanartPageCurrentView(){
		
		fanartPopMenu.SetActive(false);
		
		
		for(int i=0;i<fanartList.Length;i++){
			fanartList[i].SetActive(false);
		}
		
		fanartList[fanartPage-1].SetActive(true);

		fanartPopMenu.SetActive(true);
		fanartListPage.text = Localization.Get("MenuFanartSub")+"";
		
	}
	
	/// <summary>
	/// The fanart cycle is fixed at two pages: page 2 wraps to 1.
	/// </summary>
	public void FanartNext(){
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}
		fanartPage++;
		if(fanartPage > 2){
			fanartPage = 1;
			FanartPageCurrentView();
		}
		else{
			FanartPageCurrentView();
		}
	}
	
	/// <summary>
	/// Page 1 wraps back to 2.
	/// </summary>
	public void FanartPrev(){
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}
		fanartPage--;
		if(fanartPage < 1){
			fanartPage = 2;
			FanartPageCurrentView();
		}
		else{
			FanartPageCurrentView();
		}
	}
	
	//1급기밀문서
	public void Mode_secretDocument(){
		
		if(!alreadyPopMenu && buttonOnCheck){
			alreadyPopMenu = true;
			menuButton.SetActive(false);
			secretDocumentPopMenu.SetActive(true);
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
			}
			Common.GameMenuFirstCheck = 5;
			firstCheck.FirstMenuCheck();
		}
	}
	
	//게임에피소드 1 격파 한 번만
	public void clearEpisode1PopUp(){
		Common.dontControlPad = true;
		cameraArea.SetActive(false);
		menuButton.SetActive(false);
		clearEpisode1Panel.SetActive(true);
	}

	/// <summary>
	/// Restores input and fades the panel out. It saves "ClearEpisode1PopUp" = 1 so Awake never
	/// shows it again. The panel is deactivated and the menu buttons return 0.4 s later, after the
	/// fade.
	/// </summary>
	public void clearEpisode1PopUpClose(){
		
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}	
		
		Common.dontControlPad = false;
		cameraArea.SetActive(true);
		clearEpisode1Panel.GetComponent<TweenAlpha>().PlayReverse();
		
		ObscuredPrefs.SetInt("ClearEpisode1PopUp",1);
		Common.episode1Clear = ObscuredPrefs.GetInt("ClearEpisode1PopUp");

		Invoke("clearEpisode1PopUpEnd",0.4f);
	}
	
	public void clearEpisode1PopUpEnd(){
		clearEpisode1Panel.SetActive(false);
		menuButton.SetActive(true);
	}
	
	/// <summary>
	/// Same as the episode 1 popup, for episode 2.
	/// </summary>
	public void clearEpisode2PopUp(){
		Common.dontControlPad = true;
		cameraArea.SetActive(false);
		menuButton.SetActive(false);
		clearEpisode2Panel.SetActive(true);
	}
	
	/// <summary>
	/// Same flow as the episode 1 close. The saved key is "ClearEpisode2PopUp".
	/// </summary>
	public void clearEpisode2PopUpClose(){
		Common.dontControlPad = false;
		cameraArea.SetActive(true);
		
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}	
		
		clearEpisode2Panel.GetComponent<TweenAlpha>().PlayReverse();
		
		ObscuredPrefs.SetInt("ClearEpisode2PopUp",1);
		Common.episode2Clear = ObscuredPrefs.GetInt("ClearEpisode2PopUp");
		
		Invoke("clearEpisode2PopUpEnd",0.4f);
	}
	
	public void clearEpisode2PopUpEnd(){
		clearEpisode2Panel.SetActive(false);
		menuButton.SetActive(true);	
	}
	
	
	/// <summary>
	/// Same as the episode popups, for the challenge mode.
	/// </summary>
	public void clearChallengePopUp(){
		Common.dontControlPad = true;
		cameraArea.SetActive(false);
		menuButton.SetActive(false);
		clearChallengePanel.SetActive(true);
	}
	
	/// <summary>
	/// Same flow as the episode popups. The saved key is "ClearChallengePopUp".
	/// </summary>
	public void clearChallengePopUpClose(){
		Common.dontControlPad = false;
		cameraArea.SetActive(true);
		
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}	
		
		clearChallengePanel.GetComponent<TweenAlpha>().PlayReverse();
		
		ObscuredPrefs.SetInt("ClearChallengePopUp",1);
		Common.episodeChallenge = ObscuredPrefs.GetInt("ClearChallengePopUp");
		
		Invoke("clearChallengePopUpEnd",0.4f);
	}
	
	public void clearChallengePopUpEnd(){
		clearChallengePanel.SetActive(false);
		menuButton.SetActive(true);	
	}
	
	//STAFF DONT USE HERE TO GO SCENE
	public void Mode_Staff(){

	}
	
	/// <summary>
	/// Restores input and fades the staff popup out. After 0.4 s, StaffPopUpEnd deactivates it.
	/// </summary>
	public void StaffPopUpClose(){

		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Cancel");
		Common.dontControlPad = false;
		cameraArea.SetActive(true);		
		staffPopMenu.GetComponent<TweenAlpha>().PlayReverse();
			
		Invoke("StaffPopUpEnd",0.4f);
	}


	/// <summary>
	/// The tween is set back to forward before the popup is hidden, so the next showing plays
	/// forward.
	/// </summary>
	public void StaffPopUpEnd(){
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Cancel");
		staffPopMenu.GetComponent<TweenAlpha>().PlayForward();
		staffPopMenu.SetActive(false);
		menuButton.SetActive(true);	
	}
	
	
	//Mission
	public void Mode_Mission(){
		
		if(!alreadyPopMenu && buttonOnCheck){

			alreadyPopMenu = true;
			
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
			}			menuButton.SetActive(false);
			missionPage = 1;
			MissionPageCurrentView();
			Common.GameMenuFirstCheck = 7;
			firstCheck.FirstMenuCheck();
		}
	}
	
	/// <summary>
	/// The mission count is fixed at four in the label, so missionList needs at least four
	/// elements.
	/// </summary>
	void MissionPageCurrentView(){
		
		missionPopMenu.SetActive(false);
		
		
		for(int i=0;i<missionList.Length;i++){
			missionList[i].SetActive(false);
		}
		
		missionList[missionPage-1].SetActive(true);
		
		missionPopMenu.SetActive(true);
		missionListPage.text = Localization.Get("MenuPrizeSub")+" "+"[ffc000]"+missionPage+"/4";
		
	}
	
	/// <summary>
	/// Page 4 wraps to 1.
	/// </summary>
	public void MissionNext(){
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}
		missionPage++;
		if(missionPage > 4){
			missionPage = 1;
			MissionPageCurrentView();
		}
		else{
			MissionPageCurrentView();
		}
	}
	
	/// <summary>
	/// Page 1 wraps to 4.
	/// </summary>
	public void MissionPrev(){
		if(Common.Option_3DSound == 1){
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", menuSoundPosition, false);	
		}						
		else{
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
		}
		missionPage--;
		if(missionPage < 1){
			missionPage = 4;
			MissionPageCurrentView();
		}
		else{
			MissionPageCurrentView();
		}
	}
	
	
	
	
	
	public void Mode_GameQuit(){
		
	}
	
	/// <summary>
	/// Same once-only latch and 1 s loading transition as NextScene. It then quits the application
	/// instead of loading a scene.
	/// </summary>
	IEnumerator GameQuit()
	{
		if(!buttonTwice){	
			buttonTwice = true;
			if(Common.Option_VR==0){
				if(GameObject.Find("Loading")!=null){
					loadScreen.SetTrigger("LoadStart");
					
					yield return new WaitForSeconds(1);
				}
			}
			else{
				loadOn.SetActive(false);
				loadOff.SetActive(true);
				yield return new WaitForSeconds(1);
			}
			
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Refreshes and saves the currency every frame, so changes other scripts make to Common show
	/// up without an explicit call.
	/// </summary>
	void Update(){
		CoinUpdate();
		
	}
	
	/// <summary>
	/// The select sound plays only when input is enabled, firstCheck is assigned, and the menu
	/// panel is fully opaque. It stays silent while the menu is fading or hidden.
	/// </summary>
	public void MenuSelectSound(){
		
		if(buttonOnCheck && firstCheck && menuButton.GetComponent<UIPanel>().alpha >= 1){
			if(Common.Option_3DSound == 1){
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", menuSoundPosition, false);	
			}						
			else{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Select");
			}
		}
		
	}
}
