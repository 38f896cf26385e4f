/*
 * Runs the title screen. Awake turns on one opening camera chosen at random, loads saved progress
 * and settings into the static Common and Common_CharacterDB fields (seeding them first when the
 * stored FirstPlay value reads 0), sets the episode label, and picks the loading overlay by
 * Common.Option_VR. Most button handlers do nothing until ButtonClickOn sets buttonCanClick;
 * Button_GameQuit is the exception and does not check it. Scene changes and quitting run as
 * coroutines that share buttonTwice, which is never cleared here, so only the first of them ever
 * proceeds for this instance. The reset path calls ObscuredPrefs.DeleteAll and then resetData, so
 * any saved key the title reads must also be seeded in resetData's first-play block. Update polls
 * the Space key every frame for a hidden sequence that leads to CoinCharge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SA.Common.Pattern; 
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;
/// <summary>
/// スタート画面のUI管理スクリプト
/// </summary>
public class UI_Title : MonoBehaviour {
	//ロードスクリーンの取得

	public Animator loadScreen;
	//ロードオンの取得
	public GameObject loadOn;
	//ロードオフの取得
	public GameObject loadOff;
	//ゲーム開始メニュー
	public GameObject startMenu;

	/// <summary>
	/// Confirmation panel that Button_DeleteSaveData shows in place of startMenu. ResetCoin and
	/// ResetCancel both hide it and show startMenu again, so the two objects are always toggled as
	/// a pair and only one of them is visible at a time.
	/// </summary>
	public GameObject deleteComfirm;

	/// <summary>
	/// Filled by ChangeEpisodeName with two localized strings joined by " / ". ResetCoin refreshes
	/// it after reloading data because resetData can change Localization.language.
	/// </summary>
	public UILabel storyLabel;

	//スタジオロゴ取得
	public GameObject studioLogo;
	//スタジオロゴテクスチャの取得
	public GameObject studioLogoTex;

	public GameObject entitledAccessFail;

	//ランダムにオープニングカメラ変更用
	public GameObject[] randomStartCamera;

	//ボタンをクリックできるかどうか
	private bool buttonCanClick;
	//ボタンを連打できるかどうか
	private bool buttonTwice;
	//隠しコマンド用
	private bool godMode;
	//隠しコマンド用
	private int godModeNumber;

	/// <summary>
	/// Precondition: randomStartCamera needs at least one element, because the last step indexes it
	/// with Random.Range(0, Length), whose int form excludes the upper bound. For example, with 3
	/// cameras all three are disabled, and then the index 0, 1 or 2 turns exactly one back on.
	/// </summary>
	void Awake() {
		//オープニング用カメラの数でループ
		for (int i = 0; i<randomStartCamera.Length; i++) {
			//オープニングカメラを一旦、全て非表示にする
			randomStartCamera[i].SetActive(false);
		}
		//ランダムにオープニングカメラを表示する
		randomStartCamera[Random.Range(0, randomStartCamera.Length)].SetActive(true);

		// Application.targetFrameRate is a global setting, so this 60 cap stays in effect after
		// later scenes load unless one of them changes it.
		Application.targetFrameRate = 60;
		//データを初期化する
		resetData();
		//エピソード名を切り替える
		ChangeEpisodeName();

		// In non-VR mode, transitions use the animated object named "Loading". In VR mode, the
		// static loadOn and loadOff objects are swapped instead. NextScene and GameQuit branch on
		// the same Option_VR test, so this setup and those coroutines must agree on which overlay
		// is in use.
		if (Common.Option_VR == 0) {
			//ロードスクリーンを取得
			if(GameObject.Find("Loading") != null) {
				// The inspector value of loadScreen is replaced only when an object named
				// "Loading" exists. Otherwise it keeps whatever was assigned. The object is looked
				// up twice by name, once for the test and once for the fetch.
				loadScreen = GameObject.Find("Loading").GetComponent<Animator>();
			}
		} else {
			//ロードオフスクリーンを非表示にする
			loadOff.SetActive(false);
			//ロードオンスクリーンを表示する
			loadOn.SetActive(true);
		}
		// These are static events, so each += here is paired with a -= in OnDestroy. Without that
		// pairing, a destroyed title object would keep receiving callbacks.
		UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
		// If the service connected before this scene loaded, the event will not fire again. The
		// handler is therefore called directly so that the already-connected case gets the same
		// handling as a fresh connection.
		if (Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
			OnPlayerConnected();
		}
	}

	//最初のフレームの前に行われる処理。
	void Start() {
		// Connect is requested only from the DISCONNECTED or UNKNOWN states. Any other state, such
		// as CONNECTED, is left alone, so re-entering the title scene does not restart an existing
		// connection.
		if(Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.DISCONNECTED || Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.UNKNOWN) {
			Singleton<UM_GameServiceManager>.Instance.Connect();

		}
	}
	/// <summary>
	/// Runs both as the event handler and through the direct call in Awake. Its body is empty, so a
	/// connection changes nothing on the title UI.
	/// </summary>
	void OnPlayerConnected() {
		
	}

	/// <summary>
	/// Subscribed alongside OnPlayerConnected in Awake and removed in OnDestroy. It is also empty,
	/// so a disconnect leaves the title UI as it was.
	/// </summary>
	void OnPlayerDisconnected() {

	}

	// The events are static: a title scene that is left must not stay subscribed.
	void OnDestroy() {
		// Removal passes the same method group that Awake added, so the delegate matches and is
		// taken off the static event list.
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
	}



	//エピソード名を切り替える
	public void ChangeEpisodeName() {
		// The strings are looked up at call time, so the label follows whatever
		// Localization.language is current. For example, after resetData sets "German", both keys
		// resolve from the German table.
		storyLabel.text = Localization.Get("MenuSubStory1") + " / " + Localization.Get("MenuSubStory2");
	}

	//ロードオンを画面に映す
	void LoadOnUp() {
		//ロードオンを映す
		loadOn.SetActive(true);
	}

	//ブラックアウト中にロードを解除するためのIE
	IEnumerator LoadScreenDisappear() {
		Debug.Log ("AA");
		//ロードを外す
		loadScreen.SetTrigger ("LoadEnd");
		//1秒間待つ
		yield return new WaitForSeconds(1);
	}

	//もっと遊ぶ
	public void MoreGames() {

	}

	//新しいデータを作成する
	void resetData() {
		//初回起動かどうかのチェック
		Common.firstPlay = ObscuredPrefs.GetInt("FirstPlay");
		//初回起動だったら
		if(Common.firstPlay == 0) {
			//１Pキャラのマックス体力上限
			ObscuredPrefs.SetFloat("Player1_UpgradeHp", Common_CharacterDB.player1_Hp);
			//１Pキャラのマックススピード上限
			ObscuredPrefs.SetFloat("Player1_UpgradeSp", Common_CharacterDB.player1_Sp);
			//１Pキャラのマックス装甲上限
			ObscuredPrefs.SetFloat("Player1_UpgradeArmorHp", Common_CharacterDB.player1_ArmorHp);
			//１PキャラのマックスパワーNo上限
			ObscuredPrefs.SetFloat("Player1_UpgradePower", Common_CharacterDB.player1_Power);
			//１Pキャラのマックス体力上限のグレード上限
			ObscuredPrefs.SetInt("Player1_UpgradeHpGrade", Common_CharacterDB.player1_HpGrade);
			//１Pキャラのマックススピードのグレード上限
			ObscuredPrefs.SetInt("Player1_UpgradeSpGrade", Common_CharacterDB.player1_SpGrade);
			//１Pキャラのマックス装甲上限のグレード上限
			ObscuredPrefs.SetInt("Player1_UpgradeArmorHpGrade", Common_CharacterDB.player1_ArmorHpGrade);
			//１PキャラのマックスパワーNo上限のグレード上限
			ObscuredPrefs.SetInt("Player1_UpgradePowerGrade", Common_CharacterDB.player1_PowerGrade);

			//２Pキャラのマックス体力上限
			ObscuredPrefs.SetFloat("Player2_UpgradeHp", Common_CharacterDB.player2_Hp);
			//２Pキャラのマックススピード上限
			ObscuredPrefs.SetFloat("Player2_UpgradeSp", Common_CharacterDB.player2_Sp);
			//２Pキャラのマックス装甲上限
			ObscuredPrefs.SetFloat("Player2_UpgradeArmorHp", Common_CharacterDB.player2_ArmorHp);
			//２PキャラのマックスパワーNo上限
			ObscuredPrefs.SetFloat("Player2_UpgradePower", Common_CharacterDB.player2_Power);
			//２Pキャラのマックス体力上限のグレード上限
			ObscuredPrefs.SetInt("Player2_UpgradeHpGrade", Common_CharacterDB.player2_HpGrade);
			//２Pキャラのマックススピードのグレード上限
			ObscuredPrefs.SetInt("Player2_UpgradeSpGrade", Common_CharacterDB.player2_SpGrade);
			//２Pキャラのマックス装甲上限のグレード上限
			ObscuredPrefs.SetInt("Player2_UpgradeArmorHpGrade", Common_CharacterDB.player2_ArmorHpGrade);
			//２PキャラのマックスパワーNo上限のグレード上限
			ObscuredPrefs.SetInt("Player2_UpgradePowerGrade", Common_CharacterDB.player2_PowerGrade);

			//Fixスパナ用の攻撃力
			ObscuredPrefs.SetFloat("Skill_GiantSpanner", Common_CharacterDB.player1_SkillGiantSpannerPower);
			//設置機雷用の攻撃力
			ObscuredPrefs.SetFloat("Skill_Mine", Common_CharacterDB.player1_SkillMinePower);
			//リモートボット生存時間
			ObscuredPrefs.SetFloat("Skill_CallRemoteBot", Common_CharacterDB.player2_SkillCallRemoteBotStat);
			//シールド防御力
			ObscuredPrefs.SetFloat("Skill_Shield", Common_CharacterDB.player2SkillShieldKeepTime);

			//Fixスパナ用の攻撃力のグレード
			ObscuredPrefs.SetInt("Skill_GiantSpannerGrade", Common_CharacterDB.player1_SkillGiantSpannerPowerGrade);
			//設置機雷用の攻撃力のグレード
			ObscuredPrefs.SetInt("Skill_MineGrade", Common_CharacterDB.player1_SkillMinePowerGrade);
			//リモートボット生存時間のグレード
			ObscuredPrefs.SetInt("Skill_CallRemoteBotGrade", Common_CharacterDB.player2_SkillCallRemoteBotStatGrade);
			//シールド防御力のグレード
			ObscuredPrefs.SetInt("Skill_ShieldGrade", Common_CharacterDB.player2_SkillShieldGrade);


			//所持キー
			ObscuredPrefs.SetInt("Key", 0);
			//所持コイン
			ObscuredPrefs.SetInt("Coin", 0);
			//所持大コイン
			ObscuredPrefs.SetInt("SpecialCoin", 0);
			//救助メダル
			ObscuredPrefs.SetInt("RescueNumber", 0);
			//使用中のキャラID
			ObscuredPrefs.SetInt("CharacterID", 1);
			//クリア中のエピソード1フロア番号
			ObscuredPrefs.SetInt("ClearEpisode1FloorNumber", 1);
			//クリア中のエピソード2フロア番号
			ObscuredPrefs.SetInt("ClearEpisode2FloorNumber", 101);
			//クリア中のチャレンジフロア番号
			ObscuredPrefs.SetInt("ClearChallengeNumber", 1001);

			//キャラクター１のチャレンジクリアレベル
			ObscuredPrefs.SetInt("ChallengeCharacter1ClearLevel", 0);
			//キャラクター２のチャレンジクリアレベル
			ObscuredPrefs.SetInt("ChallengeCharacter2ClearLevel", 0);

			//モードがVRもしくはコントローラーモードだったら
			if (Common.Option_VR == 1 || Common.Option_ControllerType == 1) {
				//HI-QUALITYにする
				ObscuredPrefs.SetInt("Option_Quality", 2);
			} else {
				//画質を標準にする
				ObscuredPrefs.SetInt("Option_Quality", 1);
			}
			//ターゲットロックオプション
			ObscuredPrefs.SetInt("Option_TargetLock", 1);
			//カメラのポジションクリック
			ObscuredPrefs.SetInt("Option_CameraPosition", 0);

			//デフォルト言語を変更する場合はここで値を弄る
			//0が韓国語1が英語

			//もし端末設定言語が韓国語だったら韓国語をデフォルトにする
			if (Application.systemLanguage == SystemLanguage.Korean) {
				//言語オプションを韓国語に変更する
				Localization.language = "Korea";
				//言語オプションを韓国語に変更する
				ObscuredPrefs.SetInt("Option_Language", 0);
			//もし端末設定言語が日本語だったら
			} else if (Application.systemLanguage == SystemLanguage.Japanese) {
				//言語オプションを日本語に変更する
				Localization.language = "Japanese";
				//言語オプションを日本語に変更する
				ObscuredPrefs.SetInt("Option_Language", 2);
			//もし端末設定言語がフランス語だったら
			} else if (Application.systemLanguage == SystemLanguage.French) {
				//言語オプションをフランス語に変更する
				Localization.language = "French";
				//言語オプションをフランス語に変更する
				ObscuredPrefs.SetInt("Option_Language", 3);
			//もし端末設定言語がドイツ語だったら
			} else if (Application.systemLanguage == SystemLanguage.German) {
				//言語オプションをドイツ語に変更する
				Localization.language = "German";
				//言語オプションをドイツ語に変更する
				ObscuredPrefs.SetInt("Option_Language", 4);
			} else {
				//言語オプションを英語に変更する
				Localization.language = "English";
				//言語オプションを英語に変更する
				ObscuredPrefs.SetInt("Option_Language", 1);
			}
			//音声オプションを初期起動した状態に変更する
			ObscuredPrefs.SetInt("Option_Sound", 1);

			//ChID001のアンロック状態
			ObscuredPrefs.SetInt("ChID001Get", 1);
			//ChID101のアンロック状態
			ObscuredPrefs.SetInt("ChID101Get", 1);
			//追加イラストのロック解除状態
			ObscuredPrefs.SetInt("UnLockFanart", 0);
			//隠しステージのロック解除状態
			ObscuredPrefs.SetInt("UnLockSecret", 0);
			//合計practice獲得レスキュー
			ObscuredPrefs.SetInt("ResqueNumber", 0);
			//合計practice敵撃破
			ObscuredPrefs.SetInt("killEnemyNumbers", 0);
			//合計practiceボス撃破
			ObscuredPrefs.SetInt("killBossEnemyNumbers", 0);
			//合計practice緊急回避
			ObscuredPrefs.SetInt("evadeSuccessNumbers", 0);
			//合計practice大規模排除
			ObscuredPrefs.SetInt("massiveKillSuccessNumbers", 0);
			//合計practiceアイテム収納箱破壊
			ObscuredPrefs.SetInt("itemStorageDesroyNumbers", 0);
			//合計practice機能向上プログラム適応
			ObscuredPrefs.SetInt("upgradeSuccessNumbers", 0);
			//合計practiceコスチューム購入
			ObscuredPrefs.SetInt("costumeBuyNumbers", 0);
			//合計practiceショップアイテム購入
			ObscuredPrefs.SetInt("itemBuyNumbers", 0);
			//個人経歴の確認表示回数
			ObscuredPrefs.SetInt("staffView", 0);
			//スコアの合計
			ObscuredPrefs.SetInt("Score", 0);

			//拡張データ解放状態
			PlayerPrefs.SetInt("extraData", 0);
			//拡張データコスチューム解放状態
			PlayerPrefs.SetInt("extraCostume", 0);

			//ギヤデザイン先行公開キャンペーンのスコア
			ObscuredPrefs.SetInt("GDC_BestScore", 0);
		}
		//プレイヤーのキャラクターIDを取得する
		Common_CharacterDB.characterID = ObscuredPrefs.GetInt("CharacterID");
		//プレイヤーのキャラクターIDを取得する
		Common_CharacterDB.characterIDBackUp = ObscuredPrefs.GetInt("CharacterID");
		//キーを初期化
		Common.ownKey = ObscuredPrefs.GetInt("Key");
		//コインを初期化
		Common.ownCoin = ObscuredPrefs.GetInt("Coin");
		//大コインを初期化
		Common.ownSpecialCoin = ObscuredPrefs.GetInt("SpecialCoin");
		//レスキューナンバーを初期化
		Common.rescueNumber = ObscuredPrefs.GetInt("RescueNumber");

		//追加イラストのロック解除状態
		Common.UnLockFanart = ObscuredPrefs.GetInt("UnLockFanart");
		//隠しステージのロック解除状態
		Common.UnLockSecret = ObscuredPrefs.GetInt("UnLockSecret");
		//合計practice敵撃破
		Common.killEnemyNumbers = ObscuredPrefs.GetInt("killEnemyNumbers");
		//合計practiceボス撃破
		Common.killBossEnemyNumbers = ObscuredPrefs.GetInt("killBossEnemyNumbers");
		//合計practice緊急回避
		Common.evadeSuccessNumbers = ObscuredPrefs.GetInt("evadeSuccessNumbers");
		//合計practiceアイテム収納箱破壊
		Common.itemStorageDesroyNumbers = ObscuredPrefs.GetInt("itemStorageDesroyNumbers");
		//合計practice機能向上プログラム適応
		Common.upgradeSuccessNumbers = ObscuredPrefs.GetInt("upgradeSuccessNumbers");
		//合計practiceコスチューム購入
		Common.costumeBuyNumbers = ObscuredPrefs.GetInt("costumeBuyNumbers");
		//合計practiceショップアイテム購入
		Common.itemBuyNumbers = ObscuredPrefs.GetInt("itemBuyNumbers");
		//個人経歴の確認表示回数
		Common.staffView = ObscuredPrefs.GetInt("staffView");

		//キャラクター１のチャレンジクリアレベル
		Common.ChallengeCharacter1ClearLevel = ObscuredPrefs.GetInt("ChallengeCharacter1ClearLevel");
		//キャラクター２のチャレンジクリアレベル
		Common.ChallengeCharacter2ClearLevel = ObscuredPrefs.GetInt("ChallengeCharacter2ClearLevel");

		//画質オプション
		Common.Option_Quality = ObscuredPrefs.GetInt("Option_Quality");
		//音量オプション
		Common.Option_Sound = ObscuredPrefs.GetInt("Option_Sound");
		//ターゲットロックオプション
		Common.Option_TargetLock = ObscuredPrefs.GetInt("Option_TargetLock");
		//カメラのポジションクリック
		Common.Option_CameraPosition = ObscuredPrefs.GetInt("Option_CameraPosition");
		//スコアの合計
		Common.playerScore = ObscuredPrefs.GetInt("Score");
		//言語オプションを取得する
		Common.Option_Language = ObscuredPrefs.GetInt("Option_Language");
		//拡張データ解放状態
		Common.extraData = PlayerPrefs.GetInt("extraData");
		//拡張データコスチューム解放状態
		Common.extraCostume = PlayerPrefs.GetInt("extraCostume");
		//もし拡張データが解放されていたら
		if (Common.extraData > 0) {
			//言語オプションを韓国語に変更する
			Localization.language = "Korea";
			//言語オプションを韓国語に変更する
			ObscuredPrefs.SetInt("Option_Language", 0);
			// The static copy is overwritten as well because Option_Language was read from prefs a
			// few lines above. Without this line, Common would keep the old language value while
			// Localization and the saved pref say Korean. Because this block runs on every call
			// whenever extraData is above 0, it overrides both the first-play system-language
			// choice and any language the player saved.
			Common.Option_Language = 0;
		}
	}

	//最初のクリックを許可する
	public void ButtonClickOn() {
		//ボタンを押せるようにする
		buttonCanClick = true;
	}

	//playlistの曲をスタートさせる
	public void PlayMusic() {
		//Mainプレイリストをスタートさせる
		MasterAudio.StartPlaylist("Main");
	}

	//コインチャージ
	public void CoinCharge() {
		//ボタンを押せる状態だったら
		if (buttonCanClick) {
			//3Dサウンドだったら
			if (Common.Option_3DSound == 1) {
				//UIの音を鳴らす
				MasterAudio.PlaySound3DAndForget("UI_Select", transform);
			} else {
				//UIの音を鳴らす
				MasterAudio.PlaySoundAndForget("UI_Select");
			}
			//コインを強制的にゲットする
			ObscuredPrefs.SetInt("Coin", 9999999);
			//クリアエピソード1をマックスにする
			ObscuredPrefs.SetInt("ClearEpisode1FloorNumber", 31);
			//クリアエピソード2をマックスにする
			ObscuredPrefs.SetInt("ClearEpisode2FloorNumber", 131);
			//クリアチャレンジをマックスにする
			ObscuredPrefs.SetInt("ClearChallengeNumber", 1081);
		}
	}

	//ロードオフ
	public void LoadOnClose() {
		//ロードオンを非表示にする
		loadOn.SetActive(false);
	}

	//シーン遷移用のIE
	IEnumerator NextScene(string sceneName) {
		//ボタンが連打されていなかったら
		if(!buttonTwice) {
			//連打できるかどうかの変数をtrueにする
			buttonTwice = true;
			//VRモードでなかったら
			if (Common.Option_VR == 0) {
				//ロード画面が存在している場合のみ
				if(GameObject.Find("Loading") != null) {
					//ブラックアウトをトリガーにロード状態にする
					loadScreen.SetTrigger ("LoadStart");
					//1秒間待つ
					yield return new WaitForSeconds(1);
				}
			} else {
				//ロードオンを非表示にする
				loadOn.SetActive(false);
				//ロードオフをActiveにする
				loadOff.SetActive(true);
				//1秒間待つ
				yield return new WaitForSeconds(1);
			}
			//シーンを非同期で開く
			AsyncOperation async = Application.LoadLevelAsync(sceneName);
			//ローディングが完了していなかったら
			while (!async.isDone)
			{
				//１フレーム毎に行う
				yield return true;
			}
		}
	}

	//ゲームスタート
	public void GameStart() {
		//ボタンを押せる状態だったら
		if (buttonCanClick) {
			//もし初回起動だったなら
			if (Common.firstPlay == 0) {
				//プロローグを再生する
				Common.gameMode = -1;
				//NextScene()をスタートさせる
				StartCoroutine(NextScene("Scene_Prologue"));

				//3Dサウンドだったら
				if (Common.Option_3DSound == 1) {
					//回復音を鳴らす
					MasterAudio.PlaySound3DAndForget("UI_GoodThing", transform);
				} else {
					//回復音を鳴らす
					MasterAudio.PlaySoundAndForget("UI_GoodThing");
				}

			} else {
				//NextScene()をスタートさせる
				StartCoroutine(NextScene("Scene_MainMenu"));

				//3Dサウンドだったら
				if (Common.Option_3DSound == 1) {
					//回復音を鳴らす
					MasterAudio.PlaySound3DAndForget("UI_GoodThing", transform);
				} else {
					//回復音を鳴らす
					MasterAudio.PlaySoundAndForget("UI_GoodThing");
				}
			}
		}
	}

	//プロローグを強制的にスタートさせる
	public void GamePrologue() {
		//ボタンを押せる状態だったら
		if (buttonCanClick) {
			//プロローグを再生する
			Common.gameMode = -1;
			//NextScene()をスタートさせる
			StartCoroutine(NextScene("Scene_Prologue"));

			//3Dサウンドだったら
			if (Common.Option_3DSound == 1) {
				//UIの音を鳴らす
				MasterAudio.PlaySound3DAndForget("UI_Select", transform);
			} else {
				//UIの音を鳴らす
				MasterAudio.PlaySoundAndForget("UI_Select");
			}
		}
	}

	//セーブデータを削除する
	public void Button_DeleteSaveData() {
		//ボタンを押せる状態だったら
		if (buttonCanClick) {
			//3Dサウンドだったら
			if (Common.Option_3DSound == 1) {
				//UIの音を鳴らす
				MasterAudio.PlaySound3DAndForget("UI_Select", transform);
			} else {
				//UIの音を鳴らす
				MasterAudio.PlaySoundAndForget("UI_Select");
			}

			//メニュー全体を非表示にする
			startMenu.SetActive(false);
			//確認用ゲームオブジェクトを表示する
			deleteComfirm.SetActive(true);
		}
	}

	//セーブデータを初期化する
	public void ResetCoin() {
		//ボタンを押せる状態だったら
		if (buttonCanClick) {
			//ObscuredPrefsのキーをすべて削除する
			ObscuredPrefs.DeleteAll ();
			//各データを初期化する
			resetData ();
			//エピソード名を初期化した言語で表示する
			ChangeEpisodeName ();

			//3Dサウンドだったら
			if (Common.Option_3DSound == 1) {
				//シールド音を鳴らす
				MasterAudio.PlaySound3DAndForget("Skill_Shield", transform);
			} else {
				//シールド音を鳴らす
				MasterAudio.PlaySoundAndForget("Skill_Shield");
			}

			//確認用ゲームオブジェクトを非表示にする
			deleteComfirm.SetActive(false);
			//メニュー全体を表示する
			startMenu.SetActive(true);
		}
	}

	//initializeをキャンセルする
	public void ResetCancel() {
		//ボタンを押せる状態だったら
		if (buttonCanClick) {
			//3Dサウンドだったら
			if (Common.Option_3DSound == 1) {
				//UIの音を鳴らす
				MasterAudio.PlaySound3DAndForget("UI_Cancel", transform);
			} else {
				//UIの音を鳴らす
				MasterAudio.PlaySoundAndForget("UI_Cancel");
			}

			//確認用ゲームオブジェクトを非表示にする
			deleteComfirm.SetActive(false);
			//メニュー全体を表示する
			startMenu.SetActive(true);
		}
	}


	//中央表示部分のみ消滅させる
	void DisappearResetCenter() {
		//ロードオンを非表示にする
		loadOn.SetActive(false);
		//スタジオロゴをアニメーション用に変更する
		studioLogo.GetComponent<TweenAlpha>().enabled = true;
		//スタジオロゴテクスチャをアニメーション用に変更する
		studioLogoTex.GetComponent<TweenScale>().enabled = true;
	}

	//毎フレーム１回呼ばれる
	void Update() {
		//隠しモード用
		CheckGodMode ();
	}

	//ゲーム終了
	public void Button_GameQuit () {
		//3Dサウンドだったら
		if (Common.Option_3DSound == 1) {
			//UIの音を鳴らす
			MasterAudio.PlaySound3DAndForget("UI_Select", transform);
		} else {
			//UIの音を鳴らす
			MasterAudio.PlaySoundAndForget("UI_Select");
		}
		//ゲーム終了
		StartCoroutine("GameQuit");
	}

	//ゲーム終了動作
	IEnumerator GameQuit () {
		//ゲームが２回動作しないように
		if(!buttonTwice) {
			//連打できるかどうかの変数をtrueにする
			buttonTwice = true;
			//VRモードでなかったら
			if (Common.Option_VR == 0) {
				//ロード画面が存在している場合のみ
				if(GameObject.Find("Loading") != null) {
					//ブラックアウトをトリガーにロード状態にする
					loadScreen.SetTrigger ("LoadStart");
					//1秒間待つ
					yield return new WaitForSeconds(1);
				}
			} else {
				//ロードオンを非表示にする
				loadOn.SetActive(false);
				//ロードオフをActiveにする
				loadOff.SetActive(true);
				//1秒間待つ
				yield return new WaitForSeconds(1);
			}
			//ゲームを終了する
			Application.Quit();
		}
	}

	//メニューを選択する
	public void MenuSelectSound() {
		//ボタンを押せる状態だったら
		if (buttonCanClick) {
			//3Dサウンドだったら
			if (Common.Option_3DSound == 1) {
				//UIの音を鳴らす
				MasterAudio.PlaySound3DAndForget("UI_Select", transform);
			} else {
				//UIの音を鳴らす
				MasterAudio.PlaySoundAndForget("UI_Select");
			}
		}
	}

	//隠しゲームモード
	private void CheckGodMode() {
		//スペースキーが押されたら
		if (Input.GetKey(KeyCode.Space) && godMode == false) {
			//X回数加算する
			godModeNumber++;
			//もし規定回数値に達していたら
			if (godModeNumber == 4) {
				//コインチャージ呼び出し
				CoinCharge();
				//3Dサウンドだったら
				if (Common.Option_3DSound == 1) {
					//回収アイテム音を鳴らす
					MasterAudio.PlaySound3DAndForget("UI_GoodThing", transform);
				} else {
					//回収アイテム音を鳴らす
					MasterAudio.PlaySoundAndForget("UI_GoodThing");
				}
			}
			//隠しフラグをtrueにする
			godMode = true;
			//この関数を呼んだ一秒後に実行する処理
			Invoke("GodModeOff", 1.0f);
		}
	}
	//隠しモードに関係する処理
	private void GodModeOff() {
		//godModeのフラグをfalseにする
		godMode = false;
	}
}
