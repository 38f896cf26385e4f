/*
 * Shows a confirmation pop-up for one shop item and carries out the purchase. ShopInfoSet stores
 * the item type and price, fills the labels, hides the shop menu and blocks pad control. BuyItem
 * then, if the coins cover the price, takes the price, adds the reward, refreshes prices, saves the
 * purchase count and closes the pop-up. Common.buttonTwiceDont is shared state: BuyItem sets it,
 * and only ClosePopUpPanel clears it, 0.3 s after Button_ClosePopUp starts the closing tweens.
 */
using UnityEngine;
using System.Security.Cryptography;
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;

public class ShopItemInfo : MonoBehaviour
{
		public GameObject ShopBuyPopUp;
		public UILabel itemName;
		public UILabel itemEffect;
		public GameObject blackFade;
		/// <summary>
		/// itemPrice and itemType hold the selection made by ShopInfoSet until BuyItem reads them.
		/// </summary>
		private int itemPrice;

		public UI_MainMenu UI;

		private string itemType;

		/// <summary>
		/// Only the six listed type strings update the labels, itemType and itemPrice. Any other
		/// string keeps the values from the previous call but still opens the pop-up.
		/// </summary>
		public void ShopInfoSet (string type, int price)
		{
				if (type == "Key") {
						itemType = type;
						itemName.text = Localization.Get ("ItemKey") + " " + Localization.Get ("Purchase");
						itemEffect.text = Localization.Get ("ShopItemKey") + " (+" + Common.shopBuyKey + ")";
						itemPrice = price;
				}
				if (type == "SpecialCoin") {
						itemType = type;
						itemName.text = Localization.Get ("ItemMaterial") + " " + Localization.Get ("Purchase");
						itemEffect.text = Localization.Get ("ShopItemSpecialCoin") + " (+" + Common.shopBuySpecialCoin + ")";
						itemPrice = price;
				}
				if (type == "Coin") {
						itemType = type;
						itemName.text = Localization.Get ("ItemCoin") + " " + Localization.Get ("Purchase");
						itemEffect.text = Localization.Get ("ShopItemCoin") + " (+" + Common.shopBuyCoin + ")";
						itemPrice = price;
				}
				if (type == "Money1") {
						itemType = type;
						itemName.text = Localization.Get ("ItemCoin") + " " + Localization.Get ("Purchase");
						itemEffect.text = Localization.Get ("ShopItemCoin") + " (+" + Common.buyCoin1 + ")";
						itemPrice = price;
				}
				if (type == "Money2") {
						itemType = type;
						itemName.text = Localization.Get ("ItemCoin") + " " + Localization.Get ("Purchase");
						itemEffect.text = Localization.Get ("ShopItemCoin") + " (+" + Common.buyCoin2 + ")";
						itemPrice = price;
				}
				if (type == "Money3") {
						itemType = type;
						itemName.text = Localization.Get ("ItemCoin") + " " + Localization.Get ("Purchase");
						itemEffect.text = Localization.Get ("ShopItemCoin") + " (+" + Common.buyCoin3 + ")";
						itemPrice = price;
				}

				// The shop menu stays hidden while the pop-up is up, and ClosePopUpPanel turns it
				// back on.
				UI.shopPopMenu.SetActive (false);
				UI.OperatorBallonShow ("Shop");

				// Pad control stays blocked until Button_ClosePopUp or BuyItem sets this flag back
				// to false.
				Common.dontControlPad = true;
				UI.cameraArea.SetActive (false);

				blackFade.SetActive (true);
				ShopBuyPopUp.SetActive (true);
		}

