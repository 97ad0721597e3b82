/*
 * Lets the object be dragged under the mouse, then, while not dragged, eases it toward target if
 * it was dropped within 50 units, otherwise back to its start position. The parameterless drag
 * methods must be called from outside in begin, drag, end order.
 */
using UnityEngine;
using UnityEngine.EventSystems;



public class TouchAndMove : MonoBehaviour
{
    Vector3 currentMousePos;
    Vector3 initPos;
    Vector3 delta;
    public Transform target;
    private Vector3 startingPosition;
    bool fit = false;
    bool draging = false;
    // Start is called before the first frame update
    void Start()
    {
        startingPosition = transform.position;
        fit = false;
        draging = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(!draging){
            if(fit == true){
                // Each frame closes 30% of the remaining gap, e.g. 100 units away becomes 70, then
                // 49.
                transform.position = Vector3.Lerp(transform.position,target.position,0.3f);
            }
            else
            transform.position = Vector3.Lerp(transform.position,startingPosition,0.3f);
        }
    }
    public void OnBeginDrag() {
        initPos = transform.position;
        delta = Input.mousePosition - initPos;
        Debug.Log("OnBeginDrag called.");
        draging = true;
    }
    public void OnDrag() {
        transform.position = Input.mousePosition - delta;
        Debug.Log("OnDrag called.");
    }
    public void OnEndDrag() {
        draging = false;
        if(Vector3.Distance(transform.position,target.position) < 50f)
        {
            fit = true;
        }
        else
        fit = false;

        Debug.Log("OnEndDrag called.");
    }
}
