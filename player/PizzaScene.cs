// The pizza shop's scene, "NewPizzaGP" (category 1, levels 1-10), and the gameplay both shops share.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Pizza builds the pizza shop's stations on top of Gameplay, the setup both shops share. The
    /// stations are a six-slot tray of round and square base prefabs, an oven, two base stations,
    /// six toppings, a garlic machine with three breads, and three juice glasses. The unlock script
    /// is then wired to those stations. Station, Art and Shut are the helpers the pasta scene also
    /// uses: each station gets a blank sprite named after it, and Shut hides an object field unless
    /// it is named. pizzaLayers is read by index: 0 is the base, and 1 to 6 match the toppingNum
    /// values.
    /// </summary>
    static readonly string[] pizzaLayers = { "Base", "Sauce", "Cheese", "Pepperoni", "Capsicum", "Olives", "Mushrooms" };

    static void Pizza()
    {
        built.Clear();
        var game = Gameplay();
        var selected = Add<ItemSelectedManager>();
        // x alternates between -3 and -1. The integer i / 2 steps y down by 0.5, so i = 5 gives
        // (-1, -2).
        selected.points = Enumerable.Range(0, 6).Select(i => new Vector3(i % 2 * 2 - 3, -1 - i / 2 * 0.5f)).ToArray();
        selected.ItemSelectionSlotBool = new bool[6];
        selected.ItemPrefab = new[] { PizzaPrefab("RoundPizza", 1), PizzaPrefab("SquarePizza", 2) };
        var oven = Add<OvenItemManagerScript>();
        // Both fields hold the same three-point array, so round and square pizzas use the same
        // oven slots.
        oven.RoundPizzaPoints = oven.SquarePizzaPoints = new[] { new Vector3(2, -1), new Vector3(3.5f, -1), new Vector3(5, -1) };
        oven.itemSlotBool = new bool[3];
        var round = Station<ItemSelectionScript>("RoundBase");
        round.selectItemNum = 1;
        round.prefKey = "RoundPizzaPlates";
        var square = Station<ItemSelectionScript>("SquareBase");
        square.selectItemNum = 2;
        square.prefKey = "SquarePizzaPlates";
        var toppings = pizzaLayers.Skip(1).Select((name, i) => Station<PizzaToppingAddScript>(name)).ToArray();
        // Sauce, Cheese and Pepperoni get type 1, and Capsicum, Olives and Mushrooms get type 2.
        // This matches the PizzaRecipeT1 and PizzaRecipeT2 coin tables in the map's pizza
        // upgrades.
        for (int i = 0; i < 6; i++) { toppings[i].toppingNum = i + 1; toppings[i].ToppingType = i < 3 ? 1 : 2; }

        var garlicParent = new GameObject("GarlicParent");
        // The machine and its breads sit under one parent, which the unlock script holds as
        // GarlicParent.
        var machine = Station<GarlicSelectionScript>("GarlicMachine", garlicParent);
        machine.prefkey = "PizzaGarlicBreadMachine";
        var breads = Enumerable.Range(1, 3).Select(i => Station<GarlicItemScript>("GarlicBread" + i, garlicParent)).ToArray();
        // Each bread is filled on its own, so its placeholders are not shared with the other
        // breads. Shut then hides the bread's object fields.
        foreach (var bread in breads) { bread.garlicRecipeID = 12; Fill(1, bread); Shut(bread); }
        (machine.garlicReady1, machine.garlicReady2, machine.garlicReady3) = (breads[0].gameObject, breads[1].gameObject, breads[2].gameObject);
        // The index 0 to 2 passed to Glass places the glasses at x = -6, -5, -4.
        var glasses = new[] { "StrawberryJuice", "KiwiJuice", "MangoJuice" }.Select(Glass).ToArray();
        (game.strawberry, game.kiwi, game.Mango) = (glasses[0].gameObject, glasses[1].gameObject, glasses[2].gameObject);

        var unlock = Add<PizzaGPItemsUnlock>();
        (unlock.Juice1, unlock.Juice2, unlock.Juice3) = (game.strawberry, game.kiwi, game.Mango);
        (unlock.SquarePizza, unlock.GarlicParent) = (square.gameObject, garlicParent);
        (unlock.PepproniTopping, unlock.CapsicumTopping, unlock.OlivesTopping, unlock.MushroomsTopping) =
            (toppings[2].gameObject, toppings[3].gameObject, toppings[4].gameObject, toppings[5].gameObject);
        SpriteRenderer Look(Component c) => c.GetComponent<SpriteRenderer>();
        (unlock.SauceImage, unlock.CheeseImage, unlock.PepproniImage, unlock.CapsicumImage, unlock.OlivesImage, unlock.MushroomsImage) =
            (Look(toppings[0]), Look(toppings[1]), Look(toppings[2]), Look(toppings[3]), Look(toppings[4]), Look(toppings[5]));
        (unlock.RoundPizzaImage, unlock.SquarePizzaImage, unlock.GarlicBreadMachine) = (Look(round), Look(square), Look(machine));
        (unlock.GarlicBreadImage1, unlock.GarlicBreadImage2, unlock.GarlicBreadImage3) = (Look(breads[0]), Look(breads[1]), Look(breads[2]));

        // The oven is filled apart from these scripts, with 3 entries per empty array, to match
        // its three slots.
        Fill(2, new MonoBehaviour[] { selected, round, square, machine, unlock }.Concat(toppings).ToArray());
        Fill(3, oven);
        // ovenCloseImg is an array, which Shut skips, so its entries are hidden here.
        foreach (var shut in oven.ovenCloseImg) shut.SetActive(false);
        Shut(machine);
        // SquarePizza, GarlicParent, Juice2 and Juice3 are not among the kept names, so the square
        // base, the garlic corner and two glasses start hidden.
        Shut(unlock, "knob2", "knob3", "ovenClose2", "ovenClose3", "Juice1");
    }

    /// <summary>
    /// The gameplay both shops share: game manager, HUD and popups, customers and their seats, boosts,
    /// tutorial, the UI click check and the loading screen back to the level map. The shop adds its stations.
    /// </summary>
    static GameManagerScript Gameplay()
    {
        var game = Add<GameManagerScript>();
        var ui = Add<UIControllerScript>();
        var customers = Add<CustomersManager>();
        var boosts = Add<BoostManagerScript>();
        Add<BoostPurchasesScript>();
        var tutorial = Add<TutorialScript>();
        Add<IsClickOverUIElement>();
        // The level's loading screen leads back to the level map.
        ui.loadingScreen = Loading("SelectionScene").gameObject;
        // This gives six customer prefabs, "Customer0" to "Customer5".
        customers.customersPrefs = Enumerable.Range(0, 6).Select(Customer).ToArray();
        customers.customersPoint = new[] { new Vector3(-4, 1), new Vector3(0, 1), new Vector3(4, 1) };
        // There is one flag per seat, and every seat starts free.
        customers.availablePointsForCustomers = new[] { true, true, true };
        customers.canCreateNewCustomer = true;
        var coins = Art(new GameObject("coinsParticles"));
        new GameObject("particles").AddComponent<ParticleSystem>().transform.SetParent(coins.transform, false);
        customers.coinsParticles = Engine.Prefab(coins);
        // The seven null entries keep that length when Fill(3, built.ToArray()) fills them with
        // placeholders.
        tutorial.Texts = new GameObject[7];
        // The UI and boosts are filled first and together, so fields with the same name share one
        // placeholder. This also means the HUD texts already exist when the next line copies them.
        Fill(3, ui, boosts);
        (game.timerText, game.CandyCountShow) = (ui.TopBarTimerText, ui.TopBarCandyText);
        Fill(3, built.ToArray());
        // Each HUD or popup text goes under the object that holds it. Several texts share the
        // complete popup and the fail popup.
        foreach (var (text, holder) in new[] {
            (ui.TopBarCustomersText, ui.TopBarCustomersObject), (ui.TopBarTimerText, ui.TopBarTimerObject), (ui.TopBarCoinsText, ui.TopBarCoinsObject),
            (ui.TopBarServeDishesText, ui.TopBarServeDishesObject), (ui.TopBarLikesCustomersText, ui.TopBarLikesCustomersObject), (ui.TopBarCandyText, ui.TopBarCandy),
            (ui.customerAndTimerTextCompletePop, ui.levelCompletePopup), (ui.coinsEarnedCompletePop, ui.levelCompletePopup),
            (ui.customerandTimerTextFailPop, ui.levelFailedPopup), (ui.TargetTextFailPop, ui.levelFailedPopup), (ui.coinsEarnedFailPop, ui.levelFailedPopup) })
            text.transform.SetParent(holder.transform, false);
        Shut(game, "DustBinCloseObject", "burnProofPlus");
        Shut(ui, "par1", "par2", "par3", "burnProoferLock");
        Shut(boosts);
        Shut(tutorial, "parentMove");
        // Each tutorial text is a placeholder from Fill. Here it gets a sprite and moves under
        // parentObject, hidden.
        foreach (var hint in tutorial.Texts)
        {
            Art(hint).transform.SetParent(tutorial.parentObject.transform, false);
            hint.SetActive(false);
        }
        // The three children are named "burnProofer[0]" to "burnProofer[2]".
        for (int i = 0; i < 3; i++) new GameObject("burnProofer[" + i + "]").transform.SetParent(boosts.burnProofer.transform, false);
        // These popups and icons get a sprite so that the screen printout lists them when they are
        // shown.
        foreach (var shown in new[] { ui.levelCompletePopup, ui.levelFailedPopup, game.DontLoseObject, game.DontBurnObject, game.DontThrowObject, game.TrashImg,
            ui.pausePopup, boosts.OutOfCustomersPopup, boosts.OutOfTimerPopup, boosts.OutOfCandyPopup, boosts.BurnProofPurchasePopup,
            boosts.CustomersInAppPopup, boosts.TimerInAppPopup, boosts.CandyInAppPopup, boosts.BurnSpoonInAppPopup })
            Art(shown);
        return game;
    }

    /// <summary>A customer prefab: walks in from the left to its seat with up to three orders over its head.</summary>
    static GameObject Customer(int look)
    {
        var customer = Art(new GameObject("Customer" + look)).AddComponent<CustomerControll>();
        // Patience is set to 30. yPos 1 matches the y of the three seats.
        customer.customerPatience = 30;
        customer.yPos = 1;
        Fill(3, customer);
        // Fill(3) gave orderItems three placeholders. Each of them, the two patience bars, the
        // face and the blink get a sprite renderer.
        foreach (var part in customer.orderItems.Concat(new[] { customer.patienceBarFG, customer.patienceBarBG, customer.expression, customer.Eyeblink }))
            part.AddComponent<SpriteRenderer>();
        Art(customer.likesIcon);
        // The remaining object fields are hidden, and so are the order items below, until an order
        // shows them.
        Shut(customer, "patienceBarFG", "patienceBarBG", "popup", "Eyeblink");
        foreach (var order in customer.orderItems) order.SetActive(false);
        return Engine.Prefab(customer.gameObject);
    }

    /// <summary>A pizza base prefab of recipe type 1 (round) or 2 (square): its layers out of the oven, and raw, baked and burnt in it.</summary>
    static GameObject PizzaPrefab(string name, int type)
    {
        var pizza = Art(new GameObject(name)).AddComponent<PizzaSelectedScript>();
        // The list holds only the base type, 1 or 2, for the recipe.
        pizza.recipeList = new List<int> { type };
        pizza.prefKeyOven = "PizzaOvenMachine";
        pizza.parentOutOvenPizza = Layers(pizza.gameObject, "parentOutOvenPizza");
        pizza.parentInOvenPizza = new GameObject("parentInOvenPizza");
        pizza.parentInOvenPizza.transform.SetParent(pizza.transform, false);
        pizza.notCookedPizza = Layers(pizza.parentInOvenPizza, "notCookedPizza");
        pizza.cookedPizza = Layers(pizza.parentInOvenPizza, "cookedPizza");
        pizza.burningPizza = Layers(pizza.parentInOvenPizza, "burningPizza");
        // Only notCookedPizza stays active, and it sits inside the hidden in-oven parent, so the
        // pizza starts showing its out-of-oven layers.
        foreach (var off in new[] { pizza.parentInOvenPizza, pizza.cookedPizza, pizza.burningPizza }) off.SetActive(false);
        Fill(1, pizza);
        return Engine.Prefab(pizza.gameObject);
    }

    /// <summary>A stage of the pizza: its base and, by topping number, the layers 1 to 6, hidden until added.</summary>
    static GameObject Layers(GameObject pizza, string name)
    {
        var stage = new GameObject(name);
        stage.transform.SetParent(pizza.transform, false);
        // The children are named after the stage, for example "cookedPizza.Cheese".
        return AddLayers(stage, pizzaLayers);
    }

    /// <summary>Gives the object a child of each layer, named "object.layer" and showing its name, all but the first hidden.</summary>
    static GameObject AddLayers(GameObject parent, string[] layers)
    {
        foreach (var layer in layers)
        {
            var go = Art(new GameObject(parent.name + "." + layer));
            go.transform.SetParent(parent.transform, false);
            // Only the first layer, which is the base or the pasta, starts active.
            go.SetActive(layer == layers[0]);
        }
        return parent;
    }

    /// <summary>A drink glass: fills, then serves recipe 2 on a tap.</summary>
    static JuiceSelectionScript Glass(string name, int i)
    {
        var glass = Station<JuiceSelectionScript>(name);
        glass.JuiceRecipeNum = 2;
        // The juice glass reads the pizza shop's juice machine key.
        glass.prefKeySteakJuiceMachine = "PizzaJuiceMachine";
        glass.transform.localPosition = glass.InitialPosition = new Vector3(-6 + i, -3);
        glass.moveTo = glass.InitialPosition + new Vector3(0, 0.5f);
        Fill(3, glass);
        // FillingParent stays visible. Every other object field starts hidden.
        Shut(glass, "FillingParent");
        glass.GetComponent<SpriteRenderer>().sprite = glass.EmptyGlass;
        return glass;
    }

    /// <summary>A scene object carrying script T that shows a sprite of its name, optionally under a parent.</summary>
    static T Station<T>(string name, GameObject parent = null) where T : MonoBehaviour
    {
        var station = Add<T>(name);
        // With no parent, SetParent(null) leaves the station at the root.
        Art(station.gameObject).transform.SetParent(parent?.transform, false);
        return station;
    }

    /// <summary>Hides the objects in the script's object fields, but the named ones: what the code shows starts hidden.</summary>
    static void Shut(MonoBehaviour script, params string[] kept)
    {
        // GetFields() returns only public fields, and only single GameObject fields are touched.
        // Arrays and private serialized fields stay as they are, and kept names are compared with
        // field names.
        foreach (var f in script.GetType().GetFields())
            if (f.GetValue(script) is GameObject go && !kept.Contains(f.Name)) go.SetActive(false);
    }

    /// <summary>Gives the object a blank sprite named after it.</summary>
    static GameObject Art(GameObject go)
    {
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = go.name };
        return go;
    }
}
