/*
 * Covers the gun shop, the loading scene and the in-app purchase manager. GunsUnlock reads the
 * saved cash and "gunN" keys, highlights the chosen Biankuang frame and switches between buy,
 * select and play. IAPManager registers four products, but grants rewards only when the store
 * reports a payment through Pay.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : Scene
{
	GunsUnlock shop;

	void Shop()
	{
		shop = Make<GunsUnlock>();
		// Four frames are given because SelectGun highlights one by index for guns 1–4.
		shop.Biankuang = new[] { At(0, 0), At(0, 0), At(0, 0), At(0, 0) };
		Loop.Blank(shop);
		Loop.Frame();
	}

	[Fact]
	public void GunShop()
	{
		Shop();
		shop.SelectGun(2);
		Loop.Frame();
		// Gun 2 lights the second frame and costs "10000￥".
		Assert.Equal(new[] { false, true, false, false }, shop.Biankuang.Select(b => b.activeSelf));
		Assert.Equal("10000￥", shop.Buytext.text);
		Assert.True(shop.buybtn.activeSelf);
		Assert.False(shop.play.activeSelf);

		// With 12000 cash, buying gun 2 leaves 2000, marks it owned and selects it.
		PlayerPrefs.SetInt("cash", 12000);
		shop.BuyGuns();
		Assert.Equal(1, PlayerPrefs.GetInt("gun2"));
		Assert.Equal(2000, PlayerPrefs.GetInt("cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("selectedgun"));
		Loop.Frame();
		Assert.True(shop.play.activeSelf);
		Assert.Equal("2000", shop.cash.text);

		shop.FinallyPLay();
		Loop.Frame();
		// FinallyPLay loads scene 21, the scene Loading runs in below.
		Assert.Equal(21, Application.loadedLevel);
	}

	[Theory]
	[InlineData(3, 25000)]
	[InlineData(4, 35000)]
	public void EachGunCostsItsPrice(int gun, int price)
	{
		Shop();
		shop.SelectGun(gun);
		// Guns 3 and 4 cost 25000 and 35000. Exact cash buys them down to 0 without offering the
		// video.
		PlayerPrefs.SetInt("cash", price);
		shop.BuyGuns();
		Assert.Equal(1, PlayerPrefs.GetInt("gun" + gun));
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));
		Assert.False(shop.Video.activeSelf);
	}

	[Fact]
	public void ShortOfCashTheShopOffersTheRewardedVideo()
	{
		Shop();
		shop.SelectGun(4);
		// One short of the price, the purchase is refused and the video panel opens. The Android
		// "PurchaseCashReward" call follows between 0.9 and 1.1 seconds later, and cash is
		// unchanged.
		PlayerPrefs.SetInt("cash", 34999);
		shop.Video.SetActive(false);
		shop.BuyGuns();
		Assert.True(shop.Video.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("gun4"));
		Loop.Run(0.9f);
		Assert.Empty(AndroidJavaObject.calls);
		Loop.Run(0.2f);
		Assert.Equal(new[] { "PurchaseCashReward" }, AndroidJavaObject.calls);
		Assert.Equal(34999, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void ABoughtGunIsSelectedAndTheFirstOneBack()
	{
		Shop();
		PlayerPrefs.SetInt("gun3", 1);
		// An owned gun shows select instead of buy. Gun 1 can be selected without a "gun1" key.
		shop.SelectGun(3);
		Loop.Frame();
		Assert.True(shop.selectbtn.activeSelf);
		Assert.False(shop.buybtn.activeSelf);
		shop.SeleGuns();
		Assert.Equal(3, PlayerPrefs.GetInt("selectedgun"));
		shop.SelectGun(1);
		shop.SeleGuns();
		Assert.Equal(1, PlayerPrefs.GetInt("selectedgun"));
	}

	[Fact]
	public void Loading()
	{
		Loop.Reset(21);
		MainMenuScript.leveltoload = 7;
		Time.timeScale = 0f;
		Make<Loading>();
		// A timeScale of 0 does not stop the wait, and leveltoload 7 is loaded between 4.9 and 5.1
		// seconds.
		Loop.Run(4.9f);
		Assert.Equal(21, Application.loadedLevel);
		Loop.Run(0.2f);
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void InAppPurchases()
	{
		IAPManager iap = Make<IAPManager>();
		Loop.Frame();
		StandInStore store = UnityPurchasing.store;
		Assert.Equal(new[] { "remove_ads", "unlock_levels", "cash_500", "cash_1000" }, store.products.all.Select(p => p.definition.id));

		// Starting purchases grants nothing. Rewards come only when the store reports the payment.
		iap.PurchaseUnlockLevels();
		iap.PurchaseRemoveADS();
		iap.PurchaseCash500();
		Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
		Assert.Equal(0, PlayerPrefs.GetInt("ADSUNLOCK"));
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));

		store.Pay("unlock_levels");
		// Range(2, 19) covers "Level2" to "Level20", and all are unlocked along with
		// "UNLOCKLEVELS".
		Assert.All(Enumerable.Range(2, 19), i => Assert.Equal(1, PlayerPrefs.GetInt("Level" + i)));
		Assert.Equal(1, PlayerPrefs.GetInt("UNLOCKLEVELS"));

		iap.PurchaseCash();
		Assert.Equal(new[] { "PurchaseCashReward" }, AndroidJavaObject.calls);
	}

	[Theory]
	[InlineData("remove_ads", "ADSUNLOCK", 1)]
	[InlineData("cash_500", "cash", 600)]
	[InlineData("cash_1000", "cash", 1100)]
	public void APaidProductGrantsItsReward(string product, string key, int value)
	{
		// Starting from 100 cash, cash_500 gives 600 and cash_1000 gives 1100, while remove_ads
		// sets "ADSUNLOCK" to 1.
		PlayerPrefs.SetInt("cash", 100);
		Make<IAPManager>();
		Loop.Frame();
		UnityPurchasing.store.Pay(product);
		Assert.Equal(value, PlayerPrefs.GetInt(key));
	}
}
