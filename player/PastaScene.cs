// The pasta shop's scene, "NewPastaGP" (category 2, levels 11-20).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the pasta shop on top of the shared gameplay. It adds a six-slot plate manager, a
    /// pasta station, a white and a red sauce station (each with its own three-slot stove and pot
    /// prefab), three topping stations, three cola glasses, and the unlock script wired to those
    /// stations. Every station is made with Add, so it is in `built` before Fill(2, ...) runs, and
    /// Fill can point script fields at it. Shut then decides what starts visible. plateLayers is
    /// read by index: 0 is the pasta, 1 and 2 are the sauces, and 3 to 5 are the toppings.
    /// </summary>
    static readonly string[] plateLayers = { "Pasta", "WhiteSauce", "RedSauce", "Herbal", "Olives", "Tomato" };

    static void Pasta()
    {
        built.Clear();
        Gameplay();
        var plates = Add<PastaManagerScript>();
        // Integer division puts i = 0 to 2 on the row y = -1 and i = 3 to 5 on y = -2, with x at
        // -2, -0.5 and 1. For example, i = 4 gives (-0.5, -2).
        plates.points = Enumerable.Range(0, 6).Select(i => new Vector3(i % 3 * 1.5f - 2, -1 - i / 3)).ToArray();
        plates.PastaSlotBool = new bool[6];
        plates.PastaPrefs = PastaPlate();
        var pasta = Station<PastaSelectionScript>("Pasta");
        pasta.prefKey = "PastaPlates";
        // Select's indexed overload passes 0 for white and 1 for red into Sauce. That index sets
        // each pot's item_num and the height of its stove.
        var sauces = new[] { "WhiteSauce", "RedSauce" }.Select(Sauce).ToArray();
        // Skip(3) leaves Herbal, Olives and Tomato. The lambda ignores the index.
        var toppings = plateLayers.Skip(3).Select((name, i) => Station<PastaGPToppings>(name)).ToArray();
        for (int i = 0; i < 3; i++) toppings[i].toppingNum = i + 1;
        var glasses = Enumerable.Range(1, 3).Select(Cola).ToArray();

        var unlock = Add<PastaGPItemsUnlock>();
        (unlock.Juice1, unlock.Juice2, unlock.Juice3) = (glasses[0].gameObject, glasses[1].gameObject, glasses[2].gameObject);
        (unlock.RedSauce, unlock.OlivesTopping, unlock.TomatoTopping) = (sauces[1].gameObject, toppings[1].gameObject, toppings[2].gameObject);
        SpriteRenderer Look(Component c) => c.GetComponent<SpriteRenderer>();
        (unlock.HerbalImage, unlock.OlivesImage, unlock.TomatoImage) = (Look(toppings[0]), Look(toppings[1]), Look(toppings[2]));
        (unlock.WhiteSauceImage, unlock.RedSauceImage, unlock.PastaImage) = (Look(sauces[0]), Look(sauces[1]), Look(pasta));
        (unlock.RedSauceStoves, unlock.WhiteSauceBurnProofPots, unlock.RedSauceBurnProofPots) = (new GameObject[3], new GameObject[3], new GameObject[3]);
        // One Fill call gives same-named fields of these scripts one shared placeholder. The
        // sauces and glasses were already filled inside Sauce and Cola.
        Fill(2, new MonoBehaviour[] { plates, pasta, unlock }.Concat(toppings).ToArray());
        // Every other object field of the unlock script is hidden. That includes RedSauce,
        // OlivesTopping, TomatoTopping, Juice2 and Juice3, so those stations start hidden.
        Shut(unlock, "WhiteSaucePot2", "WhiteSaucePot3", "RedSaucePot2", "RedSaucePot3", "Juice1");
        // Shut looks only at single GameObject fields, so the array entries are hidden here
        // instead.
        foreach (var off in unlock.RedSauceStoves.Concat(unlock.WhiteSauceBurnProofPots).Concat(unlock.RedSauceBurnProofPots)) off.SetActive(false);
    }

    /// <summary>A sauce source and its stove of three slots; its pots are sauce 1 (white) or 2 (red), as the plate's children count them.</summary>
    static CookingItemPastaSelection Sauce(string name, int i)
    {
        var source = Station<CookingItemPastaSelection>(name);
        // The key is "WhiteSauceStoves" or "RedSauceStoves", the same keys the level map's pasta
        // upgrades use.
        source.prefKey = name + "Stoves";
        source._pastaItemManager = Add<ItemManagerPastaScript>(name + "Stove");
        // x runs 2, 3.5, 5. y is 1 for white (i = 0) and -1 for red (i = 1), so each sauce's stove
        // sits on its own row.
        source._pastaItemManager.points = Enumerable.Range(0, 3).Select(x => new Vector3(2 + x * 1.5f, 1 - i * 2)).ToArray();
        source._pastaItemManager.itemSlotBool = new bool[3];
        var pot = Art(new GameObject(name + "Pot")).AddComponent<ItemCookedPastaScript>();
        (pot.item_num, pot.prefKeyStoves) = (i + 1, source.prefKey);
        // FillingParent and fill_Image are set before Fill, so Fill leaves them alone and the fill
        // image stays a child of its parent.
        pot.FillingParent = new GameObject("FillingParent").AddComponent<Image>();
        pot.FillingParent.transform.SetParent(pot.transform, false);
        pot.fill_Image = new GameObject("fill_Image").AddComponent<Image>();
        pot.fill_Image.transform.SetParent(pot.FillingParent.transform, false);
        Fill(1, pot);
        // Fill's placeholders start active, so the particles are turned off before the pot becomes
        // the stove's prefab.
        pot.cookingParticles.SetActive(false);
        pot.burningParticles.SetActive(false);
        source._pastaItemManager.ItemPref = Engine.Prefab(pot.gameObject);
        // ItemPref is already set, so this Fill does not replace it with a placeholder.
        Fill(1, source._pastaItemManager);
        return source;
    }

    /// <summary>A plate prefab: the pasta, then by sauce number (1, 2) and topping number (3 to 5) its layers, hidden until added.</summary>
    static GameObject PastaPlate()
    {
        var plate = Art(new GameObject("PastaPlate")).AddComponent<ReadyPastaScript>();
        (plate.prefKeyPasta, plate.prefKeyWhiteSauce, plate.prefKeyRedSauce) = ("PastaPref", "WhiteSauce", "RedSauce");
        AddLayers(plate.gameObject, plateLayers);
        // Array fields of the plate that are empty get three placeholders each.
        Fill(3, plate);
        return Engine.Prefab(plate.gameObject);
    }

    /// <summary>A cola glass: fills on the machine, then waits on the tray to serve recipe 2 on a tap.</summary>
    static PastaJuicesGpScript Cola(int i)
    {
        var glass = Station<PastaJuicesGpScript>("Juice" + i);
        glass.JuiceRecipeNum = 2;
        // For i = 1 to 3, the glass sits at x = -6, -5, -4 on y = -3, and its tray spot is half a
        // unit above that.
        glass.transform.localPosition = glass.JuiceOnMachine = new Vector3(-7 + i, -3);
        glass.JuiceOnTrayPos = glass.JuiceOnMachine + new Vector3(0, 0.5f);
        Art(new GameObject(glass.name + ".Cola")).transform.SetParent(glass.transform, false);
        // Child 0 is the cola object from the line before. Station and Art add no children, and
        // Fill only adds its placeholders after this point.
        glass.transform.GetChild(0).gameObject.SetActive(false);
        Fill(3, glass);
        Shut(glass);
        // EmptyGlass holds the blank sprite Fill made for it, so the screen lists the glass as
        // "EmptyGlass".
        glass.GetComponent<SpriteRenderer>().sprite = glass.EmptyGlass;
        return glass;
    }
}
