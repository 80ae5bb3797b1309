// Plays Unity's part for the game: builds each scene in code, reads typed commands, runs the frames and prints the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Reads commands until standard input ends, printing the scene once at the start and again after
// every command.
Host.Load("MainMenu");
Host.Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    Host.Run(line);
    Host.Print();
}

/// <summary>
/// Keeps its state in statics beside the stub engine's, so one scene is played at a time and each
/// Load wipes what came before.
/// </summary>
public static class Host
{
    const float FrameTime = 0.1f;
    const float Gravity = 9.81f;
    /// <summary>
    /// Objects with an x of at most 12 either side count as on screen.
    /// </summary>
    const float ViewEdge = 12;

    // The Level scenes as Unity held them: player object, its controller, the potion tag, then the prefabs' scripts of the
    // evil (enemy), flower (obstacle) and animal (pickup) spawners.
    static readonly (string scene, string player, Type controller, string potionTag, Type enemy, Type obstacle, Type pickup)[] Levels =
    {
        ("Level1", "player", typeof(PlayerController), "1potion", typeof(LevelOnePotionScorer), typeof(PotionCollider), typeof(PlayerPowerTrigger)),
        ("Level2", "2player", typeof(LevelThreePlayerController), "2potion", typeof(LevelTwoPotionScorer), typeof(LevelTwoPotionCollider), typeof(LevelTwoPlayerPowerTrigger)),
        ("Level3", "3player", typeof(LevelFourPlayerController), "3potion", typeof(LevelThreePotionScorer), typeof(LevelThreePotionCollider), typeof(LevelThreePlayerPowerTrigger)),
        ("Level4", "4player", typeof(PlayerController2), "4potion", typeof(EnemyMover), typeof(LevelFourPotionCollider), typeof(PowerCollectible)),
    };

    public static string Scene;
    static int frame;
    /// <summary>
    /// Components already sent Start. Instantiate copies are new component objects, so each gets
    /// its own Start.
    /// </summary>
    static readonly HashSet<Component> started = new HashSet<Component>();
    /// <summary>
    /// Objects seen inside the view edge. Only these get OnBecameInvisible, once, when they pass
    /// it.
    /// </summary>
    static readonly HashSet<GameObject> visible = new HashSet<GameObject>();
    /// <summary>
    /// Overlapping collider pairs in scene order. OnTriggerEnter2D fires when an overlap begins and
    /// again only after the pair has parted.
    /// </summary>
    static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

    public static void Load(string scene)
    {
        Scene = scene;
        GameObject.scene.Clear();
        MonoBehaviour.repeating.Clear();
        Application.levelToLoad = null;
        // Because keys are cleared here, a load in the middle of a multi-frame command plays its
        // remaining frames with nothing held.
        Input.held.Clear();
        Input.down.Clear();
        Time.time = frame = 0;
        started.Clear();
        visible.Clear();
        touching.Clear();
        var level = Levels.FirstOrDefault(row => row.scene == scene);
        // For an unlisted name, FirstOrDefault gives a tuple of nulls. MainMenu then gets two
        // buttons, and any other name, such as Instructions or LoseScreen, gets one Back button.
        if (level.scene == null)
        {
            if (scene == "MainMenu")
            {
                Add("Play", 0, typeof(playscript));
                Add("Instructions", 0, typeof(instructionscript));
            }
            else
                Add("Back", 0, typeof(mainmenuscript));
            return;
        }
        // Components go on in order after the Transform the constructor adds, so the controller
        // ends up last.
        GameObject player = Add(level.player, 0, typeof(Rigidbody2D), typeof(Collider2D), level.controller);
        // dynamic binds tScore, tLives, tPower and potion by name at run time, since the
        // controller type differs per level.
        dynamic controller = player.GetComponent(level.controller.Name);
        controller.tScore = (Text)Add("Score", 0, typeof(Text)).GetComponent("Text");
        controller.tLives = (Text)Add("Lives", 0, typeof(Text)).GetComponent("Text");
        controller.tPower = (Text)Add("Power", 0, typeof(Text)).GetComponent("Text");
        // The potion stays a prefab outside the scene. Shots are Instantiate copies, which carry
        // this tag.
        controller.potion = Prefab("Potion", typeof(potionScript));
        controller.potion.tag = level.potionTag;
        ((evilSpawnScript)Spawner("EvilSpawner", typeof(evilSpawnScript))).enemy = Prefab("Enemy", level.enemy);
        ((flowerSpawnScript)Spawner("FlowerSpawner", typeof(flowerSpawnScript))).enemy = Prefab("Flower", level.obstacle);
        ((animalSpawnScript)Spawner("AnimalSpawner", typeof(animalSpawnScript))).animal = Prefab("Animal", level.pickup);
    }

    // A prefab: an object with a body and a collider, kept out of the scene.
    static GameObject Prefab(string name, Type script)
    {
        return Make(name, typeof(Rigidbody2D), typeof(Collider2D), script);
    }

    static GameObject Add(string name, float x, params Type[] types)
    {
        GameObject obj = Make(name, types);
        // Only x is set, so every object added here starts at y 0, on the floor.
        obj.transform.position.x = x;
        GameObject.scene.Add(obj);
        return obj;
    }

    static GameObject Make(string name, params Type[] types)
    {
        var obj = new GameObject(name);
        foreach (Type type in types)
            obj.AddComponent(type);
        return obj;
    }

