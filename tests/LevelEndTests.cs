// Level end, the continue offers, candy and burn-proof, spoon packs and the pause popup, in the pizza shop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using G = GameManagerScript;

public class LevelEndTests
{
    /// <summary>
    /// Opens the pizza shop at a level with seed 1 and no tutorial. Game.Level sets every target to
    /// -1 before calling goals, so only the targets set in the callback are active.
    /// </summary>
    static void Level(int level, Action goals = null) => Game.Level("NewPizzaGP", level, goals);

    static G Manager => Game.Get<G>();
    static BoostManagerScript Boosts => Game.Get<BoostManagerScript>();
    static UIControllerScript UI => Game.Get<UIControllerScript>();
    /// <summary>
    /// Each of these helpers calls FindObjectOfType on every access, so after a scene reload they
    /// return the new instances. First throws if no customer is present yet.
    /// </summary>
    static List<CustomerControll> Customers => Game.Get<CustomersManager>().CurrentlyAvailableCustomers;
    static CustomerControll First => Customers[0];
    static int Spoons => PlayerPrefs.GetInt("totalSpoons");

    [Fact]
    public void APassedLevelPaysItsCoinsOnceGivesStarsAndASpoonAndOpensTheNextLevel()
    {
        // Sets the targets to one customer and 11 coins. The script builds a round pizza from
        // base, sauce and cheese, taps it into the oven, waits for it to bake and taps it again to
        // serve.
        Level(1, () => (G.Total_Customers, G.Total_Coins) = (1, 11));
        Game.Run("wait 2", "click RoundBase", "click Sauce", "click Cheese", "click RoundPizza(Clone)", "wait 6", "click RoundPizza(Clone)", "wait 4");
        // Both targets are met at this point, yet LevelEnd is still false. ON_SUCCESS is printed
        // only during the next second of waiting.
        Assert.False(Manager.LevelEnd);
        Assert.Contains("ON_SUCCESS", Game.Run("wait 1"));
        // The expected totals are written as the fresh save's balance plus what this level adds:
        // 300 + 11 coins and 10 + 1 spoons. These values hold only if the level's coins are paid
        // once.
        Assert.Equal((300 + 11, 10 + 1), (PlayerPrefs.GetInt("totalCoins"), Spoons));
        // Level 1 is index 0 of StarsArray. Three stars are expected both in memory and at the
        // head of the saved comma-separated string.
        Assert.Equal(3, G.StarsArray[0]);
        Assert.StartsWith("3,0,", PlayerPrefs.GetString("StarsArray"));
        Assert.True(UI.levelCompletePopup.activeSelf);
        Assert.Equal(("1", "11"), (UI.customerAndTimerTextCompletePop.text, UI.coinsEarnedCompletePop.text));
        // The file is read from the folder that Game.Fresh created, so it holds only what this
        // test wrote.
        var saved = File.ReadAllText("LevelUnlock.dat");
        Assert.Contains("<Level1 Tiers=\"2\" />", saved);
        Assert.Contains("<Level2 Tiers=\"1\" />", saved);
        Assert.Contains("<Category Unlock=\"2\" />", saved);

        // In the second scenario the level has a 1-second time target and no dishes to serve, so
        // running out the clock completes it. levelTiers[9] is level 10's entry, and the recipe
        // limit is set before the scene loads.
        Level(10, () =>
        {
            (G.Total_Time, G.Total_ServeDishes) = (1, 0);
            Game.Get<LevelTaskReadXml>().levelTiers[9] = 1;
            Game.Get<LevelTaskReadXml>().RecipesCategory1Limit = 11;
        });
        Game.Run("wait 5.5");
        Assert.True(UI.levelCompletePopup.activeSelf);
        saved = File.ReadAllText("LevelUnlock.dat");
        // Passing level 10 is expected to raise Category Unlock from 2 to 3 and open level 11 with
        // one tier.
        Assert.Contains("<Category Unlock=\"3\" />", saved);
        Assert.Contains("<Level11 Tiers=\"1\" />", saved);
    }

