/*
 * Drives the pizza shop through player commands: customers taking seats and leaving, pizzas built,
 * baked, burned, served or binned, garlic bread and drinks, items unlocked by level and saved
 * upgrades, and the tutorial. Each test opens a fresh save through Game.Level with a fixed seed,
 * and goal callbacks turn on only the targets a case needs. Timings are checked by waiting just
 * before and just after a threshold. Reopen reuses the save so recipe limits build up across
 * levels.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using G = GameManagerScript;

public class PizzaTests
{
    /// <summary>
    /// The seed fixes the customer orders. tutorial sets TutorialDone to 0 so the hints run.
    /// </summary>
    static void Level(int level, int seed = 1, Action goals = null, bool tutorial = false) => Game.Level("NewPizzaGP", level, goals, seed, tutorial);

    static GameObject Find(string name) => Program.Find(name);
    static CustomerControll[] Customers => Game.Get<CustomersManager>().CurrentlyAvailableCustomers.ToArray();

    [Fact]
    public void CustomersSitOnFreeSeatsOrderFromTheLimitAndLeaveWhenPatienceRunsOut()
    {
        Level(1);
        Game.Run("wait 8");
        // After 8 seconds three customers sit on seats 0, 1 and 2. Each order list is {1} or {1,
        // 2}, and each order sprite is named after its recipe number.
        Assert.Equal(new[] { 0, 1, 2 }, Customers.Select(c => c.mySeat));
        Assert.All(Customers, c => Assert.True(c.isOnSeat));
        Assert.All(Customers, c => Assert.Equal(new[] { 1, 2 }.Take(c.ordersList.Count), c.ordersList));
        Assert.Equal("PizzaRecipeOrders/Order" + Customers[0].ordersList[0], Customers[0].orderItems[0].GetComponent<SpriteRenderer>().sprite.name);
        // No likes target is set, so the likes icon stays hidden.
        Assert.False(Customers[0].likesIcon.activeSelf);

        var first = Customers[0];
        // By 32.5 seconds the first customer's patience has run out and they leave. The newest
        // customer, Customer3(Clone), takes seat 0. Five seconds later the object is destroyed and
        // customerServe reads 1.
        Game.Run("wait 24.5");
        Assert.DoesNotContain(first, Customers);
        Assert.Equal(0, Customers.Last().mySeat);
        Assert.Equal("Customer3(Clone)", Customers.Last().name);
        Game.Run("wait 5");
        Assert.True(first == null);
        Assert.Equal(1, Game.Get<G>().customerServe);

        // With DontLose active, the first lost customer is counted between 31.5 and 32.5 seconds.
        // The failed popup then follows within 3 more seconds, with play paused.
        Level(1, goals: () => G.DontLose = 1);
        Game.Run("wait 31.5");
        Assert.Equal(0, Game.Get<G>().LoseCustomersCount);
        Game.Run("wait 1");
        Assert.Equal(1, Game.Get<G>().LoseCustomersCount);
        Assert.False(Game.Get<UIControllerScript>().levelFailedPopup.activeSelf);
        Game.Run("wait 3");
        Assert.True(Game.Get<UIControllerScript>().levelFailedPopup.activeSelf);
        Assert.True(G.PauseGameplay);
    }

    [Fact]
    public void APizzaBakedAndTappedGoesToTheCustomerWhoOrderedItAndPays()
    {
        // A likes target of 9 makes the customers show the likes icon.
        Level(1, goals: () => G.Total_Likes = 9);
        Game.Run("wait 2");
        var customer = Customers[0];
        Assert.Equal(new[] { 1 }, customer.ordersList);
        Assert.True(customer.likesIcon.activeSelf);

        // Base, sauce and cheese give recipe {1, 1, 2}. Tapping the pizza puts it under the oven,
        // and it cooks within 5.9 seconds.
        Game.Run("click RoundBase", "click Sauce", "click Cheese", "click RoundPizza(Clone)", "wait 0.4");
        var pizza = Find("RoundPizza(Clone)").GetComponent<PizzaSelectedScript>();
        Assert.Equal(new[] { 1, 1, 2 }, pizza.recipeList);
        Assert.Same(Game.Get<OvenItemManagerScript>().transform, pizza.transform.parent);
        Assert.False(pizza.isCooked);
        Game.Run("wait 5.5");
        Assert.True(pizza.isCooked && pizza.cookedPizza.activeSelf);

        Game.Run("click RoundPizza(Clone)");
        var game = Game.Get<G>();
        // Serving pays 9 plus 2 tip, 11 in all. It counts one dish, one handled customer and one
        // like, earns 3 stars, and the likes bar reads 1/9.
        Assert.Equal((9, 2, 11), (game.CoinsWithOutTip, game.CoinTips, G.coinsInLevels));
        Assert.Equal((1, 1, 1), (game.serveDishesInLevels, game.customerHandle, game.LikesCustomersInLevels));
        Assert.Equal(3, Game.Get<CustomersManager>().totalEarnedStars);
        Assert.Equal("1/9", Game.Get<UIControllerScript>().TopBarLikesCustomersText.text);
        Assert.DoesNotContain(customer, Customers);
        Game.Run("wait 0.5");
        // Half a second after serving, the pizza is gone and oven slot 0 is free.
        Assert.Null(Find("RoundPizza(Clone)"));
        Assert.False(Game.Get<OvenItemManagerScript>().itemSlotBool[0]);
    }

    [Fact]
    public void APizzaLeftInTheOvenBurnsUnlessBurnProofAndADoubleTapBinsIt()
    {
        Level(1, goals: () => G.DontBurn = 1);
        // A sauce-only pizza is not burned at 24.5 seconds and is burned by 26.5, which shows the
        // DontBurn marker. The level fails within 3 more seconds.
        Game.Run("click RoundBase", "click Sauce", "click RoundPizza(Clone)", "wait 24.5");
        var pizza = Find("RoundPizza(Clone)").GetComponent<PizzaSelectedScript>();
        Assert.False(pizza.isBurn);
        Game.Run("wait 2");
        Assert.True(pizza.isBurn && pizza.burningPizza.activeSelf);
        Assert.True(Game.Get<G>().DontBurnObject.activeSelf);
        Game.Run("wait 3");
        Assert.True(Game.Get<UIControllerScript>().levelFailedPopup.activeSelf);

        // With DontThrow active, burn-proof is taken from the 3 starting boosts, leaving 2. The
        // first pizza is served, freeing the oven.
        Level(1, goals: () => G.DontThrow = 1);
        Game.Run("press BoostManagerScript.burnProoferClick");
        Assert.True(SelectionScript.burnProoferBool);
        Assert.Equal(2, PlayerPrefs.GetInt("AddBurnProofBoost"));
        Game.Run("wait 2", "click RoundBase", "click Sauce", "click Cheese", "click RoundPizza(Clone)", "wait 5.5", "click RoundPizza(Clone)");
        var oven = Game.Get<OvenItemManagerScript>();
        Assert.Equal((false, 0, 1), (oven.itemSlotBool[0], oven.itemCount, Game.Get<G>().serveDishesInLevels));
        // A second pizza left for 30 seconds stays unburned. Two taps bin it, which frees the
        // slot, opens the oven image and breaks the DontThrow goal.
        Game.Run("wait 0.5", "click RoundBase", "click Cheese", "click RoundPizza(Clone)", "wait 30");
        pizza = Find("RoundPizza(Clone)").GetComponent<PizzaSelectedScript>();
        Assert.True(pizza.isCooked && !pizza.isBurn);
        Game.Run("click RoundPizza(Clone)", "click RoundPizza(Clone)");
        Assert.Null(Find("RoundPizza(Clone)"));
        Assert.Equal((false, 0, true), (oven.itemSlotBool[0], oven.itemCount, oven.ovenOpenImg[0].activeSelf));
        Assert.True(Game.Get<G>().DontThrowObject.activeSelf);
        Game.Run("wait 3");
        Assert.True(Game.Get<UIControllerScript>().levelFailedPopup.activeSelf);
    }

    [Fact]
    public void GarlicBreadBakesAndADrinkFillsAndATapServesEachToAMatchingOrder()
    {
        // Seed 14 gives orders {12} and {7, 2}. The garlic bread serves order 12 and the
        // strawberry juice serves order 2.
        Level(10, 14, () => Game.Get<LevelTaskReadXml>().RecipesCategory1Limit = 11);
        Game.Run("wait 6", "click GarlicMachine", "wait 6");
        Assert.Equal(new[] { 12 }, Customers[0].ordersList);
        Assert.Equal(new[] { 7, 2 }, Customers[1].ordersList);
        var bread = Find("GarlicBread1").GetComponent<GarlicItemScript>();
        Assert.True(bread.garlicReadyForServe);
        Assert.Equal("JuiceFull[0]", Find("StrawberryJuice").GetComponent<SpriteRenderer>().sprite.name);

        var served = Customers[0];
        Game.Run("click GarlicBread1");
        Assert.DoesNotContain(served, Customers);
        // The bread pays 6 + 1 = 7. The juice adds 7 more for 14 in all and leaves an empty glass.
        // The bread is hidden after 0.5 seconds and garlicCount drops back to 0.
        Assert.Equal(6 + 1, G.coinsInLevels);
        Game.Run("click StrawberryJuice");
        Assert.Equal(new[] { 7 }, Customers[0].ordersList);
        Assert.Equal(7 + 6 + 1, G.coinsInLevels);
        Assert.Equal("EmptyGlass", Find("StrawberryJuice").GetComponent<SpriteRenderer>().sprite.name);
        Game.Run("wait 0.5");
        Assert.False(bread.gameObject.activeSelf);
        Assert.Equal(0, Game.Get<GarlicSelectionScript>().garlicCount);
    }

    [Fact]
    public void ItemsShowAsTheLevelAndTheSavedUpgradesAllowAndTheRecipeLimitRisesToTwelve()
    {
        // Oven, juice machine and plates are saved at 1. The sauce topping is set to 1 by the loop
        // and then overwritten with 2.
        Level(2, goals: () =>
        {
            foreach (var key in new[] { "PizzaSauceTopping", "PizzaOvenMachine", "PizzaJuiceMachine", "RoundPizzaPlates" }) PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.SetInt("PizzaSauceTopping", 2);
        });
        Game.Run("wait 0.1");
        var xml = Game.Get<LevelTaskReadXml>();
        // At level 2 the limit is 2 and there is no square base. At level 3 the limit rises to 3,
        // is saved, and the square base appears.
        Assert.Equal(2, xml.RecipesCategory1Limit);
        Assert.Null(Find("SquareBase"));

        Game.Reopen(3);
        Assert.Equal(3, xml.RecipesCategory1Limit);
        Assert.Contains("<RecipesCategory1 Limit=\"3\" />", File.ReadAllText("LevelUnlock.dat"));
        Assert.NotNull(Find("SquareBase"));

        // At level 6 the limit rises to 7 and is saved. Square base, sauce, pepperoni and capsicum
        // are present, olives and mushrooms are not, and the upgrade objects are in the states
        // asserted.
        Game.Reopen(6);
        Assert.Equal(7, xml.RecipesCategory1Limit);
        Assert.Contains("<RecipesCategory1 Limit=\"7\" />", File.ReadAllText("LevelUnlock.dat"));
        Assert.Equal(new[] { true, true, true, true, false, false }, new[] { "SquareBase", "Sauce", "Pepperoni", "Capsicum", "Olives", "Mushrooms" }.Select(n => Find(n) != null));
        var unlock = Game.Get<PizzaGPItemsUnlock>();
        Assert.Equal("SauceSprite[1]", unlock.SauceImage.sprite.name);
        Assert.Equal((true, false, true), (unlock.OvenLight2.activeSelf, unlock.ovenClose2.activeSelf, unlock.ovenClose3.activeSelf));
        Assert.Equal((false, true), (unlock.RoundPizzaPlateLock1.activeSelf, unlock.RoundPizzaPlateLock2.activeSelf));
        Assert.True(unlock.Juice2.activeSelf && unlock.Juice2.GetComponent<JuiceSelectionScript>().timerParent.activeSelf);
        Assert.False(unlock.Juice3.activeSelf);
        // Three round-base taps yield only 2 selections, matching one unlocked plate place beyond
        // the first.
        Game.Run("click RoundBase", "click RoundBase", "click RoundBase");
        Assert.Equal(2, Game.Get<ItemSelectedManager>().itemSelectionCount1);

        // The limit is 11 at level 8, with olives but no garlic machine, and 12 at level 10 with
        // the machine. Orders at level 10 stay within 1 to 12.
        Game.Reopen(8);
        Assert.Equal(11, xml.RecipesCategory1Limit);
        Assert.NotNull(Find("Olives"));
        Assert.Null(Find("GarlicMachine"));

        Game.Reopen(10);
        Assert.Equal(12, xml.RecipesCategory1Limit);
        Assert.NotNull(Find("GarlicMachine"));
        Game.Run("wait 8");
        Assert.Equal(3, Customers.Length);
        Assert.All(Customers.SelectMany(c => c.ordersList), order => Assert.InRange(order, 1, 12));
    }

    [Fact]
    public void TheTutorialHintsFollowTheFirstPizzaAndDrinkAndItIsSavedAsDone()
    {
        Level(1, tutorial: true);
        var tutorial = Game.Get<TutorialScript>();
        // At 4.3 seconds the first hint shows, and the single customer orders recipe 1.
        Game.Run("wait 4.3");
        Assert.True(tutorial.Texts[0].activeInHierarchy);
        Assert.Equal(new[] { 1 }, Customers.Single().ordersList);
        // Tapping the pizza twice before sauce and cheese leaves it on parentObject[0] rather than
        // in the oven, and the tutorial moves to step 2.
        Game.Run("click RoundBase", "click RoundPizza(Clone)", "click RoundPizza(Clone)", "wait 0.3");
        Assert.Equal(2, tutorial.tutorialCount);
        Assert.True(tutorial.Texts[1].activeInHierarchy && !tutorial.Texts[0].activeSelf);
        Assert.Same(Game.Get<ItemSelectedManager>().parentObject[0].transform, Find("RoundPizza(Clone)").transform.parent);
        Game.Run("click Sauce", "click Cheese", "wait 0.3");
        Assert.True(tutorial.Texts[2].activeInHierarchy);
        // After sauce, cheese and a tap the pizza bakes. By 3.3 seconds it is cooked at step 5,
        // showing hint index 4.
        Game.Run("click RoundPizza(Clone)", "wait 3.3");
        Assert.Equal(5, tutorial.tutorialCount);
        Assert.True(tutorial.Texts[4].activeInHierarchy);
        Assert.True(Find("RoundPizza(Clone)").GetComponent<PizzaSelectedScript>().isCooked);

        // Serving moves to step 6 and pays 11, and the customer's next order is 2. TutorialDone
        // stays 0 until that drink is served.
        Game.Run("click RoundPizza(Clone)", "wait 0.1");
        Assert.Equal(6, tutorial.tutorialCount);
        Assert.Equal(11, G.coinsInLevels);
        Assert.Equal(new[] { 2 }, Customers.Single().ordersList);
        Assert.Equal(0, PlayerPrefs.GetInt("TutorialDone"));
        Game.Run("wait 8.5");
        Assert.True(tutorial.Texts[5].activeInHierarchy);
        // Tapping the juice saves TutorialDone as 1, hides the tutorial, and adds 7 coins for 18
        // in all.
        Game.Run("click StrawberryJuice");
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
        Assert.False(tutorial.parentObject.activeSelf);
        Assert.Equal(11 + 7, G.coinsInLevels);
    }
}