    static Component Spawner(string name, Type script)
    {
        // Spawners sit at x 10 with bounds 4 wide and 1 high. GameTests expects their copies
        // between x 8 and 12.
        GameObject spawner = Add(name, 10, typeof(Renderer), script);
        ((Renderer)spawner.GetComponent("Renderer")).bounds.size = new Vector3(4, 1, 0);
        return spawner.GetComponent(script.Name);
    }

    // "click NAME", "wait N", or held keys (right, left, up, space) with a frame count.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "click")
        {
            // The words after click are rejoined, so names with spaces work. An unknown name finds
            // null and sends nothing.
            GameObject button = GameObject.Find(string.Join(" ", words.Skip(1)));
            foreach (Component component in button?.components ?? new List<Component>())
                Send(component, "LoadScene");
            // Loading at once lets a click change scene without running a frame.
            LoadAsked();
            return;
        }
        // A numeric last word is the frame count. "right 2" holds right for two frames, "wait 20"
        // holds nothing for twenty, and "up" alone runs one frame.
        int frames = int.TryParse(words[^1], out int count) ? count : 1;
        Input.held.UnionWith(words.Where(word => word != "wait" && !int.TryParse(word, out _)));
        // down equals held only for the first frame and is cleared after each one. GetKeyDown is
        // therefore true once per command, while GetKey stays true throughout.
        Input.down.UnionWith(Input.held);
        for (int i = 0; i < frames; i++)
        {
            Frame();
            Input.down.Clear();
        }
        Input.held.Clear();
    }

    static void Frame()
    {
        // Time is read before the increment, so frames run at 0, 0.1, 0.2 and so on.
        Time.time = frame++ * FrameTime;
        // Snapshots let handlers create or destroy objects without breaking the loops. Objects
        // made during Update get Start on the next frame.
        foreach (GameObject obj in GameObject.scene.ToList())
            foreach (Component component in obj.components.ToList())
                if (started.Add(component))
                    Send(component, "Start");
        // Objects destroyed earlier in this pass are skipped.
        foreach (GameObject obj in GameObject.scene.ToList())
            if (GameObject.scene.Contains(obj))
                foreach (Component component in obj.components)
                    Send(component, "Update");
        // A due call runs at most once per frame, and its due time moves on by its rate. Calls
        // whose object has left the scene stay listed but are skipped.
        foreach (MonoBehaviour.Repeating call in MonoBehaviour.repeating.ToList())
            if (GameObject.scene.Contains(call.target.gameObject) && call.due <= Time.time)
            {
                call.due += call.rate;
                Send(call.target, call.method);
            }
        foreach (GameObject obj in GameObject.scene)
            if (obj.GetComponent("Rigidbody2D") is Rigidbody2D body)
            {
                // Velocity changes before the move, so a body launched at 15 has 14.019 and rises
                // 1.4019 in its first frame.
                body.velocity.y -= Gravity * FrameTime;
                obj.transform.position.x += body.velocity.x * FrameTime;
                obj.transform.position.y += body.velocity.y * FrameTime;
                // A body below the floor is put back at 0 with no vertical speed, which keeps
                // resting objects at y 0 frame after frame.
                if (obj.transform.position.y < 0)
                    obj.transform.position.y = body.velocity.y = 0;
            }
        List<GameObject> bodies = GameObject.scene.Where(obj => obj.GetComponent("Collider2D") != null).ToList();
        for (int i = 0; i < bodies.Count; i++)
            for (int j = i + 1; j < bodies.Count; j++)
            {
                GameObject a = bodies[i], b = bodies[j];
                Vector3 p = a.transform.position, q = b.transform.position;
                // Each object is a unit square: objects at x 0 and 0.9 touch, while objects at 0
                // and 1 do not.
                if (Math.Abs(p.x - q.x) >= 1 || Math.Abs(p.y - q.y) >= 1)
                    touching.Remove((a, b));
                else if (touching.Add((a, b)) && GameObject.scene.Contains(a) && GameObject.scene.Contains(b))
                {
                    // Scene membership is checked once per pair, so b is still told even after a's
                    // handler destroyed it. The pair is recorded even when a side has already
                    // left.
                    foreach (Component component in a.components.ToList())
                        Send(component, "OnTriggerEnter2D", b.GetComponent("Collider2D"));
                    foreach (Component component in b.components.ToList())
                        Send(component, "OnTriggerEnter2D", a.GetComponent("Collider2D"));
                }
            }
        foreach (GameObject obj in GameObject.scene.ToList())
        {
            // Only a change from seen to unseen raises OnBecameInvisible. An object never inside
            // the edge gets nothing.
            if (Math.Abs(obj.transform.position.x) <= ViewEdge)
                visible.Add(obj);
            else if (visible.Remove(obj))
                foreach (Component component in obj.components)
                    Send(component, "OnBecameInvisible");
        }
        // A load asked for during the frame happens after all its steps, so the rest of that frame
        // still plays in the old scene.
        LoadAsked();
    }

    static void LoadAsked()
    {
        if (Application.levelToLoad != null)
            Load(Application.levelToLoad);
    }

    static void Send(Component component, string message, params object[] args)
    {
        // Only public methods are found by name, and a component without one is skipped. The
        // arguments must fit the handler's parameters.
        component.GetType().GetMethod(message)?.Invoke(component, args);
    }

    public static void Print()
    {
        // Text objects print their text and all others their position to one decimal. Prefabs do
        // not appear because they are not in the scene.
        Console.WriteLine("== " + Scene);
        foreach (GameObject obj in GameObject.scene)
            Console.WriteLine(obj.GetComponent("Text") is Text text
                ? $"   {obj.name}: {text.text}"
                : $"   {obj.name} at ({obj.transform.position.x:0.0}, {obj.transform.position.y:0.0})");
    }
}
