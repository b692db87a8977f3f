/*
 * Drives the pasta shop at levels 11 to 18 through player commands and checks the results. It
 * covers sauce pots that cook and burn, plates with toppings served to the customer who ordered
 * them, drinks filled by the saved machine upgrade, and items and recipe limits that rise with the
 * level. Each test opens a fresh save through Game.Level with a fixed seed, so orders repeat from
 * run to run. Reopen loads a later level in the same save, so the recipe limits written to
 * LevelUnlock.dat carry over from one level to the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using G = GameManagerScript;

public class PastaTests
{
    /// <summary>
    /// The seed is passed to UnityEngine.Random before loading, so a given seed always gives the
    /// same customer orders.
    /// </summary>
    static void Level(int level, int seed = 1, Action goals = null) => Game.Level("NewPastaGP", level, goals, seed);

    static GameObject Find(string name) => Program.Find(name);
    static CustomerControll[] Customers => Game.Get<CustomersManager>().CurrentlyAvailableCustomers.ToArray();
    /// <summary>
    /// Pot becomes null once the pot object is gone, and several asserts rely on that. The ?. keeps
    /// the lookup from throwing.
    /// </summary>
    static ItemCookedPastaScript Pot => Find("WhiteSaucePot(Clone)")?.GetComponent<ItemCookedPastaScript>();

    [Fact]
    public void ASauceTappedOntoTheOldestPlateWithAToppingGoesToTheCustomerWhoOrderedItAndPays()
    {
        Level(11);
        // After 5.6 seconds on the stove the pot is cooked. Tapping it with no plate out leaves it
        // in place.
        Game.Run("wait 2", "click WhiteSauce", "wait 5.6");
        var customer = Customers[0];
        Assert.Equal(new[] { 1 }, customer.ordersList);
        Assert.True(Pot.isCooked);
        Game.Run("click WhiteSaucePot(Clone)");
        Assert.NotNull(Pot);

        // Two plates are placed, then the pot and two herbal taps go to the oldest plate only,
        // giving it recipe {1, 1}. The pot is then gone, and its stove slot and sauce count are
        // freed.
        Game.Run("click Pasta", "click Pasta", "wait 0.2", "click WhiteSaucePot(Clone)", "click Herbal", "click Herbal");
        var plates = Game.Get<PastaManagerScript>();
        Assert.Equal(2, plates.pastaCount);
        var plate = plates.AllReadyPastaItems[0];
        Assert.Equal(new[] { 1, 1 }, plate.recipeList);
        Assert.Empty(plates.AllReadyPastaItems[1].recipeList);
        Assert.True(plate.transform.GetChild(1).gameObject.activeSelf && plate.transform.GetChild(3).gameObject.activeSelf);
        Assert.Null(Pot);
        Assert.Equal((0, false), (Game.Get<ItemManagerPastaScript>().SauceCount, Game.Get<ItemManagerPastaScript>().itemSlotBool[0]));

        // Another customer also ordered recipe 1, but serving removes the first customer. The
        // expected pay is 15 plus 3 tip, 18 in all.
        Assert.Contains(Customers.Skip(1), c => c.ordersList.Contains(1));
        Game.Run("click PastaPlate(Clone)", "wait 0.1", "click PastaPlate(Clone)");
        var game = Game.Get<G>();
        Assert.Equal((15, 3, 18), (game.CoinsWithOutTip, game.CoinTips, G.coinsInLevels));
        Assert.Equal(1, game.serveDishesInLevels);
        Assert.DoesNotContain(customer, Customers);
        // One plate remains and slot 0 is free. The served plate object is destroyed within half a
        // second.
        Assert.Equal((1, false), (plates.pastaCount, plates.PastaSlotBool[0]));
        Game.Run("wait 0.5");
        Assert.True(plate == null);
    }

    [Fact]
    public void ASauceLeftOnTheStoveBurnsAndADoubleTapBinsItUnlessBurnProof()
    {
        // With DontBurn active, the pot is cooked but not burned at 25.5 seconds and burned by 26,
        // which shows the DontBurn marker.
        Level(11, goals: () => G.DontBurn = 1);
        Game.Run("click WhiteSauce", "wait 25.5");
        var pot = Pot;
        Assert.True(pot.isCooked && !pot.isBurn);
        Game.Run("wait 0.5");
        Assert.True(pot.isBurn);
        Assert.Equal("BurningSprites", pot.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Game.Get<G>().DontBurnObject.activeSelf);
        // A burnt pot tapped twice with a plate out is binned, not served. The plate stays empty
        // and the stove slot is freed.
        Game.Run("click Pasta", "click WhiteSaucePot(Clone)", "click WhiteSaucePot(Clone)");
        Assert.Empty(Game.Get<PastaManagerScript>().AllReadyPastaItems[0].recipeList);
        Assert.Null(Pot);
        Assert.Equal((0, false), (Game.Get<ItemManagerPastaScript>().SauceCount, Game.Get<ItemManagerPastaScript>().itemSlotBool[0]));

        // With burn-proof set from the level map, 30 seconds on the stove leave the sauce cooked
        // and unburned.
        Level(11, goals: () => SelectionScript.burnProoferBool = true);
        Game.Run("click WhiteSauce", "wait 30");
        Assert.True(Pot.isCooked && !Pot.isBurn);
    }

    [Fact]
    public void DrinksFillAsTheSavedMachineAllowsAndATapServesAMatchingOrder()
    {
        // Seed 3 gives a customer who orders recipe 2. The machine and glass upgrades are saved at
        // 2 before the scene loads.
        Level(11, 3, () => { PlayerPrefs.SetInt("PastaJuiceMachine", 2); PlayerPrefs.SetInt("PastaJuiceGlass", 2); });
        Game.Run("wait 5.5");
        Assert.All(new[] { "Juice1", "Juice2", "Juice3" }, n => Assert.Equal("ColaFull[2]", Find(n).GetComponent<SpriteRenderer>().sprite.name));
        var customer = Customers.First(c => c.ordersList.Contains(2));
        var glass = Find("Juice1").GetComponent<PastaJuicesGpScript>();
        Assert.True(glass.juiceReadyForServe);

        // Tapping the full glass removes order 2 and brings the level coins to 10. The glass turns
        // empty, is no longer ready, and returns to its JuiceOnMachine position.
        Game.Run("click Juice1");
        Assert.DoesNotContain(2, customer.ordersList);
        Assert.Equal(8 + 2, G.coinsInLevels);
        Assert.Equal(("EmptyGlass", false), (glass.GetComponent<SpriteRenderer>().sprite.name, glass.juiceReadyForServe));
        Assert.Equal(glass.JuiceOnMachine, glass.transform.localPosition);
    }

    [Fact]
    public void ItemsShowAsTheLevelAndTheSavedUpgradesAllowAndTheRecipeLimitRisesToSeven()
    {
        // Plates and stoves are saved at upgrade 1, herbal topping at 2, and burn-proof is on, all
        // before level 11 loads.
        Level(11, goals: () =>
        {
            foreach (var key in new[] { "PastaPlates", "WhiteSauceStoves" }) PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.SetInt("PastaHerbalTopping", 2);
            SelectionScript.burnProoferBool = true;
        });
        Game.Run("wait 0.1");
        var xml = Game.Get<LevelTaskReadXml>();
        // At level 11 the pasta recipe limit is 2, and red sauce, olives and tomato are not in the
        // scene.
        Assert.Equal(2, xml.RecipesCategory2Limit);
        Assert.Equal(new[] { false, false, false }, new[] { "RedSauce", "Olives", "Tomato" }.Select(n => Find(n) != null));
        var unlock = Game.Get<PastaGPItemsUnlock>();
        Assert.Equal("HerbalSprite[1]", unlock.HerbalImage.sprite.name);
        Assert.Equal((false, true), (unlock.PastaPlateLock2.activeSelf, unlock.PastaPlateLock3.activeSelf));
        Assert.Equal((false, true, true, false), (unlock.WhiteSauceStoveLock1.activeSelf, unlock.WhiteSauceStoveLock2.activeSelf, unlock.WhiteSaucePot2.activeSelf, unlock.WhiteSaucePot3.activeSelf));
        Assert.True(unlock.RedSauceStoveLock1.activeSelf && unlock.WhiteSauceBurnProofPots.All(p => p.activeSelf));
        // Three taps each on pasta and sauce yield only two of each, matching the two plate and
        // stove places left unlocked.
        Game.Run("click Pasta", "click Pasta", "click Pasta", "click WhiteSauce", "click WhiteSauce", "click WhiteSauce");
        Assert.Equal((2, 2), (Game.Get<PastaManagerScript>().pastaCount, Game.Get<ItemManagerPastaScript>().SauceCount));

        // Reopen keeps the save. The limit goes to 3 at level 13 (saved to the file, with red
        // sauce shown), to 5 at level 16 (olives), and to 7 at level 18 (tomato).
        Game.Reopen(13);
        Assert.Equal(3, xml.RecipesCategory2Limit);
        Assert.Contains("<RecipesCategory2 Limit=\"3\" />", File.ReadAllText("LevelUnlock.dat"));
        Assert.NotNull(Find("RedSauce"));

        Game.Reopen(16);
        Assert.Equal(5, xml.RecipesCategory2Limit);
        Assert.NotNull(Find("Olives"));
        Assert.Null(Find("Tomato"));

        Game.Reopen(18);
        Assert.Equal(7, xml.RecipesCategory2Limit);
        Assert.NotNull(Find("Tomato"));
        // After 8 seconds at level 18 three customers order recipes 1 to 7, and at least one
        // leading order is 6 or 7.
        Game.Run("wait 8");
        Assert.Equal(3, Customers.Length);
        Assert.All(Customers.SelectMany(c => c.ordersList), order => Assert.InRange(order, 1, 7));
        Assert.Contains(Customers, c => c.ordersList[0] >= 6);
    }
}
