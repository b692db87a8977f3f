// The level map scene, "SelectionScene": the categories and their 20 levels, the goals popup, the
// kitchen upgrades of the pizza and pasta shops, the store and the rate popup.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using G = GameManagerScript;

public static partial class Scenes
{
    // Each shop's upgrades: the PrefKey its scene reads, the GameManagerScript table of the coins a
    // dish earns per upgrade level (none for machines and plates), and the recipe limit and level
    // that unlock it, as its *GPItemsUnlock script unlocks it (0, 0: open from the start).
    static readonly (string key, int[] coins, int limit, int level)[] pizzaUpgrades =
    {
        ("RoundPizza", G.PizzaRecipeC1, 0, 0), ("SquarePizza", G.PizzaRecipeC1, 3, 3),
        ("PizzaSauceTopping", G.PizzaRecipeT1, 0, 0), ("PizzaCheeseTopping", G.PizzaRecipeT1, 0, 0),
        ("PizzaPepproniTopping", G.PizzaRecipeT1, 4, 6), ("PizzaCapsicumTopping", G.PizzaRecipeT2, 4, 6),
        ("PizzaMushroomTopping", G.PizzaRecipeT2, 8, 8), ("PizzaOlivesTopping", G.PizzaRecipeT2, 8, 8),
        ("PizzaGarlicBread", G.PizzaRecipeC4, 12, 10), ("PizzaGarlicBreadMachine", null, 12, 10),
        ("PizzaJuice", G.PizzaRecipeC4, 0, 0), ("PizzaJuiceMachine", null, 0, 0),
        ("PizzaOvenMachine", null, 0, 0), ("RoundPizzaPlates", null, 0, 0), ("SquarePizzaPlates", null, 0, 0),
    };
    static readonly (string key, int[] coins, int limit, int level)[] pastaUpgrades =
    {
        ("PastaPref", G.PastaRecipe, 0, 0), ("WhiteSauce", G.PastaSaucesRecipe, 0, 0), ("RedSauce", G.PastaSaucesRecipe, 3, 13),
        ("PastaHerbalTopping", G.PastaToppingRecipe, 0, 0), ("PastaOlivesTopping", G.PastaToppingRecipe, 4, 16),
        ("PastaTomatoTopping", G.PastaToppingRecipe, 7, 18), ("PastaJuiceGlass", G.PastaJuicesRecipe, 0, 0),
        ("PastaJuiceMachine", null, 0, 0), ("PastaPlates", null, 0, 0), ("WhiteSauceStoves", null, 0, 0), ("RedSauceStoves", null, 3, 13),
    };

    static void Selection()
    {
        built.Clear();
        var map = Add<SelectionScript>();
        var goals = Add<TaskTextSet>();
        var store = Add<InAppPurchaseScript>();
        var settings = Add<SettingButtonsScript>();
        settings.SettingPanel = Placeholder(settings, "SettingPanel", false);
        map.loadingScreen = Loading(null, true).gameObject;
        store.TotalCoinsText = map.totalCoins = Placeholder(map, "totalCoins", true).AddComponent<Text>();
        store.TotalSpoonsText = map.totalSpoons = Placeholder(map, "totalSpoons", true).AddComponent<Text>();
        map.LevelsButtons = new GameObject[20];
        goals.burnProofer = Placeholder(goals, "burnProofer", false);
        foreach (var state in new[] { "burnProofOff", "burnProofOn", "burnProofNone" })
        {
            var child = Blank(new GameObject(state), state);
            child.transform.SetParent(goals.burnProofer.transform, false);
            child.SetActive(state == "burnProofOff");
        }
        Fill(2, built.ToArray());
        Hide(map);
        Hide(goals, "burnProoferLock", "PriceDoublerLock", "InstaCookLock");
        Hide(store);
        foreach (var glow in map.glowAnimImg) glow.SetActive(false);
        foreach (var category in map.categorySelectBtns) category.interactable = false;
        for (int i = 0; i < 20; i++)
        {
            var button = map.LevelsButtons[i];
            button.transform.SetParent((i < 10 ? map.PizzaCategroy1 : map.PastaCategroy2).transform, false);
            button.AddComponent<Button>().interactable = false;
            button.AddComponent<Image>().sprite = new Sprite { name = "LevelButton" };
            new GameObject("mark").transform.SetParent(button.transform, false);
        }
        foreach (var (text, goal) in new[] { (goals.TaskGoalCoinsText, goals.TaskCoinsObject), (goals.TaskCustomersText, goals.TaskCustomersObject),
            (goals.TaskTimersText, goals.TaskTimerObject), (goals.TaskServeDishesText, goals.TaskServeDishesObject), (goals.TaskLikesCustomersText, goals.TaskLikesCustomersObject) })
            text.transform.SetParent(goal.transform, false);
        foreach (Transform t in goals.transform) t.SetParent(map.taskPopup.transform, false);
        foreach (Transform t in store.transform) t.SetParent(map.levelInAppPopup.transform, false);
        foreach (var u in pizzaUpgrades) Upgrade(map.storePopup, u);
        foreach (var u in pastaUpgrades) Upgrade(map.storePopup2, u);
    }

    /// <summary>An upgrade of the shop whose store popup holds it: starts when that popup first opens.</summary>
    static void Upgrade(GameObject storePopup, (string key, int[] coins, int limit, int level) u)
    {
        var item = Add<ItemsPurchasedScript>(u.key);
        item.transform.SetParent(storePopup.transform, false);
        item.PrefKey = u.key;
        item.purchasingLimit = 2;
        item.CurrentRecipesLimit = u.limit;
        item.unlockAtLevel = u.level;
        item.coinExist = u.coins != null;
        if (item.coinExist)
        {
            item.currentCoinsGot = u.coins.Take(2).ToArray();
            item.upgradeCoinsGot = u.coins.Skip(1).Take(2).ToArray();
        }
        item.NeededCoins = Placeholder(item, "NeededCoins", true);
        item.NeededCoins.AddComponent<Text>();
        item.moreCoinsText = Placeholder(item, "moreCoinsText", false);
        item.moreCoinsText.AddComponent<Text>();
        Fill(2, item);
        Hide(item, "NeededCoins", "CoinsEarn");
        foreach (Transform t in item.transform) t.gameObject.name = u.key + "." + t.gameObject.name;
    }

    /// <summary>
    /// Gives each object field of the script a blank image named after it, so that the screen shows
    /// it while it is open, and hides it but the named ones: popups, panels and icons start closed.
    /// </summary>
    static void Hide(MonoBehaviour script, params string[] shown)
    {
        foreach (var f in script.GetType().GetFields())
            if (f.GetValue(script) is GameObject go && go.GetComponent<Text>() == null && go.GetComponent<Image>() == null) Blank(go, f.Name);
        Shut(script, shown);
    }

    static GameObject Blank(GameObject go, string sprite)
    {
        go.AddComponent<Image>().sprite = new Sprite { name = sprite };
        return go;
    }
}
