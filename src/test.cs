using UnityEngine;
using ControlFreak2;

public class test : MonoBehaviour
{
    // Variables.
    public GameObject throwobj;
    public Transform spawnpoint;
    private Ray ray;
    private RaycastHit hit;
    public Camera fpsCam;
    private Vector3 rayOrigin;
    private bool thrown = true;

    // Start is called before the first frame update.
    void Start()
    {
    }

    // Update is called once per frame.
    void Update()
    {
        // Fires at most once, because thrown is cleared below after the first shot.
        if(CF2Input.GetMouseButton(0) && thrown)
        {
            GameObject bullet = Instantiate(throwobj,spawnpoint.position,throwobj.transform.rotation);
            Rigidbody rb = bullet.GetComponent<Rigidbody>();
            // The throwobj prefab needs a Rigidbody, or rb is null here.
            rb.AddForce(spawnpoint.transform.forward * 50f,ForceMode.Impulse);
            thrown = false;
            
        }
    }
    public void RaycastHit()
    {
       // A viewport z of 0 puts the ray origin at the camera itself, pointing straight out of the
       // screen centre, from the camera's pose at the time of the call.
       rayOrigin = fpsCam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
       ray = new Ray(rayOrigin, fpsCam.transform.forward);
        if (Physics.Raycast(ray, out hit, 50f) && hit.collider.gameObject.tag == "Box")
        {
            Debug.Log("Raycasting successful");
        }
    }
}