		public void BuyItem ()
		{
				// The flag is set at the end of a purchase and cleared only in ClosePopUpPanel, so
				// repeated taps during the 0.3 s close delay buy only once.
				if (!Common.buttonTwiceDont) {
						// Coins short of the price buy nothing; the pop-up stays open.
						if (Common.ownCoin < itemPrice) {
								UI.CaptionShow (Localization.Get ("CapNeedCoin"));
								return;
						}
						MasterAudio.PlaySoundAndForget ("UI_Buy");
						// The price comes off before the reward is added. For Money1 at price 100,
						// the coin balance changes by Common.buyCoin1 minus 100.
						Common.ownCoin -= itemPrice;
						if (itemType == "Key") { 
								Common.ownKey += Common.shopBuyKey;
						}
						if (itemType == "SpecialCoin") {
								Common.ownSpecialCoin += Common.shopBuySpecialCoin; 
						}
						if (itemType == "Coin") {
								Common.ownCoin += Common.shopBuyCoin;
						}
						if (itemType == "Money1") {
								Common.ownCoin += Common.buyCoin1;
						}
						if (itemType == "Money2") {
								Common.ownCoin += Common.buyCoin2;
						}
						if (itemType == "Money3") {
								Common.ownCoin += Common.buyCoin3;
						}
						UI.CoinUpdate ();

						// Runs before the pop-up closes, so the price labels in the other menus
						// already show the updated stats.
						UpgradeInstall ();
						Button_ClosePopUp ();
						UI.OperatorBallonOff ();

						GameObject.FindWithTag ("Player").GetComponent<Player_Controller> ().anim.SetTrigger ("IncreaseStat");

						UI.CaptionShow (Localization.Get ("CapSuccessItem"));
						UI.CoinUpdate ();
						Common.dontControlPad = false;
						// The count stops at itemBuyNumbersMax. Once it reaches the cap, it is
						// neither raised nor saved again.
						if (Common.itemBuyNumbers < Common.itemBuyNumbersMax) {
								Common.itemBuyNumbers += 1;
								ObscuredPrefs.SetInt ("itemBuyNumbers", Common.itemBuyNumbers);
						}
						Common.buttonTwiceDont = true;
				}
		}

		/// <summary>
		/// BroadcastMessage only reaches active objects. The three menus are therefore switched on
		/// just long enough for every PriceInfoInit under Anchor_Right to run, then switched off
		/// again.
		/// </summary>
		void UpgradeInstall ()
		{
				UI.LoadStat ();
				UI.CharacterUpgradeEffectOn ();

				UI.upgradePopMenu.SetActive (true);
				UI.armorPopMenu.SetActive (true);
				UI.shopPopMenu.SetActive (true);
				GameObject.Find ("Anchor_Right").BroadcastMessage ("PriceInfoInit");
				UI.armorPopMenu.SetActive (false);
				UI.upgradePopMenu.SetActive (false);
				UI.shopPopMenu.SetActive (false);
		}

		/// <summary>
		/// Plays the closing tweens in reverse while the objects stay active. ClosePopUpPanel,
		/// invoked 0.3 s later, deactivates them once the tweens have had time to play.
		/// </summary>
		public void Button_ClosePopUp ()
		{
				MasterAudio.PlaySoundAndForget ("UI_Cancel");
				this.Invoke ("ClosePopUpPanel", 0.3f);

				UI.cameraArea.SetActive (true);

				Common.dontControlPad = false;

				blackFade.GetComponent<TweenAlpha> ().PlayReverse ();
				ShopBuyPopUp.GetComponent<TweenPosition> ().PlayReverse ();
				ShopBuyPopUp.GetComponent<TweenAlpha> ().PlayReverse ();
				UI.OperatorBallonOff ();
		}

		/// <summary>
		/// Deactivates the pop-up, then plays its tweens forward again so they are ready for the
		/// next opening.
		/// </summary>
		public void ClosePopUpPanel ()
		{
				blackFade.SetActive (false);
				ShopBuyPopUp.SetActive (false);
				blackFade.GetComponent<TweenAlpha> ().PlayForward ();
				ShopBuyPopUp.GetComponent<TweenAlpha> ().PlayForward ();
				ShopBuyPopUp.GetComponent<TweenPosition> ().PlayForward ();

				// Clearing the flag here is the only thing that lets BuyItem run again.
				Common.buttonTwiceDont = false;
				UI.shopPopMenu.SetActive (true);
		}
}
