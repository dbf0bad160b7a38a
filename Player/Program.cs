// The host that does Unity's part for the game: builds the start scene (the root UIRoot carrying Main and
// the music player, with the children Main.Awake looks up), fills the scene table, and runs the engine
// loop with typed commands.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    // scenes and prefabs are engine data: each object is a blank placeholder with its name
    static GameObject blank(string name, Transform parent)
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(name), parent);
        go.name = name;
        return go;
    }

    static void Main()
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        StartScene();
        EngineLoop.Run(Console.In);
    }

    /// <summary>Fills the scene table and builds the start scene.</summary>
    public static void StartScene()
    {
        SceneManager.scenes["City"] = () => blank("City", null).AddComponent<CityModule>();
        SceneManager.scenes["Map"] = () => blank("Map", null).AddComponent<Map>();
        SceneManager.scenes["Battle"] = BattleScene;
        SceneManager.scenes["Main"] = MainScene;
        MainScene();
    }

    // the battle scene: its layers are set on Battle by the scene
    static void BattleScene()
    {
        Battle battle = blank("Battle", null).AddComponent<Battle>();
        Transform t = battle.transform;
        battle.eventLayer = t.Find("eventLayer").GetComponent<UIPanel>();
        battle.mainLayer = t.Find("mainLayer").GetComponent<UIPanel>();
        battle.bgLayer = t.Find("mainLayer/bgLayer").GetComponent<UIPanel>();
        battle.rigLayer = t.Find("mainLayer/rigLayer").GetComponent<UIPanel>();
        battle.effectLayer = t.Find("mainLayer/effectLayer").GetComponent<UIPanel>();
    }

    // the start scene: its root carries Main, which wakes up in it; the root holds only the objects the
    // scene gives it, as the game tests for windows under it by name
    static void MainScene()
    {
        GameObject root = new GameObject("UIRoot");
        root.AddComponent<UIRoot>();
        root.AddComponent<AudioSource>();
        root.AddComponent<IncClass>();
        root.AddComponent<SoundAction>();
        blank("movieLayer", root.transform);
        blank("webView", root.transform);
        blank("UIMainCamera", root.transform).AddComponent<UICamera>().gameObject.AddComponent<Camera>();
        blank("PolygonUICamera", root.transform).AddComponent<UICamera>();
        blank("SkyBoxCamera", root.transform).AddComponent<Camera>().gameObject.AddComponent<Skybox>().material = new Material(Shader.Find("Skybox"));
        root.AddComponent<Main>();
    }
}
