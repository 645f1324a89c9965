/*
 * Runs the title and main menu through the Play harness, sets PLAYER_MONEY by hand, then taps
 * through shop screens by image name. Each test reads the outcome back from PlayerPrefs: a bought
 * item's key reads 2 and the balance drops by its price. Each test ends asserting that no errors
 * were logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// From the title to the main menu with that many SK points.
	static void ToMainMenu(int money)
	{
		Play.Start("StartMenu");
		Play.Do("wait 50", "tap 480 320", "wait 120");
		// Written only once the main menu is up, so the shop reads this balance rather than one
		// the menus set while loading.
		PlayerPrefs.SetInt("PLAYER_MONEY", money);
	}

	// On to the main menu's "Shop" (BUY_TYPE 1, SK points) and its character items.
	static void ToShop(int money)
	{
		ToMainMenu(money);
		Play.Steps("shop_off", "shop", "ck_off", "ck_on");
	}

	[Fact]
	public void BuyingWithSkPointsMarksTheItemOwnedAndTakesThePrice()
	{
		ToShop(60000);
		Play.Steps("st_off", "st_on", "st_bazooka_off", "st_bazooka", "sys_buy", "ok_image");
		Assert.Equal(2, PlayerPrefs.GetInt("STORE_SHOT_01"));
		// 60000 less the bazooka's price leaves 10000, so the price is 50000.
		Assert.Equal(10000, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Play.Steps("end_off", "end_on");
		Assert.True(Play.Drawn("singlegame"));
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void TooLittleMoneyHidesTheBuyAndOkButtons()
	{
		ToShop(100);
		Play.Steps("st_off", "st_on", "st_bazooka_off", "st_bazooka");
		// With 100 points the item dialog shows no_point and only the back button; neither buy nor
		// ok is drawn.
		Assert.True(Play.Drawn("no_point") && !Play.Drawn("sys_buy") && !Play.Drawn("sys_ok") && Play.Drawn("sys_back"));
		Play.Steps("sys_back");
		Assert.True(Play.Drawn("st_bazooka_off"));
		// Backing out leaves the item unowned (0) and the balance untouched.
		Assert.Equal(0, PlayerPrefs.GetInt("STORE_SHOT_01"));
		Assert.Equal(100, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void CharacterShopOffersTheBuyableCharacterAndSellsItForSkPoints()
	{
		ToShop(60000);
		Play.Steps("sc_off", "sc_on");
		Assert.True(Play.Drawn("chr_0_off") && Play.Drawn("sps_25") && Play.Drawn("chr_1_off"));
		Play.Steps("chr_0_off", "chr_0");
		Assert.True(Play.Drawn("chr_0"));
		Play.Steps("chr_1_off", "chr_1");
		// Choosing chr_1 writes SHOP_CORD and PURCHASE_ITEM before any buy; its 50000 field
		// matches the drop from 60000 to 10000 below.
		Assert.Equal("1,50000,101", PlayerPrefs.GetString("SHOP_CORD"));
		Assert.Equal("STORE_CHAR_01", PlayerPrefs.GetString("PURCHASE_ITEM"));
		// sys_back closes the first dialog, so the character is picked again before buying.
		Play.Steps("sys_back", "chr_1_off", "chr_1", "sys_buy", "ok_image");
		Assert.Equal(2, PlayerPrefs.GetInt("STORE_CHAR_01"));
		Assert.Equal(10000, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void CoinScreenKeepsConversionAndAwardPayoutLockedInTrial()
	{
		ToMainMenu(40000);
		PlayerPrefs.SetInt("AWARD_0_0", 1);
		menu_control_script ctrl = GameObject.Find("controller").GetComponent<menu_control_script>();
		// Sets the next menu and switches straight to the coin screen instead of tapping there.
		ctrl.next_menu = menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
		ctrl.SetWhichMenu();
		Play.Do("wait 30");
		// Both get buttons are disabled: taps give no coin, keep the balance at 40000 and write no
		// AWARD_PAID_0_0 key though AWARD_0_0 is set.
		Play.Steps("sys_get_disable", "sys_get_disable");
		Assert.Equal(2, GUI.Drawn.Count(d => d.text.EndsWith("/sys_get_disable")));
		Assert.False(Play.Drawn("coin_get"));
		Assert.Equal(0, PlayerPrefs.GetInt("GREE_COIN"));
		Assert.Equal(40000, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Assert.False(PlayerPrefs.HasKey("AWARD_PAID_0_0"));
		Assert.Empty(Play.Errors);
	}
}
