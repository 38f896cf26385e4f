using UnityEngine;

/// <summary>
/// Button logic for overdrive. It has no cooldown timer, and after one use coolTimeCheck and
/// overDriveUse are never cleared here, so it is one use per component lifetime.
/// </summary>
public class Skill_OverDrive : MonoBehaviour 
{
	private Player_Controller player;

	//on,off
	public GameObject deactivate;
	public GameObject readyActivate;
	public GameObject useSkill;
	
	//skillinfo
	private float skillSpentSp;
	private float timeCheckMax;
	
	//ui
	public UILabel coolTimeShow;
	private UI_Controller UI;

	private bool deactiveCheack;

	//in game terms

	//skill current check
	private bool skillLock;
	public GameObject skillLockPanel;

	private bool skillReady;
	private bool overDriveUse;

	private bool coolTimeCheck;
	private bool messageCheck;

	//init
	void Start()
	{
		//ui
		UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();

		//skill init
		skillSpentSp = Common_CharacterDB.playerSkillOverDriveSpendSp;
		
		deactivate.SetActive(false);
		readyActivate.SetActive(false);
		useSkill.SetActive(false);
		
		coolTimeShow.text = " ";
		
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
	}
	
	//update game situation
	void FixedUpdate()
	{
		//skilllock check
		if(!skillLock)
		{
			//log update
			if(!overDriveUse)
			{
				// Readiness is frozen after use, so the button keeps the greyed look set at use.
				ActivateCheck();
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

	private void ActivateCheck()
	{
		//check armorbreak
		if(!player.armorBreakCheck)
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
	/// Also refuses during Evade, HitStuck, ArmorBreak and Attack1 to Attack3. These states give no
	/// warning. Lack of SP shows SkillUseText02.
	/// </summary>
	public void SkillButton()
	{
		//if game in progress state
		if(Common.GameProgress && Common.GameProgressPlayer && !skillLock && !Common.GamePause)
		{
			//armor break check
			if(!player.armorBreakCheck)
			{
				//check skill using
				if(!coolTimeCheck && player.PS != PlayerState.Evade && player.PS != PlayerState.HitStuck && player.PS != PlayerState.ArmorBreak && player.PS != PlayerState.Attack1 && player.PS != PlayerState.Attack2 && player.PS != PlayerState.Attack3 && player.isSkillUse == false && player.isSkillUse == false)
				{
					//skill ready check
					if(skillReady)
					{
						//skill on UI deactive , ani
						useSkill.SetActive(false);
						
						//skill active on
						player.Skill_OverDrive();
						
						//skill on UI activate
						useSkill.SetActive(true);
						
						//UI active , deactive
						readyActivate.SetActive(false);
						deactivate.SetActive(true);
						
						//skill cooldtime
						coolTimeCheck = true;
						// Stops ActivateCheck for good, see FixedUpdate.
						overDriveUse = true;
					}
					else
					{
						// Throttle: one balloon per 0.7s window. CancelInvoke keeps a single reset
						// pending.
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
					}
				}
			}
			//if armorbreak
			else if (player.armorBreakCheck && !player.isArmorBreak)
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
