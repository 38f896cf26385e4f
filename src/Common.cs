// The game's shared state and settings: constants, the options no screen sets, counters and flags.
using CodeStage.AntiCheat.ObscuredTypes;

public static class Common
{
	// Options that no screen sets: the monitor (Option_VR 0; 1 is VR) pad build (Option_ControllerType 1;
	// 0 is touch/keyboard) with 2D sound (Option_3DSound 0; 1 is 3D) and the follow camera.
	public static ObscuredInt Option_VR = 0;
	public static int Option_ControllerType = 1;
	public static ObscuredInt Option_3DSound = 0;
	public static ObscuredInt Option_FreeCamera = 0;

	// Options loaded from the saved data.
	public static ObscuredInt Option_Language;
	public static int Option_Quality;
	public static int Option_Sound;
	public static ObscuredInt Option_TargetLock;
	public static int Option_CameraPosition;

	// Stage counts: floors of each episode, challenge stages, and the pages of the menu lists.
	public static int gameEpisode1Max = 30;
	public static int gameEpisode2Max = 30;
	public static int gameChallengeMax = 80;
	public static int stageListMax = 3;
	public static int challengeListMax = 8;
	public static int armorListMax = 2;

	// Progress (loaded from the saved data).
	public static ObscuredInt gameMode;
	public static ObscuredInt stageEpisode1FloorNumber;
	public static ObscuredInt stageEpisode2FloorNumber;
	public static ObscuredInt ChallengeLevelNumber;
	public static ObscuredInt ChallengeCharacter1ClearLevel;
	public static ObscuredInt ChallengeCharacter2ClearLevel;
	public static int episode1Clear;
	public static int episode2Clear;
	public static int episodeChallenge;
	public static int firstPlay;
	public static int staffView;
	public static int thanksToYou;
	public static int extraData;
	public static ObscuredInt extraCostume;
	public static int UnLockFanart;
	public static int UnLockSecret;
	public static int UnLockMaxFanart = 10;
	public static int UnLockMaxSecret = 200;

	// Wallet and prices.
	public static int ownCoin;
	public static int ownSpecialCoin;
	public static int ownKey;
	public static int buyCoin1 = 1000;
	public static int buyCoin2 = 3000;
	public static int buyCoin3 = 10000;
	public static int shopBuyKey = 1;
	public static int shopBuySpecialCoin = 10;
	public static int shopBuyCoin = 10000;
	public static int secretDocumentCoinPrice = 1000;
	public static int clearCoinBonus = 100;
	public static int clearSpecailCoinBonus = 1;

	// Mission counters and their goals.
	public static int rescueNumber;
	public static int rescueNumberMax = 50;
	public static int killEnemyNumbers;
	public static int killEnemyNumbersMax = 1000;
	public static int killBossEnemyNumbers;
	public static int killBossEnemyNumbersMax = 30;
	public static int evadeSuccessNumbers;
	public static int evadeSuccessNumbersMax = 300;
	public static int massiveKillSuccessNumbers;
	public static int massiveKillSuccessNumbersMax = 50;
	public static int upgradeSuccessNumbers;
	public static int upgradeSuccessNumbersMax = 30;
	public static int itemBuyNumbers;
	public static int itemBuyNumbersMax = 20;
	public static int costumeBuyNumbers;
	public static int costumeBuyNumbersMax = 8;
	public static int itemStorageDesroyNumbers;
	public static int itemStorageDesroyNumbersMax = 100;

	// Battle.
	public static bool GameProgress;
	public static bool GameProgressPlayer;
	public static bool GamePause;
	public static bool autoBattle;
	public static float enemyStrengthIncrease = 1;
	public static int enemyCount;
	public static int enemyCountCheck;
	public static int currentWave;
	public static int stageBattleZoneNumber;
	public static int playerScore;
	public static int currentGetCoin;
	public static int currentGetSpecialCoin;
	public static ObscuredInt bestContunuousKill;
	public static float cameraShakeTime;
	public static float itemBuffKeepTime = 10;
	public static float resultWaitTime = 3;

	// Star thresholds of the stage result.
	public static int Result_SuccessMassiveKill = 3;
	public static ObscuredInt Result_SuccessCountinueKill = 10;
	public static int Result_SuccessEvade = 5;

	// Conversations.
	public static bool startConversation;
	public static bool startEndConversation;
	public static bool startEndConversationResult;

	// Menus.
	public static bool buttonTwice;
	public static bool buttonTwiceDont;
	public static bool dontControlPad;
	public static bool dontChangeArmor;
	public static int costumeArmorHide;
	public static int GameMenuFirstCheck;
	public static int GameUpgradeMenuFirstCheck;

	// Screen size captured once by Option.
	public static int screenSizeGet;
	public static int screenSizeWidth;
	public static int screenSizeHeight;
}
