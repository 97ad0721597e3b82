using UnityEngine;
using DG.Tweening;

/// <summary>
/// Custom input example: press right/left arrow keys to move path movement.
/// Important to use "Script execution order" in Edit-menu: spline move script needs to be executed before this script!
/// </summary>
public class PathInputDemo : MonoBehaviour
{
	#region variables

	//how much to progress/rewind by key-press: lower multiplier = smoother movement but more key-times must be pressed
	public float speedMultiplier = 10f;

	//progress in/+ - out/- direction: [0 - path duration] in seconds
	public float progress;

	//access to movement system & animator
	private SWS.splineMove move;
	/// <summary>
	/// The Animator needs a float parameter "Speed": the spline speed while moving, and 0 when idle
	/// or at either end.
	/// </summary>
	private Animator animator;
	#endregion

	#region functions

	//init
	void Start () 
	{
		//get animator to control speed animation
		animator = GetComponent<Animator>();
		//get move script
		move = GetComponent<SWS.splineMove>();

		//start move
		move.StartMove();
		//disable auto ease distance
		move.Pause(0f);

		//start progress at zero
		progress = 0f;
	}

	//check user input
	void Update () 
	{
		//multiplier to reduce movement speed
		float multiply = speedMultiplier / 100; //convert to lower value

		//get total path durations
		float duration = move.tween.Duration(true);

		//forward
		if(Input.GetKey(KeyCode.RightArrow))
		{
			//progress += value within path duration: add usual movement speed by deltaTime till above duration
			progress += Time.deltaTime * 10f * multiply;
			//progress = clamped within [0-duration] 
			progress = Mathf.Clamp(progress, 0f, duration);

			//move path by custom input & forcing to follow the path 
			move.tween.fullPosition = progress;
		}

		//backward
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			// Same step as forward: a speedMultiplier of 10 gives 10 * 0.1 = 1 second of path per
			// real second. Holding both arrows cancels out.
			progress -= Time.deltaTime * 10f * multiply;
			// The clamp makes progress land exactly on 0 or duration, which the exact comparisons
			// in the idle check need.
			progress = Mathf.Clamp(progress, 0f, duration);

			//move path by custom input & forcing to follow the path 
			move.tween.fullPosition = progress;
		}

		//set animation speed: walk animation while moving and path is not at its start or end
		if((Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
			&& progress != 0 && progress != duration)
			animator.SetFloat("Speed", move.speed);
		//idle animation
		else
			animator.SetFloat("Speed", 0);
	}

	//rotate corresponding to move direction
	void LateUpdate()
	{
		//rotate by 180 degrees back of gameObject if "left - movement" and not "forward"
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			Vector3 rot = transform.localEulerAngles;
			// Adds 180 every frame the key is held; it only stays turned if the spline move sets
			// the rotation again earlier in the frame.
			rot.y += 180f;
			transform.localEulerAngles = rot;
		}
	}
	#endregion
}
