/*
 * Applies and saves the player's options. On Start it loads the saved values from ObscuredPrefs
 * into the static Common fields, then replays each one through the same public handlers the NGUI
 * toggles call, and ticks the matching toggles. Each handler writes its choice with
 * ObscuredPrefs.SetInt and then calls Option_Load, which reads the option keys back into Common,
 * so Common matches storage after every change. The checkOnce counter stays at zero during the
 * Start replay, so the handlers skip their click sound until Start has finished. Other handlers
 * open and close the popup, toggle pause in VR or controller mode, and quit the application.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
public class Option : MonoBehaviour {

	public string Language;
    
    //체크박스
    public GameObject OptionPanel;
    /// <summary>
    /// Backdrop shown together with the options panel. Its TweenAlpha plays in reverse to fade it
    /// out on close, and plays forward again once it is hidden.
    /// </summary>
    public GameObject blackFade;
    /// <summary>
    /// Any of these toggles may be left unassigned in a scene, so Start null-checks them before it
    /// sets a UIToggle value.
    /// </summary>
    public GameObject Button_QualityHigh;
    public GameObject Button_QualityNormal;
    public GameObject Button_QualityLow;
    public GameObject Button_SoundOn;
    public GameObject Button_SoundOff;
    public GameObject Button_TargetLockOn;
    public GameObject Button_TargetLockOff;
    /// <summary>
    /// The _Pad toggles are second copies of the sound and target-lock toggles, and Start ticks
    /// them together with the main ones.
    /// </summary>
    public GameObject Button_SoundOn_Pad;
    public GameObject Button_SoundOff_Pad;
    public GameObject Button_TargetLockOn_Pad;
    public GameObject Button_TargetLockOff_Pad;
    public GameObject Button_CameraLow_VR;
    public GameObject Button_CameraHigh_VR;
    
    /// <summary>
    /// The quality handlers use UI first and fall back to UI_Battle. GameQuit chooses between the
    /// two by mainMenu, so the one that matches the scene must be assigned.
    /// </summary>
    public UI_MainMenu UI;
    public UI_Controller UI_Battle;
    /// <summary>
    /// Found by the Player tag in Start when a tagged object exists. The 3D click sounds are
    /// positioned at its transform, so it must be set whenever Common.Option_3DSound is 1.
    /// </summary>
    public Player_Controller player;

	//UI Resolution
	int height;
	int width;

    /// <summary>
    /// mainMenu lets OptionPopUp work outside gameplay and picks the main-menu UI in GameQuit.
    /// title makes ChangeLanguage play its 3D sound at this object instead of at the player.
    /// </summary>
    public bool mainMenu = false;
    public bool title = false;
    /// <summary>
    /// VR camera rig and its UI anchor. The camera-height handlers move both only when
    /// cameraPosition is assigned, so uiPosition must be assigned whenever cameraPosition is.
    /// </summary>
    public GameObject cameraPosition;
    public GameObject uiPosition;
    /// <summary>
    /// Zero while Start replays the saved options, which keeps every handler silent during that
    /// replay. Start raises it to 1 at its end.
    /// </summary>
    int checkOnce = 0;

    //게임 일시정지
    bool isPause = false;
    /// <summary>
    /// The VR or controller path of OptionPopUp flips isPause on each call, so one button
    /// alternates between pausing and resuming. gamePause is the overlay shown while paused.
    /// </summary>
    public GameObject gamePause;
    public GameObject fakeButton;

    //이중 터치 방지
    bool buttonTwice = false;

    void Start() 
	{
        // When no object is tagged Player, the lookup is skipped and any value assigned in the
        // Inspector stays.
        if (GameObject.FindWithTag("Player") != null)
        {
            player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
        }

		// Captures the native screen size once per run, and only outside VR. The quality handlers
		// derive their lowered resolutions from these stored values, and reading Screen again
		// after a SetResolution would return the reduced size.
		if(Common.screenSizeGet == 0 && Common.Option_VR == 0)
		{
			Common.screenSizeHeight = Screen.height;
			Common.screenSizeWidth = Screen.width;		
			Common.screenSizeGet++;
		}

        // Loads the saved values before the checks below read them. A key with no saved value
        // reads as 0, which selects the low quality, target lock off, low camera and sound off
        // branches.
        Option_Load();

        //항상 유지
        if (Common.Option_Quality == 2)
        {
            // Calling the handler reapplies the saved resolution and quality level at startup. The
            // toggle is then set to match.
            QulityHigh();
            if (Button_QualityHigh != null)
            {
                Button_QualityHigh.GetComponent<UIToggle>().value = true;
            }
        }

        if (Common.Option_Quality == 1)
        {
            QulityNormal();
            if (Button_QualityNormal != null)
            {
                Button_QualityNormal.GetComponent<UIToggle>().value = true;
            }
        }

        if (Common.Option_Quality == 0)
        {
            QulityLow();
            if (Button_QualityLow != null)
            {
                Button_QualityLow.GetComponent<UIToggle>().value = true;
            }
        }

        // The target-lock handlers switch the live player only when a PoolBoss object exists.
        // Otherwise they only rewrite the saved value.
        if (Common.Option_TargetLock == 1)
        {
            TargetLockOn();
            if (Button_TargetLockOn != null)
            {
                Button_TargetLockOn.GetComponent<UIToggle>().value = true;
                if (Button_TargetLockOn_Pad != null)
                {
                    Button_TargetLockOn_Pad.GetComponent<UIToggle>().value = true;
                }
            }
        }

        if (Common.Option_TargetLock == 0)
        {
            TargetLockOff();
            if (Button_TargetLockOff != null)
            {
                Button_TargetLockOff.GetComponent<UIToggle>().value = true;
                if (Button_TargetLockOff_Pad != null)
                {
                    Button_TargetLockOff_Pad.GetComponent<UIToggle>().value = true;
                }
            }
        }

        // The camera height is applied only when a VR rig is assigned, but the toggle is ticked
        // either way. Values other than 0 and 1 match neither branch.
        if (Common.Option_CameraPosition == 0)
        {
            if (cameraPosition != null)
            {
                cameraPosition_Low();
            }

            if(Button_CameraLow_VR != null)
            {
                Button_CameraLow_VR.GetComponent<UIToggle>().value = true;
            }
        }

        if (Common.Option_CameraPosition == 1)
        {
            if (cameraPosition != null)
            {
                cameraPosition_High();
            } 
            
            if (Button_CameraHigh_VR != null)
            {
                Button_CameraHigh_VR.GetComponent<UIToggle>().value = true;
            }
        }


        //Sound Setting
        if (Common.Option_Sound == 1)
        {
            // SoundOn unmutes and SoundOff mutes all Master Audio output, so startup restores the
            // saved mute state.
            SoundOn();
            if (Button_SoundOn != null)
            {
                Button_SoundOn.GetComponent<UIToggle>().value = true;
                if (Button_SoundOn_Pad != null)
                {
                    Button_SoundOn_Pad.GetComponent<UIToggle>().value = true;
                }
            }
        }

        if (Common.Option_Sound == 0)
        {
            SoundOff();
            if (Button_SoundOff != null)
            {
                Button_SoundOff.GetComponent<UIToggle>().value = true;
                if (Button_SoundOff_Pad != null)
                {
                    Button_SoundOff_Pad.GetComponent<UIToggle>().value = true;
                }
            }
        }

        // Ends the silent replay, so later handler calls, which come from the UI, play their click
        // sound.
        checkOnce++;
    }

    /// <summary>
    /// Saves the low camera choice and puts the rig at its local origin, with the UI anchor at (0,
    /// -0.1045, 0.21) and scale 0.05. cameraPosition_High instead uses camera (0, -0.14, 0.26) and
    /// UI (0, -0.05, 0.13) at scale 0.04.
    /// </summary>
    public void cameraPosition_Low()
    {
        // Click feedback. With 3D sound on, it is placed at the player's transform; otherwise it
        // plays as a plain 2D sound. The same block recurs in the other handlers.
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }


        // Written before Option_Load so the reread into Common.Option_CameraPosition picks up the
        // new value.
        ObscuredPrefs.SetInt("Option_CameraPosition", 0);
        if (cameraPosition != null)
        {
            cameraPosition.transform.localPosition = new Vector3(0, 0, 0);
            uiPosition.transform.localPosition = new Vector3(0, -0.1045f, 0.210f);
            uiPosition.transform.localScale = new Vector3(.05f, .05f, .05f);
        }

        Option_Load();
    }

    /// <summary>
    /// Saves camera height 1 and moves the rig closer and lower, with a smaller UI anchor. See
    /// cameraPosition_Low for the paired values.
    /// </summary>
    public void cameraPosition_High()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }


        ObscuredPrefs.SetInt("Option_CameraPosition", 1);
        if (cameraPosition != null)
        {
            cameraPosition.transform.localPosition = new Vector3(0, -0.14f, 0.26f);
            uiPosition.transform.localPosition = new Vector3(0, -0.05f, 0.13f);
            uiPosition.transform.localScale = new Vector3(.04f, .04f, .04f);
        }

        Option_Load();
    }

    /// <summary>
    /// Reads the saved language index and sets the NGUI Localization language for indexes 0 to 2.
    /// Any other index leaves the current language as it is.
    /// </summary>
    public void LanguageSetting()
    {
        Common.Option_Language = ObscuredPrefs.GetInt("Option_Language");

        if (Common.Option_Language == 0)
        {
            Localization.language = "Korea";
            if (GameObject.Find("CameraOrbitPoint") != null)
            {                               
            }
        }

        if (Common.Option_Language == 1)
        {
            Localization.language = "English";
            if (GameObject.Find("CameraOrbitPoint") != null)
            {                
            }
        }

        if (Common.Option_Language == 2)
        {
            Localization.language = "Japanese";
            if (GameObject.Find("CameraOrbitPoint") != null)
            {               
            }
        }
    }

    
    /// <summary>
    /// Steps to the next of five languages and saves it. The index is incremented and wrapped at 5,
    /// so 0→1→2→3→4→0, for example German (4) goes back to Korea (0).
    /// </summary>
    public void ChangeLanguage()
    {
        if (Common.Option_3DSound == 1)
        {
            if (mainMenu == true)
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
            }
            else if(title == true)
            {
                // On the title screen the 3D sound plays at this object, so no player is needed
                // there.
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", gameObject.transform);
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
            }
        }
        else
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Select");
        }

        Common.Option_Language++;
        if (Common.Option_Language >= 5)
        {
            Common.Option_Language = 0;
        }

        if (Common.Option_Language == 0)
        {
            Localization.language = "Korea";
            ObscuredPrefs.SetInt("Option_Language", 0);
        }

        if (Common.Option_Language == 1)
        {
            Localization.language = "English";
            ObscuredPrefs.SetInt("Option_Language", 1);
        }
        
        if (Common.Option_Language == 2)
        {
            Localization.language = "Japanese";
            ObscuredPrefs.SetInt("Option_Language", 2);
        }

        if (Common.Option_Language == 3)
        {
            Localization.language = "French";
            ObscuredPrefs.SetInt("Option_Language", 3);
        }

        if (Common.Option_Language == 4)
        {
            Localization.language = "German";
            ObscuredPrefs.SetInt("Option_Language", 4);
        }

        // Needs an object named Title carrying UI_Title in the scene. It refreshes the episode
        // name in the newly chosen language.
        GameObject.Find("Title").GetComponent<UI_Title>().ChangeEpisodeName();
    }

    /// <summary>
    /// Direct language pickers. Each sets the Localization language, reloads UI's stats when a
    /// CameraOrbitPoint object exists (so UI must then be assigned), and saves its fixed index.
    /// These are the same indexes ChangeLanguage cycles through.
    /// </summary>
    public void ChangeKor()
    {
        Localization.language = "Korea";

        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }

        Common.Option_Language = 0;
        ObscuredPrefs.SetInt("Option_Language", 0);
    }

    public void ChangeEng()
    {
        Localization.language = "English";

        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }        

        Common.Option_Language = 1;
        ObscuredPrefs.SetInt("Option_Language", 1);
    }

    public void ChangeJap()
    {
        Localization.language = "Japanese";

        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }

        Common.Option_Language = 2;
        ObscuredPrefs.SetInt("Option_Language", 2);
    }

    public void ChangeFrench()
    {
        Localization.language = "French";

        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }

        Common.Option_Language = 3;
        ObscuredPrefs.SetInt("Option_Language", 3);
    }

    public void ChangeGerman()
    {
        Localization.language = "German";

        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }

        Common.Option_Language = 4;
        ObscuredPrefs.SetInt("Option_Language", 4);
    }

    public void OptionPopUp()
	{
        // Fires before any check, so it is sent even when the rest of the method is skipped.
        MyU3dCallJava.JavaEvent(561);

            // Reads the shared Common.buttonTwice, not this class's own field. Nothing happens
            // unless play is in progress or this is the main menu.
            if (Common.buttonTwice == false)
			{
				if (Common.GameProgress == true || Common.GameProgressPlayer == true || mainMenu == true)
				{
					if (Common.Option_3DSound == 1)
					{
						if (mainMenu == true)
						{
							DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
						}
						else
						{
							DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
						}
					}
					else
					{
						DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
					}


					// With touch controls outside VR, the panel and backdrop are shown.
					// Button_ClosePopUp later reverses this with tweens.
					if(Common.Option_VR == 0 && Common.Option_ControllerType == 0)
					{
							OptionPanel.SetActive(true);
							blackFade.SetActive(true);
					}

					if(Common.Option_VR == 0 && Common.Option_ControllerType == 0)
					{
						// In a scene with PoolBoss, the game is frozen through timeScale 0.
						// Elsewhere the menu's camera area is hidden instead. Button_ClosePopUp
						// undoes whichever one was done.
						if (GameObject.Find("PoolBoss") != null)
                        {
                            Time.timeScale = 0;
                            Common.GamePause = true;
                        }
                        else
                        {
                                UI.cameraArea.SetActive(false);
                        }
					}
					else
					{
								// In VR or with a controller, the button acts as a pause toggle
								// driven by isPause. During play it freezes time and swaps
								// fakeButton for the pause overlay, and the next call restores
								// both.
								if (Common.GameProgress == true || Common.GameProgressPlayer == true)
                                {
                                    if (isPause == false)
                                    {
                                        fakeButton.SetActive(false);
                                        gamePause.SetActive(true);
                                        isPause = true;

                                        Time.timeScale = 0;
                                        Common.GamePause = true;
                                    }
                                    else
                                    {
                                        gamePause.SetActive(false);
                                        fakeButton.SetActive(true);
                                        isPause = false;

                                        Time.timeScale = 1;
                                        Common.GamePause = false;
                                    }
                                }
								else
								{
									// In the menu, every menu popup is closed first. The pause
									// overlay then toggles without touching timeScale, and
									// Common.dontControlPad blocks pad input while it is up.
									if (UI.buttonOnCheck == true)
									{
                                        UI.stagePopMenu.SetActive(false);
                                        UI.challengePopMenu.SetActive(false);
                                        UI.upgradePopMenu.SetActive(false);
                                        UI.armorPopMenu.SetActive(false);
                                        UI.shopPopMenu.SetActive(false);
                                        UI.secretDocumentPopMenu.SetActive(false);
                                        UI.fanartPopMenu.SetActive(false);
                                        UI.missionPopMenu.SetActive(false);
                                        UI.staffPopMenu.SetActive(false);
                                        UI.characterChangePanel.SetActive(false);

										UI.alreadyPopMenu = false;

                                        if (isPause == false)
                                        {
                                            UI.menuButton.SetActive(false);
                                            gamePause.SetActive(true);
                                            isPause = true;

                                            Common.GamePause = true;

                                            Common.dontControlPad = true;
                                        }
                                        else
                                        {
                                            gamePause.SetActive(false);
                                            UI.menuButton.SetActive(true);
                                            isPause = false;

                                            Common.GamePause = false;

                                            Common.dontControlPad = false;
                                        }

                                    }
					}

					}
				}
			}
	}

	/// <summary>
	/// Reads the four option keys into Common and writes nothing, so each handler calls it after
	/// its own SetInt to bring Common in line with storage. Language is kept in Common by the
	/// language handlers instead.
	/// </summary>
	void Option_Load(){
		Common.Option_Quality = ObscuredPrefs.GetInt("Option_Quality");
		Common.Option_Sound = ObscuredPrefs.GetInt("Option_Sound");
		Common.Option_TargetLock = ObscuredPrefs.GetInt("Option_TargetLock");
        Common.Option_CameraPosition = ObscuredPrefs.GetInt("Option_CameraPosition");

    }

    public void SoundOn()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }

        // Unmutes everything and saves 1. SoundOff mirrors this with MuteEverything and 0.
        DarkTonic.MasterAudio.MasterAudio.UnmuteEverything();
        ObscuredPrefs.SetInt("Option_Sound", 1);
        Option_Load();
    }

    //옵션에서 사운드끄기
    public void SoundOff()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }

        DarkTonic.MasterAudio.MasterAudio.MuteEverything();
        ObscuredPrefs.SetInt("Option_Sound", 0);
        Option_Load();
    }

	public void TargetLockOn(){

        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }

        ObscuredPrefs.SetInt("Option_TargetLock", 1);
        Option_Load();

        // The live player is switched only in a scene with a PoolBoss object, and player must then
        // be set. Elsewhere only the saved value changes.
        if (GameObject.Find("PoolBoss") != null) {

            player.TargetLockOn ();
        }
    }

    public void TargetLockOff()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }

        ObscuredPrefs.SetInt("Option_TargetLock", 0);
        Option_Load();

        if (GameObject.Find("PoolBoss") != null) {

            player.TargetLockOff ();
        }

    }

    /// <summary>
    /// Resolution example for touch outside VR: a native 1080x1920 screen (height over 800) runs at
    /// 540x960, while a 480x800 screen keeps 480x800. QulityLow divides by one step more, giving
    /// 270x480 or 240x400.
    /// </summary>
    public void QulityHigh()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }

		if(Common.Option_VR == 0 && Common.Option_ControllerType == 0){
	        if (Common.screenSizeHeight > 800)
	        {
	            Screen.SetResolution(Common.screenSizeWidth / 2, Common.screenSizeHeight / 2, true);
	        }
	        else
	        {
	            Screen.SetResolution(Common.screenSizeWidth, Common.screenSizeHeight, true);
	        }
		}

        //변경시 재시작 필요
        QualitySettings.SetQualityLevel(1, true);
        
        // The saved index 2 is what Start later uses to pick this handler again. The engine level
        // applied above is 1.
        ObscuredPrefs.SetInt("Option_Quality", 2);
        Option_Load();

        // Hands off to whichever UI script the scene has. All three quality handlers call
        // OptionHigh on it.
        if (UI != null)
        {
            UI.OptionHigh();
        }
        else if (UI_Battle != null)
        {
            UI_Battle.OptionHigh();
        }

    }

    /// <summary>
    /// Applies the same resolution rule and engine quality level as QulityHigh. Only the saved
    /// index, 1, differs.
    /// </summary>
    public void QulityNormal()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }

		if(Common.Option_VR == 0 && Common.Option_ControllerType == 0){
	        if (Common.screenSizeHeight > 800)
	        {
	            Screen.SetResolution(Common.screenSizeWidth / 2, Common.screenSizeHeight / 2, true);
	        }
	        else
	        {
	            Screen.SetResolution(Common.screenSizeWidth, Common.screenSizeHeight, true);
	        }
		}

        QualitySettings.SetQualityLevel(1, true);
        

        ObscuredPrefs.SetInt("Option_Quality", 1);
        Option_Load();
        if (UI != null)
        {
            UI.OptionHigh();
        } else if (UI_Battle != null)
        {
            UI_Battle.OptionHigh();
        }

    }

    /// <summary>
    /// Unlike the other two quality handlers, the resolution change here applies in every mode,
    /// including VR and controller setups.
    /// </summary>
    public void QulityLow()
    {

        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu == true)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }
        }

        if (Common.screenSizeHeight > 800)
        {
            Screen.SetResolution(Common.screenSizeWidth / 4, Common.screenSizeHeight / 4, true);
        }
        else
        {
            Screen.SetResolution(Common.screenSizeWidth / 2, Common.screenSizeHeight / 2, true);
        }


        // Engine quality level 0 pairs with saved index 0.
        QualitySettings.SetQualityLevel(0, true);
        
        ObscuredPrefs.SetInt("Option_Quality", 0);
        Option_Load();
        if (UI != null)
        {
            UI.OptionHigh();
        }
        else if (UI_Battle != null)
        {
            UI_Battle.OptionHigh();
        }

    }

    /// <summary>
    /// Plays the panel's opening tweens in reverse and undoes the pause or hidden camera area set
    /// by OptionPopUp.
    /// </summary>
    public void Button_ClosePopUp()
    {
        MyU3dCallJava.JavaEvent(562);

        if (Common.Option_3DSound == 1)
        {
            if (mainMenu == true)
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
        }
        else
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        // ClosePopUpPanel deactivates the objects after 0.5 s, so the fade has time to finish.
        // Invoke counts scaled time, and timeScale is restored below in the same frame, so a
        // paused game still reaches it.
        Invoke("ClosePopUpPanel", 0.5f);

        blackFade.GetComponent<TweenAlpha>().PlayReverse();
        OptionPanel.GetComponent<TweenPosition>().PlayReverse();
        OptionPanel.GetComponent<TweenAlpha>().PlayReverse();

        if (GameObject.Find("PoolBoss") != null)
        {
            Time.timeScale = 1;
            Common.GamePause = false;
        }
        else
        {
            // Needs UI assigned whenever no PoolBoss object is in the scene.
            UI.cameraArea.SetActive(true) ;
        }
    }

    /// <summary>
    /// Selection click. As elsewhere, the 3D variant needs player assigned.
    /// </summary>
    public void MenuSelectSound()
    {
        if (Common.Option_3DSound == 1)
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
        }
        else
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Select");
        }
    }

    /// <summary>
    /// Hides the panel and backdrop, then plays their tweens forward again, ready for the next time
    /// the panel is shown.
    /// </summary>
    public void ClosePopUpPanel()
    {
        blackFade.SetActive(false);
        OptionPanel.SetActive(false);

        blackFade.GetComponent<TweenAlpha>().PlayForward();
        OptionPanel.GetComponent<TweenAlpha>().PlayForward();
        OptionPanel.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Loads a scene asynchronously, guarded by this object's buttonTwice so a second tap does
    /// nothing. If a Loading object exists, it waits one second first.
    /// </summary>
    IEnumerator NextScene(string sceneName)
    {
		if (buttonTwice == false) {
			buttonTwice = true;

            if (GameObject.Find("Loading") != null)
            {
                yield return new WaitForSeconds(1f);
            }

			AsyncOperation async = Application.LoadLevelAsync(sceneName);
			while (!async.isDone)
			{
				// Logs progress rounded to two decimals, for example 0.4567 → RoundToInt(45.67)=46
				// → 0.46. Each pass then yields one frame.
				Debug.Log(Mathf.RoundToInt(async.progress*100)*0.01f);
				yield return true;
			}
		}
    }

    public void Mode_GameQuit()
    {
        // Started by name, so the coroutine must stay named GameQuit.
        StartCoroutine("GameQuit");
    }

    IEnumerator GameQuit()
    {
		// This flag is shared with NextScene and is never cleared, so only the first quit or load
		// request on this object runs.
		if (buttonTwice == false) {
			buttonTwice = true;

			// Swaps the loading indicators on the menu or battle UI, so the one that matches
			// mainMenu must be assigned.
			if (mainMenu == true) {
				UI.loadOn.SetActive (false);
				UI.loadOff.SetActive (true);
			} else {
				UI_Battle.loadOn.SetActive (false);
				UI_Battle.loadOff.SetActive (true);
			}

			// WaitForSeconds counts scaled time, so with timeScale 0 the wait below would never
			// end and Quit would never run.
			if (Time.timeScale == 0) {
				Time.timeScale = 1;
			}

			yield return new WaitForSeconds (.3f);

			Application.Quit ();
		}
    }
}
