// The host's part: the scenes of the build settings, made in code with the inspector values the
// scripts need (the scene files themselves are not written).
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Scenes
{
    /// <summary>
    /// The array order is the build index: 0 is the menu, 1 the raft and 2 the samples, which
    /// matches the indices Program loads.
    /// </summary>
    public static void Register() => SceneManager.buildList = new System.Action[] { MainMenuScene, RaftScene, SamplesScene };

    static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.position = position;
        return obj;
    }

    static GameObject Body(string name, Vector3 position, float radius, bool isTrigger = false, string tag = "Untagged")
    {
        GameObject obj = Make(name, position, tag);
        SphereCollider collider = obj.AddComponent<SphereCollider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return obj;
    }

    /// <summary>
    /// The object starts inactive, so the menu reports this control as hidden until the control is
    /// switched on.
    /// </summary>
    static T Hidden<T>(string name) where T : Component, new()
    {
        T component = new GameObject(name).AddComponent<T>();
        component.gameObject.SetActive(false);
        return component;
    }

    // A floating item: positionget stays off until the hook pulls the item.
    static GameObject Item(string tag, Vector3 position)
    {
        GameObject item = Body(tag, position, 0.5f, false, tag);
        item.AddComponent<positionget>().enabled = false;
        return item;
    }

    /// <summary>
    /// Builds a section with a child trigger; through the parent link, the trigger stops being
    /// active in the hierarchy whenever its section is switched off.
    /// </summary>
    static GameObject Section(Vector3 position, GameObject prefab, Transform spawnpoint, GameObject whale)
    {
        GameObject section = Make("Section", position);
        sceneryinstantiate trigger = Body("SectionTrigger", position, 5f, true).AddComponent<sceneryinstantiate>();
        trigger.transform.parent = section.transform;
        // With no prefab given, the section names itself as the scenery to copy; the placed
        // section names the prefab instead.
        trigger.scenery = prefab ?? section;
        trigger.sceneryspawnpoint = spawnpoint;
        trigger.jumpingwhale = whale;
        return section;
    }

    public static void MainMenuScene()
    {
        MainMenu menu = new GameObject("Canvas").AddComponent<MainMenu>();
        menu.continuebtn = Hidden<Button>("Continue");
        menu.Yes_No = Hidden<Image>("Yes_No");
    }

    public static void RaftScene()
    {
        // It is made first so that, when loading ends and Awake runs in creation order, instance
        // is set before the other scripts wake.
        new GameObject("GameManager").AddComponent<GameManager>();

        GameObject player = Body("Player", new Vector3(0f, 1f, 0f), 0.5f, false, "Player");
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.startingHealth = 100f;
        health.healthSlider = new GameObject("HealthSlider").AddComponent<Slider>();
        health.death = Hidden<Image>("Death");
        player.AddComponent<FirstPersonController>();
        player.AddComponent<LineRenderer>();
        Camera camera = Make("Camera", player.transform.position).AddComponent<Camera>();
        // The parent link is for the hierarchy only: positions are world positions, so moving the
        // player leaves the camera where it is.
        camera.transform.parent = player.transform;
        camera.gameObject.AddComponent<CameraFilterPack_Special_Bubble>().enabled = false;
        throwhook hook = player.AddComponent<throwhook>();
        hook.fpsCam = camera;
        // The hook and its spawn point start at the same place.
        hook.hook = Make("Hook", new Vector3(0.4f, 0.9f, 0.7f));
        hook.hookspawn = Make("HookSpawn", new Vector3(0.4f, 0.9f, 0.7f)).transform;

        string[] tags = { "Stone", "Grass", "Rope", "barrel", "wood", "Fish" };
        // x = i * 3 - 7.5 places the six items from -7.5 (Stone) to 7.5 (Fish), 3 apart along the
        // line z 10.
        for (int i = 0; i < tags.Length; i++)
            Item(tags[i], new Vector3(i * 3f - 7.5f, 1f, 10f));

        // A trigger of radius 5 around (0, 0, -20); Program walks the player into it.
        playerdamage water = Body("Water", new Vector3(0f, 0f, -20f), 5f, true).AddComponent<playerdamage>();
        water.gameObject.AddComponent<AudioSource>();
        water.watersplash = new AudioClip { name = "watersplash" };
        water.wateremergeout = new AudioClip { name = "wateremergeout" };
        water.damageImage = new GameObject("DamageImage").AddComponent<Image>();
        water.fpscam = camera;

        objectspawn spawner = new GameObject("Spawner").AddComponent<objectspawn>();
        // The prefabs sit at the origin, so Instantiate's shift (target minus original position)
        // puts each clone exactly at a spawn point; they are switched off so they are neither
        // found by tag nor touch anything.
        spawner.spawnobj = new[] { Item("barrel", Vector3.zero), Item("wood", Vector3.zero) };
        foreach (GameObject prefab in spawner.spawnobj)
            prefab.SetActive(false);
        // Both spawn points sit at z 30, 20 apart on x.
        spawner.spawnpoints = new[] { Make("SpawnPoint", new Vector3(-10f, 0f, 30f)).transform, Make("SpawnPoint", new Vector3(10f, 0f, 30f)).transform };

        Transform sceneryspawn = Make("ScenerySpawnPoint", new Vector3(0f, 0f, 331f)).transform;
        GameObject whale = Make("JumpingWhale", new Vector3(20f, 0f, 100f));
        whale.SetActive(false);
        // The prefab section is built and switched off first; the placed section at the same spot
        // points at it.
        GameObject sectionPrefab = Section(new Vector3(0f, 0f, 100f), null, sceneryspawn, whale);
        sectionPrefab.SetActive(false);
        Section(new Vector3(0f, 0f, 100f), sectionPrefab, sceneryspawn, whale);
        // At z 80 the raft's radius of 1 stays 20 from the section trigger at z 100, clear of that
        // trigger's radius of 5, until Program moves the raft.
        Body("Raft", new Vector3(0f, 0f, 80f), 1f, false, "Raft");
    }

    public static void SamplesScene()
    {
        GameObject cameraWalker = Make("CameraWalker", Vector3.zero);
        // Three waypoints give a path 10 + 10 = 20 long.
        cameraWalker.AddComponent<splineMove>().waypoints = new[] { new Vector3(-40f, 0f, 0f), new Vector3(-40f, 0f, 10f), new Vector3(-30f, 0f, 10f) };
        CameraInputDemo cameraDemo = cameraWalker.AddComponent<CameraInputDemo>();

        GameObject pathWalker = Make("PathWalker", Vector3.zero);
        pathWalker.AddComponent<splineMove>().waypoints = new[] { new Vector3(-20f, 0f, 0f), new Vector3(-20f, 0f, 10f) };
        pathWalker.AddComponent<Animator>();
        pathWalker.AddComponent<PathInputDemo>();

        RotationHelper spinner = Make("Spinner", new Vector3(0f, 0f, -20f)).AddComponent<RotationHelper>();
        spinner.duration = 2f;
        spinner.rotation = 360;

        // A solid radius-1 body at x 20; its event shows the info text and then pushes with force
        // 10, in the order the listeners are added.
        EventCollisionTrigger trigger = Body("EventTrigger", new Vector3(20f, 0f, 0f), 1f).AddComponent<EventCollisionTrigger>();
        trigger.myEvent = new UnityEvent();
        trigger.myEvent.AddListener(() => cameraDemo.ShowInformation("The unit ran into the trigger"));
        trigger.myEvent.AddListener(() => trigger.ApplyForce(10));
        // A radius-0.5 trigger placed 3 from the event body, outside the 1.5 sum of the radii, so
        // there is no contact until it is moved.
        GameObject unit = Body("Unit", new Vector3(23f, 0f, 0f), 0.5f, true);
        unit.AddComponent<NavMeshAgent>();
        unit.AddComponent<Rigidbody>();
        unit.AddComponent<navMove>();

        TouchAndMove piece = Make("Piece", new Vector3(100f, 100f, 0f)).AddComponent<TouchAndMove>();
        piece.target = Make("PieceTarget", new Vector3(400f, 300f, 0f)).transform;

        test thrower = new GameObject("Thrower").AddComponent<test>();
        // The throw camera, the spawn point and the Box lie on one line along z at x 40, y 1.
        thrower.fpsCam = Make("ThrowCamera", new Vector3(40f, 1f, 0f)).AddComponent<Camera>();
        thrower.spawnpoint = Make("ThrowSpawnPoint", new Vector3(40f, 1f, 1f)).transform;
        thrower.throwobj = Body("Ball", Vector3.zero, 0.2f);
        thrower.throwobj.AddComponent<Rigidbody>();
        // The ball template is hidden, so only thrown copies are live.
        thrower.throwobj.SetActive(false);
        Body("Box", new Vector3(40f, 1f, 20f), 1f, false, "Box");
    }
}
