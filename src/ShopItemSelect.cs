/*
 * Drives one shop entry. It writes the entry's localized name and a fixed coin price, and when
 * tapped it passes both to ShopItemInfo. PriceInfoInit runs at Start and again whenever
 * ShopItemInfo broadcasts it after a purchase.
 */
using UnityEngine;
using System.Security.Cryptography;
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;

public class ShopItemSelect : MonoBehaviour
{
		public string itemName;
		public int priceCoin;
		public int priceSpecialCoin;

		public GameObject itemLock;
		public UILabel coinPriceLabel;
		public UILabel itemNameLabel;

		public ShopItemInfo shopInfo;

		public UI_MainMenu UI;

		void Start ()
		{
				PriceInfoInit ();
		}

		/// <summary>
		/// Prices are hard-coded per item name and overwrite any priceCoin set in the inspector. An
		/// unknown name leaves the labels and price unchanged, but the entry is still unlocked and
		/// its price turned white.
		/// </summary>
		public void PriceInfoInit ()
		{
				if (itemName == "Key") {
						itemNameLabel.text = Localization.Get ("ShopItemKey") + "";
						priceCoin = 6000;
						coinPriceLabel.text = priceCoin + "";
				}
				if (itemName == "SpecialCoin") {
						itemNameLabel.text = Localization.Get ("ShopItemSpecialCoin") + "";
						priceCoin = 5000;
						coinPriceLabel.text = priceCoin + "";
				}
				if (itemName == "Coin") {
						itemNameLabel.text = Localization.Get ("ShopItemCoin") + "";
						priceCoin = 5000;
						coinPriceLabel.text = priceCoin + "";
				}
				if (itemName == "Money1") {
						itemNameLabel.text = "+" + Common.buyCoin1 + " " + Localization.Get ("ItemCoin");
						priceCoin = 100;
						coinPriceLabel.text = priceCoin + "";
				}
				if (itemName == "Money2") {
						itemNameLabel.text = "+" + Common.buyCoin2 + " " + Localization.Get ("ItemCoin");
						priceCoin = 100;
						coinPriceLabel.text = priceCoin + "";
				}
				if (itemName == "Money3") {
						itemNameLabel.text = "+" + Common.buyCoin3 + " " + Localization.Get ("ItemCoin");
						priceCoin = 100;
						coinPriceLabel.text = priceCoin + "";
				}
				itemLock.SetActive (false);		
				coinPriceLabel.color = Color.white;
		}

		/// <summary>
		/// Passes whatever priceCoin PriceInfoInit last set, and BuyItem later deducts exactly that
		/// amount.
		/// </summary>
		public void ShopItemBuySelect ()
		{
				MasterAudio.PlaySoundAndForget ("UI_Page");
				shopInfo.ShopInfoSet (itemName, priceCoin);
		}
}
