/*
 * Casts a line from the camera centre while the button is pressed; if the ray hits an item tagged
 * Stone, Grass, Rope, barrel, wood or Fish, the first-person controller is frozen and the item is
 * dragged toward the player each frame until it touches them. OnCollisionEnter then collects the
 * item through GameManager and resets the cast state. The rayisback and objectfound flags and the
 * stored hit are shared by both methods. A miss or a non-item hit only flashes the line through
 * turnline.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ControlFreak2;

public class throwhook : MonoBehaviour
{
    private Ray ray;
    public Transform rodEnd;
    private Rigidbody rb;
    /// <summary>
    /// Kept across frames because the pull moves hit.transform, and no new raycast runs while a
    /// pull is active.
    /// </summary>
    private RaycastHit hit;
    private LineRenderer line;
    /// <summary>
    /// True while an item is being pulled; set by a tagged hit and cleared on collection.
    /// </summary>
    private bool objectfound;
    private bool collided;
    private bool move;
    public Camera fpsCam;
    private Vector3 rayOrigin;
    private Vector3 endpoint;
    private Vector3 playerpos;
    private float distance;
    private GameObject obj;
    private string gameplayed;
    public GameObject hook;
    private GameObject temp;
    public Transform hookspawn;
    private Vector3 hookorigin;
    /// <summary>
    /// Raycast reach; a complete miss still draws the line only 20 units out.
    /// </summary>
    public float weaponRange = 20f;
    /// <summary>
    /// Gate for casting: true when a new cast may start, false from the cast until a non-item hit,
    /// a miss or a collection resets it.
    /// </summary>
    private bool rayisback = true;

    void Awake()
    {
        // Locks the screen to landscape as soon as the object loads.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    // Start is called before the first frame update.
    void Start()
    {
        line = GetComponent<LineRenderer>();
        line.enabled = false;
        // Loads the flag that the pull below saves.
        if (PlayerPrefs.HasKey ("gameplayed"))
        {
            gameplayed = PlayerPrefs.GetString("gameplayed");
        }
       hookorigin = new Vector3 (0.3937225f, -0.1336969f, 0.6655426f);
    }

    // Update is called once per frame.
    void Update()
    {
        //Visualalization of raycast
        Debug.DrawRay(rayOrigin, Vector3.forward, Color.cyan);
        // Re-anchored every frame so the line start follows the rod as the player moves.
        line.SetPosition(0, hookspawn.position);

        playerpos = transform.position;

        // Once the game is over, no casts start and any pull stops moving.
        if (GameManager.instance.gameover == false) {
            //Get input from player.
            if (rayisback && CF2Input.GetMouseButton (0)) {
                // GetMouseButton stays true every frame the button is held, so rayisback is what
                // allows only one cast at a time.
                line.enabled = true;
                rayisback = false;
                // Viewport centre at depth 0 gives the camera's own position as the ray start.
                rayOrigin = fpsCam.ViewportToWorldPoint (new Vector3 (0.5f, 0.5f, 0f));
                hook.SetActive(false);
                if (Physics.Raycast (rayOrigin, fpsCam.transform.forward, out hit, weaponRange)) {
                    // Ends at the hit object's pivot; non-item hits overwrite this with the
                    // contact point below.
                    line.SetPosition (1, hit.transform.position);

                    // The six tag branches are identical: they enable the item's positionget,
                    // which the item must have or this throws, and stop the player controller
                    // during the pull. destination is written through the type name, so all items
                    // share one value.
                    if (hit.collider.gameObject.tag == "Stone") {
                        objectfound = true;
                        gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = false;
                        hit.collider.gameObject.GetComponent<positionget>().enabled = true;
                        positionget.destination = hit.transform.position;
                    }
                    else if (hit.collider.gameObject.tag == "Grass") {
                        objectfound = true;
                        gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = false;
                        hit.collider.gameObject.GetComponent<positionget>().enabled = true;
                        positionget.destination = hit.transform.position;
                    }
                    else if (hit.collider.gameObject.tag == "Rope") {
                        objectfound = true;
                        gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = false;
                        hit.collider.gameObject.GetComponent<positionget>().enabled = true;
                        positionget.destination = hit.transform.position;
                    }
                    else if (hit.collider.gameObject.tag == "barrel") {
                        objectfound = true;
                        gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = false;
                        hit.collider.gameObject.GetComponent<positionget>().enabled = true;
                        positionget.destination = hit.transform.position;
                    }
                    else if (hit.collider.gameObject.tag == "wood") {
                        objectfound = true;
                        gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = false;
                        hit.collider.gameObject.GetComponent<positionget>().enabled = true;
                        positionget.destination = hit.transform.position;
                    }
                    else if (hit.collider.gameObject.tag == "Fish") {
                        objectfound = true;
                        gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = false;
                        hit.collider.gameObject.GetComponent<positionget>().enabled = true;
                        positionget.destination = hit.transform.position;
                    }
                    else
                    {
                        // Any other surface: the line flashes to the contact point and rayisback
                        // resets at once, so holding the button recasts on the next frame.
                        line.SetPosition(1,hit.point);
                        hook.SetActive(false);
                        // Started by its name string, so renaming turnline means changing this
                        // string too.
                        StartCoroutine("turnline");
                        rayisback = true;
                    }
                }
                else
                {
                    Debug.Log("working in else part");
                    hook.SetActive(false);
                    // Miss: the line points 20 units along the view from the camera.
                    line.SetPosition(1,(rayOrigin + fpsCam.transform.forward * 20));
                    StartCoroutine("turnline");
                    rayisback = true;
                }
            }
            // Runs each frame from the cast frame until OnCollisionEnter clears objectfound.
            if(objectfound == true)
            {
                line.SetPosition(1,positionget.destination);
                float down = hit.transform.position.y;
                // Sinks a fixed 0.007 per frame, so the drop speed depends on frame rate: at 60
                // fps about 0.42 units per second, while MoveTowards advances 5 units per second
                // regardless.
                down= down -0.007f;
                hit.transform.position = new Vector3(hit.transform.position.x,down,hit.transform.position.z);
                hit.transform.position = Vector3.MoveTowards(hit.transform.position,playerpos,Time.deltaTime * 5.0f);
                // Written to PlayerPrefs on every pulling frame, not once per pull.
                gameplayed = "gamewasplayed";
                PlayerPrefs.SetString("gameplayed",gameplayed);
            }
        }
    }
    //collision detection function.
    void OnCollisionEnter(Collision collision)
    {
        if (GameManager.instance.gameover == false) {
        // Any touch by an object with one of these tags counts, whether or not it was pulled. The
        // item is parented to the player, hidden and counted, and the cast state is reset, unless
        // another item is still being pulled: that pull goes on.
        bool pulling = objectfound && collision.transform != hit.transform;
        // Each tag block reparents the item to the player, hides it, ends the cast, frees the
        // controller and tells GameManager; only the GameManager call differs.
        if (collision.gameObject.tag == "Stone") {
            collision.transform.parent = transform;
            collision.gameObject.SetActive(false);
            line.enabled = false;
            rayisback = true;
            objectfound = false;
            collision.gameObject.GetComponent<positionget>().enabled = false;
            gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = true;
            GameManager.instance.collectstone();
            hook.SetActive(true);
        }
        if (collision.gameObject.tag == "Grass") {
            collision.transform.parent = transform;
            collision.gameObject.SetActive(false);
            line.enabled = false;
            rayisback = true;
            objectfound = false;
            collision.gameObject.GetComponent<positionget>().enabled = false;
            gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = true;
            GameManager.instance.collectgrass();
            hook.SetActive(true);
            }
            if (collision.gameObject.tag == "barrel") {
            collision.transform.parent = transform;
            collision.gameObject.SetActive(false);
            line.enabled = false;
            rayisback = true;
            objectfound = false;
            collision.gameObject.GetComponent<positionget>().enabled = false;
            gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = true;
            GameManager.instance.collectbarrel();
            hook.SetActive(true);
            }
            if (collision.gameObject.tag == "wood") {
            collision.transform.parent = transform;
            collision.gameObject.SetActive(false);
            line.enabled = false;
            rayisback = true;
            objectfound = false;
            collision.gameObject.GetComponent<positionget>().enabled = false;
            gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = true;
            GameManager.instance.collectwood();
            hook.SetActive(true);
            }
            if (collision.gameObject.tag == "Rope") {
            collision.transform.parent = transform;
            collision.gameObject.SetActive(false);
            line.enabled = false;
            rayisback = true;
            objectfound = false;
            collision.gameObject.GetComponent<positionget>().enabled = false;
            gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = true;
            GameManager.instance.collectrope();
            hook.SetActive(true);
            }
            if (collision.gameObject.tag == "Fish") {
            collision.transform.parent = transform;
            collision.gameObject.SetActive(false);
            line.enabled = false;
            rayisback = true;
            objectfound = false;
            collision.gameObject.GetComponent<positionget>().enabled = false;
            gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = true;
            // Fish raises health instead of adding to an item count.
            GameManager.instance.increase_health();
            hook.SetActive(true);
            }
            // Undoes the reset for a pull that is still running, e.g. pulling a stone while
            // touching wood: the wood is collected, then the line, flags, controller and hook are
            // put back so the stone keeps coming.
            if (pulling) {
            line.enabled = true;
            rayisback = false;
            objectfound = true;
            gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = false;
            hook.SetActive(false);
            }
        }
}

    IEnumerator turnline()
    {
        // 0.07 s is how long a missed or non-item line stays visible before the hook reappears.
        yield return new WaitForSeconds(0.07f);
        line.enabled = false;
        hook.SetActive(true);
    }
}
