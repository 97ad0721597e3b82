using UnityEngine;
using DG.Tweening;

/// <summary>
/// Example how to use the system by customized input and information box.
/// </summary>
public class CameraInputDemo : MonoBehaviour
{
	#region variables

	//referenced movement system
	private SWS.splineMove myMove;
	public string infoText = "Welcome to this customized input example";

	#endregion

	#region functions

	//init
	void Start ()
	{
		//get movement system - must
		myMove = gameObject.GetComponent <SWS.splineMove>();

		//start movement - must

		//start at first waypoint
		myMove.StartMove();
		//pause - disable ease distance - optional
		myMove.Pause(0f);
	}

	//check input
	void Update () 
	{
		//check if path is finished - optional
		if(myMove.tween == null || myMove.tween.IsPlaying() == true)
			return;

		//resume - optional
		if(Input.GetKeyDown(KeyCode.UpArrow) == true)
		{
			// Reached only while the tween exists and isn't playing, so the Up arrow resumes a
			// paused move and is ignored mid-move.
			myMove.Resume();
		}
	}

	//handles info box
	void OnGUI()
	{
		//check path is finished - optional
		if(myMove.tween != null && myMove.tween.IsPlaying() == true)
			return;

		//info box
		GUI.Box(new Rect(Screen.width - 150f, Screen.height/2, 150f, 100f), string.Empty);	

		//custom information
		Rect labelRect = new Rect(Screen.width - 130f, Screen.height/2+10, 110f, 90f);
		// The box shows whenever the tween isn't playing, including before it exists; the label
		// sits 20 px inside the box.
		GUI.Label(labelRect, infoText);
	}

	//used by the EventTrigger sample
	public void ShowInformation(string text)
	{
		infoText = text;
	}

	#endregion
}
