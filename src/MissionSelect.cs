/*
 * Drives one mission row on the board: each time the row is enabled it is rebuilt from the shared
 * Common counters and the saved claim flag, and a button press pays the reward. ResetInfo picks
 * the block for missionNumber, fills the name, progress text and coin amount, sets isOk when the
 * goal is met and reads isGet from the saved claim. GetReward decides only from those two flags,
 * so it relies on ResetInfo having run first. On a valid claim it saves the flag, reruns
 * ResetInfo, adds coins, reloads stats and prices through UpgradeInstall and unlocks the online
 * achievement.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;
using SA.Common.Pattern;
using UnityEngine;

/// <summary>
/// One instance per row; missionNumber, set on the component, decides which of the twenty mission
/// blocks applies.
/// </summary>
public class MissionSelect : MonoBehaviour
{
	/// <summary>
	/// Chooses the block in ResetInfo, the prefs key and the achievement id. Only 1 through 20 are
	/// handled; any other value leaves the labels untouched, and GetReward then answers as if the
	/// goal were unmet.
	/// </summary>
	public int missionNumber;

	/// <summary>
	/// Lock overlay, shown while the goal is unmet and hidden once it is met or already claimed.
	/// </summary>
	public GameObject missionLock;

	/// <summary>
	/// Claimed badge, shown only when the saved claim flag is above zero.
	/// </summary>
	public GameObject missionGet;

	public UILabel missionNameLabel;

	public UILabel missionGoalLabel;

	public UILabel missionGoalCoinLabel;

	/// <summary>
	/// Reward amount. ResetInfo overwrites it for missions 1 to 20, so a value set on the component
	/// is replaced before any claim reads it.
	/// </summary>
	public int missionGoalCoin;

	/// <summary>
	/// Main-menu controller used for captions, the coin display, stat reload and the pop-up menus.
	/// </summary>
	public UI_MainMenu UI;

	/// <summary>
	/// Saved claim flag read from ObscuredPrefs. Above zero means the reward was already paid, and
	/// GetReward refuses it.
	/// </summary>
	private int isGet;

	/// <summary>
	/// Set to 1 by ResetInfo when the mission's goal is met. GetReward pays only when this is set
	/// and isGet is not.
	/// </summary>
	private int isOk;

	/// <summary>
	/// Key such as Mission_01 or Mission_20, used both as the localization key for the name and as
	/// the ObscuredPrefs key for the claim flag.
	/// </summary>
	private string missionNumberRecord;

	private void OnEnable()
	{
		// Rebuilding on every enable makes the row show progress made elsewhere since the board
		// was last opened.
		this.ResetInfo();
	}

	/// <summary>
	/// Every block follows the same steps: build the key; set the name, progress text and reward;
	/// read the claim flag; mark an unmet goal with a red label and the lock, or a met goal with a
	/// white label and isOk; then let a saved claim hide the lock and show the badge.
	/// </summary>
	private void ResetInfo()
	{
		// The blocks are separate ifs on distinct values, so at most one runs.
		if (this.missionNumber == 1)
		{
			// ToString("00") pads to two digits, so mission 1 gives Mission_01, matching the
			// achievement id numbering.
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			// The localization table needs a Mission_NN entry for each row, because the key
			// doubles as the text id.
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// Floors passed are shown as the floor number minus one, so a stageEpisode1FloorNumber
			// of 5 reads as 4 / gameEpisode1Max.
			this.missionGoalLabel.text = (Common.stageEpisode1FloorNumber - 1) + " / " + Common.gameEpisode1Max;
			this.missionGoalCoin = 8000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			// An unsaved key reads as 0, so a mission that was never claimed counts as unclaimed.
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			// Completion comes from the episode clear flag, not from the floor count shown above,
			// so the text and the lock are decided separately.
			if (Common.episode1Clear > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			// This runs after the goal check so that a saved claim always wins: the lock is hidden
			// and the badge shown even if the goal test failed this time.
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 2)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// Episode 2 floor numbers are offset by 101 here, so a stageEpisode2FloorNumber of 105
			// shows 4.
			this.missionGoalLabel.text = (Common.stageEpisode2FloorNumber - 101) + " / " + Common.gameEpisode2Max;
			this.missionGoalCoin = 13000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.episode2Clear > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 3)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// Challenge levels are offset by 1001 in the text.
			this.missionGoalLabel.text = (Common.ChallengeLevelNumber - 1001) + " / " + Common.gameChallengeMax;
			this.missionGoalCoin = 20000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			// The goal is met only when the level number passes gameChallengeMax plus 1000. With a
			// max of 30 the level must reach 1031, which the text shows as 30 / 30.
			if (Common.ChallengeLevelNumber > Common.gameChallengeMax + 1000)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 4)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// Shows the raw unlock count; the goal is met at or above UnLockMaxSecret.
			this.missionGoalLabel.text = Common.UnLockSecret + " / " + Common.UnLockMaxSecret;
			this.missionGoalCoin = 10000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.UnLockSecret >= Common.UnLockMaxSecret)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 5)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// Same rule as mission 4, using the fan art counters.
			this.missionGoalLabel.text = Common.UnLockFanart + " / " + Common.UnLockMaxFanart;
			this.missionGoalCoin = 10000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.UnLockFanart >= Common.UnLockMaxFanart)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 6)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// The count is clamped in the text so it never reads above the target: rescueNumber 12
			// with a max of 10 shows 10 / 10. The goal test below uses the unclamped value.
			if (Common.rescueNumber >= Common.rescueNumberMax)
			{
				this.missionGoalLabel.text = Common.rescueNumberMax + " / " + Common.rescueNumberMax;
			}
			else
			{
				this.missionGoalLabel.text = Common.rescueNumber + " / " + Common.rescueNumberMax;
			}
			this.missionGoalCoin = 10000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.rescueNumber >= Common.rescueNumberMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 7)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// Missions 7 to 14 share one pattern: a raw counter against its max, met at or above
			// the max. Only the counter pair and the reward differ between them.
			this.missionGoalLabel.text = Common.killEnemyNumbers + " / " + Common.killEnemyNumbersMax;
			this.missionGoalCoin = 7000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.killEnemyNumbers >= Common.killEnemyNumbersMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 8)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			this.missionGoalLabel.text = Common.killBossEnemyNumbers + " / " + Common.killBossEnemyNumbersMax;
			this.missionGoalCoin = 10000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.killBossEnemyNumbers >= Common.killBossEnemyNumbersMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 9)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			this.missionGoalLabel.text = Common.evadeSuccessNumbers + " / " + Common.evadeSuccessNumbersMax;
			this.missionGoalCoin = 6000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.evadeSuccessNumbers >= Common.evadeSuccessNumbersMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 10)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			this.missionGoalLabel.text = Common.massiveKillSuccessNumbers + " / " + Common.massiveKillSuccessNumbersMax;
			this.missionGoalCoin = 10000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.massiveKillSuccessNumbers >= Common.massiveKillSuccessNumbersMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 11)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			this.missionGoalLabel.text = Common.upgradeSuccessNumbers + " / " + Common.upgradeSuccessNumbersMax;
			this.missionGoalCoin = 10000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.upgradeSuccessNumbers >= Common.upgradeSuccessNumbersMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 12)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			this.missionGoalLabel.text = Common.itemBuyNumbers + " / " + Common.itemBuyNumbersMax;
			this.missionGoalCoin = 10000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.itemBuyNumbers >= Common.itemBuyNumbersMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 13)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			this.missionGoalLabel.text = Common.costumeBuyNumbers + " / " + Common.costumeBuyNumbersMax;
			this.missionGoalCoin = 8000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.costumeBuyNumbers >= Common.costumeBuyNumbersMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 14)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			this.missionGoalLabel.text = Common.itemStorageDesroyNumbers + " / " + Common.itemStorageDesroyNumbersMax;
			this.missionGoalCoin = 7000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.itemStorageDesroyNumbers >= Common.itemStorageDesroyNumbersMax)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 15)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// The goal is a single view, so any staffView of 1 or more completes it.
			this.missionGoalLabel.text = Common.staffView + " / " + 1;
			this.missionGoalCoin = 3000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.staffView >= 1)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 16)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// Missions 16 to 20 need both characters to reach the same challenge clear level; only
			// targetLevel and the reward change between them.
			int targetLevel = 10;
			int character1Level;
			// Each character's level is capped at the target before summing, so one character past
			// the target cannot fill the other's share of the total.
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel)
			{
				character1Level = targetLevel;
			}
			else
			{
				character1Level = Common.ChallengeCharacter1ClearLevel;
			}
			int character2Level;
			if (Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				character2Level = targetLevel;
			}
			else
			{
				character2Level = Common.ChallengeCharacter2ClearLevel;
			}
			// With targetLevel 10, levels 12 and 7 give 10 + 7 = 17, shown as 17 / 20.
			int totalLevel = character1Level + character2Level;
			this.missionGoalLabel.text = totalLevel + " / " + targetLevel * 2;
			this.missionGoalCoin = 10000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			// Both levels must reach the target, so the summed text alone does not decide; in the
			// example above the row stays locked.
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel && Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 17)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			int targetLevel = 20;
			int character1Level;
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel)
			{
				character1Level = targetLevel;
			}
			else
			{
				character1Level = Common.ChallengeCharacter1ClearLevel;
			}
			int character2Level;
			if (Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				character2Level = targetLevel;
			}
			else
			{
				character2Level = Common.ChallengeCharacter2ClearLevel;
			}
			int totalLevel = character1Level + character2Level;
			this.missionGoalLabel.text = totalLevel + " / " + targetLevel * 2;
			this.missionGoalCoin = 15000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel && Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 18)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			int targetLevel = 40;
			int character1Level;
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel)
			{
				character1Level = targetLevel;
			}
			else
			{
				character1Level = Common.ChallengeCharacter1ClearLevel;
			}
			int character2Level;
			if (Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				character2Level = targetLevel;
			}
			else
			{
				character2Level = Common.ChallengeCharacter2ClearLevel;
			}
			int totalLevel = character1Level + character2Level;
			this.missionGoalLabel.text = totalLevel + " / " + targetLevel * 2;
			this.missionGoalCoin = 15000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel && Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 19)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			// Same steps as mission 16 with a target of 60, so the text runs up to 120.
			int targetLevel = 60;
			int character1Level;
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel)
			{
				character1Level = targetLevel;
			}
			else
			{
				character1Level = Common.ChallengeCharacter1ClearLevel;
			}
			int character2Level;
			if (Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				character2Level = targetLevel;
			}
			else
			{
				character2Level = Common.ChallengeCharacter2ClearLevel;
			}
			int totalLevel = character1Level + character2Level;
			this.missionGoalLabel.text = totalLevel + " / " + targetLevel * 2;
			this.missionGoalCoin = 20000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel && Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
		if (this.missionNumber == 20)
		{
			this.missionNumberRecord = string.Format("Mission_{0}", this.missionNumber.ToString("00"));
			this.missionNameLabel.text = Localization.Get(this.missionNumberRecord);
			int targetLevel = 80;
			int character1Level;
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel)
			{
				character1Level = targetLevel;
			}
			else
			{
				character1Level = Common.ChallengeCharacter1ClearLevel;
			}
			int character2Level;
			if (Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				character2Level = targetLevel;
			}
			else
			{
				character2Level = Common.ChallengeCharacter2ClearLevel;
			}
			int totalLevel = character1Level + character2Level;
			this.missionGoalLabel.text = totalLevel + " / " + targetLevel * 2;
			this.missionGoalCoin = 25000;
			this.missionGoalCoinLabel.text = this.missionGoalCoin + " C";
			this.isGet = ObscuredPrefs.GetInt(this.missionNumberRecord);
			if (Common.ChallengeCharacter1ClearLevel >= targetLevel && Common.ChallengeCharacter2ClearLevel >= targetLevel)
			{
				this.missionLock.SetActive(false);
				this.missionGoalLabel.color = Color.white;
				this.isOk = 1;
			}
			else
			{
				this.missionLock.SetActive(true);
				this.missionGoalLabel.color = Color.red;
			}
			if (this.isGet > 0)
			{
				this.missionLock.SetActive(false);
				this.missionGet.SetActive(true);
			}
			else
			{
				this.missionGet.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Button handler with three outcomes chosen from the flags ResetInfo set: already claimed,
	/// claimable, or goal not met. Only the claimable path changes saved state or coins.
	/// </summary>
	public void GetReward()
	{
		// This is checked before isOk, so a claimed mission never pays twice, even though its goal
		// stays met.
		if (this.isGet > 0)
		{
			MasterAudio.PlaySoundAndForget("UI_Page", 1f, null, 0f, null);
			this.UI.CaptionShow(Localization.Get("CapAlreadySuccessMission"));
		}
		else if (this.isOk > 0)
		{
			// A call into MyU3dCallJava with a fixed argument. A result of 0 ends the claim with
			// no sound, caption, save or coins.
			if (MyU3dCallJava.JavaEvent(553) == 0)
			{
				return;
			}
			MasterAudio.PlaySoundAndForget("UI_Buy", 1f, null, 0f, null);
			this.UI.CaptionShow(Localization.Get("CapSuccessMission"));
			// The flag is saved first so that the ResetInfo call reads it back. isGet becomes 1
			// and the badge appears, and a second press then takes the already-claimed branch.
			ObscuredPrefs.SetInt(this.missionNumberRecord, 1);
			this.ResetInfo();
			// Adds this row's reward, for example 8000 for mission 1, to the shared coin total
			// before the on-screen count is refreshed.
			Common.ownCoin += this.missionGoalCoin;
			this.UI.CoinUpdate();
			// Reloads stats and reruns the price setup in the pop-up menus after the coin change.
			this.UpgradeInstall();
			// Needs an object tagged Player with a Player_Controller in the scene; it triggers
			// that controller's IncreaseStat animation.
			GameObject.FindWithTag("Player").GetComponent<Player_Controller>().anim.SetTrigger("IncreaseStat");
			this.UI.CharacterUpgradeEffectOn();
			// Called last, so the reward is already paid and saved whatever the game service does.
			this.GameCenterUnlockAchivment();
		}
		else
		{
			MasterAudio.PlaySoundAndForget("UI_Page", 1f, null, 0f, null);
			// Goal not met yet; nothing is saved or paid.
			this.UI.CaptionShow(Localization.Get("CapEnoughMission"));
		}
	}

	/// <summary>
	/// Unlocks the achievement whose id carries the same two-digit number as missionNumber. It does
	/// so only when the game service manager has a player, so a claim made without one unlocks
	/// nothing here.
	/// </summary>
	private void GameCenterUnlockAchivment()
	{
		string id = string.Empty;
		if (Singleton<UM_GameServiceManager>.instance.player != null)
		{
			switch (this.missionNumber)
			{
			case 1:
				id = "ACHIEVEMENT_ID_MISSION_01";
				break;
			case 2:
				id = "ACHIEVEMENT_ID_MISSION_02";
				break;
			case 3:
				id = "ACHIEVEMENT_ID_MISSION_03";
				break;
			case 4:
				id = "ACHIEVEMENT_ID_MISSION_04";
				break;
			case 5:
				id = "ACHIEVEMENT_ID_MISSION_05";
				break;
			case 6:
				id = "ACHIEVEMENT_ID_MISSION_06";
				break;
			case 7:
				id = "ACHIEVEMENT_ID_MISSION_07";
				break;
			case 8:
				id = "ACHIEVEMENT_ID_MISSION_08";
				break;
			case 9:
				id = "ACHIEVEMENT_ID_MISSION_09";
				break;
			case 10:
				id = "ACHIEVEMENT_ID_MISSION_10";
				break;
			case 11:
				id = "ACHIEVEMENT_ID_MISSION_11";
				break;
			case 12:
				id = "ACHIEVEMENT_ID_MISSION_12";
				break;
			case 13:
				id = "ACHIEVEMENT_ID_MISSION_13";
				break;
			case 14:
				id = "ACHIEVEMENT_ID_MISSION_14";
				break;
			case 15:
				id = "ACHIEVEMENT_ID_MISSION_15";
				break;
			case 16:
				id = "ACHIEVEMENT_ID_MISSION_16";
				break;
			case 17:
				id = "ACHIEVEMENT_ID_MISSION_17";
				break;
			case 18:
				id = "ACHIEVEMENT_ID_MISSION_18";
				break;
			case 19:
				id = "ACHIEVEMENT_ID_MISSION_19";
				break;
			case 20:
				id = "ACHIEVEMENT_ID_MISSION_20";
				break;
			}
			// Reached once per successful claim, because the claimed branch of GetReward never
			// calls this method.
			Singleton<UM_GameServiceManager>.instance.UnlockAchievement(id);
		}
	}

	/// <summary>
	/// Refreshes stats and the price setup inside the upgrade, armor and shop pop-ups.
	/// </summary>
	private void UpgradeInstall()
	{
		this.UI.LoadStat();
		this.UI.CharacterUpgradeEffectOn();
		// The three menus are switched on only for the broadcast. BroadcastMessage skips inactive
		// objects, so PriceInfoInit would not reach components in closed menus.
		this.UI.upgradePopMenu.SetActive(true);
		this.UI.armorPopMenu.SetActive(true);
		this.UI.shopPopMenu.SetActive(true);
		// Needs an object named Anchor_Right. Every component below it with a PriceInfoInit method
		// is called.
		GameObject.Find("Anchor_Right").BroadcastMessage("PriceInfoInit");
		// The menus are closed again in the same frame, so they are never seen open.
		this.UI.armorPopMenu.SetActive(false);
		this.UI.upgradePopMenu.SetActive(false);
		this.UI.shopPopMenu.SetActive(false);
	}
}
