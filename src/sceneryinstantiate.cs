/*
 * On the raft entering this trigger before game over, activates the whale and spawns the next
 * scenery piece.
 */
using UnityEngine;

public class sceneryinstantiate : MonoBehaviour
{
    private Vector3 offset;
    public GameObject scenery;
    public Transform sceneryspawnpoint;
    public GameObject jumpingwhale;

    void Start()
    {
        offset = new Vector3(0,0,231);
        
    }
    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if(!GameManager.instance.gameover)
        {
            if(other.gameObject.tag=="Raft")
            {
                    jumpingwhale.SetActive(true);
                    Instantiate(scenery,sceneryspawnpoint.position,scenery.transform.rotation);
                    // Moving the point 231 units along z places each piece directly after the
                    // last; the old parent is removed 200 seconds later.
                    sceneryspawnpoint.position = sceneryspawnpoint.position + offset;
                    Destroy(transform.parent.gameObject,200);
            }
        }
        
   
    }
}
