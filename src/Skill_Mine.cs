using UnityEngine;

/// <summary>
/// Button logic for the mine skill, also driven by the left trigger. The cooldown is held while the
/// armor-break flag is set.
/// </summary>
public class Skill_Mine : MonoBehaviour 
{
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
		timeCheck = Common_CharacterDB.player1_SkillMineCoolTime;
		timeCheckMax = Common_CharacterDB.player1_SkillMineCoolTime;
		
		skillSpentSp = Common_CharacterDB.player1_SkillMineSpendSp;
		
		deactivate.SetActive(false);
		readyActivate.SetActive(false);
		useSkill.SetActive(false);
		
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
		//skilllock check
		if(!skillLock)
		{
			//조이스틱 버튼용
			if(Input.GetAxis("LeftTrigger") > 0.35f && !triggerOn)
			{
				// Fires once when the left trigger passes 0.35. The trigger is read only while the
				// skill isn't locked.
				SkillButton();
				// Set even if SkillButton refuses, so a held trigger doesn't retry.
				triggerOn = true;
			}
			
			// Re-arms only at 0.05 or below, so one pull is one press.
			if(Input.GetAxis("LeftTrigger") <= 0.05f)
			{
				triggerOn = false;
			}

			//log update
			ActivateCheck();
			
			//check cooldtime
			if(!player.armorBreakCheck && coolTimeCheck )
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
		skillLockPanel.SetActive(true);
	}
	
	/// <summary>
	/// The armor-break branch hangs off the cooldown test, so it runs only while a cooldown is
	/// active.
	/// </summary>
	private void ActivateCheck()
	{
		//coolTimeCheck check
		if(!coolTimeCheck)
		{
			if(player.playerSp >= skillSpentSp)
			{
				skillReady = true;
				
				deactiveCheack = true;
				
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
		//armor break
		else if (player.armorBreakCheck && !deactiveCheack)
		{
			//deactivation
			deactivate.SetActive(true);
			deactiveCheack = true;
		}
	}
	
	private void MessageCheckOn()
	{
		messageCheck = false;
	}
	
	/// <summary>
	/// Under armor break only SkillUseText11 can show. Otherwise the order is the cooldown warning,
	/// then the SP warning, then the state test.
	/// </summary>
	public void SkillButton()
	{
		//if game in progress state
		if(Common.GameProgress && Common.GameProgressPlayer && !skillLock && !Common.GamePause)
		{
			//check armor break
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
				if(!coolTimeCheck && player.PS != PlayerState.HitStuck && player.PS != PlayerState.ArmorBreak && player.isSkillUse == false)
				{
					//skill ready check
					if(skillReady)
					{
						//skill on UI deactive , ani
						useSkill.SetActive(false);
						
						//skill active on
						player.Skill_Mine();
						
						//skill on UI activate
						useSkill.SetActive(true);
						
						//UI active , deactive
						readyActivate.SetActive(false);
						deactivate.SetActive(true);
						
						//skill cooldtime
						coolTimeCheck = true;
						// Restart from full. Update holds the countdown while
						// player.armorBreakCheck is set.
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