    [Fact]
    public void AMissedTargetOffersMoreTimeOrCustomersForABoostElseSpoonsElseTheSpoonShopAndClosingFails()
    {
        // Sets a 1-second time target and a 45-coin target that is not met, so the clock runs out
        // with the goal missed.
        Level(1, () => (G.Total_Time, G.Total_Coins) = (1, 45));
        Game.Run("wait 5.5");
        // At 5.5 seconds the level has ended and play is paused. The out-of-time offer appears
        // only after 3 more seconds.
        Assert.True(Manager.LevelEnd && G.PauseGameplay);
        Assert.False(Boosts.OutOfTimerPanel.activeSelf);
        Game.Run("wait 3");
        Assert.True(Boosts.OutOfTimerPanel.activeSelf);
        // The offer shows the 3 time boosts of a fresh save. Accepting it leaves 2 in
        // AddTimerBoost and resumes play.
        Assert.Equal("3", Boosts.TimerCountShow.text);
        Game.Run("press GameManagerScript.OkBtnForAddTimer", "wait 0.4");
        Assert.Equal(2, PlayerPrefs.GetInt("AddTimerBoost"));
        Assert.False(G.PauseGameplay || Manager.LevelEnd || Boosts.OutOfTimerPanel.activeSelf);
        Game.Run("wait 3");
        // After 3.4 seconds of play the top bar reads 27, which fits about 30 seconds added.
        Assert.Equal("27", UI.TopBarTimerText.text);

        // With no boosts left and 35 spoons, the next offer is paid in spoons. The balance drops
        // to 0, so the offer costs 35, and the 32-second wait uses up the added time.
        PlayerPrefs.SetInt("AddTimerBoost", 0);
        PlayerPrefs.SetInt("totalSpoons", 35);
        Game.Run("wait 32");
        Assert.True(Boosts.OutOfTimerPanel.activeSelf);
        Game.Run("press GameManagerScript.OkBtnForAddTimer");
        Assert.Equal(0, Spoons);
        Assert.False(G.PauseGameplay || Manager.LevelEnd);
        // With neither boosts nor spoons, accepting opens the in-app panel and keeps play paused.
        // After it is closed, the failed popup is not shown at 0.5 seconds but is shown by 0.6.
        Game.Run("wait 35");
        Assert.True(Boosts.OutOfTimerPanel.activeSelf);
        Game.Run("press GameManagerScript.OkBtnForAddTimer");
        Assert.True(Boosts.TimerInAppPanel.activeSelf && G.PauseGameplay);
        Game.Run("press BoostManagerScript.closeBtnTimerPopup", "wait 0.5");
        Assert.False(UI.levelFailedPopup.activeSelf);
        Game.Run("wait 0.1");
        Assert.True(UI.levelFailedPopup.activeSelf);

        // Repeats the flow for customers: a one-customer target with 45 coins brings up the
        // out-of-customers offer by 37 seconds, with play paused.
        Level(1, () => (G.Total_Customers, G.Total_Coins) = (1, 45));
        Game.Run("wait 37");
        Assert.True(Boosts.OutOfCustomersPanel.activeSelf && G.PauseGameplay);
        Game.Run("press GameManagerScript.OkBtnForAddCustomers", "wait 2");
        // Accepting lowers AddCustomersBoost from 3 to 2 and gives the LeaveCustomersCount and
        // customersCount values shown. The first customer is seated again within 2 seconds.
        // Closing the panel later still ends in the failed popup.
        Assert.Equal((2, 3), (PlayerPrefs.GetInt("AddCustomersBoost"), Manager.LeaveCustomersCount));
        Assert.Equal(2, Manager.customersCount);
        Assert.True(First.isOnSeat);
        Game.Run("press BoostManagerScript.closeBtnCustomersPopup", "wait 0.6");
        Assert.True(UI.levelFailedPopup.activeSelf);
    }

    [Fact]
    public void CandyFreezesPatienceForFiveSecondsForABoostElseThirteenSpoonsAndBurnProofCostsSeventeen()
    {
        // The 6-second wait lets the first customer sit down with patience counting before the
        // candy is used.
        Level(1);
        Game.Run("wait 6", "press GameManagerScript.CandyButtonStopTime");
        var patience = First.currentCustomerPatience;
        // One of the 3 starting candies is spent, leaving 2. The button stays disabled while the
        // freeze runs.
        Assert.Equal("2", Manager.CandyCountShow.text);
        Assert.False(Manager.CandyButton.interactable);
        // Patience is unchanged at 4.9 seconds and lower by 5.2, and the button is active again.
        // This brackets the freeze at about five seconds.
        Game.Run("wait 4.9");
        Assert.Equal(patience, First.currentCustomerPatience);
        Game.Run("wait 0.3");
        Assert.True(First.currentCustomerPatience < patience && Manager.CandyButton.interactable);

        // With no candies left and the fresh balance of 10 spoons, which is below the 13-spoon
        // price, OK opens the in-app panel. Once the balance is set to 13, OK spends it all and
        // starts the freeze.
        PlayerPrefs.SetInt("AddCandyBoost", 0);
        Game.Run("press GameManagerScript.CandyButtonStopTime", "press GameManagerScript.OkBtnForAddCandy");
        Assert.True(Boosts.OutOfCandyPanel.activeSelf && Boosts.CandyInAppPanel.activeSelf);
        PlayerPrefs.SetInt("totalSpoons", 13);
        Game.Run("press GameManagerScript.OkBtnForAddCandy", "wait 0.4");
        Assert.Equal(0, Spoons);
        Assert.True(G.stopCustomerTime);
        Assert.False(Boosts.OutOfCandyPanel.activeSelf);

        // Burn-proof with no boosts opens the purchase panel without turning burn-proof on. OK
        // spends all 17 spoons for one boost. A second OK at 0 spoons opens the in-app panel. The
        // next burn-proof click uses the boost.
        PlayerPrefs.SetInt("AddBurnProofBoost", 0);
        PlayerPrefs.SetInt("totalSpoons", 17);
        Game.Run("press BoostManagerScript.burnProoferClick");
        Assert.True(Boosts.BurnProofPurchasePanel.activeSelf);
        Assert.False(SelectionScript.burnProoferBool);
        Game.Run("press GameManagerScript.OkBtnForAddBurnProof", "wait 0.4");
        Assert.Equal((0, 1, "1"), (Spoons, PlayerPrefs.GetInt("AddBurnProofBoost"), Manager.burnProofCountText.text));
        Assert.False(Boosts.BurnProofPurchasePanel.activeSelf);
        Game.Run("press GameManagerScript.OkBtnForAddBurnProof");
        Assert.True(Boosts.BurnSpoonInAppPanel.activeSelf);
        Game.Run("press BoostManagerScript.burnProoferClick");
        Assert.True(SelectionScript.burnProoferBool);
        Assert.Equal(0, PlayerPrefs.GetInt("AddBurnProofBoost"));
    }

