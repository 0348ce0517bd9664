/*
 * Builds each scene's objects in code when the engine loads it. Build starts a fresh name table,
 * creates the scripts and props of the scene, with the GamePlay layout chosen by the starting
 * menu, then hides the listed objects and turns off every AudioSource. Script adds a script and
 * fills its public object and array fields by reflection through Wire. Wire maps field names
 * through aliases and creates objects, components, clips and materials on demand, so fields naming
 * the same object share it. Materials last for the run, objects for one scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Makes the scenes in code, as the engine would load them from scene files: the scripts on
/// their objects and every public field of theirs wired to the scene object of its name.
/// Objects are blank: no meshes, no art.
/// </summary>
public static class Scenes
{
    /// <summary>The menu that the run started from; GamePlay holds its game's scripts.</summary>
    public static string menu;
    /// <summary>Assets, not scene objects: a colour set on one stays for the run.</summary>
    public static Dictionary<string, Material> materials = new Dictionary<string, Material>();
    /// <summary>
    /// Maps names to objects for the scene being built. Obj reuses entries, so every field and call
    /// naming one object gets the same object.
    /// </summary>
    static Dictionary<string, GameObject> made;

    /// <summary>
    /// Sets the length of each array wired by field name, so a levelbtn field gets levelbtn0 to
    /// levelbtn11. An array field with no entry here or in clips throws KeyNotFoundException.
    /// </summary>
    static Dictionary<string, int> sizes = new Dictionary<string, int>
    {
        ["levelbtn"] = 12, ["lockbtn"] = 12, ["levels"] = 12, ["images"] = 17, ["LevelArray"] = 17,
        ["Cars"] = 6, ["CarMaterialcolor"] = 6, ["HitImages"] = 2,
    };

    static Dictionary<string, string[]> clips = new Dictionary<string, string[]>
    {
        ["soundclips"] = new[] { "complete", "hit", "crash", "person" },
        ["GamePlaySpeek"] = new[] { "hurry", "timesup" },
    };

    /// <summary>Fields that name one scene object differently ("Script.field" or "field").</summary>
    static Dictionary<string, string> aliases = new Dictionary<string, string>
    {
        ["crane_control.hand"] = "crane_hand", ["Rcc_camera"] = "rcc_camera", ["Player"] = "Truck",
        ["bar1"] = "crane_slider1", ["bar2"] = "crane_slider2", ["bar3"] = "crane_slider3", ["bar4"] = "crane_slider4",
        ["LevelCompleted"] = "LevelComplete", ["LevelFailed"] = "levelfailedPanel", ["staytime"] = "stayTimer",
        ["timertext"] = "timerText",
    };

    /// <summary>What the scripts only show or show first; an array's name hides all its objects.</summary>
    static HashSet<string> hidden = new HashSet<string>((
        "levelpanel loadingpanel loading levelfail levelpause instructionpanel lvlcomplete lvlfail OnCompleteimg " +
        "OnFailimg levelfailedPanel LevelComplete PauseMenuPanel LoadingPenel levels LevelArray Cars Truck roller " +
        "water_tanker road_painter crane cube rock_bndl water_cube water_pipe waterspary paint camera CrashCamera " +
        "hand ston1 ston2 ston3 ston4 ston5 stone6 stone7 stone8 stone9 stone10 crane_slider1 crane_slider2 " +
        "crane_slider3 crane_slider4 trolly_slider soundoff tlte acceration StayText").Split(' '));

    public static void Build(string scene)
    {
        // Engine.Load has already replaced the object list, so the objects made from here on land
        // in the new scene.
        made = new Dictionary<string, GameObject>();
        if (scene == "MainMenu")
        {
            Script<PlayScreen>("PlayScreen");
            Script<LevelUnlock>("LevelUnlock");
            // If wiring already put a Button on a levelbtn object, Give returns that same Button,
            // so the script and this loop share it.
            for (int i = 0; i < sizes["levelbtn"]; i++)
                Give<Button>("levelbtn" + i).interactable = false;
        }
        else if (scene == "Garage")
        {
            Obj("Main Camera").transform.position = new Vector3(0, 1, -10);
            Obj("currentPos").transform.position = new Vector3(0, 1, -10);
            Obj("LevelPostion").transform.position = new Vector3(10, 1, -10);
            Obj("LevelPostion").transform.rotation = Quaternion.Euler(0, 90, 0);
            Script<MainMenuButtonHandler>("Main Camera");
            Script<MeneLevelHandler>("MeneLevelHandler");
        }
        else if (scene == "GamePlay" && menu == "MainMenu")
            RoadConstruction();
        else if (scene == "GamePlay")
            Parking();
        // Hiding waits until every object exists, including those Wire made and the array elements
        // it added to hidden. Sources are turned off so that a script turning one on later makes
        // the AudioSource print its clip.
        foreach (GameObject go in made.Values)
        {
            if (hidden.Contains(go.name))
                go.SetActive(false);
            foreach (AudioSource source in go.components.OfType<AudioSource>())
                source.enabled = false;
        }
    }

    static void RoadConstruction()
    {
        Script<PlayUI>("PlayUI");
        // Each of the four vehicles is tagged Player, which Game.Meet uses, and gets a Rigidbody
        // and a Collider. Level1, Level5 and Level9 all sit on Truck.
        foreach (string vehicle in new[] { "Truck", "roller", "water_tanker", "road_painter" })
        {
            Vehicle(vehicle);
            Script<LevelComplete_fail>(vehicle);
        }
        Script<Level1>("Truck");
        Script<Level5>("Truck");
        Script<Level9>("Truck");
        Script<crane_control>("crane");
        Script<Roller_script>("roller");
        Give<Animator>("gate");
        Trigger("gate", "Untagged");
        Script<Gate_open>("gate");
        Give<Animator>("camera");
        Give<Animator>("left_painter");
        Give<Animator>("right_painter");
        // stop1 to stop10 are tagged with their own names, while the three gravel triggers share
        // the tag stone.
        for (int i = 1; i <= 10; i++)
            Trigger("stop" + i, "stop" + i);
        foreach (string name in new[] { "point", "win", "instruction" })
            Trigger(name, name);
        for (int i = 1; i <= 3; i++)
            Trigger("gravel" + i, "stone");
    }

    static void Parking()
    {
        Give<AudioSource>("LevelHandler");
        Script<LevelHandler>("LevelHandler");
        Give<AudioSource>("instruction").clip = new AudioClip { name = "instruction", length = 5 };
        Script<GameHandler>("GameHandler");
        Obj("instruction").SetActive(false);
        for (int i = 0; i < sizes["Cars"]; i++)
        {
            Vehicle("Cars" + i);
            Give<AudioSource>("Cars" + i);
            Script<CarCollider>("Cars" + i);
        }
        Trigger("destination", "DestinationTag").transform.position = new Vector3(30, 0, 30);
        Trigger("parking", "LevelCompletedTag");
        Trigger("obstacle", "ColliderTag");
        Trigger("person", "PersonHit");
    }

    static GameObject Obj(string name)
    {
        GameObject go;
        // A new GameObject adds itself to Engine.objects, so creating it here also puts it in the
        // scene.
        if (!made.TryGetValue(name, out go))
            made[name] = go = new GameObject(name);
        return go;
    }

    static T Give<T>(string name) where T : Component, new()
    {
        // Reuses the first component of type T, subclasses included, and adds one only when none
        // is present.
        return Obj(name).GetComponent<T>() ?? Obj(name).AddComponent<T>();
    }

    static void Vehicle(string name)
    {
        Obj(name).tag = "Player";
        Give<Rigidbody>(name);
        Give<Collider>(name);
    }

    static GameObject Trigger(string name, string tag)
    {
        Obj(name).tag = tag;
        Give<Collider>(name);
        return Obj(name);
    }

    static void Script<T>(string objectName) where T : MonoBehaviour, new()
    {
        // Always adds a new script, even when one of that type is already on the object.
        T script = Obj(objectName).AddComponent<T>();
        // Only public instance fields declared on T itself are wired, and only those that hold
        // engine objects or arrays. Inherited fields and plain values keep their defaults.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            if (typeof(Object).IsAssignableFrom(field.FieldType) || field.FieldType.IsArray)
            {
                string name;
                // The Script.field alias wins over the plain field alias, so crane_control.hand
                // wires crane_hand, while a Player field in any script wires Truck.
                if (!aliases.TryGetValue(typeof(T).Name + "." + field.Name, out name)
                    && !aliases.TryGetValue(field.Name, out name))
                    name = field.Name;
                field.SetValue(script, Wire(field.FieldType, name));
            }
    }

    static object Wire(Type type, string name)
    {
        if (type.IsArray)
        {
            string[] names;
            if (!clips.TryGetValue(name, out names))
                names = Enumerable.Range(0, sizes[name]).Select(i => name + i).ToArray();
            Array array = Array.CreateInstance(type.GetElementType(), names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                array.SetValue(Wire(type.GetElementType(), names[i]), i);
                // Elements of a hidden array join hidden by name, so Build hides them too. The set
                // is static and keeps them for later builds.
                if (hidden.Contains(name))
                    hidden.Add(names[i]);
            }
            return array;
        }
        if (type == typeof(AudioClip))
            return new AudioClip { name = name, length = 2 };
        if (type == typeof(Material))
        {
            // A material is made once per name and shared by every scene that wires it.
            if (!materials.ContainsKey(name))
                materials[name] = new Material { name = name };
            return materials[name];
        }
        GameObject go = Obj(name);
        if (type == typeof(GameObject))
            return go;
        // A component field finds the first component of its type on the named object or adds one.
        // A Transform field finds the one the constructor added.
        return go.components.FirstOrDefault(type.IsInstanceOfType) ?? go.AddComponent(type);
    }
}
