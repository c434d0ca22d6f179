/*
 * What the scene file would hold, built in code; the values set here are the Inspector's. Art is
 * left out: objects carry only the renderer flags, particles and clips that the scripts use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene in its constructor; the fields hand Program the objects it drives and
/// reads.
/// </summary>
public class Scene
{
    public const float Step = 0.02f;
    public readonly GameObject papa, crater, bombPrefab, segment;
    public readonly Controller car;
    public readonly Game game;
    public readonly GlobalGame globalGame;
    public readonly UI ui;
    public readonly zadan missions;
    public readonly Button cinema;
    public readonly Text missionText;

    public Scene()
    {
        // The first scene has no Canvas1: there appodlads initialises the ads.
        Host.Clear();
        // Its Awake and Start run in this one frame. Clear then drops every object, but it does
        // not reset static state held outside them, such as the Appodeal stub's fields.
        new GameObject("Ads").AddComponent<appodlads>();
        Host.Frame(Step);
        Host.Clear();

        var roots = new List<GameObject>();
        // Roots start inactive, so AddComponent wakes no script on them. They are listed here and
        // switched on together at the end, once every field is set.
        GameObject Root(string name, float x, float y, float z)
        {
            GameObject g = Make(name, null, x, y, z);
            g.SetActive(false);
            roots.Add(g);
            return g;
        }

        // x -11 and y -5.6 are the car's lane and the road height that Thing also uses.
        papa = Root("papa", -11f, -5.6f, 0f);
        car = papa.AddComponent<Controller>();
        car.Move = true;
        car.InputZ = 1;
        car.HP = car.maxHP = 200f;
        car.maxspeedZ = 150f;
        car.maxspeedX = 30f;
        car.Az = 1f;
        car.wheight = 2f;
        car.bl = Particles("black smoke", papa);
        car.gr = Particles("grey smoke", papa);
        Rigidbody body = papa.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.drag = 2f;
        Box(papa, 4f, 2f, 6f, false);
        AudioSource engine = papa.AddComponent<AudioSource>();
        engine.clip = Clip("engine", 2f);
        engine.loop = true;

        // The crater waits well below the road, at y -50; bombs hold it as voronka.
        crater = Root("voronka", 0f, -50f, 0f);
        crater.AddComponent<Voronka>();

        bombPrefab = Prefab("Bomb");
        // The prefab and its child stay inactive, so this bomb script never wakes. Instantiate
        // remaps references inside the cloned tree, so in a clone mainObject points at that
        // clone's root, while voronka still points at the one crater.
        GameObject shell = Make("bomb", bombPrefab, 0f, 0f, 0f);
        bomb falling = shell.AddComponent<bomb>();
        shell.AddComponent<MeshRenderer>();
        Box(shell, 4f, 4f, 4f, true);
        falling.particle = Particles("blast", shell);
        falling.main = true;
        falling.mainObject = bombPrefab;
        falling.voronka = crater;

        var zombies = new GameObject[6];
        for (int i = 0; i < zombies.Length; i++)
        {
            zombies[i] = Prefab("Zombie");
            Zombie zombie = zombies[i].AddComponent<Zombie>();
            Box(zombies[i], 2f, 4f, 2f, true);
            for (int j = 0; j < 5; j++)
            {
                // Parts stack at y 0, 0.8, 1.6, 2.4 and 3.2, each kinematic and with its collider
                // off.
                zombie.ragdollParts[j] = Make("part" + j, zombies[i], 0f, j * 0.8f, 0f);
                zombie.ragdollParts[j].AddComponent<Rigidbody>().isKinematic = true;
                Box(zombie.ragdollParts[j], 0.5f, 0.8f, 0.5f, false).enabled = false;
            }
            zombie.blood = Particles("blood", zombies[i]);
        }

        // Four road segments hold every kind of road object, on the car's lane (x -11) and on the
        // next one to the right (x -1); a tunnel spans the road's three lanes.
        segment = Segment("Ground A");
        Thing<ZombieSpawner>(segment, -11f, 60f, 0f);
        Destructible(segment, "barrel", -11f, 100f);
        Pickup(segment, -11f, 150f);
        Destructible(segment, "bash", -11f, 200f);
        Destructible(segment, "plant", -11f, 250f);
        // The oil slick's trigger is 10 long, longer than the 3 of the destructibles and pickups.
        Thing<OilSlick>(segment, -11f, 300f, 10f);
        Destructible(segment, "barrel", -11f, 330f);
        Thing<ZombieSpawner>(segment, -1f, 350f, 0f);
        Pickup(segment, -1f, 400f);
        // Length 0 gives the culling object no collider, only a renderer.
        Thing<culling>(segment, -11f, 450f, 0f).gameObject.AddComponent<MeshRenderer>();

        GameObject bonusSegment = Segment("Ground B");
        Bonus(bonusSegment, -11f, 60f);
        Thing<ZombieSpawner>(bonusSegment, -11f, 120f, 0f);
        Destructible(bonusSegment, "mine", -11f, 180f);
        Destructible(bonusSegment, "barrel", -11f, 230f);
        // The area's trigger is 150 long and is widened to 200 in x, far past the lanes at -11 and
        // -1.
        Thing<Area>(bonusSegment, -11f, 280f, 150f).GetComponent<BoxCollider>().size.x = 200f;
        GameObject rock = Thing<FallingObject>(bonusSegment, -11f, 320f, 0f).gameObject;
        // The rock starts 40 above road height, at y 34.4, on a body without gravity.
        rock.transform.position += new Vector3(0f, 40f, 0f);
        rock.AddComponent<Rigidbody>().useGravity = false;
        Pickup(bonusSegment, -11f, 400f);
        Destructible(bonusSegment, "barrel", -11f, 450f);

        GameObject tunnelSegment = Segment("Ground C");
        Thing<ZombieSpawner>(tunnelSegment, -1f, 100f, 0f);
        // x -6 lies midway between the lanes at -11 and -1.
        Thing<tonnel>(tunnelSegment, -6f, 300f, 60f).GetComponent<BoxCollider>().size.x = 180f;

        GameObject trumpSegment = Segment("Ground T");
        Thing<traumplin>(trumpSegment, -11f, 100f, 20f);
        Pickup(trumpSegment, -11f, 200f);

        // The camera sits 118 behind the start and 20 up.
        GameObject camera = Root("Main Camera", 0f, 20f, -118f);
        game = camera.AddComponent<Game>();
        game.bombs = bombPrefab;
        game.Ground = new GameObject[18];
        // Indices 5, 11 and 17 get the tunnel, the other even ones A and the other odd ones B, so
        // the order is A B A B A C, three times over.
        for (int i = 0; i < game.Ground.Length; i++) game.Ground[i] = i % 6 == 5 ? tunnelSegment : i % 2 == 0 ? segment : bonusSegment;
        game.GroundTrump = new GameObject[9];
        // All nine entries are the one trump segment.
        for (int i = 0; i < game.GroundTrump.Length; i++) game.GroundTrump[i] = trumpSegment;
        game.Zombies = zombies;

        GameObject canvas = Root("Canvas1", 0f, 0f, 0f);
        // The name matters: UI.Update finds GlobalGame1 by name, and Find returns only an active
        // object.
        GameObject global = Root("GlobalGame1", 0f, 0f, 0f);
        globalGame = global.AddComponent<GlobalGame>();
        globalGame.A = global.AddComponent<AudioSource>();
        globalGame.A.clip = Clip("music", 60f);
        globalGame.A.loop = true;
        globalGame.can = canvas;
        globalGame.cam = true;
        Sound sound = global.AddComponent<Sound>();
        // Disabled, so Host runs neither its Start nor its Update.
        sound.enabled = false;
        sound.car = engine;
        sound.snd = true;

        ui = canvas.AddComponent<UI>();
        // Each clip's length in seconds sets how long PlayAudioAtPoint keeps its one-shot object.
        ui.hit = Clip("hit", 0.5f);
        ui.bom = Clip("bom", 1f);
        ui.bonus = Clip("bonus", 0.5f);
        ui.blood = Clip("blood", 0.5f);
        ui.svist = Clip("svist", 1f);
        ui.alert = Clip("alert", 1f);
        ui.hp = Clip("hp", 0.5f);
        ui.money = Clip("money", 0.5f);
        // A second appodlads, this one on the canvas, answers the cinema button.
        appodlads ads = canvas.AddComponent<appodlads>();
        ui.CinemaIm = Make("CinemaIm", canvas, 0f, 0f, 0f);
        cinema = ui.CinemaIm.AddComponent<Button>();
        cinema.onClick.AddListener(ads.Video);
        ui.rat = Make("rat", canvas, 0f, 0f, 0f);
        // Hidden at start; Program prints "rate shown" once it is active.
        ui.rat.SetActive(false);
        ui.x2 = Make("x2", canvas, 0f, 0f, 0f).AddComponent<Image>();
        // Alpha 0 is what Program reports as x2 off.
        ui.x2.canvasRenderer.SetAlpha(0f);
        ui.ImScore = Make("ImScore", canvas, 0f, 0f, 0f).AddComponent<Text>();
        ui.ImBest = Make("ImBest", canvas, 0f, 0f, 0f).AddComponent<Text>();
        missions = canvas.AddComponent<zadan>();
        missions.ui = ui;
        missions.globalGame = globalGame;
        // One Text serves both as the mission line and as the field Program prints.
        missions.missionText = missionText = Make("mission", canvas, 0f, 0f, 0f).AddComponent<Text>();
        missions.slideSpeed = 4f;
        missions.displayTimer = 2f;

        Root("oil1", 0f, 0f, 0f).AddComponent<ParticleSystem>();
        Root("oillf", 0f, 0f, 0f).AddComponent<ParticleSystem>();
        Root("oilrt", 0f, 0f, 0f).AddComponent<ParticleSystem>();
        // The storm starts 270 behind the start on the car's lane, with a trigger 1000 wide.
        GameObject storm = Root("SandStorm", -11f, -5f, -270f);
        storm.AddComponent<SandStorm>();
        Box(storm, 1000f, 100f, 20f, true);
        // This first ground piece is a root and goes active with the rest, unlike the segment
        // templates.
        Root("Ground 0", 0f, 0f, 0f).AddComponent<Ground>().frst = true;

        // Each root is activated in list order, which wakes its scripts, so Awake runs in the
        // order the roots were made: papa first, Ground 0 last.
        foreach (GameObject root in roots) root.SetActive(true);
    }

    public void Run(int frames)
    {
        // Each frame advances by Step times timeScale, so a paused game still runs frames but its
        // scripts see a deltaTime of 0.
        for (int i = 0; i < frames; i++) Host.Frame(Step);
    }

    /// <summary>
    /// Positions are in world space. The parent is set first, and a new object has no children for
    /// the position setter to move.
    /// </summary>
    public static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Templates stay inactive here; only clones made from them wake.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject g = Make(name, null, 0f, 0f, 0f);
        g.SetActive(false);
        return g;
    }

    static BoxCollider Box(GameObject g, float x, float y, float z, bool trigger)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// The particle object is a child placed at its parent's position.
    /// </summary>
    static GameObject Particles(string name, GameObject parent)
    {
        GameObject g = Make(name, parent, parent.transform.position.x, parent.transform.position.y, parent.transform.position.z);
        g.AddComponent<ParticleSystem>();
        return g;
    }

    /// <summary>
    /// At 44100 samples a second the length comes back as the seconds given: 0.5 gives 22050
    /// samples and a length of 0.5.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    static GameObject Segment(string name)
    {
        // A segment is an inactive template with a Ground script; Thing hangs road objects under
        // it.
        GameObject g = Prefab(name);
        g.AddComponent<Ground>();
        return g;
    }

    // A road object at the car's height, z along its segment, with a trigger of that length.
    public static T Thing<T>(GameObject segment, float x, float z, float length) where T : MonoBehaviour, new()
    {
        GameObject g = Make(typeof(T).Name, segment, x, -5.6f, z);
        // Length 0 adds no collider, so GetComponent<BoxCollider> on such an object gives null.
        // Any trigger made here is 6 wide and 3 high.
        if (length > 0f) Box(g, 6f, 3f, length, true);
        return g.AddComponent<T>();
    }

    // A barrel, bash, plant or mine, by its name.
    public static DestroedObj Destructible(GameObject segment, string name, float x, float z)
    {
        // Exactly one flag is true for each of the four known names; any other name sets none.
        DestroedObj obj = Thing<DestroedObj>(segment, x, z, 3f);
        obj.gameObject.name = name;
        obj.Barrel = name == "barrel";
        obj.Bash = name == "bash";
        obj.Plant = name == "plant";
        obj.Mine = name == "mine";
        obj.gameObject.AddComponent<MeshRenderer>();
        obj.particle = Particles("particles", obj.gameObject);
        return obj;
    }

    public static DoubleBonus Bonus(GameObject segment, float x, float z)
    {
        DoubleBonus bonus = Thing<DoubleBonus>(segment, x, z, 3f);
        // The x2 child sits at the bonus's own position.
        bonus.col = Make("x2", bonus.gameObject, x, -5.6f, z);
        return bonus;
    }

    public static money Pickup(GameObject segment, float x, float z)
    {
        money pickup = Thing<money>(segment, x, z, 3f);
        // The heart and coin children share the pickup's position.
        pickup.hart = Make("hart", pickup.gameObject, x, -5.6f, z);
        pickup.coinObject = Make("coin", pickup.gameObject, x, -5.6f, z);
        return pickup;
    }
}
