/*
 * Builds one playable scene. It creates the managers, the title screen's rect transforms and four
 * nav clips, the spine, a diver tagged Player with six tagged body-part colliders, the rock and
 * the water. It also wires the rock and the water to the GameManager, and gives the title and the
 * water their audio. Program and JobTests reach the objects through the public fields and look up
 * body parts with Part.
 */
using System.Collections.Generic;
using UnityEngine;

// Builds the game's scene on a fresh scene, with the inspector's values.
public class Scene
{
    public ControlManager control;
    public GameManager game;
    public TitleManager title;
    public SpineFollow spine;
    public GameObject diver;
    public RockScript rock;
    public WaterScript water;
    public SocialPlug social;

    public Scene()
    {
        // This runs before anything is created. Program and JobTests each build a second Scene on
        // the same engine.
        Engine.Clear();
        control = new GameObject("ControlManager").AddComponent<ControlManager>();
        game = new GameObject("GameManager").AddComponent<GameManager>();

        title = new GameObject("TitleManager").AddComponent<TitleManager>();
        title.titleText = Rect("TitleText");
        title.playBtn = Rect("PlayBtn");
        title.serviceBtns = Rect("ServiceBtns");
        title.roundPanel = Rect("RoundPanel");
        title.scorePanel = Rect("ScorePanel");
        title.navAudio = title.gameObject.AddComponent<AudioSource>();
        title.navSound = new List<AudioClip>();
        // JobTests expects the first three of these clips, nav0 to nav2, to play during the 3 s
        // intro.
        for (int i = 0; i < 4; i++)
            title.navSound.Add(new AudioClip { name = "nav" + i });

        spine = new GameObject("Spine").AddComponent<SpineFollow>();
        spine.transform.position = new Vector3(0, 12, 0);
        // The spine test uses aimSpeed as its tolerance around the swing range.
        spine.aimSpeed = 0.05f;

        diver = new GameObject("Diver") { tag = "Player" };
        diver.AddComponent<DiverScript>();
        diver.AddComponent<Animator>();
        diver.AddComponent<Rigidbody>();
        foreach (var part in new[] { "FrontHead", "BackHead", "Stomache", "Back", "FrontFeet", "BackFeet" })
        {
            var body = new GameObject(part) { tag = part };
            body.transform.parent = diver.transform;
            // Every part shares this position. JobTests expects the first splash at (1.5, 0.37,
            // 4), which keeps this x and z.
            body.transform.position = new Vector3(1.5f, 1, 4);
            body.AddComponent<Collider>();
        }

        rock = new GameObject("Rock").AddComponent<RockScript>();
        // The rock starts as a trigger, and a counted rock hit turns it solid.
        rock.gameObject.AddComponent<MeshCollider>().isTrigger = true;
        rock.gameManager = game;

        water = new GameObject("Water").AddComponent<WaterScript>();
        water.gameManager = game;
        water.waterPrefab = new GameObject("Splash");
        water.splashRotator = new GameObject("SplashRotator").transform;
        water.mainAudio = water.gameObject.AddComponent<AudioSource>();
        water.splash1 = new AudioClip { name = "splash1" };

        social = new GameObject("SocialPlug").AddComponent<SocialPlug>();
    }

    /// <summary>
    /// Part finds the object by name, which works because each part's name matches its tag.
    /// </summary>
    public Collider Part(string tag) => GameObject.Find(tag).GetComponent<Collider>();

    /// <summary>
    /// The object is created with a RectTransform, so the cast of its transform succeeds.
    /// </summary>
    RectTransform Rect(string name) => (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
}
