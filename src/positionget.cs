using UnityEngine;

public class positionget : MonoBehaviour
{
    public static Vector3 destination; 
    // Start is called before the first frame update
    void Start()
    {
        // Reset to the origin until the first Update copies this object's position.
        destination = new Vector3(0,0,0);
    }

    // Update is called once per frame
    void Update()
    {
        destination = transform.position;
        
    }
}
