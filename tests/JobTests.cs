using System.IO;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through the scenes the example builds, then the branches those jobs rest on.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. Saved prefs sit
    /// in a file and held keys in a static set, so without it both would carry over from the
    /// previous test.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Input.held.Clear();
    }

    static GameObject Item(string tag) => GameObject.FindGameObjectWithTag(tag);
    static LineRenderer Line => Find<LineRenderer>();
    static bool Walking => Find<FirstPersonController>().enabled;

    /// <summary>
    /// play false skips the first frame, so the spawner test counts frames from the load itself.
    /// </summary>
    static void Load(int scene, bool play = true)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        if (play)
            Engine.Frame();
    }

    [Fact]
    public void MainMenuContinuesStartsOverAndConfirmsQuit()
    {
        // A saved game with 42 health makes the menu offer Continue. The orientation starts at
        // Portrait to see the menu switch it to landscape.
        PlayerPrefs.SetString("gameplayed", "gamewasplayed");
        PlayerPrefs.SetFloat("playerhealth", 42f);
        Screen.orientation = ScreenOrientation.Portrait;
        // The quit flag is static, so it is cleared here; that way only yes() can have set it.
        Application.quitRequested = false;
        Load(0);
        MainMenu menu = Find<MainMenu>();
        Assert.True(menu.continuebtn.gameObject.activeSelf);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        // quitgame only opens the yes/no panel. no closes it without quitting.
        menu.quitgame();
        Assert.True(menu.Yes_No.gameObject.activeSelf);
        menu.no();
        Assert.False(menu.Yes_No.gameObject.activeSelf);
        menu.yes();
        Assert.True(Application.quitRequested);
        // Continuing restores the saved 42 rather than a fresh 100, compared to three decimal
        // places.
        menu.continuegame();
        Engine.Frame();
        Assert.Equal(42f, PlayerHealth.player.currentHealth, 3);
        // Starting over gives full health, and the next menu hides Continue again.
        Load(0);
        Find<MainMenu>().newgame();
        Engine.Frame();
        Assert.Equal(100f, PlayerHealth.player.currentHealth);
        Load(0);
        Assert.False(Find<MainMenu>().continuebtn.gameObject.activeSelf);
    }

    [Fact]
    public void HookPullsAndCollectsEachItem()
    {
        Load(1);
        GameManager game = GameManager.instance;
        // Each tag comes with a getter, so its counter is read after the item is collected, not
        // when the array is built.
        foreach (var (tag, count) in new (string, System.Func<int>)[] { ("Stone", () => game.stonecount), ("Grass", () => game.grasscount),
            ("Rope", () => game.ropecount), ("barrel", () => game.barrelcount), ("wood", () => game.woodcount) })
        {
            GameObject item = Item(tag);
            float depth = item.transform.position.y;
            throwhook hook = Cast(item.transform.position);
            Engine.Frame();
            // One frame after a hit the player is held still and the hook is out on the line. The
            // item is already pulled below its starting depth, and the played flag is saved.
            Assert.True(Line.enabled && !Walking && !hook.hook.activeSelf && item.GetComponent<positionget>().enabled);
            Assert.True(item.transform.position.y < depth && PlayerPrefs.HasKey("gameplayed"));
            // Runs up to 600 frames, ending once the item is deactivated. The collected item stays
            // parented to the hook, and line, movement and hook return to ready.
            Play(600, () => !item.activeSelf);
            Assert.Equal(hook.transform, item.transform.parent);
            Assert.False(item.activeSelf || Line.enabled || item.GetComponent<positionget>().enabled);
            Assert.True(Walking && hook.hook.activeSelf);
            Assert.Equal(1, count());
        }
        GameObject fish = Item("Fish");
        Cast(fish.transform.position);
        // A spawned object dropped on the player during the fish's reel-in lifts the barrel count
        // from 1 to 2 while the line stays on.
        Object.Instantiate(Find<objectspawn>().spawnobj[0], PlayerHealth.player.transform.position, fish.transform.rotation);
        Engine.Frame();
        Assert.True(game.barrelcount == 2 && Line.enabled && !Walking);
        Play(600, () => !fish.activeSelf);
        // The fish adds fishhealth on top of 100, so health is not capped at full.
        Assert.Equal(100f + game.fishhealth, PlayerHealth.player.currentHealth);
    }

    [Fact]
    public void MissAndUntaggedCastFlashTheLineAndReadyTheHook()
    {
        Load(1);
        // Two casts that catch nothing: one straight up, one behind the start.
        foreach (Vector3 at in new[] { new Vector3(0f, 50f, 0f), new Vector3(0f, 1f, -20f) })
        {
            throwhook hook = Cast(at);
            Assert.True(Line.enabled && !hook.hook.activeSelf && Walking);
            // The line stays on through three frames and is gone within two more. The hook is then
            // shown again, and walking never stopped.
            Play(3);
            Assert.True(Line.enabled);
            Play(2);
            Assert.True(!Line.enabled && hook.hook.activeSelf);
        }
        // The second cast's line ends at z -15, short of the aimed -20.
        Assert.Equal(-15f, Line.GetPosition(1).z, 0);
        // A new cast after a miss draws the line again.
        Cast(new Vector3(0f, 50f, 0f));
        Assert.True(Line.enabled);
    }

    [Fact]
    public void WaterDrainsHealthAndFlashes()
    {
        Load(1);
        playerdamage water = Find<playerdamage>();
        CameraFilterPack_Special_Bubble bubble = water.fpscam.GetComponent<CameraFilterPack_Special_Bubble>();
        // Ten frames in the water cost one point, which is also saved.
        PlayerHealth.player.transform.position = water.transform.position;
        Play(10);
        Assert.Equal(99f, PlayerHealth.player.currentHealth, 3);
        Assert.Equal(99f, PlayerPrefs.GetFloat("playerhealth"), 3);
        Assert.True(RenderSettings.fogDensity == 0.03f && bubble.enabled);
        Assert.Equal(water.flashColour, water.damageImage.color);
        PlayerHealth.player.transform.position = Vector3.zero;
        // Out of the water, 60 frames restore the fog, drop the bubble filter and fade the flash
        // to near transparent, with no further health loss.
        Play(60);
        Assert.True(RenderSettings.fogDensity == 0.002f && !bubble.enabled);
        Assert.True(water.damageImage.color.a < 0.001f);
        Assert.Equal(99f, PlayerHealth.player.currentHealth, 3);
    }

    [Fact]
    public void GameOverAtZeroHealthStopsEverything()
    {
        // At the rate above, one point per ten frames, three frames in the water use up the 0.25
        // left.
        PlayerPrefs.SetFloat("playerhealth", 0.25f);
        Load(1);
        PlayerHealth.player.transform.position = Find<playerdamage>().transform.position;
        Play(3);
        Assert.True(GameManager.instance.gameover && !Walking && PlayerHealth.player.death.gameObject.activeSelf);

        // After game over the hook does not fire and a stone at the player's feet stays. A section
        // the raft enters neither shows its whale nor adds another, and no item appears at z 30.
        PlayerHealth.player.transform.position = Vector3.zero;
        Cast(Item("Stone").transform.position);
        Assert.False(Line.enabled);
        Item("Stone").transform.position = Vector3.zero;
        sceneryinstantiate section = Find<sceneryinstantiate>();
        Item("Raft").transform.position = section.transform.position;
        Play(600);
        Assert.True(Item("Stone").activeSelf && !section.jumpingwhale.activeSelf);
        Assert.Single(Object.FindObjectsOfType<sceneryinstantiate>());
        Assert.DoesNotContain(Object.FindObjectsOfType<positionget>(), item => item.transform.position.z == 30f);
    }

    [Fact]
    public void SpawnerSpawnsOnTimeAndSkipsABlockedPoint()
    {
        // Trimmed to one spawn point, so every spawn lands there. Spawned items are told apart by
        // sitting at z 30.
        Load(1, false);
        objectspawn spawner = Find<objectspawn>();
        spawner.spawnpoints = spawner.spawnpoints.Take(1).ToArray();
        System.Func<positionget[]> spawned = () => Object.FindObjectsOfType<positionget>().Where(item => item.transform.position.z == 30f).ToArray();
        // The first spawn comes between frames 239 and 242 after the load.
        Play(238);
        Assert.Empty(spawned());
        Play(4);
        Assert.Single(spawned());
        // While an item still sits on the point, 480 frames add no second one. Once it moves away,
        // a new one appears.
        Play(480);
        Assert.Single(spawned());
        spawned()[0].transform.position = Vector3.zero;
        Play(480);
        Assert.Single(spawned());
    }

    [Fact]
    public void RaftEnteringASectionPlacesTheNext()
    {
        Load(1);
        sceneryinstantiate section = Find<sceneryinstantiate>();
        // Entering the section shows its whale and places a second section at z 331, with the
        // spawn point moved 231 beyond it to 562.
        Item("Raft").transform.position = section.transform.position;
        Engine.Frame();
        Assert.True(section.jumpingwhale.activeSelf);
        Assert.Equal(331f, Object.FindObjectsOfType<sceneryinstantiate>()[1].transform.position.z);
        Assert.Equal(562f, section.sceneryspawnpoint.position.z);
        // Frame is given elapsed time here: the section survives 199 and is gone by 201. The null
        // checks rely on Object equality treating a destroyed object as null.
        Engine.Frame(199f);
        Assert.True(section != null);
        Engine.Frame(2f);
        Assert.True(section == null);
    }

    [Fact]
    public void ThrowOnceAndRaycastTheBox()
    {
        Load(2);
        // Debug.Log writes to the console, so output is captured to count messages and restored
        // before asserting.
        TextWriter standard = System.Console.Out;
        StringWriter console = new StringWriter();
        System.Console.SetOut(console);
        test thrower = Find<test>();
        // Facing forward and then turned 180 degrees, only one of the two raycasts may log
        // success.
        thrower.RaycastHit();
        thrower.fpsCam.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        thrower.RaycastHit();
        System.Console.SetOut(standard);
        Assert.Single(console.ToString().Split('\n'), line => line.Contains("Raycasting successful"));
        // Two clicks leave a single Ball, moving at 50 along z.
        Click(KeyCode.Mouse0);
        Click(KeyCode.Mouse0);
        Rigidbody ball = Assert.Single(Object.FindObjectsOfType<Rigidbody>(), body => body.gameObject.name == "Ball");
        Assert.Equal(50f, ball.velocity.z);
    }

    [Fact]
    public void DraggedPieceFitsOrGoesBack()
    {
        Load(2);
        TouchAndMove piece = Find<TouchAndMove>();
        // Both rest positions are read before any drag, so the second is where the piece started.
        // A drop near the target lands it there; a drop elsewhere sends it back.
        foreach (var (drop, rest) in new[] { (new Vector3(430f, 310f, 0f), piece.target.position), (new Vector3(300f, 300f, 0f), piece.transform.position) })
        {
            // Grabbed 10 right and 5 above the piece. The drag keeps that offset, so x ends at the
            // drop minus 10.
            Input.mousePosition = piece.transform.position + new Vector3(10f, 5f, 0f);
            piece.OnBeginDrag();
            Input.mousePosition = drop;
            piece.OnDrag();
            Assert.Equal(drop.x - 10f, piece.transform.position.x);
            piece.OnEndDrag();
            Play(60);
            Assert.True(Vector3.Distance(rest, piece.transform.position) < 0.01f);
        }
    }

    [Fact]
    public void SpinnerTurnsAtAConstantRateForever()
    {
        Load(2);
        Transform spinner = Find<RotationHelper>().transform;
        // 60 frames give 180 degrees and 240 more reach 900, so the rate is constant and the angle
        // is never wrapped to 360.
        Play(60);
        Assert.Equal(180f, spinner.localEulerAngles.x, 0);
        Play(240);
        Assert.Equal(900f, spinner.localEulerAngles.x, 0);
    }

    [Fact]
    public void CameraSampleWaitsForUpAndShowsInformation()
    {
        Load(2);
        CameraInputDemo demo = Find<CameraInputDemo>();
        // While information is shown the sample waits at (-40, 0, 0) and draws the text.
        demo.ShowInformation("paused");
        Play(30);
        Assert.Equal(new Vector3(-40f, 0f, 0f), demo.transform.position);
        Assert.Contains("paused", GUI.shown);
        // Up starts it: 29 frames reach z 2.5 and nothing is drawn any more.
        Click(KeyCode.UpArrow);
        Play(29);
        Assert.Equal(2.5f, demo.transform.position.z, 1);
        Assert.Empty(GUI.shown);
    }

    [Fact]
    public void PathSampleFollowsArrowsWithinThePath()
    {
        Load(2);
        PathInputDemo demo = Find<PathInputDemo>();
        Animator animator = demo.GetComponent<Animator>();
        // Holding Right advances 5 per 60 frames with Speed 5, then stops at exactly 10 with Speed
        // 0.
        Input.held.Add(KeyCode.RightArrow);
        Play(60);
        Assert.True(System.MathF.Abs(demo.transform.position.z - 5f) < 0.01f && animator.GetFloat("Speed") == 5f);
        Play(120);
        Assert.True(demo.transform.position.z == 10f && animator.GetFloat("Speed") == 0f);
        Input.held.Clear();
        // Holding Left turns the model to 180 degrees and goes back at the same rate, stopping at
        // progress 0.
        Input.held.Add(KeyCode.LeftArrow);
        Play(30);
        Assert.Equal(7.5f, demo.transform.position.z, 2);
        Assert.Equal(180f, demo.transform.localEulerAngles.y);
        Play(180);
        Assert.True(demo.progress == 0f && animator.GetFloat("Speed") == 0f);
    }

    [Fact]
    public void EventTriggerInvokesAndPushesUnits()
    {
        Load(2);
        EventCollisionTrigger trigger = Find<EventCollisionTrigger>();
        int calls = 0;
        trigger.myEvent.AddListener(() => calls++);
        navMove unit = Find<navMove>();
        // Moving the unit away and running a frame first makes every call a fresh entry. It is
        // then placed 1.2 along x from the trigger.
        System.Action enter = () =>
        {
            unit.transform.position = new Vector3(30f, 0f, 0f);
            Engine.Frame();
            unit.transform.position = trigger.transform.position + new Vector3(1.2f, 0f, 0f);
            Engine.Frame();
        };
        enter();
        Assert.Equal(1, calls);
        Assert.Equal("The unit ran into the trigger", Find<CameraInputDemo>().infoText);
        // The unit is pushed up and along +x, away from the trigger side it entered from.
        Assert.True(unit.GetComponent<NavMeshAgent>().isStopped && !unit.GetComponent<NavMeshAgent>().enabled && !unit.GetComponent<SphereCollider>().isTrigger);
        Vector3 push = unit.GetComponent<Rigidbody>().velocity;
        Assert.True(push.x > 0f && push.y > 0f);
        // A second entry fires again even though the collider is no longer a trigger. With
        // onTrigger off, a third entry fires nothing.
        enter();
        Assert.Equal(2, calls);
        trigger.onTrigger = false;
        unit.GetComponent<SphereCollider>().isTrigger = true;
        enter();
        Assert.Equal(2, calls);
    }
}
