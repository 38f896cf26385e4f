/*
 * Runs the remote-bot skill slot: each frame it reads the right trigger, counts down the cooldown
 * and switches the ready, disabled and used icons based on the player's sp. SkillButton checks
 * game state, cooldown, sp and whether any Enemy exists, and shows a throttled balloon message
 * when a check fails. On success it has the player detonate a live bot found by the RemoteBot tag,
 * or summon a new one, and then restarts the cooldown. SkillLock stops both Update and SkillButton
 * from acting.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using CnControls;

public class Skill_CallRemoteBot : MonoBehaviour {
    private Player_Controller player;
    public GameObject deactivate;
    public GameObject readyActivate;
    public GameObject useSkill;
    private float skillSpentSp;
	private float timeCheck;
	private float timeCheckMax;
	public UILabel coolTimeShow;//남은 쿨타임 텍스트
	private UI_Controller UI;
	/// <summary>
	/// Set when the skill becomes ready, so that during a later cooldown an armor break forces the
	/// disabled icon only once.
	/// </summary>
	private bool deactiveCheack; //일회용 비활성화 체크용
	/// <summary>
	/// Hysteresis flag: a press needs the axis below -0.35 and a release needs it at -0.05 or
	/// above, so one pull fires SkillButton only once.
	/// </summary>
	private bool triggerOn; //트리거 눌림 체크용

	private RemoteBot_AI_Controller RC;
	private bool skillLock;
	public GameObject skillLockPanel;
	private bool skillReady; //진짜 스킬 쿨타임과 상관없이 체력부족때문에 못하는 스킬 체크
	private bool coolTimeCheck; //스킬 쿨타임 실제 체크
	private bool messageCheck; //메세지 처리체크

	private void Start () {
		UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
		// The countdown starts full, but coolTimeCheck starts false, so the skill is usable from
		// the start.
		timeCheck = Common_CharacterDB.player2_SkillCallRemoteBotCoolTime;//레벨 수치에 따라 바뀔수도 있음
		timeCheckMax = Common_CharacterDB.player2_SkillCallRemoteBotCoolTime;//레벨 수치에 따라 바뀔수도 있음
		skillSpentSp = Common_CharacterDB.player2_SkillCallRemoteBotSpendSp;
		deactivate.SetActive (false);
		readyActivate.SetActive (false);
		useSkill.SetActive (false);
		coolTimeShow.text = " ";
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
	}
	void triggerOff () {
		triggerOn = false;
	}
	void Update () {
		if (! skillLock) {
			if (Input.GetAxis ("RightTrigger") < - 0.35f && !triggerOn && player.PS != PlayerState.Evade && player.PS != PlayerState.HitStuck && player.PS != PlayerState.Skill_GiantSpanner && ! player.isSkillUse && player.PS != PlayerState.EvadeAttack) {
				SkillButton ();
				triggerOn = true;
			}
			if (Input.GetAxis ("RightTrigger") >= - 0.05f) {
				triggerOn = false;
			}
			ActivateCheck ();
			// The cooldown does not tick while armorBreakCheck is set; for example, a 10 second
			// cooldown shows 10.0 and counts down, and the text is cleared at zero.
			if (! player.armorBreakCheck && coolTimeCheck) {
				timeCheck -= Time.deltaTime;
				coolTimeShow.text = string.Format ("{0:N1}", timeCheck);
				if (timeCheck <= 0) {
					coolTimeCheck = false;
					coolTimeShow.text = " ";
				}
			}
		}
	}
	public void SkillLock () {
		skillLock = true;
		skillLockPanel.SetActive (true);
	}
	/// <summary>
	/// Off cooldown, the icon follows sp against the cost; during the cooldown only an armor break
	/// changes it.
	/// </summary>
	private void ActivateCheck () {
		if (! coolTimeCheck) {
			if (player.playerSp >= skillSpentSp) {
				skillReady = true;
				deactiveCheack = true;
				readyActivate.SetActive (true);
				deactivate.SetActive (false);
			} else {
				skillReady = false;
				readyActivate.SetActive (false);
				deactivate.SetActive (true);
			}
		} else if (player.armorBreakCheck && ! deactiveCheack) {
			deactivate.SetActive (true);
			deactiveCheack = true;
		}
	}
	/// <summary>
	/// Clears the throttle so the next balloon message can show.
	/// </summary>
	void MessageCheckOn () {
		messageCheck = false;
	}
	/// <summary>
	/// Checks run in a fixed order: cooldown, then sp, then whether any Enemy exists, then player
	/// state. Each failure shows one balloon message at most every 0.7 seconds.
	/// </summary>
	public void SkillButton () {
		if (Common.GameProgress && Common.GameProgressPlayer && !skillLock && !Common.GamePause) {
			if (! player.armorBreakCheck) {
				if (coolTimeCheck) {
					if (! messageCheck) {
						CancelInvoke ("MessageCheckOn");
						UI.BallonTextShow(Localization.Get("SkillUseText01"), 0.7f);//쿨타임 체크
						messageCheck = true;
						Invoke ("MessageCheckOn", 0.7f);
					}
					return;
				}
				if (! skillReady) {
					if (! messageCheck) {
						CancelInvoke ("MessageCheckOn");
						UI.BallonTextShow(Localization.Get("SkillUseText02"), 0.7f);//체력 체크
						messageCheck = true;
						Invoke ("MessageCheckOn", 0.7f);
					}
					return;
				}
				if (GameObject.FindWithTag ("Enemy") == null) {
					if (! messageCheck) {
						UI.BallonTextShow(Localization.Get("SkillUseText05"), 0.7f);//적 유무 체크
						messageCheck = true;
						Invoke ("MessageCheckOn", 0.7f);
					}
					return;
				}
				// If the player is evading, stunned, in armor break or already using a skill, the
				// press is ignored without any message.
				if (!coolTimeCheck && player.PS != PlayerState.Evade && player.PS != PlayerState.HitStuck && player.PS != PlayerState.ArmorBreak && player.PS != PlayerState.Skill_GiantSpanner && ! player.isSkillUse && player.PS != PlayerState.EvadeAttack) {
					if (skillReady) {
						if (GameObject.FindWithTag ("RemoteBot") != null) {
							RC = GameObject.FindWithTag ("RemoteBot").GetComponent<RemoteBot_AI_Controller> ();
							// A bot with no hp left is not detonated, and the cooldown is not
							// started.
							if (RC.hp > 0) {
								player.Skill_RemoteBotBomb ();
							} else {
								return;
							}
						} else {
							player.Skill_CallRemoteBot ();
						}
						//스킬 사용 한 후 값 체크+쿨타임
						useSkill.SetActive (false);
						useSkill.SetActive (true);
						readyActivate.SetActive (false);
						deactivate.SetActive (true);
						coolTimeCheck = true;
						timeCheck = timeCheckMax;
					} else {
						if (! messageCheck) {
							CancelInvoke ("MessageCheckOn");
							UI.BallonTextShow(Localization.Get("SkillUseText03"), 0.7f);//스킬 준비 체크
							messageCheck = true;
							Invoke ("MessageCheckOn", 0.7f);
						}
					}
				}
			} else if (player.armorBreakCheck && ! player.isArmorBreak) {
				if (! messageCheck) {
					CancelInvoke ("MessageCheckOn");
					UI.BallonTextShow(Localization.Get("SkillUseText11"), 0.7f);
					messageCheck = true;
					Invoke ("MessageCheckOn", 0.7f);
				}
				return;
			}
		}
	}
}
