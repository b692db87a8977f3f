// The scenes, built in code in their plainest form: a GameObject for each script the scene holds,
// and blank placeholders, named after the field, for each object its inspector fields reference.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    static readonly List<MonoBehaviour> built = new List<MonoBehaviour>();

    public static void Register()
    {
        Engine.RegisterScene("Splash", 0, Splash);
        Engine.RegisterScene("MainMenu", 1, MainMenu);
        Engine.RegisterScene("SelectionScene", 2, Selection);
        Engine.RegisterScene("NewPizzaGP", 3, Pizza);
        Engine.RegisterScene("NewPastaGP", 4, Pasta);
    }

    static void Splash()
    {
        built.Clear();
        Add<SplashManager>();
        Add<SoundController>();
        var xml = Add<LevelTaskReadXml>();
        xml.categoryUnlock = 2;
        xml.levelTiers[0] = 1;
        xml.RecipesCategory1Limit = 2;
        Fill(1, built.ToArray());
    }

    static void MainMenu()
    {
        built.Clear();
        var menu = Add<SMS_MainmenuManager>();
        var loading = Loading("SelectionScene");
        menu.loadingScreen = loading.gameObject;
        var settings = Add<SettingButtonsScript>();
        settings.SettingPanel = Placeholder(settings, "SettingPanel", false);
        Fill(1, built.ToArray());
    }

    /// <summary>The loading screen: hidden until a button shows it; its bar fills, then it loads the scene.</summary>
    static LoadingScript Loading(string sceneName, bool isSelectionScene = false)
    {
        var loading = Add<LoadingScript>("loadingScreen", false);
        loading.startFill = 0;
        loading.endFill = 1;
        loading.addShowOnLoading = true;
        loading.sceneName = sceneName;
        loading.isSelectionScene = isSelectionScene;
        return loading;
    }

    /// <summary>A scene object carrying script T, named after it.</summary>
    static T Add<T>(string name = null, bool active = true) where T : MonoBehaviour
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.SetActive(active);
        var script = go.AddComponent<T>();
        built.Add(script);
        return script;
    }

    static GameObject Placeholder(MonoBehaviour owner, string name, bool active)
    {
        var go = new GameObject(name);
        go.transform.SetParent(owner.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Fills the empty inspector fields of these scripts: each script field with the scene's script of
    /// that type, each object, component or sprite with a blank placeholder named after the field
    /// (shared by the scripts of one call), each empty array with n of them.
    /// </summary>
    static void Fill(int n, params MonoBehaviour[] scripts)
    {
        var shared = new Dictionary<string, Object>();
        foreach (var script in scripts)
            for (var t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    var type = f.FieldType;
                    var value = f.GetValue(script);
                    if (type.IsArray)
                    {
                        var element = type.GetElementType();
                        var array = (Array)value;
                        if (array == null || array.Length == 0)
                        {
                            if (!Placeable(element) && !element.IsValueType) continue;
                            f.SetValue(script, array = Array.CreateInstance(element, n));
                        }
                        for (int i = 0; i < array.Length; i++)
                            if (Placeable(element) && array.GetValue(i) as Object == null)
                                array.SetValue(Make(script, f.Name + "[" + i + "]", element, shared), i);
                    }
                    else if (value == null && type.IsGenericType && typeof(IList).IsAssignableFrom(type))
                        f.SetValue(script, Activator.CreateInstance(type));
                    else if (Placeable(type) && value as Object == null)
                        f.SetValue(script, Make(script, f.Name, type, shared));
                }
    }

    static bool Placeable(Type t) => t == typeof(GameObject) || t == typeof(Sprite) || typeof(Component).IsAssignableFrom(t);

    static Object Make(MonoBehaviour owner, string name, Type type, Dictionary<string, Object> shared)
    {
        if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly == typeof(GameManagerScript).Assembly)
            return built.FirstOrDefault(type.IsInstanceOfType);
        if (!shared.TryGetValue(name, out var made))
            shared[name] = made = type == typeof(Sprite) ? new Sprite { name = name } : (Object)Placeholder(owner, name, true);
        if (!(made is GameObject go) || type == typeof(GameObject)) return made;
        if (type == typeof(Transform)) return go.transform;
        if (type == typeof(Renderer)) type = typeof(SpriteRenderer);
        return go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? go.AddComponent(type);
    }
}
