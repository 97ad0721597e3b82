// The host's part: loads the main menu and plays a fixed input script through the three scenes,
// printing after each step what the player would see.
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Gives the first T found on an object that is active in the hierarchy, or null when there is
    /// none.
    /// </summary>
    public static T Find<T>() where T : Component => Object.FindObjectOfType<T>();

    /// <summary>
    /// The until test runs before each frame, so play stops as soon as it holds, and no frame runs
    /// if it already holds; each frame lasts 1/60 s, so 600 frames are 10 s of game time.
    /// </summary>
    public static void Play(int frames, Func<bool> until = null)
    {
        for (int i = 0; i < frames && (until == null || !until()); i++)
            Engine.Frame();
    }

    public static void Click(KeyCode key)
    {
        // The key is held for exactly this one frame and let go before the next.
        Input.held.Add(key);
        Engine.Frame();
        Input.held.Remove(key);
    }

    // Turns the player's camera to the point and clicks: the hook is cast from the camera's centre.
    public static throwhook Cast(Vector3 at)
    {
        throwhook hook = Find<throwhook>();
        // Only the camera turns: LookRotation points its forward axis from the camera's own
        // position at the target.
        hook.fpsCam.transform.rotation = Quaternion.LookRotation(at - hook.fpsCam.transform.position);
        Click(KeyCode.Mouse0);
        return hook;
    }

    static void Collect(string tag)
    {
        GameObject item = GameObject.FindGameObjectWithTag(tag);
        Cast(item.transform.position);
        // Plays until the item is switched off, for at most 600 frames.
        Play(600, () => !item.activeSelf);
        Console.WriteLine($"hook: {tag} collected; stones {GameManager.instance.stonecount}, health {PlayerHealth.player.currentHealth:F1}");
    }

    static void Walk(Vector3 position, string step, int frames)
    {
        // At (0, 1, -20) the player's centre is 1 from the water's, within the 5.5 sum of the
        // radii, so the next physics step reports a trigger enter; at (0, 1, 0) the gap is 20, and
        // an exit follows.
        PlayerHealth.player.transform.position = position;
        Play(frames, () => GameManager.instance.gameover);
        Console.WriteLine($"water: {step}; health {PlayerHealth.player.currentHealth:F1}, fog density {RenderSettings.fogDensity}, damage image alpha {Find<playerdamage>().damageImage.color.a:F2}, game over {GameManager.instance.gameover}");
    }

    static MainMenu Menu()
    {
        SceneManager.LoadScene(0);
        Engine.Frame();
        MainMenu menu = Find<MainMenu>();
        Console.WriteLine($"menu: Continue shown {menu.continuebtn.gameObject.activeSelf}, screen {Screen.orientation}");
        return menu;
    }

    public static void Main()
    {
        // This must come before any LoadScene, which runs the builder stored at the index it is
        // given.
        Scenes.Register();
        MainMenu menu = Menu();
        menu.quitgame();
        Console.WriteLine($"menu: Quit, Yes/No box shown {menu.Yes_No.gameObject.activeSelf}");
        menu.no();
        Console.WriteLine($"menu: No, Yes/No box shown {menu.Yes_No.gameObject.activeSelf}");
        menu.newgame();
        Engine.Frame();
        Collect("Stone");
        Collect("Fish");
        Walk(new Vector3(0f, 1f, -20f), "in", 60);
        Walk(new Vector3(0f, 1f, 0f), "out", 60);

        // The section prefab is inactive, so its trigger is not live, and this finds the trigger
        // of the placed section.
        sceneryinstantiate scenery = Find<sceneryinstantiate>();
        // The raft's radius-1 sphere now sits inside the trigger's radius of 5, so the next
        // physics step sends a trigger enter.
        GameObject.FindGameObjectWithTag("Raft").transform.position = scenery.transform.position;
        Play(600);
        Console.WriteLine($"scenery: sections {Object.FindObjectsOfType<sceneryinstantiate>().Length}, whale shown {scenery.jumpingwhale.activeSelf}, next at z {scenery.sceneryspawnpoint.position.z}");
        // Both spawn points lie at z 30, so only items still at that depth are counted.
        Console.WriteLine($"spawner: {Object.FindObjectsOfType<positionget>().Count(item => item.transform.position.z == 30f)} item(s) spawned by {Time.time:F0} s");
        Walk(new Vector3(0f, 1f, -20f), "in until", 2000);

        Menu().continuegame();
        Engine.Frame();
        Console.WriteLine($"menu: Continue, saved health {PlayerHealth.player.currentHealth:F1} kept");

        SceneManager.LoadScene(2);
        Engine.Frame();
        CameraInputDemo cameraDemo = Find<CameraInputDemo>();
        // Each frame clears GUI.shown before OnGUI, so it holds only what the last frame drew.
        Console.WriteLine($"camera sample: paused at {cameraDemo.transform.position}, info box '{string.Join("", GUI.shown)}'");
        Click(KeyCode.UpArrow);
        Play(30);
        Console.WriteLine($"camera sample: Up, moving to {cameraDemo.transform.position}");

        PathInputDemo pathDemo = Find<PathInputDemo>();
        foreach (KeyCode key in new[] { KeyCode.RightArrow, KeyCode.LeftArrow })
        {
            Input.held.Add(key);
            Play(30);
            // The set is cleared after each key, so Left is held without Right.
            Input.held.Clear();
            Console.WriteLine($"path sample: {key}, at {pathDemo.transform.position}, facing {pathDemo.transform.localEulerAngles.y:F0}, Speed {pathDemo.GetComponent<Animator>().GetFloat("Speed")}");
        }

        TouchAndMove piece = Find<TouchAndMove>();
        // The drag starts near the piece at (100, 100) and ends near its target at (400, 300).
        Input.mousePosition = new Vector3(110f, 105f, 0f);
        piece.OnBeginDrag();
        Input.mousePosition = new Vector3(400f, 310f, 0f);
        piece.OnDrag();
        piece.OnEndDrag();
        Play(30);
        Console.WriteLine($"drag: piece at {piece.transform.position}, target {piece.target.position}");

        Find<test>().RaycastHit();
        Click(KeyCode.Mouse0);
        Click(KeyCode.Mouse0);
        // Copies made by Instantiate keep the name Ball; the hidden template is inactive and so is
        // not listed.
        Console.WriteLine($"throw: ball velocities {string.Join(" ", Object.FindObjectsOfType<Rigidbody>().Where(body => body.gameObject.name == "Ball").Select(body => body.velocity))}");

        navMove unit = Find<navMove>();
        // At x 21.2 the unit's sphere is 1.2 from the event body at x 20, within the 1.5 sum of
        // the radii, so the next frame reports the trigger enter; from x 23 the gap was 3.
        unit.transform.position = new Vector3(21.2f, 0f, 0f);
        Engine.Frame();
        Console.WriteLine($"trigger: info '{cameraDemo.infoText}', unit stopped {unit.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped}, pushed {unit.GetComponent<Rigidbody>().velocity}");
        Console.WriteLine($"spinner: turned to {Find<RotationHelper>().transform.localEulerAngles.x:F0} degrees");

        Menu().yes();
        Play(100, () => Application.quitRequested);
        Console.WriteLine($"menu: Yes, quit {Application.quitRequested}");
    }
}
