using UnityEngine;

/// <summary>
/// Button logic for the giant spanner skill: readiness from SP, a cooldown countdown on the label,
/// and warning balloons limited to one per 0.7s.
/// </summary>
public class Skill_GiantSpanner : MonoBehaviour 
{
	//player
	private Player_Controller player;
	
	//on,off
	public GameObject deactivate;
	public GameObject readyActivate;
	public GameObject useSkill;
	
	//skillinfo
	private float skillSpentSp;
	private float timeCheck;
	private float timeCheckMax;
	
	//ui
	public UILabel coolTimeShow;
	private UI_Controller UI;
	
	private bool deactiveCheack;
	private bool triggerOn;
	
	//in game terms
	//skill current check
	private bool skillLock;
	public GameObject skillLockPanel;

	private bool skillReady;
	private bool coolTimeCheck;
	private bool messageCheck;

	//init
	void Start()
	{
		//ui
		UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
	
		//skill init
		timeCheck = Common_CharacterDB.player1_SkillGiantSpannerCoolTime;
		// Each use resets the countdown to this value.
		timeCheckMax = Common_CharacterDB.player1_SkillGiantSpannerCoolTime;
		
		skillSpentSp = Common_CharacterDB.player1_SkillGiantSpannerSpendSp;
		
		deactivate.SetActive(false);
		readyActivate.SetActive(false);
		useSkill.SetActive(false);
		
		// Blank label means no cooldown is running.
		coolTimeShow.text = " ";
		
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
	}

	void triggerOff()
	{
		triggerOn = false;
	}

	//update game situation
	void Update()
	{
		//조이스틱 버튼용
		if( Input.GetAxis("RightTrigger") < -0.35f && !triggerOn && player.PS != PlayerState.Evade && player.PS != PlayerState.HitStuck && player.PS != PlayerState.Skill_GiantSpanner && player.isSkillUse == false && player.PS != PlayerState.EvadeAttack )
		{
			// Fires once when the right trigger is pulled past -0.35, and only in states where the
			// skill can start.
			SkillButton();
			// Set even if SkillButton refuses, so a held trigger doesn't retry every frame.
			triggerOn = true;
		}

		// Re-arms only once the trigger is back at -0.05 or above, so one pull is one press.
		if(Input.GetAxis("RightTrigger") >= -0.05f)
		{
			triggerOn = false;
		}
		
		//skilllock check
		if(!skillLock)
		{
			//log update
			ActivateCheck();
			
			//check cooldtime
			if(coolTimeCheck)
			{
				//time check update
				timeCheck -= Time.deltaTime;
				
				//logo
				coolTimeShow.text = string.Format("{0:N1}", timeCheck);

				//check cooldtime
				if(timeCheck <= 0)
				{
					//cooldtime lock
					coolTimeCheck = false;
					
					//logo
					coolTimeShow.text = " ";
				}
			}
		}
	}
	
	//skill lock
	//call from title
	public void SkillLock()
	{
		//lock
		skillLock = true;
		// Nothing in this class clears skillLock. Update skips readiness and cooldown, and
		// SkillButton refuses.
		skillLockPanel.SetActive(true);
	}
	
	/// <summary>
	/// Readiness follows SP only while no cooldown runs. Under armor break the button is greyed
	/// once, guarded by deactiveCheack.
	/// </summary>
	private void ActivateCheck()
	{
		//check armorbreak
		if(!player.armorBreakCheck)
		{
			//coolTimeCheck check
			if(!coolTimeCheck)
			{
				if(player.playerSp >= skillSpentSp)
				{
					// Cleared when ready, so each later armor break greys the button once.
					deactiveCheack = false;
					skillReady = true;
					
					//green bg on
					readyActivate.SetActive(true);
					deactivate.SetActive(false);
				}
				else
				{
					skillReady = false;
					
					//green bg off
					readyActivate.SetActive(false);
					deactivate.SetActive(true);
				}
			}
		}
		//armor break
		else if (player.armorBreakCheck && !deactiveCheack)
		{
			//deactivation
			deactivate.SetActive(true);
			deactiveCheack = true;
		}
	}
	
	/// <summary>
	/// Invoked 0.7s after a balloon to allow the next warning.
	/// </summary>
	private void MessageCheckOn()
	{
		messageCheck = false;
	}
	
	public void SkillButton()
	{
		//if game in progress state
		if(Common.GameProgress && Common.GameProgressPlayer && !skillLock && !Common.GamePause)
		{
			//armor break check
			if(!player.armorBreakCheck)
			{
				//check potential
				if(coolTimeCheck)
				{
					// Throttle: one balloon per 0.7s window. CancelInvoke keeps a single reset
					// pending.
					if (!messageCheck) 
					{
						//invoke dupli cancle
						CancelInvoke("MessageCheckOn");
						
						//playerlack
						UI.BallonTextShow(Localization.Get("SkillUseText01"), 0.7f);
						
						//check
						messageCheck = true;
						Invoke("MessageCheckOn", 0.7f);
					}

					// Cooldown blocks use even when SP is enough.
					return;
				}
				else if(!skillReady)
				{
					if (!messageCheck) 
					{
						//invoke dupli cancle
						CancelInvoke("MessageCheckOn");
						
						//playerlack
						UI.BallonTextShow(Localization.Get("SkillUseText02"), 0.7f);
						
						//check
						messageCheck = true;
						Invoke("MessageCheckOn", 0.7f);
					}

					return;
				}
				
				//check skill using
				if(!coolTimeCheck && player.PS != PlayerState.Evade && player.PS != PlayerState.HitStuck && player.PS != PlayerState.Skill_GiantSpanner && player.isSkillUse == false && player.PS != PlayerState.EvadeAttack)
				{
					//skill ready check
					if(skillReady)
					{
						//skill on UI deactive , ani
						useSkill.SetActive(false);
						
						//skill active on
						player.Skill_GiantSpanner();
						
						//skill on UI activate
						useSkill.SetActive(true);
						
						//UI active , deactive
						readyActivate.SetActive(false);
						deactivate.SetActive(true);
						
						//skill cooldtime
						coolTimeCheck = true;
						// Label is a one-decimal countdown, e.g. 10 becomes 9.98 and shows "10.0",
						// and clears when it reaches 0 or below.
						timeCheck = timeCheckMax;
					}
					else
					{
						if (!messageCheck) 
						{
							//invoke dupli cancle
							CancelInvoke("MessageCheckOn");
							
							//playerlack
							UI.BallonTextShow(Localization.Get("SkillUseText03"), 0.7f);
							
							//check
							messageCheck = true;
							Invoke("MessageCheckOn", 0.7f);
						}
					}
				}
			}
			//if armorbreak
			else if(player.armorBreakCheck && !player.isArmorBreak)
			{
				// Shown while the armor-break flag is set but isArmorBreak is not.
				if (!messageCheck) 
				{
					//invoke dupli cancle
					CancelInvoke("MessageCheckOn");
					
					//playerlack
					UI.BallonTextShow(Localization.Get("SkillUseText11"), 0.7f);
					
					//check
					messageCheck = true;
					Invoke("MessageCheckOn", 0.7f);
				}

				return;
			}
		}
	}
}
