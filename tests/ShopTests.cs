/*
 * Exercises the shop's item panels and the shop data behind them: buying with gems, ads or in-app
 * purchase, upgrading with coins, level and event locks, trial panels and the item change popup.
 * Each test starts from an empty save at a chosen player level with one root canvas. The panels
 * are created under that canvas and given a shopData item. A Host step then refreshes them before
 * their texts and buttons are read. Ownership and levels are read back through the shop data
 * lists, and a reload checks that they were saved.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	/// <summary>A new game (empty save) at the given player level, with one root canvas.</summary>
	private static Transform Fresh(int playerLevel)
	{
		GameManagerTests.Fresh();
		GameManager.playerLevel = playerLevel;
		return new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
	}

	/// <summary>
	/// Finds the item by key in the shared list; Find gives null when no key matches.
	/// </summary>
	private static ShopDataWeapon Weapon(string key) => ShopDataWeapon.list.Find(sd => sd.key == key);

	private static ShopDataMotorcycle Motor(string key) => ShopDataMotorcycle.list.Find(sd => sd.key == key);

	/// <summary>
	/// An object counts as shown when Host.Find returns it for the path.
	/// </summary>
	private static bool Active(string path) => Host.Find(path) != null;

	[Fact]
	public void AttributePanelBuysWithGemsUpgradesWithCoinsAndReportsTooFewGems()
	{
		Transform canvas = Fresh(2);
		ShopDataWeapon weapon2 = Weapon("weapon2");
		// 300 gems pay exactly for weapon2, and the coins cover the upgrade below.
		GameManager.AddGem(300, "test");
		GameManager.AddCoin(1000, "test");
		int gems = GameManager.gem, coins = GameManager.coin;

		ShopWeaponItemAttributePanel panel = ShopWeaponItemAttributePanel.Create(canvas);
		ShopData upgraded = null;
		int failures = 0;
		panel.onUpgraded += sd => upgraded = sd;
		panel.onGemBuyFailed += () => failures++;
		// Assigning shopData fills the panel, and the step lets it refresh its texts and buttons.
		panel.shopData = weapon2;
		Host.Step(0.1f);
		const string buttons = "Canvas/ShopItemAttributePanel(Clone)/buttons/";
		Assert.Equal("300", panel.ccgemCount_Text.text);
		Assert.False(Active(buttons + "Play"));

		Host.Click(buttons + "GemBuy");
		Host.Step(0.1f);
		// The purchase takes the 300 gems and swaps the buy button for Play.
		Assert.Equal(gems - 300, GameManager.gem);
		Assert.True(weapon2.getted);
		Assert.True(Active(buttons + "Play"));
		Assert.False(Active(buttons + "GemBuy"));
		Assert.Equal("300", panel.ccupgradeCoinCount_Text.text);
		// The fill shows the level-one attribute as a share of the maximum, here a quarter.
		Assert.Equal(0.25f, panel.ccattrFill_Image.fillAmount, 3);

		Host.Click(buttons + "CoinUpgrade");
		Host.Step(0.1f);
		Assert.Equal(coins - 300, GameManager.coin);
		Assert.Same(weapon2, upgraded);
		Assert.Equal(2, weapon2.level);
		Assert.Equal("40", panel.ccattrValue_Text.text);
		// The upgrade cost goes from 300 to 600 once the weapon reaches level 2.
		Assert.Equal("600", panel.ccupgradeCoinCount_Text.text);

		// Owned and upgraded after a restart.
		GameManagerTests.Reload();
		Assert.True(weapon2.getted);
		Assert.Equal(2, weapon2.level);

		// Too few gems: the failure is reported, nothing is taken or got.
		canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
		GameManager.playerLevel = 2;
		ShopMotorItemAttributePanel motorPanel = ShopMotorItemAttributePanel.Create(canvas);
		motorPanel.onGemBuyFailed += () => failures++;
		motorPanel.shopData = Motor("motor2");
		Host.Step(0.1f);
		// Gems are read again after the reload so the check compares with the current balance.
		gems = GameManager.gem;
		Host.Click(buttons + "GemBuy");
		// failures is shared with the weapon panel's handler, which never fired, so the 1 is the
		// motor panel's failed buy.
		Assert.Equal(1, failures);
		Assert.Equal(gems, GameManager.gem);
		Assert.False(Motor("motor2").getted);
	}

	[Fact]
	public void LevelsUnlockCostsAndTheMaximumFollowTheTables()
	{
		Transform canvas = Fresh(1);
		ShopDataMotorcycle motor3 = Motor("motor3");
		// unlock reads the current player level each time, and motor3 opens at level 3.
		Assert.False(motor3.unlock);
		GameManager.playerLevel = 3;
		Assert.True(motor3.unlock);

		ShopDataMotorcycle motor1 = Motor("motor1");
		// Costs follow the table: 100 at level 1 and 200 at level 2, and two upgrades from level 1
		// reach the maximum of 3.
		Assert.Equal(3, motor1.maxLevel);
		Assert.Equal(100, motor1.upgradeCoinCost);
		motor1.Upgrade("test");
		Assert.Equal(200, motor1.upgradeCoinCost);
		motor1.Upgrade("test");
		Assert.True(motor1.isMaxLevel);
		// At the maximum the attribute is the very same object as maxAttribute.
		Assert.Same(motor1.maxAttribute, motor1.attribute);
		Assert.Equal("Street Racer MAX", motor1.nameMax);

		// A level-locked item shows the level it opens at; a free one opened by level is taken with
		// Unlock; an event item shows the event's note; an owned item at its maximum has no upgrade.
		ShopMotorItemAttributePanel panel = ShopMotorItemAttributePanel.Create(canvas);
		GameManager.playerLevel = 1;
		panel.shopData = Motor("motor2");
		Host.Step(0.1f);
		Assert.Equal("Unlocks at level 2", panel.ccunlockDescription_Text.text);
		// A level-locked item shows its unlock text and hides the buttons.
		Assert.False(panel.ccbuttons.activeSelf);
		panel.shopData = motor3;
		Host.Step(0.1f);
		// motor3 shows the event node and not the level lock node, even though level 1 is below
		// its unlock level.
		Assert.True(panel.ccactivityLockNode.activeSelf);
		Assert.False(panel.cclockedNode.activeSelf);
		panel.shopData = motor1;
		Host.Step(0.1f);
		// motor1 is free at level 1 and is taken through the lock node's Unlock button.
		Host.Click("Canvas/ShopItemAttributePanel(Clone)/lockedNode/Unlock");
		Host.Step(0.1f);
		Assert.True(motor1.getted);
		Assert.True(panel.ccPlay.activeSelf);
		// motor1 is already at its maximum from the upgrades above, so both upgrade buttons stay
		// hidden.
		Assert.False(panel.ccCoinUpgrade.activeSelf);
		Assert.False(panel.ccAdsUpgrade.activeSelf);
	}

	[Fact]
	public void AdsCountToAGetAndTheIapAnswersUnpaid()
	{
		Transform canvas = Fresh(2);
		ShopDataWeapon weapon2 = Weapon("weapon2");
		ShopWeaponItemAttributePanel panel = ShopWeaponItemAttributePanel.Create(canvas);
		panel.shopData = weapon2;
		Host.Step(0.1f);
		const string buttons = "Canvas/ShopItemAttributePanel(Clone)/buttons/";
		Assert.Equal("$1.99", panel.cciapPrice_Text.text);

		// Off-device the purchase answers unpaid: the item stays unowned.
		Host.Click(buttons + "IapBuy");
		Assert.False(weapon2.getted);

		int watched = 0;
		// onWatchAds fires once for each ad watched.
		weapon2.onWatchAds += () => watched++;
		Host.Click(buttons + "AdsBuy");
		Host.Click(buttons + "AdsBuy");
		Host.Step(0.1f);
		// Two of the three ads are counted, and the item is not owned yet.
		Assert.Equal("2/3", panel.ccadsTimes_Text.text);
		Assert.False(weapon2.getted);
		Host.Click(buttons + "AdsBuy");
		// The third ad completes the count and makes the item owned.
		Assert.Equal(3, watched);
		Assert.True(weapon2.getted);

		// Only the test's own call on the stand-in makes one purchase pass.
		ShopDataMotorcycle motor2 = Motor("motor2");
		panel.shopData = null;
		ShopMotorItemAttributePanel motorPanel = ShopMotorItemAttributePanel.Create(canvas);
		motorPanel.shopData = motor2;
		Host.Step(0.1f);
		// Lets only the next purchase of this product id pass, and the button's onClick is called
		// directly.
		YHApplicationStandaloneImp.PassNextPurchase("com.game.motor2");
		motorPanel.ccIapBuy_CustomButton.onClick();
		Assert.True(motor2.getted);

		// A restore that reports the product bought gives the item back.
		YHPlayerPrefs.SetInt(motor2.id + "_getted", 0);
		YHApplicationStandaloneImp.PassNextPurchase("com.game.motor2");
		GameManager.Restore();
		Assert.True(motor2.getted);
	}

	[Fact]
	public void TrialPanelsAdsTrialAnswersItsCallbackAndCloseAnswersNo()
	{
		Transform canvas = Fresh(1);
		WeaponTrialPanel panel = WeaponTrialPanel.Create(canvas);
		// The trial panel's title is the weapon's name at its maximum level.
		Assert.Equal("Iron Chain MAX", panel.cctitle_Text.text);
		// In the trialAds state the plain trial button is hidden.
		panel.state = TrialPanel.State.trialAds;
		Assert.False(panel.cctrial.activeSelf);
		bool? answer = null;
		panel.onCallback = ok => answer = ok;
		Host.Click("Canvas/TrialPanel(Clone)/TrialPanel/trialAds");
		Assert.True(answer);
		Host.Run(0.5f);
		// The panel destroys itself; Unity's equality makes a destroyed object equal null.
		Assert.True(panel == null);

		// The tags of the item: weapon2 hits several targets but is not ranged.
		Assert.False(Weapon("weapon2").getted);
		MotorTrialPanel motorPanel = MotorTrialPanel.Create(canvas);
		motorPanel.shopData = Motor("motor2");
		motorPanel.onCallback = ok => answer = ok;
		GameObject tags = Host.Find("Canvas/TrialPanel(Clone)/TrialPanel/tagBox/ShopTagBox(Clone)");
		Assert.Equal("Shield for 5s", tags.GetComponent<ShopTagBox>().cccapacityDes_Text.text);
		// The weapon tag group is hidden for the motorcycle's tag box.
		Assert.False(tags.GetComponent<ShopTagBox>().ccweaponTag.activeSelf);
		Host.Click("Canvas/TrialPanel(Clone)/TrialPanel/close");
		// Closing answers false through the same callback.
		Assert.False(answer);
	}

	[Fact]
	public void ItemChangePanelBuysWithGemsOnlyWhenThePlayerHasThem()
	{
		Transform canvas = Fresh(2);
		bool closed = false;
		WeaponItemChangePanel panel = ItemChangePanel.Create<WeaponItemChangePanel>(canvas, () => closed = true);
		ShopDataWeapon weapon2 = Weapon("weapon2");
		panel.shopData = weapon2;
		Assert.Equal("Iron Chain", panel.cctitle_Text.text);
		const string popup = "Canvas/ItemChangePanel(Clone)/ItemChangePanel/";
		// weapon2's tag box shows the multiple-target tag.
		Assert.True(Active(popup + "tagBox/ShopTagBox(Clone)/weaponTag/multipleTag"));
		const string buttons = popup + "buttons/";

		// Too few gems: a message box, nothing got.
		Host.Click(buttons + "GemBuy");
		Host.Step(0.1f);
		// With 0 gems the buy opens a message box and nothing is bought.
		Assert.NotNull(Host.Find("Canvas/MessageBox(Clone)"));
		Assert.False(weapon2.getted);

		GameManager.AddGem(300, "test");
		int gems = GameManager.gem;
		Host.Click(buttons + "GemBuy");
		Assert.Equal(gems - 300, GameManager.gem);
		Assert.True(weapon2.getted);
		// Once owned, both the gem and the in-app buy buttons are hidden.
		Assert.False(panel.ccGemBuy.activeSelf);
		Assert.False(panel.ccIapBuy.activeSelf);

		Host.Click(popup + "close");
		Assert.True(closed);
	}
}
