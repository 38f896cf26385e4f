/*
 * Drives the battle scene's NGUI overlay. Start reads the chosen character and game mode from the
 * shared Common and Common_CharacterDB statics to pick portraits, skill buttons, clear bonuses and
 * the stage label, then runs the intro camera and the loading fade. During play, other scripts
 * push values in through the update and show methods (HP, SP, armor, enemy HP, combos, captions,
 * speech bubbles). Many timed hides run through Invoke and CancelInvoke by method name, so
 * renaming any such method quietly breaks its timer. GameWin, GameOver or TimeOut schedule
 * GameEndResult, which scores stars, saves progress and keys through ObscuredPrefs and shows the
 * result panel; the result buttons then wait for the star animation to finish before loading a
 * scene.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_Controller : MonoBehaviour {

	//Game GameObject
	public GameObject joystick;
	public GameObject buttons;
	
	
	//GameObject PlayerUI
	public UILabel playerName;
	public GameObject player1_Portrait;
	public GameObject player2_Portrait;
	
	public UISlider playerHpGauge;
	public UILabel playerHpInfo;
	
	
	
	//GameObject EnemyUI
	public GameObject enemyHpUI;
	public UILabel enemyName;
	public UISlider enemyHpGauge;
	public UILabel enemyHpInfo;
	
	public GameObject bossAppear;
	
	public GameObject bossHpUI;
	public UILabel bossName;
	public UISlider bossHpGauge;
	public UILabel bossHpInfo;
	
	//KillMotion GameObject
	public GameObject bossHpUIKill;
	public GameObject enemyHpUIKill;
	
	//EvadeSuccess GameObject
	public GameObject evadeSuccess;
	
	public UILabel playerSpGetPoint;
	
	
	public UISlider playerSpGauge;
	public UILabel playerSpInfo;
	
	public UISlider playerArmorGauge;
	public UILabel playerArmorInfo;
	
	//도입부
	public GameObject battleStart;
	public GameObject battleReady;
	
	
	//Camera
	public GameObject mainCamera;
	public GameObject miniMapCamera;
	
	//gameEndUI
	public GameObject battleEnd;
	public GameObject battleTimeOut;
	public GameObject enemyWaveStrengthWarning;
	
	public UIPanel UIRoot;
	
	public GameModeSelect GM;
	
	//Caption
	public GameObject caption;
	public UILabel captionBig;
	public UILabel captionSmall;
	
	//Action Hint
	public GameObject actionCaption;
	public UILabel actionCaptionText;
	public GameObject actionLiftButton;
	public GameObject actionHostageButton;
	public GameObject actionUseKey;
	
	
	//armorregenerate Panel
	public GameObject armorRegeneratePanel;
	public UILabel armorRegenerateText;
	public UILabel armorRegeneratePercent;
	public GameObject armorRegenrateButton;
	
	
	//killCombo Panel
	public GameObject killComboPanel;
	public UILabel killComboText;
	
	
	//resultPanel
	public UILabel getCoin;
	public UILabel getSpecialCoin;
	public UILabel getKey;
	
	
	//Character Ballon
	public GameObject ballonText;
	public UILabel talkLabel;
	
	
	
	/// <summary>
	/// Found by name in Start rather than set in the Inspector; it stays null when no object named
	/// SkillCamera exists, and the camera-swap methods below use it directly.
	/// </summary>
	private GameObject skillCamera;
	public Player_Controller player;
	
	/// <summary>
	/// Assigned only in Start, and only when VR is off and an object named Loading exists;
	/// NextScene and NextScene2 fire its LoadStart trigger under the same conditions.
	/// </summary>
	private Animator loadScreen;
	private Animation skillCameraAnim;
	private Animation EventCameraAnim;
	
	public GameObject OverDriveStatIcon;
	
	public GameObject powerUpIcon;
	public GameObject speedUpIcon;
	
	
	//screenEvent
	public GameObject operatorPanel;
	public Animator operator_Anim;
	public GameObject operator_Ballon;
	public UILabel operator_Text;
	
	public GameObject bossKill;
	
	public GameObject zoneClear;
	public GameObject massiveKill;
	
	public GameObject gameResultMoodLight;
	
	public UILabel stageNumber;
	
	//gameResult
	public GameObject gameResultUI;
	public GameObject gameResult_ClearUI;
	public GameObject gameResult_DefeatUI;
	public GameObject gameResult_GradePrize;
	public GameObject gameResult_GradeKey;
	public GameObject gameResult_GradeStar1;
	public GameObject gameResult_GradeStar2;
	public GameObject gameResult_GradeStar3;
	public UILabel gameResult_MassiveKill;
	public UILabel gameResult_ContinuousKill;
	public UILabel gameResult_EvadeSuccess;
	public UILabel gameResult_GetCoin;
	public UILabel gameResult_GetSpecialCoin;
	
	public GameObject anchorTop;
	public GameObject anchorTopLeft;
	public GameObject anchorBottomRight;
	public GameObject anchorTopRight;
	public GameObject skillButtons;
	
	public GameObject gameResult_NextStageButton;
	public GameObject gameResult_NextStageBigButton;
	public GameObject gameResult_ReStartStageButton;
	public GameObject gameResult_EndingButton;
	public GameObject gameResult_MainMenuButton;
	public GameObject gameResult_MainMenuBigButton;
	
	// Skill Buttons
	public GameObject Player1_Skill_GiantSpanner;
	public GameObject Player1_Skill_Mine;
	
	public GameObject Player2_Skill_CallRemoteBot;
	public GameObject Player2_Skill_RemoteBotBomb;
	
	//Clear Bonus
	private int clearBonusCoin;
	private int clearBonusSpecialCoin;
	
	public Conversation conversation;
	
	public GameObject loadOn;
	public GameObject loadOff;
	

	void Start()
	{
	
		// checkTwice stops GotoNextStage from running twice in this scene.
		checkTwice = false;
		
		// Update adds to this timer, and a win at 100 seconds or less earns three stars in
		// GameEndResult.
		gameClearTime = 0;
		
		player1_Portrait.SetActive(false);
		player2_Portrait.SetActive(false);
		
		
		actionCaption.SetActive(false);
		
		
		actionUseKey.SetActive(false);
		actionLiftButton.SetActive(false);
		actionHostageButton.SetActive(false);
		
		
		// Common.buttonTwice is static and stays true once a scene change has started, so it must
		// be cleared here or no button in the new scene could load a scene.
		Common.buttonTwice = false;
		Common.GamePause = false;
		
		
		// Character IDs 1 to 100 use the first portrait and skill set, and 101 to 200 use the
		// second. Any other ID leaves both portraits off and the skill buttons in their scene
		// state.
		if(Common_CharacterDB.characterID>=1 && Common_CharacterDB.characterID<=100)
		{
			player1_Portrait.SetActive(true);
		}
		
		if(Common_CharacterDB.characterID>=101 && Common_CharacterDB.characterID<=200)
		{
			player2_Portrait.SetActive(true);
		}
		
		if(Common_CharacterDB.characterID>=1 && Common_CharacterDB.characterID<=100)
		{
			Player1_Skill_GiantSpanner.SetActive(true);
			Player1_Skill_Mine.SetActive(true);
			Player2_Skill_CallRemoteBot.SetActive(false);
			Player2_Skill_RemoteBotBomb.SetActive(false);
		}
		
		if(Common_CharacterDB.characterID>=101 && Common_CharacterDB.characterID<=200)
		{
			Player2_Skill_CallRemoteBot.SetActive(true);
			Player2_Skill_RemoteBotBomb.SetActive(true);
			Player1_Skill_GiantSpanner.SetActive(false);
			Player1_Skill_Mine.SetActive(false);
		}
		
		// Switching the joystick off and back on makes Unity run its disable and enable callbacks
		// again.
		joystick.SetActive(false);
		joystick.SetActive(true);
		
		// Keys and rescues carry over from saved data, while the coin counters count only this
		// run.
		Common.rescueNumber = ObscuredPrefs.GetInt("RescueNumber");
		Common.ownKey = ObscuredPrefs.GetInt("Key");
		Common.currentGetCoin = 0;
		Common.currentGetSpecialCoin = 0;
		
		killComboPanel.SetActive(false);

		getCoin.text = "0";
		getSpecialCoin.text = "0";
		getKey.text = Common.ownKey+"";
		
		///====================================Survival====================================
		
		if(Common.gameMode==0)
		{
			// With gameMode 0 the multiplier adds nothing, so the bonus equals the base values.
			clearBonusCoin = Common.clearCoinBonus+Common.gameMode*50;
			
			clearBonusSpecialCoin = Common.clearSpecailCoinBonus+Common.gameMode*2;
			
			stageNumber.text = "테스트존";
		}

		///====================================Episode 1====================================
		
		if((Common.gameMode>=1)&&(Common.gameMode<=100))
		{
			// Example: stage 3 gives clearCoinBonus + 75 coins and clearSpecailCoinBonus + 6
			// special coins.
			clearBonusCoin = Common.clearCoinBonus+Common.gameMode*25;
			
			clearBonusSpecialCoin = Common.clearSpecailCoinBonus+Common.gameMode*2;
			
			stageNumber.text = Localization.Get("MenuSubStory1")+"."+Common.gameMode;
		}
		
		///====================================Episode 2====================================
		
		if((Common.gameMode>=101)&&(Common.gameMode<=200))
		{
			// Episode 2 modes start at 101, so subtracting 100 gives the shown stage. Mode 105 is
			// stage 5, worth clearCoinBonus + 200 coins and + 20 special coins.
			int stageMode = Common.gameMode-100;
		
			clearBonusCoin = Common.clearCoinBonus+stageMode*40;
			
			clearBonusSpecialCoin = Common.clearSpecailCoinBonus+stageMode*4;
			
			stageNumber.text = Localization.Get("MenuSubStory2")+"."+stageMode;
		}
		
		///======================================================================================
		
		
		///====================================Challenge====================================
		
		if((Common.gameMode>=1001)&&(Common.gameMode<=2000))
		{
			// Same scheme offset by 1000: mode 1003 is challenge 3, worth + 180 coins and + 24
			// special coins.
			int stageMode = Common.gameMode-1000;
		
			clearBonusCoin = Common.clearCoinBonus+stageMode*60;
			
			clearBonusSpecialCoin = Common.clearSpecailCoinBonus+stageMode*8;
			
			stageNumber.text = Localization.Get("MenuChallenge")+"."+stageMode;
		}
		
		// Modes from 1234566 up fall outside every range above, so both clear bonus fields keep
		// their default of 0 and only the label is set.
		if(Common.gameMode>=1234566)
		{
			stageNumber.text = "GDC SPECIAL STAGE";
		}
		
		///======================================================================================
		
	
		
		
		
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
		// HpLowVinnetingAni reads this vignette while the low-HP effect is on.
		hpLowVinneting = mainCamera.GetComponent<CC_ContrastVignette>();
		
		// With VR off, the intro starts on the skill camera. StartCameraAnimation animates it and
		// hands control back to the main camera 3.3 seconds later.
		if(GameObject.Find("SkillCamera")!=null)
		{
			skillCamera = GameObject.Find("SkillCamera");
			skillCameraAnim = skillCamera.GetComponent<Animation>();
			
			if(Common.Option_VR==0)
			{
				skillCamera.SetActive(true);
				mainCamera.SetActive(false);	
			}
			else
			{
				skillCamera.SetActive(false);
				mainCamera.SetActive(true);
			}
		}
		
		Debug.Log(player.name);
		
		//UI
		playerName.text = player.playerName;
		// Each value is divided by itself, which gives 1 for any nonzero value, so every gauge
		// starts full and each label reads value/value.
		playerHpGauge.value = player.playerHp/player.playerHp;
		playerHpInfo.text = player.playerHp+"/"+player.playerHp;
		
		playerSpGauge.value = player.playerSp/player.playerSp;
		playerSpInfo.text = player.playerSp+"/"+player.playerSp;
		
		playerArmorGauge.value = player.playerArmor/player.playerArmor;
		playerArmorInfo.text = player.playerArmor+"/"+player.playerArmor;
		
		enemyHpUI.SetActive(false);
		bossHpUI.SetActive(false);
		
		enemyHpUIKill.SetActive(false);
		bossHpUIKill.SetActive(false);
		
		// (<string> + <float>) type의 진행 변화량 표시
		playerSpGetPoint.text = "+"+Common_CharacterDB.playerEvadeSuccessGetSpPoint;
		
		caption.SetActive(false);
		
		// Without an opening conversation, GameProgressBegin runs after 4 seconds and the intro
		// shows the ready banner. With one, only the camera intro runs, and ConversationStart sets
		// the progress flags once ConversationEndGameStart is called.
		if(!Common.startConversation)
		{
			Invoke("GameProgressBegin", 4f);
			StartCoroutine("StartCameraAnimation");
		}
		else
		{
			StartCoroutine("StartCameraAnimationConversation");
		}
		
		// In VR the loadOn and loadOff objects take the place of the Loading animator.
		if(Common.Option_VR==0)
		{
			if(GameObject.Find("Loading")!=null)
			{
				loadScreen = GameObject.Find("Loading").GetComponent<Animator>();
				
				
				StartCoroutine("LoadScreenDisappear");
				
			}
		}
		else
		{
			loadOff.SetActive(false);
			loadOn.SetActive(true);
		}
		if(GameObject.Find("MasterAudio")!=null)
		{
			MasterAudio.StartPlaylist("Combat");
		}
	}
	
	
	/// <summary>
	/// Runs 4 seconds after Start through Invoke. GameProgress is set before StartBallon begins,
	/// because OperatorBallonShow ignores every call while that flag is false.
	/// </summary>
	void GameProgressBegin()
	{
		Common.GameProgress = true;
		battleStart.SetActive(true);
		StartCoroutine("StartBallon");
	}
	
	/// <summary>
	/// With 3D sound on, the click is placed at the player's transform; otherwise it plays flat at
	/// full volume.
	/// </summary>
	public void MenuSelectSound()
	{
		
		if(Common.Option_3DSound==1)
		{
			MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
		}
		else
		{
			MasterAudio.PlaySoundAndForget("UI_Select", 1.0F);
		}
	}
	
	
	///============================ OPTION ============================
	
	public void OptionHigh()
	{
		// Only quality level 2 turns on the lookup and RGB split filters, on both the main and the
		// skill camera; every other level turns them off.
		if(Common.Option_Quality==2)
		{
			mainCamera.GetComponent<CC_LookupFilter>().enabled = true;
			mainCamera.GetComponent<CC_RGBSplit>().enabled = true;
			
			skillCamera.GetComponent<CC_LookupFilter>().enabled = true;
			skillCamera.GetComponent<CC_RGBSplit>().enabled = true;
		}
		else
		{
			mainCamera.GetComponent<CC_LookupFilter>().enabled = false;
			mainCamera.GetComponent<CC_RGBSplit>().enabled = false;
			
			skillCamera.GetComponent<CC_LookupFilter>().enabled = false;
			skillCamera.GetComponent<CC_RGBSplit>().enabled = false;
		}
		
	
	}
	///============================ OPTION ============================
	
	public void ConversationEndGameStart()
	{
		StartCoroutine("ConversationStart");
	}
	
	IEnumerator ConversationStart()
	{
		// The player can act at once, while GameProgress follows 1.2 seconds later. The operator
		// bubble started below waits 1.3 seconds, so its first line finds GameProgress already
		// true and is shown.
		Common.GameProgressPlayer = true;
		
		yield return new WaitForSeconds(0.5f);
		battleStart.SetActive(true);
		StartCoroutine("StartBallon");
		yield return new WaitForSeconds(0.7f);
		Common.GameProgress = true;
	}
	
	IEnumerator StartCameraAnimation()
	{
		if(Common.Option_VR==0)
		{
			// Random.Range with ints excludes the upper bound, so this picks 0 or 1 with even
			// odds.
			int random = Random.Range(0,2);
			if(random==0)
			{
				skillCameraAnim.Play("StartCamera_Animation1");
			}
			else if(random==1)
			{
				skillCameraAnim.Play("StartCamera_Animation2");
			}
		}
		
		yield return new WaitForSeconds(0.3f);
		battleReady.SetActive(true);
		// With the 0.3 second wait above, the intro lasts 3.3 seconds of scaled time before the
		// main camera takes over.
		yield return new WaitForSeconds(3f);
		
		mainCamera.SetActive(true);
		skillCamera.SetActive(false);
		// Update runs the clear timer only once both this flag and GameProgress, set by
		// GameProgressBegin at 4 seconds, are true.
		Common.GameProgressPlayer = true;
	}
	
	/// <summary>
	/// The same camera intro, without the ready banner and without setting GameProgressPlayer;
	/// ConversationStart does both later.
	/// </summary>
	IEnumerator StartCameraAnimationConversation()
	{
		if(Common.Option_VR==0)
		{
			int random = Random.Range(0,2);
			if(random==0)
			{
				skillCameraAnim.Play("StartCamera_Animation1");
			}
			else if(random==1)
			{
				skillCameraAnim.Play("StartCamera_Animation2");
			}
		}
		
		yield return new WaitForSeconds(0.3f);
		
		yield return new WaitForSeconds(3f);
		
		mainCamera.SetActive(true);
		skillCamera.SetActive(false);
		
	}

	IEnumerator StartBallon()
	{
		
		yield return new WaitForSeconds(1.3f);
		
		// Range(0,100) yields 0 to 99, so each of the four random start lines below has a 25 in
		// 100 chance.
		int randomStartText = Random.Range(0,100);
		
		// A stage with an object named StageLightSet always gets the first start line instead of a
		// random one.
		if(GameObject.Find("StageLightSet")!=null)
		{
			OperatorBallonShow(Localization.Get("OperatorStartText01"), 3.5f);
		}
		else
		{
			if(randomStartText<25)
			{
				OperatorBallonShow(Localization.Get("OperatorStartText02"), 3.5f);
			}
			else if(randomStartText<50)
			{
				OperatorBallonShow(Localization.Get("OperatorStartText03"), 3.5f);
			}
			else if(randomStartText<75)
			{
				OperatorBallonShow(Localization.Get("OperatorStartText04"), 3.5f);
			}
			else if(randomStartText<100)
			{
				OperatorBallonShow(Localization.Get("OperatorStartText05"), 3.5f);
			}
		}
		
		// Each extra hint waits 2.5 seconds after the previous one, and since OperatorBallonShow
		// cancels the pending close, each new line replaces the one before it. With all five
		// hazards present, the last hint appears 12.5 seconds after the start line.
		if(GM.skillLockNumber>0)
		{
			yield return new WaitForSeconds(2.5f);
		
			OperatorBallonShow(Localization.Get("OperatorStartText06"), 3.5f);
			
		}
		
		if(GameObject.FindWithTag("SteelBall")!=null)
		{
			yield return new WaitForSeconds(2.5f);
		
			OperatorBallonShow(Localization.Get("OperatorStartText07"), 3.5f);
		}
		
		if(GameObject.FindWithTag("Mez")!=null)
		{
			yield return new WaitForSeconds(2.5f);
		
			OperatorBallonShow(Localization.Get("OperatorStartText08"), 3.5f);
		}
		
		if(GameObject.FindWithTag("ElectronicBar")!=null)
		{
			yield return new WaitForSeconds(2.5f);
		
			OperatorBallonShow(Localization.Get("OperatorStartText09"), 3.5f);
		}
		
		if(GameObject.FindWithTag("FireZone")!=null)
		{
			yield return new WaitForSeconds(2.5f);
		
			OperatorBallonShow(Localization.Get("OperatorStartText10"), 3.5f);
		}
		
		
	}
	///=========== Operator Ballon Start ===========
	
	public void BossAppear()
	{
		// Banners are exclusive: each opener closes the other three first, and since every close
		// clears importantMessageShow, the flag is set again only afterwards. EnemyBossDieClose
		// also resets Time.timeScale to 1, which ends any boss-kill slow motion.
		EnemyBossDieClose();
		CaptionClose();
		ZoneClearClose();
		MassiveKillClose();
		
		importantMessageShow = true;
		
		
		bossAppear.SetActive(true);
	}
	
	public void BossAppearClose()
	{
		importantMessageShow = false;
		bossAppear.SetActive(false);
	}

	public void MassiveKill()
	{
		EnemyBossDieClose();
		CaptionClose();
		
		ZoneClearClose();
		BossAppearClose();
		
		importantMessageShow = true;
		
		massiveKill.SetActive(true);
	}
	
	public void MassiveKillClose()
	{
		importantMessageShow = false;
		massiveKill.SetActive(false);
	}
	
	public void ZoneClear()
	{
		EnemyBossDieClose();
		CaptionClose();
		MassiveKillClose();
		BossAppearClose();
		
		importantMessageShow = true;
		
		zoneClear.SetActive(true);
	}
	
	public void ZoneClearClose()
	{
		importantMessageShow = false;
		zoneClear.SetActive(false);
		
	}
	
	
	///============================================================
	
	///=========== AutoBattle ===========
	
	public void AutoBattle()
	{
		// NGUI sets UIToggle.current only while it runs a toggle's change callback, so this must
		// be wired as that callback. The value goes to both the player and the static Common copy.
		player.autoBattle = UIToggle.current.value;
		Common.autoBattle = UIToggle.current.value;
	}
	
	///=========== AutoBattle ===========
	

	public void OperatorBallonShow(string talk, float closeTime)
	{
		// Ignored until Common.GameProgress is set, and always ignored for game modes 19 through
		// 22, which fail both range tests.
		if(Common.GameProgress)
		{
			if((Common.gameMode<=18) || (Common.gameMode>=23))
			{
				// Cancelling the pending disappear gives each new message its full closeTime,
				// instead of letting an older timer hide it early.
				CancelInvoke("OpertorBallonDisappear");
				
				operator_Text.fontStyle = FontStyle.Normal;
				
				operatorPanel.GetComponent<TweenPosition>().PlayForward();
				operator_Ballon.GetComponent<TweenAlpha>().PlayForward();
				
				// The bubble is hidden here and shown 0.3 seconds later by OperatorTextOn, so the
				// text appears after the panel has started sliding in.
				operator_Ballon.SetActive(false);
				operatorPanel.SetActive(true);
				operator_Text.text = talk;
				
				Invoke("OperatorTextOn", 0.3f);
				Invoke("OpertorBallonDisappear", closeTime);
				
			}

		}
	}
	
	void OperatorTextOn()
	{
		operator_Ballon.SetActive(true);
	}
	
	
	/// <summary>
	/// Plays both tweens backward. OpertorBallonClose then deactivates the panel 0.3 seconds later
	/// and rewinds the tweens, so the next PlayForward starts from the beginning.
	/// </summary>
	void OpertorBallonDisappear()
	{
		operatorPanel.GetComponent<TweenPosition>().PlayReverse();
		operator_Ballon.GetComponent<TweenAlpha>().PlayReverse();
		
		Invoke("OpertorBallonClose", 0.3f);
	}
	
	void OpertorBallonClose()
	{
		operatorPanel.SetActive(false);
		
		operatorPanel.GetComponent<TweenPosition>().ResetToBeginning();
		operator_Ballon.GetComponent<TweenAlpha>().ResetToBeginning();
	}
	
	///============================================================
	
	IEnumerator LoadScreenDisappear()
	{
		// Fires the loader's LoadEnd trigger, which Start reaches only when VR is off and the
		// Loading object exists.
		loadScreen.SetTrigger("LoadEnd");
		
		yield return new WaitForSeconds(0.4f);
	}
	
	
	public void BattleReadyClose()
	{
		battleReady.SetActive(false);
	}
	
	public void BattleStartClose()
	{
		battleStart.SetActive(false);
	}
	
	
	/// <summary>
	/// Clamps to the range 0 to max before showing; for example, 120 with a max of 100 shows a full
	/// gauge and 100/100.
	/// </summary>
	public void PlayerSpUpdate(float playerSp, float playerMaxSp)
	{
		if(playerSp>playerMaxSp)
		{
			playerSp = playerMaxSp;
		}
		else if(playerSp<=0)
		{
			playerSp = 0f;
		}
		
		playerSpGauge.value = playerSp / playerMaxSp;
		
		playerSpInfo.text = playerSp+"/"+playerMaxSp;
	}
	
	public void PlayerArmorUpdate(float playerArmor, float playerMaxArmor)
	{
		if(playerArmor>=playerMaxArmor)
		{
			playerArmor = playerMaxArmor;
		}
		else if(playerArmor<=0)
		{
			playerArmor = 0f;
		}
		
		playerArmorGauge.value = playerArmor / playerMaxArmor;
		
		playerArmorInfo.text = playerArmor+"/"+playerMaxArmor;
	}
	
	public void CaptionView(string bigFont, string smallFont)
	{
		// Skipped before the game starts and while a banner holds importantMessageShow. The
		// caption is deactivated before the text changes, and the pending CaptionClose is
		// cancelled, so each new caption is re-enabled and gets its full 2 seconds.
		if((Common.GameProgress) && !importantMessageShow)
		{
			CancelInvoke("CaptionClose");
			caption.SetActive(false);
			// The texts go through string.Format with no arguments, so any braces in them are
			// parsed as format items instead of being shown.
			captionBig.text = string.Format(bigFont);
			captionSmall.text = string.Format(smallFont);
			
			caption.SetActive(true);
			
			Invoke("CaptionClose", 2f);
		}
	}
	
	public void CaptionClose()
	{
		caption.SetActive(false);
	}

	public void GetOnLift()
	{
		if(Common.Option_3DSound==1)
		{
			MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
		}
		else
		{
			MasterAudio.PlaySoundAndForget("UI_Select", 1.0F);
		}
		player.GetOnLift();
	}
	
	public void ResqueHostage()
	{
		if(Common.Option_3DSound==1)
		{
			MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
		}
		else
		{
			MasterAudio.PlaySoundAndForget("UI_Select", 1.0F);
		}
		player.ResqueHostage();
	}
	
	/// <summary>
	/// Tints the big caption red before showing the warning; that tint stays on captionBig after
	/// this coroutine ends.
	/// </summary>
	public IEnumerator ArmorBreak()
	{
		captionBig.gradientTop = Color.red;
		captionBig.gradientBottom = new Color(0.4f, 0, 0);

		
		CaptionView(Localization.Get("WarningCaption01_1"), Localization.Get("WarningCaption01_2"));
		
		
		
		// WaitForSeconds counts scaled time, so 0.8 seconds at scale 0.4 lasts about 2 real
		// seconds before normal speed returns.
		Time.timeScale = 0.4f;
		yield return new WaitForSeconds(0.8f);
		Time.timeScale = 1f;
	}
	
	public void OverDriveIcon()
	{
		OverDriveStatIcon.SetActive(true);
	}
	
	///======================== Armor Regenerate ========================
	
	public void ArmorRegenerateUpdate(float percent)
	{
		// At 100 or more, the repair finishes at once through ArmorRegenerate. Below that, the
		// percent is truncated, so 99.7 shows as 99%.
		if(percent>=100f)
		{
			armorRegenerateText.text = Localization.Get("RepairSuitCompleate");
			armorRegeneratePercent.text = "100%";
			
			ArmorRegenerate();
		}
		else
		{
			armorRegenerateText.text = Localization.Get("RepairSuitProgress");
			armorRegeneratePercent.text = (int)percent+"%";
			armorRegenrateButton.SetActive(false);
		}
	}
	
	public void ArmorRegenerate()
	{
		player.ArmorRegenerateSuccess();
		
		// The tween is kept in a field because ArmorRegeneratePanleHide, invoked one second later,
		// rewinds and replays it so the panel is ready to slide in next time.
		armorRegeneratePosition = armorRegeneratePanel.GetComponent<TweenPosition>();
		
		armorRegeneratePosition.PlayReverse();
		
		Invoke("ArmorRegeneratePanleHide", 1);
	}
	void ArmorRegeneratePanleHide()
	{
		armorRegeneratePanel.SetActive(false);
		armorRegenrateButton.SetActive(false);
		
		armorRegeneratePosition.ResetToBeginning();
		armorRegeneratePosition.PlayForward();
		
	}
	

	///======================== Armor Regenerate ========================
	
	
	///======================== Kill Combo ========================
	
	public void KillComboUpdate(int num)
	{
		// Every call cancels the pending hide. A value of 0 hides the panel, and only combos of 5
		// or more show it, restart both text tweens and schedule a new 2 second hide.
		CancelInvoke("KillComboPanelOff");
		
		if(num==0)
		{
			killComboPanel.SetActive(false);
		}
		if(num>=5)
		{
			killComboPanel.SetActive(true);
			killComboText.GetComponent<TweenAlpha>().ResetToBeginning();
			killComboText.GetComponent<TweenScale>().ResetToBeginning();
			killComboText.text = num+" "+Localization.Get("ComboKill");

			killComboText.GetComponent<TweenAlpha>().PlayForward();
			killComboText.GetComponent<TweenScale>().PlayForward();
			
			Invoke("KillComboPanelOff", 2f);
		}
	}
	
	void KillComboPanelOff()
	{
		killComboPanel.SetActive(false);
	}
	
	public void PlayerEvadeSuccessUIUpdate()
	{
		// Switching it off and then on restarts the effect, even while it is still showing from an
		// earlier evade.
		evadeSuccess.SetActive(false);
		evadeSuccess.SetActive(true);
	}
	
	///======================== Kill Combo ========================
	
	public float gameClearTime;
	
	void Update()
	{		
		if((Common.GameProgress)&&(Common.GameProgressPlayer))
		{
			// Counts scaled time, so slow motion lengthens a clear in this count.
			gameClearTime+=Time.deltaTime;
		}
		
		// PlayerHpUpdate sets and clears this flag as HP crosses the 30% line.
		if(startHpLowEffect)
		{
			HpLowVinnetingAni();
		}
		
	}
	
	public void GetCoinUpdate()
	{
		// Refreshes the three result labels from the running totals in Common.
		getKey.text = Common.ownKey+"";
		getCoin.text = Common.currentGetCoin+"";
		getSpecialCoin.text = Common.currentGetSpecialCoin+"";
	}

	private CC_ContrastVignette hpLowVinneting;
	
	public GameObject vinnetingBG;
	public GameObject vinnetingDamage;
	
	/// <summary>
	/// True while a boss-appear, massive-kill, zone-clear or boss-kill banner is up. CaptionView
	/// checks it so that captions never cover a banner.
	/// </summary>
	public bool importantMessageShow;
	
	private TweenPosition armorRegeneratePosition;
	
	/// <summary>
	/// While true, BallonTextWork ignores new bubbles; BallonTextClose clears it.
	/// </summary>
	private bool ballonTextWarningCheck;
	
	/// <summary>
	/// Together these make the low-HP warning and its recovery each fire once for each crossing of
	/// the 30% line.
	/// </summary>
	private bool hpWarning;
	private bool hpOk;
	
	private bool startHpLowEffect;
	/// <summary>
	/// HpLowVinnetingAni sets this once the vignette darkness reaches 60 and clears it when the
	/// darkness falls to 0 or below.
	/// </summary>
	private bool vinnetingMaxCheck;
	
	///======================== Character Ballon ========================
	
	public void BallonTextShow(string talk, float wait)
	{
		// Ordinary bubbles are skipped while the player is using a skill; BallonTextShowSpecial
		// bypasses that check.
		if(!player.isSkillUse)
		{
			BallonTextWork(talk, wait);
		}
	
	}
	
	public void BallonTextShowSpecial(string talk, float wait)
	{
		BallonTextWork(talk, wait);
	}
	
	void BallonTextWork(string talk, float wait)
	{
		// A warning bubble blocks all others until it closes. Each bubble that gets through
		// cancels both pending steps, so an older timer cannot shrink or hide it, then scales in
		// and starts shrinking after wait seconds.
		if(!ballonTextWarningCheck)
		{
			CancelInvoke("BallonTextReverse");
			CancelInvoke("BallonTextClose");
			
			ballonText.SetActive(false);
			talkLabel.text = talk;
			ballonText.GetComponent<TweenScale>().PlayForward();
			ballonText.SetActive(true);
			
			Invoke("BallonTextReverse", wait);
		}
		
	}
	
	public void BallonTextShowWarning(string talk, float wait)
	{
		// The flag is set after the call, so a warning is shown only when no other warning is up,
		// and it then locks out later bubbles.
		BallonTextWork(talk, wait);
		
		ballonTextWarningCheck = true;
	}

	public void BallonTextReverse()
	{
		ballonText.GetComponent<TweenScale>().PlayReverse();
		
		// The 0.7 seconds let the reverse scale tween play out before the bubble is deactivated.
		Invoke("BallonTextClose", 0.7f);
	}
	
	public void BallonTextClose()
	{
		ballonTextWarningCheck = false;
		ballonText.SetActive(false);
	}
	
	///======================== Character Ballon ========================

	public IEnumerator RadialBlurOn()
	{
		// The 0.5 second wait uses scaled time, so under slow motion the blur lasts longer in real
		// time.
		mainCamera.GetComponent<CC_RadialBlur>().enabled = true;
		
		yield return new WaitForSeconds(0.5f);
		
		mainCamera.GetComponent<CC_RadialBlur>().enabled = false;
	}
	
	///======================== Update ========================
	
	public void PlayerHpUpdate(float playerHp, float playerMaxHp)
	{
		// Clamps HP above the max. At zero or below, it calls GameOver and shows 0/max.
		if(playerHp>playerMaxHp)
		{
			playerHp = playerMaxHp;
		}
		
		if(playerHp<=0)
		{
			playerHp = 0;
			
			GameOver();
			
			playerHpGauge.value = playerHp / playerMaxHp;
		
			playerHpInfo.text = playerHp+"/"+playerMaxHp;
		}
		else
		{
			playerHpGauge.value = playerHp / playerMaxHp;
		
			playerHpInfo.text = playerHp+"/"+playerMaxHp;
		
			// Example with a max of 200: HP 60 (60 <= 60) shows the red caption and switches to
			// the damage vignette once, and a later HP of 61 clears it and brings back the normal
			// vignette.
			if((playerHp<=((playerMaxHp)*0.3))&&(!hpWarning))
			{
				captionBig.gradientTop = Color.red;
				captionBig.gradientBottom = new Color(0.4f, 0, 0);
		
				CaptionView(Localization.Get("WarningCaption02_1"), Localization.Get("WarningCaption02_2"));
				startHpLowEffect = true;
				vinnetingBG.SetActive(false);
				vinnetingDamage.SetActive(true);
				
				hpWarning = true;
				hpOk = false;
			}
			if((playerHp>(playerMaxHp)*0.3)&&(!hpOk))
			{
				hpWarning = false;
				hpOk = true;
				vinnetingBG.SetActive(true);
				vinnetingDamage.SetActive(false);
			
				startHpLowEffect = false;
			}
		
		}
	}
	
	void HpLowVinnetingAni()
	{
		
		if((hpLowVinneting.darkness>=60f)||(vinnetingMaxCheck))
		{
			vinnetingMaxCheck = true;
		}
		if(vinnetingMaxCheck&&(hpLowVinneting.darkness<=0f))
		{
			vinnetingMaxCheck = false;
		}
	}
	
	public void EnemyHpUIUpdate(string currentEnemyName, float currentEnemyHp, float maxEnemyHp)
	{
		// The pending hide is cancelled first, so the panel stays up while hits arrive less than 1
		// second apart and disappears 1 second after the last one.
		base.CancelInvoke("EnemyHpUICheckPanelOFF");
		
		// The panel is deactivated before the update and reactivated afterwards, so it comes back
		// from an inactive state on every hit.
		enemyHpUI.SetActive(false);
	
		
		if(currentEnemyHp>0)
		{	
			enemyName.text = currentEnemyName;
			enemyHpGauge.value = currentEnemyHp / maxEnemyHp;
			enemyHpInfo.text = (int)currentEnemyHp+"/"+(int)maxEnemyHp;
			
			EnemyKillPanelOff();
		}
		else
		{
			enemyName.text = currentEnemyName;
			enemyHpGauge.value = currentEnemyHp / maxEnemyHp;
			// A dead enemy always reads 0/max, and EnemyKillPanelOn flashes the kill overlay.
			enemyHpInfo.text = 0f+"/"+(int)maxEnemyHp;
			EnemyKillPanelOn();
		}
		
		enemyHpUI.SetActive(true);
		
		base.Invoke("EnemyHpUICheckPanelOFF", 1f);
	}
	
	public void BossHpUIUpdate(string currentEnemyName, float currentEnemyHp, float maxEnemyHp)
	{
	
		// The boss panel's visibility is left alone while the boss lives. Only at 0 HP is a hide
		// scheduled, 1 second later.
		if(currentEnemyHp>0)
		{	
			bossName.text = currentEnemyName;
			bossHpGauge.value = currentEnemyHp / maxEnemyHp;
			bossHpInfo.text = (int)currentEnemyHp+"/"+(int)maxEnemyHp;
			BossKillPanelOff();
		}
		else
		{
			bossName.text = currentEnemyName;
			bossHpGauge.value = currentEnemyHp / maxEnemyHp;
			bossHpInfo.text = 0+"/"+(int)maxEnemyHp;
			
			BossKillPanelOn();
			
			
			base.Invoke("BossHpUICheckPanelOFF", 1f);
		}
	}
	
	public IEnumerator SlowTime()
	{
		// 0.3 seconds at scale 0.3 lasts about 1 real second.
		Time.timeScale = 0.3f;
		yield return new WaitForSeconds(0.3f);
		Time.timeScale = 1f;
	}
	
	public void EnemyBossDie()
	{
		CaptionClose();
		ZoneClearClose();
		MassiveKillClose();
		BossAppearClose();
		// Slow motion stays on until EnemyBossDieClose or another banner opener resets
		// Time.timeScale to 1.
		Time.timeScale = 0.3f;
		
		bossKill.SetActive(true);
		
		importantMessageShow = true;
		
		
	}
	
	public void EnemyBossDieClose()
	{
		Time.timeScale = 1f;
		
		bossKill.SetActive(false);
		
		importantMessageShow = false;
	}
	
	
	
	///======================== Enemy Kill ========================
	void EnemyKillPanelOn()
	{
		// Switching the overlay off and on replays the kill flash, which hides itself after 0.7
		// seconds. A later hit on a living enemy hides it at once through EnemyKillPanelOff.
		enemyHpUIKill.SetActive(false);
		enemyHpUIKill.SetActive(true);
		
		
		base.Invoke("EnemyKillPanelOff", 0.7f);
	}
	
	void BossKillPanelOn()
	{
		bossHpUIKill.SetActive(false);
		bossHpUIKill.SetActive(true);
		
		
		
		
		base.Invoke("BossKillPanelOff", 0.7f);
	}
	
	void EnemyKillPanelOff()
	{
		enemyHpUIKill.SetActive(false);
	}
	
	void BossKillPanelOff()
	{
		bossHpUIKill.SetActive(false);
	}
	
	//===================Skill Animation===================
	
	public void SkillCameraStart(string animationName, float time)
	{
		// Ignored in VR. Otherwise the skill camera replaces the main camera for time seconds of
		// scaled time, after which SkillCameraBack swaps back and also resets Time.timeScale to 1.
		if(Common.Option_VR==0)
		{
			mainCamera.SetActive(false);
			skillCamera.SetActive(true);
			
			skillCameraAnim.Play(animationName);
			
			
			
			Invoke("SkillCameraBack", time);
		}
	}
	
	void SkillCameraBack()
	{
		Time.timeScale = 1f;
		
		skillCamera.SetActive(false);
		mainCamera.SetActive(true);
	}
	
	//===================Skill Animation===================
	
	void EnemyHpUICheckPanelOFF()
	{
		enemyHpUI.SetActive(false);
	}
	
	void BossHpUICheckPanelOFF()
	{
		bossHpUI.SetActive(false);
	}
	
	public void SkillHealButton()
	{
		player.Skill_Heal();
	}
	
	public void GetStarSound()
	{
		if(Common.Option_3DSound==1)
		{
			MasterAudio.PlaySound3DAndForget("UI_StarGet", player.transform);
		}
		else
		{
			MasterAudio.PlaySoundAndForget("UI_StarGet", 1.0F);
		}
	}
	
	public void GameWin()
	{
		MyU3dCallJava.JavaEvent(557);
		
		// At scale 0.25, the 0.3 second Invoke takes about 1.2 real seconds before GameEndUI
		// restores normal speed. GameEndResult follows Common.resultWaitTime later, also counted
		// in scaled time from this call.
		winZoominCheck = true;
		Time.timeScale = 0.25f;
		
		Invoke("GameEndUI", 0.3f);
		gameWinorOver = "GameWin";
		mainCamera.GetComponent<CC_RadialBlur>().enabled = true;
		Invoke("GameEndResult", Common.resultWaitTime);
	}
	
	public void GameOver()
	{
		MyU3dCallJava.JavaEvent(557);
		
		Invoke("GameEndUI", 0.3f);
		// Same schedule without slow motion; gameWinorOver selects the defeat branch of
		// GameEndResult.
		gameWinorOver = "GameOver";
		Invoke("GameEndResult", Common.resultWaitTime);
	}
	
	public void TimeOut()
	{
		// Shows the time-out banner instead of the battle-end one, but leads to the same defeat
		// result.
		Invoke("GameTimeOutUI", 0.3f);
		gameWinorOver = "GameOver";
		Invoke("GameEndResult", Common.resultWaitTime);
	}
	
	public void GameTimeOutUI()
	{
		winZoominCheck = false;
		Time.timeScale = 1f;	
		
		battleTimeOut.SetActive(true);
	}
	
	public void GameEndUI()
	{
		winZoominCheck = false;
		Time.timeScale = 1f;	
		battleEnd.SetActive(true);
		mainCamera.GetComponent<CC_RadialBlur>().enabled = false;
	}
	
	void GameEndResult()
	{
		// Expects an object named Directional light, which is moved into the result pose only when
		// VR is off.
		Light mainLight = GameObject.Find("Directional light").GetComponent<Light>();
		
		if(Common.Option_VR==0)
		{
			if(gameWinorOver=="GameWin")
			{
				mainLight.transform.localPosition = new Vector3(0.53f,2.05f,0.88f);
				mainLight.transform.localEulerAngles = new Vector3(35.23f,-28.94f,6.1f);
			}
			else
			{
				mainLight.transform.localPosition = new Vector3(0.53f,2.05f,0.88f);
				mainLight.transform.localEulerAngles = new Vector3(15.29f,-110.79f,17.02f);
			}
		}
		
		
		actionLiftButton.SetActive(false);
		actionCaption.SetActive(false);
		actionHostageButton.SetActive(false);
	
		battleEnd.SetActive(false);
		battleTimeOut.SetActive(false);
	
		bossHpUI.SetActive(false);
		

		
		// The result camera animations below play on the skill camera, so it takes over from the
		// main camera here.
		if(Common.Option_VR==0)
		{
			mainCamera.SetActive(false);
			skillCamera.SetActive(true);
		}
		
		
		// Hides the battle HUD, then resets every result element so that only those chosen below
		// end up visible.
		anchorTop.SetActive(false);
		anchorTopLeft.SetActive(false);
		anchorBottomRight.SetActive(false);
		skillButtons.SetActive(false);
		anchorTopRight.SetActive(false);
		
		OverDriveStatIcon.SetActive(false);
		
		joystick.SetActive(false);

		armorRegeneratePanel.SetActive(false);
	
		gameResult_ClearUI.SetActive(false);
		gameResult_DefeatUI.SetActive(false);
		
		gameResult_NextStageButton.SetActive(false);
		gameResult_ReStartStageButton.SetActive(false);
		gameResult_EndingButton.SetActive(false);
		gameResult_MainMenuBigButton.SetActive(false);
		
		gameResult_GradeStar1.SetActive(false);
		gameResult_GradeStar2.SetActive(false);
		gameResult_GradeStar3.SetActive(false);
		
		gameResult_GradePrize.SetActive(false);
		gameResult_GradeKey.SetActive(false);
		
		// One point for each goal met: massive kills, best continuous kill and evades, each
		// compared with its Common.Result_ target. The [e70000] and [-] parts are NGUI color tags
		// around the target.
		resultScore = 0;
		
		gameResult_MassiveKill.text = player.MassiveKillCount+"[e70000]  /"+Common.Result_SuccessMassiveKill+"[-]";
		
		if(player.MassiveKillCount>=Common.Result_SuccessMassiveKill)
		{
			resultScore+=1;
		}
		
		gameResult_ContinuousKill.text = Common.bestContunuousKill+"[e70000]  /"+Common.Result_SuccessCountinueKill+"[-]";
		if(Common.bestContunuousKill>=Common.Result_SuccessCountinueKill)
		{
			resultScore += 1;
		}
		
		gameResult_EvadeSuccess.text = player.evadeSuccessCount+"[e70000]  /"+Common.Result_SuccessEvade+"[-]";
		if(player.evadeSuccessCount>=Common.Result_SuccessEvade)
		{
			resultScore+=1;
		}
		
		gameResult_GetCoin.text = Common.currentGetCoin+"";
		gameResult_GetSpecialCoin.text = Common.currentGetSpecialCoin+"";
		
		
		// Example: a win meeting only the evade goal scores 1, meeting two goals scores 2, and a
		// win with none is raised to 1. A perfect game or a clear within 100 seconds always scores
		// 3.
		if(gameWinorOver=="GameWin")
		{
			if(resultScore==0)
			{
				resultScore = 1;
			}
			if(player.isPerfectGame||(gameClearTime<=100f))
			{
				resultScore = 3;
			}
			
			
			
			///==================================================
			
			if(Common.gameMode==1234566)
			{
				// Each of these three special modes adds a fixed amount to the score on a win.
				Common.playerScore = Common.playerScore+500;
			}
			if(Common.gameMode==1234567)
			{
				Common.playerScore = Common.playerScore+1500;
			}
			if(Common.gameMode==1234568)
			{
				Common.playerScore = Common.playerScore+3000;
			}
			
			// Ends up as the last mode number of the current track, or stays 0 when the character
			// ID is in neither range.
			int gameModeLimit=0;
			
			if(Common.gameMode<=1000)
			{
				if(Common_CharacterDB.characterID>=1 && Common_CharacterDB.characterID<=100)
				{
					gameModeLimit = Common.gameEpisode1Max;
					// Progress advances only when the cleared stage is the next one to unlock, so
					// replaying an earlier stage unlocks nothing. Example: with floor number 4 and
					// a max of 10, clearing mode 4 stores 5.
					if(Common.gameMode==Common.stageEpisode1FloorNumber)
					{
						if(Common.gameEpisode1Max>=Common.gameMode)
						{
							Common.stageEpisode1FloorNumber = Common.stageEpisode1FloorNumber+1;
							
							ObscuredPrefs.SetInt("ClearEpisode1FloorNumber", Common.stageEpisode1FloorNumber);
						}
					}
					
				}
				if(Common_CharacterDB.characterID>=101 && Common_CharacterDB.characterID<=200)
				{
					gameModeLimit = Common.gameEpisode2Max;
					
					gameModeLimit = gameModeLimit+100;//GameModeStage.cs의 100번 더하기 적용
					
					if(Common.gameMode==Common.stageEpisode2FloorNumber)
					{
						if(gameModeLimit>=Common.gameMode)
						{
							Common.stageEpisode2FloorNumber = Common.stageEpisode2FloorNumber+1;
							
							ObscuredPrefs.SetInt("ClearEpisode2FloorNumber", Common.stageEpisode2FloorNumber);
						}
					}
					
				}
				
			}
				
			
			// Challenge limits are offset by 1000 like the mode numbers; with gameChallengeMax 10,
			// mode 1010 is the last challenge.
			if(Common.gameMode>=1001)
			{
				gameModeLimit = Common.gameChallengeMax;
				
				gameModeLimit = gameModeLimit+1000;
				
				if(Common.gameMode==Common.ChallengeLevelNumber)
				{
					if(gameModeLimit>=Common.gameMode)
					{	
						Common.ChallengeLevelNumber = Common.ChallengeLevelNumber+1;
						
						ObscuredPrefs.SetInt("ClearChallengeNumber", Common.ChallengeLevelNumber);
					}
				}
				
				if(Common_CharacterDB.characterID>=1 && Common_CharacterDB.characterID<=100)
				{
					
					// A per-character clear marker such as Character11003Grade. The clear level
					// counter rises only the first time, while the stored value is still 0.
					string clearName = "Character1"+Common.gameMode+"Grade";
					
					if(ObscuredPrefs.GetInt(clearName)==0)
					{
						Common.ChallengeCharacter1ClearLevel = Common.ChallengeCharacter1ClearLevel+1;
						
						ObscuredPrefs.SetInt("ChallengeCharacter1ClearLevel", Common.ChallengeCharacter1ClearLevel);
						
						ObscuredPrefs.SetInt(clearName, 1);
					}
					
				}
				
				if(Common_CharacterDB.characterID>=101 && Common_CharacterDB.characterID<=200)
				{
					
					string clearName = "Character2"+Common.gameMode+"Grade";
					
					if(ObscuredPrefs.GetInt(clearName)==0)
					{
						Common.ChallengeCharacter2ClearLevel = Common.ChallengeCharacter2ClearLevel+1;
						
						ObscuredPrefs.SetInt("ChallengeCharacter2ClearLevel", Common.ChallengeCharacter2ClearLevel);
						
						ObscuredPrefs.SetInt(clearName, 1);
					}
					
				}
				
			}
			
			// On the last mode of a track, the next button stays hidden and the big main menu
			// button shows; if that mode is the final episode 2 stage (gameEpisode2Max + 100), the
			// ending button replaces it. When gameModeLimit stayed 0, every mode counts as last.
			if(gameModeLimit<=Common.gameMode)
			{
				if(Common.gameMode<=1000)
				{
					gameResult_MainMenuButton.SetActive(false);
					gameResult_MainMenuBigButton.SetActive(true);
					
					int episode2LastMode = Common.gameEpisode2Max+100;
					
					if(Common.gameMode==episode2LastMode)
					{
						gameResult_MainMenuBigButton.SetActive(false);
						gameResult_MainMenuButton.SetActive(false);
						gameResult_EndingButton.SetActive(true);//기존 Last Mission Complete 부분
					}
					
					
				}
				else
				{
					gameResult_MainMenuButton.SetActive(false);
					gameResult_MainMenuBigButton.SetActive(true);
				}
			}
			else
			{
				gameResult_NextStageButton.SetActive(true);
			}
			
			// These two special modes show only the big next-stage button.
			if((Common.gameMode==1234566)||(Common.gameMode==1234567))
			{
				gameResult_NextStageButton.SetActive(false);
				gameResult_ReStartStageButton.SetActive(false);
				gameResult_EndingButton.SetActive(false);
				gameResult_MainMenuBigButton.SetActive(false);
				
				gameResult_NextStageBigButton.SetActive(true);
			}
			
			// The star coroutine saves the grade and grants any key. The coin label set below is
			// then rewritten by CalculatingGetReward with the bonus added.
			StartCoroutine(GameResultGradeStar(resultScore));
			player.PlayerWin();
	
			gameResult_ClearUI.SetActive(true);
			
			if(Common.Option_VR==0)
			{
				if(Common_CharacterDB.characterID>=1 && Common_CharacterDB.characterID<=100)
				{
					skillCameraAnim.Play("GameWinCamera_Animation1");
				}
				else if(Common_CharacterDB.characterID>=101 && Common_CharacterDB.characterID<=200)
				{
					skillCameraAnim.Play("GameWinCamera_Animation2");
				}
			}
			
			gameResult_GetCoin.text = Common.currentGetCoin+"  (+"+Localization.Get("ResultText07")+" "+clearBonusCoin+")";
			CalculatingGetReward();
		}
		else if(gameWinorOver=="GameOver")
		{
			// Even with 0 stars, the coroutine still sets resultPanelAniCompleate about 1.15
			// seconds later, which is what lets the restart button work.
			StartCoroutine(GameResultGradeStar(0));
			gameResult_ReStartStageButton.SetActive(true);
			
			gameResult_DefeatUI.SetActive(true);
			
			
			if(Common.Option_VR==0)
			{
				if(Common_CharacterDB.characterID>=1 && Common_CharacterDB.characterID<=100)
				{
					skillCameraAnim.Play("GameOverCamera_Animation1");
				}
				else if(Common_CharacterDB.characterID>=101 && Common_CharacterDB.characterID<=200)
				{
					skillCameraAnim.Play("GameOverCamera_Animation2");
				}
			}
		}
		
		///=============================게임 끝났을 때 대화=============================
		
		if(Common.startEndConversation&&(gameWinorOver=="GameWin"))
		{
			// With an ending conversation, the result panel waits for EndConversationGameResultUI
			// instead of opening here.
			Common.startEndConversationResult = true;
			conversation.BeginConversation();
		}
		else
		{
			gameResultUI.SetActive(true);
		}
		
		///=============================게임 끝났을 때 대화=============================
		
		
	}
	
	/// <summary>
	/// Grants the three-star prize here, because GameResultGradeStar skips it while an ending
	/// conversation is pending.
	/// </summary>
	public void EndConversationGameResultUI()
	{
		gameResultUI.SetActive(true);
		
		///======================= 결과창이 뜰 때 KEY UI 표시 ==========================
		
		if(starCheck>2)
		{
			GetPrize();
		}
		
		///======================= 결과창이 뜰 때 KEY UI 표시 ==========================
	}
	
	///=======================UI GetCoin=======================
	
	void CalculatingGetReward()
	{
		// Adds the clear bonus to the run's coins; special coins are added only for three stars.
		// saveGameCoin moves both into the stored totals when NextScene runs.
		Common.currentGetCoin = Common.currentGetCoin+clearBonusCoin;
		gameResult_GetCoin.text = Common.currentGetCoin+"  (+"+Localization.Get("ResultText07")+" "+clearBonusCoin+")";
		
		//========================별 3개 = 싹쓸이, 클리어 등급===========================
		
		if(resultScore>=3)
		{
			Common.currentGetSpecialCoin = Common.currentGetSpecialCoin+clearBonusSpecialCoin;
			gameResult_GetSpecialCoin.text = Common.currentGetSpecialCoin+"  (+"+Localization.Get("ResultText08")+" "+clearBonusSpecialCoin+")";
		}
	}
	
	/// <summary>
	/// Restarts the coin label's scale tween from its beginning.
	/// </summary>
	IEnumerator CoinTween()
	{
		gameResult_GetCoin.GetComponent<TweenScale>().ResetToBeginning();
		gameResult_GetCoin.GetComponent<TweenScale>().PlayForward();
		
		yield return new WaitForSeconds(0.1f);
	}
	
	IEnumerator specialCoinTween()
	{
		gameResult_GetSpecialCoin.GetComponent<TweenScale>().ResetToBeginning();
		gameResult_GetSpecialCoin.GetComponent<TweenScale>().PlayForward();
		
		yield return new WaitForSeconds(0.1f);
	}

	///=======================UI GetCoin=======================
	
	private int clearGradeCheck;
	
	private int starCheck;
	
	
	IEnumerator GameResultGradeStar(int star)
	{
		// Grades are stored per mode under keys such as Stage5Grade, and only a better grade
		// overwrites the stored one. clearGradeCheck keeps the value read before the save, so
		// GetPrize can tell whether this is the first three-star clear.
		string clearName = "Stage"+Common.gameMode+"Grade";
		
		clearGradeCheck = ObscuredPrefs.GetInt(clearName);//clear grade Check
		starCheck = star;
		
		
		if(star > clearGradeCheck)
			ObscuredPrefs.SetInt(clearName, star);
		
		// About 1.15 seconds pass before resultPanelAniCompleate is set, and the result buttons do
		// nothing until then.
		yield return new WaitForSeconds(1f);
		
		
		if(star > 0)
		{
			gameResult_GradeStar1.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.05f);
		
		
		if(star > 1)
		{
			gameResult_GradeStar2.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.05f);
		
		if(star > 2)
		{
			///========================ISOLATED UM EVENT========================
			
			if(!Common.startEndConversation)
			{
				GetPrize();
			}
			gameResult_GradeStar3.SetActive(true);
			
			///========================ISOLATED UM EVENT========================
			
		}
		
		yield return new WaitForSeconds(0.05f);
		
		resultPanelAniCompleate=true;

	}
	
	void GetPrize()
	{
		// The key and score bonus are given only when the stage's previous best grade was not 3,
		// so repeating a three-star clear shows just the prize icon. Episode 1 adds 100 to the
		// score, episode 2 adds 200, and every other mode adds 500.
		gameResult_GradePrize.SetActive(true);
			
		// get prize
		
		if(clearGradeCheck != 3)
		{
			Common.ownKey = Common.ownKey+1;
					
			if(GameObject.Find("SecureKeysManager")==false)
			{
				ObscuredPrefs.SetInt("Key", Common.ownKey);
			}
			else
			{
				ObscuredPrefs.SetInt("Key", Common.ownKey);
			}
					
			gameResult_GradeKey.SetActive(true);
					
			if((Common.gameMode>=1) && (Common.gameMode<=100))
			{
				Common.playerScore = Common.playerScore+100;
			}
			else if((Common.gameMode>=101) && (Common.gameMode<=200))
			{
				Common.playerScore = Common.playerScore+200;
			}
			else
			{
				Common.playerScore = Common.playerScore+500;
			}
		}
		
	}
	
	/// <summary>
	/// True only between GameWin and the later GameEndUI or GameTimeOutUI.
	/// </summary>
	public bool winZoominCheck;
	/// <summary>
	/// Set to GameWin or GameOver by the end methods and compared as a string in GameEndResult.
	/// </summary>
	private string gameWinorOver;
	
	private int resultScore;
	
	/// <summary>
	/// Set at the end of GameResultGradeStar; it gates the result buttons.
	/// </summary>
	private bool resultPanelAniCompleate;
	
	/// <summary>
	/// Reloads the stored totals before adding this run's earnings, so each call raises the stored
	/// coins by currentGetCoin. The key, rescue and statistics counters are written as they stand.
	/// </summary>
	public void saveGameCoin()
	{
		Common.ownCoin = ObscuredPrefs.GetInt("Coin");
		Common.ownSpecialCoin = ObscuredPrefs.GetInt("SpecialCoin");
		Common.ownCoin = Common.ownCoin+Common.currentGetCoin;
		Common.ownSpecialCoin = Common.ownSpecialCoin+Common.currentGetSpecialCoin;
		
		ObscuredPrefs.SetInt("Coin", Common.ownCoin);
		ObscuredPrefs.SetInt("SpecialCoin", Common.ownSpecialCoin);
		ObscuredPrefs.SetInt("Key", Common.ownKey);
		ObscuredPrefs.SetInt("RescueNumber", Common.rescueNumber);
		
		ObscuredPrefs.SetInt("killEnemyNumbers", Common.killEnemyNumbers);
		ObscuredPrefs.SetInt("killBossEnemyNumbers", Common.killBossEnemyNumbers);
		ObscuredPrefs.SetInt("evadeSuccessNumbers", Common.evadeSuccessNumbers);
		ObscuredPrefs.SetInt("massiveKillSuccessNumbers", Common.massiveKillSuccessNumbers);
		ObscuredPrefs.SetInt("itemStorageDesroyNumbers", Common.itemStorageDesroyNumbers);
	}
	
	///=============Button=============
	
	public void PauseAndMainMenu()
	{
		// Leaves through NextScene2, which neither calls saveGameCoin nor writes the score, so the
		// abandoned run's earnings are not added to the stored totals.
		Common.gameMode = 0;
		Common.GamePause = false;
		StartCoroutine(NextScene2("Scene_MainMenu"));
	}

	public void GotoMainMenu()
	{		
		MyU3dCallJava.JavaEvent(551);	
		
		// Does nothing until the star animation completes, and resets the mode to 0 before the
		// scene loads.
		if(resultPanelAniCompleate)
		{
			Common.gameMode = 0;
			StartCoroutine(NextScene("Scene_MainMenu"));
		}
		
	}
	
	private bool checkTwice;
	
	public void GotoNextStage()
	{
		MyU3dCallJava.JavaEvent(559);
		
		if(resultPanelAniCompleate)
		{
			// checkTwice stops a second press from adding 1 to the mode again before the scene
			// changes; Start clears it.
			if(checkTwice == false)
			{
				Common.gameMode = Common.gameMode+1;
				
				StartCoroutine(NextScene("Scene_Battle"));
				checkTwice = true;
			}
		}
	}
	
	public void GotoRestartStage()
	{
		if(resultPanelAniCompleate)
		{
			StartCoroutine(NextScene("Scene_Battle"));
		}
	}
	
	public void EndingButton()
	{
		if(resultPanelAniCompleate)
		{
			StartCoroutine(NextScene("Scene_Ending"));
		}
	}
	
	
	IEnumerator NextScene2(string sceneName)
	{
		// Common.buttonTwice lets only the first scene-change request run; it stays true until the
		// next scene's Start clears it.
		if(Common.buttonTwice == false)
		{
			if(Common.Option_3DSound==1)
			{
				MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
			}
			else
			{
				MasterAudio.PlaySoundAndForget("UI_Select", 1.0F);
			}
		
			Common.startConversation = false;
			Common.startEndConversation = false;
			Common.startEndConversationResult = false;
			Common.buttonTwice = true;
			System.GC.Collect();
			
			if(Common.Option_VR==0)
			{
				if(GameObject.Find("Loading")!=null)
				{
					loadScreen.SetTrigger("LoadStart");
				
					// Normal speed is restored before the wait, so slow motion does not stretch
					// the 1 second loader animation.
					Time.timeScale = 1f;
				
					yield return new WaitForSeconds(1f);
				}
			}
			else
			{
				loadOff.SetActive(true);
				loadOn.SetActive(false);
				
				Time.timeScale = 1f;
				
				yield return new WaitForSeconds(1f);
			}
			
			// Loads the scene by name, yielding once per frame until loading completes.
			AsyncOperation async = Application.LoadLevelAsync(sceneName);
			
			while (!async.isDone)
			{
				yield return true;
			}
			
			async = null;
		}
	}
	
	IEnumerator NextScene(string sceneName)
	{
		if(Common.buttonTwice == false)
		{
			// Unlike NextScene2, this path writes the coin totals and the score before leaving.
			saveGameCoin();
			ObscuredPrefs.SetInt("Score",Common.playerScore);
			
			if(Common.Option_3DSound==1)
			{
				MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
			}
			else
			{
				MasterAudio.PlaySoundAndForget("UI_Select", 1.0F);
			}
			
			Common.startConversation = false;
			Common.startEndConversation = false;
			Common.startEndConversationResult = false;
			Common.buttonTwice = true;
			System.GC.Collect();
			
			if(Common.Option_VR==0)
			{
				if(GameObject.Find("Loading")!=null)
				{
					loadScreen.SetTrigger("LoadStart");
					
					Time.timeScale = 1f;
					
					yield return new WaitForSeconds(1f);
				}
			}
			else
			{
				loadOff.SetActive(true);
				loadOn.SetActive(false);
				
				Time.timeScale = 1f;
				
				yield return new WaitForSeconds(1f);
			}
			AsyncOperation async = Application.LoadLevelAsync(sceneName);
			
			while (!async.isDone)
			{
				yield return true;
			}
			
			async = null;
		}
		
	}
	///=============Button=============
}
