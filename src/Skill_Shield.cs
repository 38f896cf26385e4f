/*
 * Runs the shield skill button: its icons, its cooldown and its activation through
 * player.Skill_Shield. The left trigger and SkillButton share the same checks. Each refusal
 * message is throttled by messageCheck, which MessageCheckOn clears 0.7 s after a message is
 * shown. Once SkillLock is called, Update does nothing more, so the cooldown also stops counting.
 */
using UnityEngine;

public class Skill_Shield : MonoBehaviour
{
	Player_Controller player;

	public GameObject deactivate;
	public GameObject readyActivate;
	public GameObject useSkill;

	float skillSpentSp;

	float timeCheck;
	float timeCheckMax;

	public UILabel coolTimeShow;

	UI_Controller UI;

	bool deactiveCheack;
	bool triggerOn;
	bool skillLock;
	public GameObject skillLockPanel;

	bool skillReady;

	bool coolTimeCheck;

	/// <summary>
	/// While true, further refusal messages are suppressed.
	/// </summary>
	bool messageCheck;
	
	// Use this for initialization
	void Start () 
	{
		UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
		
		timeCheck = Common_CharacterDB.player2SkillShieldCoolTime;
		timeCheckMax = Common_CharacterDB.player2SkillShieldCoolTime;
		skillSpentSp = Common_CharacterDB.player2SkillShieldSpendSp;

		deactivate.SetActive (false);
		readyActivate.SetActive (false);
		useSkill.SetActive (false);
		coolTimeShow.text = " ";
		
		player = GameObject.FindWithTag ("Player").GetComponent<Player_Controller> ();
	}

	void triggerOff()
	{
		triggerOn = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!skillLock)
		{
			// Firing needs an axis above 0.35 and rearming needs one at or below 0.05, so a
			// trigger resting at 0.2 neither fires again nor rearms.
			if (Input.GetAxis ("LeftTrigger") > 0.35f && !triggerOn)
			{
				SkillButton ();
				triggerOn = true;
			}


			if (Input.GetAxis ("LeftTrigger") <= 0.05f)
			{
				triggerOn = false;
			}
			
			
			ActivateCheck ();
			
			// The cooldown is frozen while the player's armor is broken.
			if (!player.armorBreakCheck)
			{
				if (coolTimeCheck)
				{
					timeCheck -= Time.deltaTime;
					coolTimeShow.text = string.Format("{0:N1}", timeCheck);
					
					if(timeCheck <= 0)
					{
						coolTimeCheck = false;
						coolTimeShow.text = " ";
					}
				}
			}
		}
	}
	
	public void SkillLock()
	{
		skillLock = true;
		skillLockPanel.SetActive (true);
	}

	void ActivateCheck()
	{
		if (!coolTimeCheck)
		{
			if (player.playerSp >= skillSpentSp)
			{
				skillReady = true;
				deactiveCheack = true;
				
				readyActivate.SetActive (true);
				deactivate.SetActive (false);
			}
			else
			{
				skillReady = false;
				readyActivate.SetActive (false);
				deactivate.SetActive (true);
			}	
		}
		
		else
		{	
			if(player.armorBreakCheck && !deactiveCheack)
			{
				deactivate.SetActive (true);
				deactiveCheack = true;
			}
		}		
	}
	
	void MessageCheckOn()
	{
		messageCheck = false;
	}
	
	public void SkillButton()
	{

		if (Common.GameProgress && Common.GameProgressPlayer && !skillLock && !Common.GamePause)
		{
			if (!player.armorBreakCheck)
			{
				if (coolTimeCheck)
				{
					if (!messageCheck)
					{
						// Cancelling first leaves only one pending reset, so the 0.7 s window runs
						// from the latest message.
						CancelInvoke("MessageCheckOn");

						UI.BallonTextShow (Localization.Get("SkillUseText01"), 0.7f);
						messageCheck = true;
						Invoke ("MessageCheckOn", 0.7f);
					}

				}
				else
				{
					if (skillReady)
					{	

						if (!coolTimeCheck && 
						    player.PS != PlayerState.ArmorBreak &&
						    !player.isSkillUse)
						{
							if (skillReady)
							{
								useSkill.SetActive (false);

								// The cooldown starts only after the shield is spawned, and it
								// uses the full timeCheckMax.
								player.Skill_Shield ();

								useSkill.SetActive (true);
								readyActivate.SetActive (false);
								deactivate.SetActive (true);
								
								coolTimeCheck = true;
								
								timeCheck = timeCheckMax;
							}
							else
							{
								if (!messageCheck)
								{
									CancelInvoke("MessageCheckOn");

									UI.BallonTextShow (Localization.Get("SkillUseText03"), 0.7f);
									messageCheck = true;
									Invoke ("MessageCheckOn", 0.7f);
								}
							}
							
						}
					}
					
					else
					{
						if (!messageCheck)
						{
							CancelInvoke("MessageCheckOn");

							UI.BallonTextShow (Localization.Get("SkillUseText02"), 0.7f);
							messageCheck = true;
							Invoke ("MessageCheckOn", 0.7f);
						}
					}
				}
			}

			else
			{
				// Message 11 is shown only while armorBreakCheck is set and isArmorBreak is not.
				if (player.armorBreakCheck && !player.isArmorBreak)
				{
					if (!messageCheck)
					{
						CancelInvoke("MessageCheckOn");

						UI.BallonTextShow (Localization.Get("SkillUseText11"), 0.7f);
						messageCheck = true;
						Invoke ("MessageCheckOn", 0.7f);
					}
					
				}
			}
		}
		
		
	}
}