    [Fact]
    public void ASpoonPackAnswersUnpaidAndAPaidAnswerAddsFiftyOrThreeHundredSpoons()
    {
        // This prefix is shared by both pack ids, and the pack name is appended to it.
        const string sku = "com.syrinia.food.truck.kitchen.chef.cooking.games.free.";
        Level(1);
        // A pack click only prints an unpaid line and leaves the balance at 10. Spoons arrive only
        // when PurchaseSuccessful is called with the full id.
        Assert.Contains("[purchase] " + sku + "50spoons: unpaid", Game.Run("press BoostPurchasesScript.Spoon50Clicked"));
        Assert.Contains("[purchase] " + sku + "300spoons: unpaid", Game.Run("press BoostPurchasesScript.Spoon300Clicked"));
        Assert.Equal(10, Spoons);
        var purchases = Game.Get<BoostPurchasesScript>();
        // The balance goes 10 + 50 = 60, then 60 + 300 = 360, and every spoon counter on the boost
        // panels is expected to show 360.
        purchases.PurchaseSuccessful(sku + "50spoons");
        Assert.Equal(60, Spoons);
        purchases.PurchaseSuccessful(sku + "300spoons");
        Assert.Equal(360, Spoons);
        Assert.All(new[] { purchases.availableSpoonBurnProofer, purchases.availableSpoonCustomers, purchases.availableSpoonTimer, purchases.availableSpoonCandy },
            t => Assert.Equal("360", t.text));
    }

    [Fact]
    public void PauseStopsPlayAndResumeGoesOnRetryReloadsAndHomeAndNextGoBackToTheLevelMap()
    {
        // The 45-coin target keeps the level from ending during the pause checks.
        Level(1, () => G.Total_Coins = 45);
        Game.Run("wait 2", "press UIControllerScript.PausePopupOpen");
        // Records the first customer's patience and the last customer's x position, which movement
        // would change if play continued.
        var (patience, walking) = (First.currentCustomerPatience, Customers.Last().transform.position.x);
        Assert.True(G.PauseGameplay && UI.pausePopup.activeSelf);
        Assert.Contains("ON_PAUSE", Game.Run("wait 5"));
        Assert.Equal((patience, walking, 2), (First.currentCustomerPatience, Customers.Last().transform.position.x, Customers.Count));
        // After the pause is closed, 0.4 seconds of play must lower patience below the recorded
        // value.
        Game.Run("press UIControllerScript.ClosePausePopup", "wait 0.4");
        Assert.False(G.PauseGameplay || UI.pausePopup.activeSelf);
        Assert.True(First.currentCustomerPatience < patience);

        // coinsInLevels is set above zero so the retry can be seen to reset it. old is expected to
        // compare equal to null after the reload, because Unity's == treats destroyed objects as
        // null.
        G.coinsInLevels = 5;
        var old = Manager;
        Assert.Contains("[scene] NewPizzaGP", Game.Run("press UIControllerScript.retryButton", "wait 0.1"));
        Assert.True(old == null && Manager != null);
        Assert.Equal(0, G.coinsInLevels);
        Assert.False(G.PauseGameplay);

        // Next resets the coin target to -1 and sets startFromGameplay. The selection scene is
        // active only after the 7-second wait.
        Game.Run("press UIControllerScript.nextTapButton");
        Assert.Equal(-1, G.Total_Coins);
        Assert.True(SelectionScript.startFromGameplay);
        Game.Run("wait 7");
        Assert.Equal("SelectionScene", Game.Scene);

        Level(1);
        Game.Run("wait 1", "press UIControllerScript.homeButton", "wait 7");
        Assert.Equal("SelectionScene", Game.Scene);
    }
}
