/*
 * Runs the remote bot skill button: its ready, unavailable and in-use icons, its cooldown and its
 * activation. A press from the UI or the right trigger passes game state, cooldown and SP checks.
 * With no RemoteBot in the scene, it can only hack an ItemBox or Mez tagged object near the
 * player. With a live bot, it fires the bomb. UseSkill picks the action and starts the matching
 * cooldown, and FixedUpdate counts it down.
 */
using UnityEngine;

public class Skill_RemoteBotBomb : MonoBehaviour {

	Player_Controller player;

	public GameObject deactivate;
	public GameObject readyActivate;
	public GameObject useSkill;

	/// <summary>
	/// Compared with playerSp to decide readiness; it is not deducted here.
	/// </summary>
	float skillSpentSp;

	float timeCheck;
	/// <summary>
	/// Bomb and hacking have separate cooldown lengths; timeCheck restarts from the one used.
	/// </summary>
	float timeCheckMax;
	float timeCheckHackingMax;

	public UILabel coolTimeShow;

	UI_Controller UI;

	bool deactiveCheack;
	bool triggerOn;
	bool skillLock;
	public GameObject skillLockPanel;

	bool skillReady;

	bool coolTimeCheck;

	Transform remoteBot;
	/// <summary>
	/// Set by HackingCheck and cleared at the end of UseSkill, so it only affects the current use.
	/// </summary>
	bool hackingItemBox;

	void Start () 
	{
		UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
		
		timeCheck = Common_CharacterDB.player2_SkillRemoteBotBombCoolTime;
		timeCheckMax = Common_CharacterDB.player2_SkillRemoteBotBombCoolTime;
		timeCheckHackingMax = Common_CharacterDB.player2_SkillRemoteHackingCoolTime;
		skillSpentSp = Common_CharacterDB.player2_SkillRemoteBotBombSpendSp;
		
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
	
	RemoteBot_AI_Controller rc;
	/// <summary>
	/// Reset to 0 on each button press and set to 1 only when HackingCheck actually uses the skill.
	/// </summary>
	int hackingUse;
	void FixedUpdate () 
	{
		if (Common.Option_ControllerType == 1)
		{
			// The trigger reads negative on controller type 1. triggerOn blocks repeats until
			// triggerOff runs 0.5 s later, so a held trigger fires at most about twice a second.
			if (Input.GetAxis ("RightTrigger") < 0 && !triggerOn)
			{
				SkillButton ();
				
				triggerOn = true;
				Invoke("triggerOff", 0.5f);
			}
		}

		ActivateCheck ();

		// The cooldown is frozen while the player's armor is broken.
		if (!player.armorBreakCheck)
		{
			if (coolTimeCheck)
			{
				timeCheck -= Time.deltaTime;
				// Shows one decimal place, e.g. 2.46 seconds left appears as "2.5".
				coolTimeShow.text = string.Format("{0:N1}", timeCheck);
				
				if(timeCheck <= 0)
				{
					coolTimeCheck = false;
					coolTimeShow.text = " ";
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
		// Outside cooldown, readiness follows SP every frame; during cooldown, the unavailable
		// icon is forced on once if the armor breaks.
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

	void UseSkill()
	{
		useSkill.SetActive (false);
		
		// Cooldown is flagged before HackingCheck, which then sees coolTimeCheck set and only
		// records whether a target is near, without calling UseSkill again.
		coolTimeCheck = true;
		
		HackingCheck ();

		if (!hackingItemBox)
		{
			player.Skill_RemoteBotBomb ();
			timeCheck = timeCheckMax;
			
		}

		else
		{
			player.Skill_RemoteHacking ();
			timeCheck = timeCheckHackingMax;
		}

		hackingItemBox = false;

		// Cycling useSkill off and on makes its OnDisable and OnEnable handlers run again on each
		// use.
		useSkill.SetActive (true);
		readyActivate.SetActive (false);
		deactivate.SetActive (true);
		
		
	}
	void HackingCheck()
	{
		Collider[] itemBoxCheck;
		
		// Takes the first ItemBox or Mez collider within 1.5 units of the player and stops after
		// at most one use.
		itemBoxCheck = Physics.OverlapSphere(player.transform.position, 1.5f);
		for (int i = 0; i < itemBoxCheck.Length; i++)
		{
			if (itemBoxCheck[i].CompareTag ("ItemBox") || (itemBoxCheck[i].CompareTag ("Mez")))
			{
				hackingItemBox = true;

				if (!coolTimeCheck && 
				    player.PS != PlayerState.Evade && 
				    player.PS != PlayerState.HitStuck &&
				    player.PS != PlayerState.ArmorBreak &&
				    !player.isSkillUse && 
				    player.PS != PlayerState.EvadeAttack &&
				    skillReady) 
				{
					UseSkill ();
					hackingUse = 1;
					return;

				}


			}
		}
	}
	
			
	public void SkillButton()
	{
		if (Common.GameProgress && Common.GameProgressPlayer && !skillLock && !Common.GamePause && !player.armorBreakCheck)
		{
			hackingUse = 0;
			if (coolTimeCheck)
			{
				UI.BallonTextShow (Localization.Get("SkillUseText01"), 0.7f);
			}
			else
			{
				if (skillReady)
				{	

					if (GameObject.FindGameObjectWithTag ("RemoteBot") == null)
					{
						HackingCheck ();

						// hackingUse stays 0 both when no target is near and when one is near but
						// the player state blocks the use, and the same message appears in both
						// cases.
						if (hackingUse == 0)
						{
							UI.BallonTextShow (Localization.Get("SkillUseText09"), 0.7f);
							return;
						}
					}

					else
					{
						remoteBot = GameObject.FindGameObjectWithTag("RemoteBot").transform;
						rc = remoteBot.GetComponent<RemoteBot_AI_Controller>();

						// A bot with hp at 0 or below cannot be detonated.
						if (rc.hp <= 0)
						{
							UI.BallonTextShow (Localization.Get("SkillUseText08"), 0.7f);
							return;
						}

						// If the player is evading, hit-stunned, armor-broken or already using a
						// skill, the press is ignored without a message.
						if (!coolTimeCheck && 
						    player.PS != PlayerState.Evade && 
						    player.PS != PlayerState.HitStuck &&
						    player.PS != PlayerState.ArmorBreak &&
						    !player.isSkillUse) 
						{
							if (skillReady)
							{
								UseSkill ();
							}
							else
							{
								UI.BallonTextShow (Localization.Get("SkillUseText02"), 0.7f);
							}
							
						}
					}

					
				}
				else
				{
					UI.BallonTextShow (Localization.Get("SkillUseText02"), 0.7f);
				}
			}
		}
		
		
	}
		
}
