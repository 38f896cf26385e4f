using UnityEngine;

/// <summary>
/// Button logic for heal. It also refuses when both HP and armor are already full.
/// </summary>
public class Skill_Heal : MonoBehaviour 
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
		timeCheck = Common_CharacterDB.playerSkillHealCoolTime;
		// Counted down in FixedUpdate, where Time.deltaTime is the fixed step, so the countdown
		// still follows game time.
		timeCheckMax = Common_CharacterDB.playerSkillHealCoolTime;
		
		skillSpentSp = Common_CharacterDB.playerSkillHealSpendSp;
		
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
		skillLockPanel.SetActive(true);
	}
	
	private void ActivateCheck()
	{
		//coolTimeCheck check
		if(!coolTimeCheck)
		{
			// Readiness follows SP only while no cooldown runs. During cooldown skillReady keeps
			// its last value.
			if(player.playerSp >= skillSpentSp)
			{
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
	
	private void MessageCheckOn()
	{
		messageCheck = false;
	}
	
	/// <summary>
	/// Order of checks: the cooldown warning, then the SP warning, then the skill needs missing HP
	/// or armor. The gate also refuses outright while isArmorBreak is set.
	/// </summary>
	public void SkillButton()
	{
		//if game in progress state
		if(Common.GameProgress && Common.GameProgressPlayer && !skillLock && !player.isArmorBreak && !Common.GamePause)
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
			if(!coolTimeCheck && player.PS != PlayerState.ArmorBreak)
			{
				//check armor , hp
				if(player.playerArmor < player.playerMaxArmor || player.playerHp < player.playerMaxHp)
				{
					//skill ready check
					if(skillReady)
					{
						//skill on UI deactive , ani
						useSkill.SetActive(false);
						
						//skill active on
						player.Skill_Heal();
						
						//skill on UI activate
						useSkill.SetActive(true);
						
						//UI active , deactive
						readyActivate.SetActive(false);
						deactivate.SetActive(true);
						
						//skill cooldtime
						coolTimeCheck = true;
						// Restart the countdown from full.
						timeCheck = timeCheckMax;
					}
					else
					{
						if (!messageCheck) 
						{
							//invoke dupli cancle
							CancelInvoke("MessageCheckOn");
							
							//playerlack
							UI.BallonTextShow(Localization.Get("SkillUseText07"), 0.7f);
							
							//check
							messageCheck = true;
							Invoke("MessageCheckOn", 0.7f);
						}
					}
				}
				else
				{
					// Reached when armor and HP are both at max: warns with SkillUseText10 instead
					// of spending SP.
					if(player.playerArmor >= player.playerMaxArmor && player.playerHp >= player.playerMaxHp && !messageCheck)
					{
						//invoke dupli cancle
						CancelInvoke("MessageCheckOn");
						
						//playerlack
						UI.BallonTextShow(Localization.Get("SkillUseText10"), 0.7f);
						
						//check
						messageCheck = true;
						Invoke("MessageCheckOn", 0.7f);
					}
				}
			}
		}
	}
}
