/*
 * Spawns a random prefab at a random spawn point on a timer, first at starting_spawn_time seconds
 * and then every repeating_spawn_time seconds, until game over.
 */
using UnityEngine;

public class objectspawn : MonoBehaviour
{
    public GameObject[] spawnobj;
    public GameObject sea;

    public Transform[] spawnpoints;
    
    public float starting_spawn_time=4f, repeating_spawn_time=8f;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("ObjectSpawn",starting_spawn_time,repeating_spawn_time);     
    }

    void Update()
    {
    
    }

    public void ObjectSpawn()
    {
        if(!GameManager.instance.gameover)
        {
        // Integer Random.Range excludes its upper bound, so indices run from 0 to Length-1.
        int spawnpointindex = Random.Range(0,spawnpoints.Length);
        int objectindex = Random.Range(0,spawnobj.Length);

        // A point with any collider within 0.8 units is skipped, with no retry until the next
        // interval.
        if(!Physics.CheckSphere(spawnpoints[spawnpointindex].position,0.8f)&& !Physics.CheckCapsule(spawnpoints[spawnpointindex].position,spawnpoints[spawnpointindex].position,0.8f))
        {
                 Instantiate(spawnobj[objectindex], spawnpoints[spawnpointindex].position, spawnobj[objectindex].transform.rotation);
        }
        }
    }
    
}
