/*
 * Drives the level map through the scripted Game harness and checks its effects on UI objects,
 * PlayerPrefs keys and static flags on SelectionScript. Each test starts from Map, which builds a
 * fresh game with chosen category unlock and level tiers and then walks from the splash to
 * SelectionScene. The tests then send "press" and "wait" commands in the order a player would.
 * They cover the category and level buttons, the goals popup, the burn-proof boost, kitchen
 * upgrades, store packs and the rate popup. Static state on SelectionScript outlives a test, so
 * the constructor clears it first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests
{
    /// <summary>
    /// Prefix of every store product id; the pack loop appends the amount and "coins" or "spoons"
    /// to it to build the id it expects in the log.
    /// </summary>
    const string Sku = "com.syrinia.food.truck.kitchen.chef.cooking.games.free.";

    /// <summary>
    /// xUnit builds a new instance for each test, so this clears static flags that an earlier test
    /// can leave set, such as burnProoferBool, which the burn-proof test ends with true.
    /// </summary>
    public SelectionTests() => SelectionScript.burnProoferBool = SelectionScript.startFromGameplay = false;

    /// <summary>A fresh game with these level tiers (level 1 first), on the level map.</summary>
    static SelectionScript Map(int categoryUnlock, params int[] tiers)
    {
        // Game.Fresh resets saved progress to its seeded defaults, so each test starts from the
        // same coins, spoons and boosts.
        Game.Fresh();
        var xml = Game.Get<LevelTaskReadXml>();
        xml.categoryUnlock = categoryUnlock;
        // tiers[0] becomes level 1; only as many levels as are passed are overwritten, and the
        // rest keep their seeded tiers.
        tiers.CopyTo(xml.levelTiers, 0);
        // The 3.6 s wait outlasts the splash (StartTests shows it ends between 3.4 and 3.6 s), and
        // the 5.2 s wait outlasts the loading screen.
        Game.Run("wait 3.6", "press SMS_MainmenuManager.PlayButtonMethod", "wait 5.2");
        Assert.Equal("SelectionScene", Game.Scene);
        return Game.Get<SelectionScript>();
    }

    [Fact]
    public void LevelMapShowsSavedProgressAndFollowsTheLevelTiers()
    {
        // Category unlock 3, with levels 1 to 5 at tiers 3, 2, 4, 1 and 0.
        var map = Map(3, 3, 2, 4, 1, 0);
        Assert.Equal("300", map.totalCoins.text);
        Assert.Equal("10", map.totalSpoons.text);
        Assert.True(map.categorySelectBtns[1].interactable && map.glowAnimImg[1].activeSelf);
        var buttons = map.LevelsButtons;
        // The sprite index is one below the tier: tier 3 shows TierSprite2, tier 2 TierSprite1 and
        // tier 4 TierSprite3.
        Assert.Same(map.TierSprite2, buttons[0].GetComponent<Image>().sprite);
        Assert.Same(map.TierSprite1, buttons[1].GetComponent<Image>().sprite);
        Assert.Same(map.TierSprite3, buttons[2].GetComponent<Image>().sprite);
        // Levels at tiers 4 and 1 stay playable, while level 5 at tier 0 is locked.
        Assert.True(buttons[2].GetComponent<Button>().interactable && buttons[3].GetComponent<Button>().interactable);
        Assert.False(buttons[4].GetComponent<Button>().interactable);
        // The first child is hidden on level 1 (tier 3) and shown on level 4 (tier 1).
        Assert.False(buttons[0].transform.GetChild(0).gameObject.activeSelf);
        Assert.True(buttons[3].transform.GetChild(0).gameObject.activeSelf);

        // The argument picks the category; category 1 sets the static scene name that Start later
        // loads.
        Game.Run("press SelectionScript.levelSelectPopup 1");
        Assert.Equal("NewPizzaGP", SelectionScript.sceneName);
        Assert.True(map.PizzaCategroy1.activeSelf && map.levelBtnPanel.activeSelf);
        // The 0.6 s wait lets the close finish before both panels are checked as inactive.
        Game.Run("press SelectionScript.CategorybackButton", "wait 0.6");
        Assert.False(map.PizzaCategroy1.activeSelf || map.levelBtnPanel.activeSelf);
        Game.Run("press SelectionScript.levelSelectPopup 2");
        Assert.Equal("NewPastaGP", SelectionScript.sceneName);
        Assert.Equal(2, GameManagerScript.categoryNum);
        Game.Run("press SelectionScript.backButton", "wait 0.1");
        Assert.Equal("MainMenu", Game.Scene);
    }

    [Fact]
    public void LevelGoalsFollowTheTierTablesAndStartLoadsTheChosenShop()
    {
        // Category unlock 2, with level 1 at tier 1, level 3 at tier 4 and level 9 at tier 3; the
        // goal texts depend on the level number and tier.
        var map = Map(2, 1, 0, 4, 0, 0, 0, 0, 0, 3);
        var goals = Game.Get<TaskTextSet>();
        Game.Run("press SelectionScript.levelSelectPopup 1", "press SelectionScript.levelStart 1");
        Assert.True(map.taskPanel.activeSelf);
        // Level 1 asks for 45 coins and 6 customers and shows none of the timer, likes or no-throw
        // goals.
        Assert.Equal("Earn 45 Coins", goals.TaskCoinsInText.text);
        Assert.Equal("6", goals.TaskCustomersText.text);
        Assert.False(goals.TaskTimerObject.activeSelf || goals.TaskLikesCustomersObject.activeSelf || goals.TaskDontThrowFood.activeSelf);

        Game.Run("press SelectionScript.closeTaskPopup", "wait 0.5", "press SelectionScript.levelStart 9");
        // Level 9 asks for 15 customers and 15 likes and forbids throwing food, with no coin goal.
        Assert.Equal("15", goals.TaskCustomersText.text);
        Assert.Equal("Collect 15 likes from Customers", goals.TaskLikesCustomersInText.text);
        Assert.True(goals.TaskDontThrowFood.activeSelf);
        Assert.False(goals.TaskCoinsObject.activeSelf);

        Game.Run("press SelectionScript.closeTaskPopup", "wait 0.5", "press SelectionScript.levelStart 3");
        // A level at tier 4 opens NoJobsPanel in place of the goals popup.
        Assert.True(map.NoJobsPanel.activeSelf);
        Assert.False(map.taskPanel.activeSelf);

        Game.Run("press SelectionScript.NoJobPopupClose", "wait 0.5", "press SelectionScript.levelStart 1", "press SelectionScript.startButton");
        Assert.True(map.loadingScreen.activeSelf);
        // The scene name shows up in the log output once the loading screen has run its 5.2 s.
        Assert.Contains("NewPizzaGP", Game.Run("wait 5.2"));
    }

    [Fact]
    public void BurnProofIsPaidOnTheGoalsPopupAndReachesTheLevel()
    {
        // Levels 1 to 11 sit at tier 1 and level 12 at tier 2, so level 12 carries the no-burn
        // goal and the burn-proof offer.
        var map = Map(3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2);
        var goals = Game.Get<TaskTextSet>();
        Game.Run("press SelectionScript.levelSelectPopup 2", "press SelectionScript.levelStart 12");
        Assert.Equal("Earn 110 Coins", goals.TaskCoinsInText.text);
        Assert.True(goals.TaskDontBurnFood.activeSelf && goals.burnProofer.activeSelf);

        // With no burn-proof boosts in stock, clicking the offer opens the store on its boost tab.
        PlayerPrefs.SetInt("AddBurnProofBoost", 0);
        Game.Run("press TaskTextSet.burnProoferClick");
        Assert.True(map.InappPanel.activeSelf && map._inappPurcahseScript.BoostInApp.activeSelf);
        Game.Run("press SelectionScript.closeInAppPopup", "wait 0.5", "press SelectionScript.closeTaskPopup", "wait 0.5", "press SelectionScript.levelStart 12");
        // After reopening level 12 with an empty stock, the offer's third child is shown.
        Assert.True(goals.burnProofer.transform.GetChild(2).gameObject.activeSelf);
        PlayerPrefs.SetInt("AddBurnProofBoost", 1);
        // Level 9 has no burn goal, so the third child, the no-burn goal and the coin goal text
        // are all hidden.
        Game.Run("press SelectionScript.closeTaskPopup", "wait 0.5", "press SelectionScript.levelStart 9");
        Assert.False(goals.burnProofer.transform.GetChild(2).gameObject.activeSelf || goals.TaskDontBurnFood.activeSelf || goals.TaskCoinsInText.gameObject.activeSelf);
        // Two clicks there leave the flag off, open no store and leave the stock at 1.
        Game.Run("press TaskTextSet.burnProoferClick", "press TaskTextSet.burnProoferClick");
        Assert.False(SelectionScript.burnProoferBool || map.InappPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("AddBurnProofBoost"));

        // With timeScale at 0 the popup still reaches full scale, so its animation does not run on
        // scaled time; the value is restored afterward because Time.timeScale is global.
        Time.timeScale = 0;
        Game.Run("press TaskTextSet.BoostUnLockPopupActive 11", "wait 0.3");
        Assert.Equal(Vector3.one, goals.BoostUnLockPopup.transform.localScale);
        Game.Run("press TaskTextSet.BoostLockPopupClose", "wait 0.5");
        Assert.False(goals.BoostUnLockPanel.activeSelf || goals.BoostUnLockPopup.activeSelf);
        Time.timeScale = 1;

        Game.Run("press SelectionScript.closeTaskPopup", "wait 0.5", "press SelectionScript.levelStart 12");
        // With 3 in stock, selecting the boost sets the flag, shows the second child and displays
        // 2 remaining. The stored count stays at 3 until the level actually starts.
        PlayerPrefs.SetInt("AddBurnProofBoost", 3);
        Game.Run("press TaskTextSet.burnProoferClick");
        Assert.True(SelectionScript.burnProoferBool && goals.burnProofer.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("2", goals.burnProoferCountText.text);
        // A second click deselects the boost and leaves the stock untouched.
        Game.Run("press TaskTextSet.burnProoferClick");
        Assert.False(SelectionScript.burnProoferBool);
        Assert.Equal(3, PlayerPrefs.GetInt("AddBurnProofBoost"));

        // Reselecting and starting deducts one boost (3 to 2) and keeps the flag set in the pasta
        // scene.
        Game.Run("press TaskTextSet.burnProoferClick", "press SelectionScript.startButton", "wait 5.2");
        Assert.Equal("NewPastaGP", Game.Scene);
        Assert.True(SelectionScript.burnProoferBool);
        Assert.Equal(2, PlayerPrefs.GetInt("AddBurnProofBoost"));
    }

    [Fact]
    public void KitchenUpgradesUnlockAtTheirLevelAndRaiseTheKeyTheShopReads()
    {
        // Only level 1 is set (tier 1), so upgrades tied to later levels stay locked.
        var map = Map(2, 1);
        Game.Run("press SelectionScript.levelSelectPopup 1", "press SelectionScript.levelStart 1", "press SelectionScript.upgradeButton", "wait 0.4");
        Assert.True(map.storePopup.activeSelf);
        // Program.Find looks the item up by object name. Pepperoni unlocks at level 5 and the
        // square pizza at level 2.
        var pepperoni = Program.Find("PizzaPepproniTopping").GetComponent<ItemsPurchasedScript>();
        Assert.True(pepperoni.lockItems.activeSelf);
        Game.Run("press PizzaPepproniTopping.PurchasingPopupActive");
        Assert.True(map.LockPanel.activeSelf);
        Assert.Equal("Complete Level 5 to unlock", pepperoni.LockText.text);
        Game.Run("press SelectionScript.LockPopupClose", "press SquarePizza.PurchasingPopupActive");
        Assert.Equal("Complete Level 2 to unlock", Program.Find("SquarePizza").GetComponent<ItemsPurchasedScript>().LockText.text);

        var sauce = Program.Find("PizzaSauceTopping").GetComponent<ItemsPurchasedScript>();
        // The sauce's next upgrade costs 500 coins and moves it from 2 to 4.
        Assert.Equal("500", sauce.NeededCoins.GetComponent<Text>().text);
        Assert.Equal("2", sauce.currentCoinsText.text);
        Assert.Equal("4", sauce.upgradeCoinsText.text);
        Game.Run("press SelectionScript.LockPopupClose", "press PizzaSauceTopping.PurchasingPopupActive", "press PizzaSauceTopping.ItemsPurchased");
        // With the seeded 300 coins, buying shows the shortfall 500 − 300 = 200, hides the upgrade
        // button and leaves the balance unchanged.
        Assert.Equal("Need 200 more coins", sauce.moreCoinsText.GetComponent<Text>().text);
        Assert.False(sauce.upgradeButton.activeSelf);
        Assert.Equal(300, PlayerPrefs.GetInt("totalCoins"));

        PlayerPrefs.SetInt("totalCoins", 1100);
        // The popup is reopened so that the upgrade button picks up the new 1100 balance.
        Game.Run("press PizzaSauceTopping.PurchasingPopupDeActive", "wait 0.5", "press PizzaSauceTopping.PurchasingPopupActive");
        Assert.True(sauce.upgradeButton.activeSelf);
        Game.Run("press PizzaSauceTopping.ItemsPurchased");
        // 1100 − 500 = 600 is left, the sauce key rises to 1 and the next price becomes 550.
        Assert.Equal("600", map.totalCoins.text);
        Assert.Equal(1, PlayerPrefs.GetInt("PizzaSauceTopping"));
        Assert.Equal("550", sauce.NeededCoins.GetComponent<Text>().text);
        Game.Run("wait 0.5", "press PizzaSauceTopping.ItemsPurchased");
        // 600 − 550 = 50 is left, the key reaches 2 and the item shows as fully purchased.
        Assert.Equal(50, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(2, PlayerPrefs.GetInt("PizzaSauceTopping"));
        Assert.True(sauce.FullPurcahsed.activeSelf);
        Game.Run("press SelectionScript.startButton", "wait 5.2");
        var shop = Game.Get<PizzaGPItemsUnlock>();
        // The pizza scene reads the PizzaSauceTopping key to choose sauce sprite 1, and the
        // expected recipe coins are written as a sum.
        Assert.Same(shop.SauceSprite[1], shop.SauceImage.sprite);
        Assert.Equal(5 + 6 + 2, Game.Get<GameManagerScript>().pizzaRecipeCoins(1));
    }

    [Fact]
    public void StorePacksAskBillingAndBoostsCostSpoons()
    {
        var map = Map(2, 1);
        var store = Game.Get<InAppPurchaseScript>();
        // The store opens on the coins tab with the coin tab's pressed sprite.
        Game.Run("press SelectionScript.InAppPopup", "wait 0.4");
        Assert.True(store.CoinsInApp.activeSelf);
        Assert.Same(store.coinPress, store.coinImage.sprite);
        foreach (var (pack, key, add) in new[] { ("coin1", "totalCoins", 1000), ("coin2", "totalCoins", 2500), ("coin3", "totalCoins", 5000),
                                                 ("spoon1", "totalSpoons", 50), ("spoon2", "totalSpoons", 300), ("spoon3", "totalSpoons", 650) })
        {
            int before = PlayerPrefs.GetInt(key);
            var sku = Sku + add + (key == "totalCoins" ? "coins" : "spoons");
            // Clicking a pack only logs its id as unpaid. Neither balance changes until
            // PurchaseSuccessful is called with that id, which adds the pack amount and refreshes
            // the map's counter.
            Assert.Contains(sku + ": unpaid", Game.Run("press InAppPurchaseScript." + pack + "Clicked", "wait 0.5"));
            Assert.Equal(before, PlayerPrefs.GetInt(key));
            Assert.True(map.InappPanel.activeSelf);
            store.PurchaseSuccessful(sku);
            Assert.Equal(before + add, PlayerPrefs.GetInt(key));
            Assert.Equal((before + add).ToString(), (key == "totalCoins" ? map.totalCoins : map.totalSpoons).text);
            // Reopens the store for the next pack.
            Game.Run("wait 0.5", "press SelectionScript.InAppPopup");
        }

        Game.Run("press InAppPurchaseScript.spoonBtn");
        Assert.True(store.SpoonInApp.activeSelf && !store.CoinsInApp.activeSelf);
        Game.Run("press InAppPurchaseScript.boostBtn");
        Assert.True(store.BoostInApp.activeSelf && !store.SpoonInApp.activeSelf);
        // 1010 spoons = the seeded 10 plus the three spoon packs (50 + 300 + 650).
        int spoons = 1010;
        foreach (var (boost, key, price) in new[] { ("time", "AddTimerBoost", 100), ("customer", "AddCustomersBoost", 100),
                                                    ("burnProofer", "AddBurnProofBoost", 50), ("candy", "AddCandyBoost", 38) })
        {
            Game.Run("press InAppPurchaseScript." + boost + "BoostPurchasedBtn");
            // Each purchase leaves the boost's stock at 6 and takes its price from the spoons:
            // 1010 − 100 − 100 − 50 − 38 = 722 at the end.
            Assert.Equal(6, PlayerPrefs.GetInt(key));
            Assert.Equal(spoons -= price, PlayerPrefs.GetInt("totalSpoons"));
        }
        // 99 spoons is one short of the time boost's 100, so the spoon store opens and the stock
        // stays at 6.
        PlayerPrefs.SetInt("totalSpoons", 99);
        Game.Run("press InAppPurchaseScript.timeBoostPurchasedBtn");
        Assert.True(store.SpoonPurchasePanel.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("AddTimerBoost"));
    }

    [Fact]
    public void RatePopupOpensOnceBackFromEveryThirdLevelUntilRated()
    {
        // Levels 1 to 3 all sit at tier 1, so each one can be played.
        Map(2, 1, 1, 1);
        // Plays a category 1 level, then goes home from gameplay and returns to the level map.
        void BackFrom(int level)
        {
            Game.Run("press SelectionScript.levelSelectPopup 1", "press SelectionScript.levelStart " + level, "press SelectionScript.startButton", "wait 5.2");
            Assert.Equal("NewPizzaGP", Game.Scene);
            Game.Run("press UIControllerScript.homeButton", "wait 5.5");
            Assert.Equal("SelectionScene", Game.Scene);
        }
        BackFrom(2);
        Assert.False(Game.Get<SelectionScript>().RatePanel.activeSelf);
        // Coming back from level 3 opens the rate popup, which level 2 does not.
        BackFrom(3);
        Assert.True(Game.Get<SelectionScript>().RatePanel.activeSelf);
        Game.Run("press SelectionScript.RateLaterButton", "wait 0.5");
        Assert.False(Game.Get<SelectionScript>().RatePanel.activeSelf);
        // Re-entering the map through the main menu does not bring back a popup that was dismissed
        // with Later.
        Game.Run("press SelectionScript.backButton", "wait 0.1", "press SMS_MainmenuManager.PlayButtonMethod", "wait 5.5");
        Assert.False(Game.Get<SelectionScript>().RatePanel.activeSelf);

        BackFrom(3);
        // Rate Now logs a store link, stores RatePopupActive as 1 and closes the popup; after
        // that, level 3 no longer opens it.
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=", Game.Run("press SelectionScript.RateNowButton", "wait 0.5"));
        Assert.Equal(1, PlayerPrefs.GetInt("RatePopupActive"));
        Assert.False(Game.Get<SelectionScript>().RatePanel.activeSelf);
        BackFrom(3);
        Assert.False(Game.Get<SelectionScript>().RatePanel.activeSelf);
    }
}
