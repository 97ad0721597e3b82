/*
 * Spins the object forever around its local X axis, adding rotation degrees every duration seconds
 * at constant speed.
 */
using UnityEngine;
using DG.Tweening;

public class RotationHelper : MonoBehaviour 
{
	#region variables

	public float duration;
	public int rotation;

	#endregion

	#region core

	// Use this for initialization
	void Start () 
	{
		transform.DORotate(new Vector3(rotation,0f,0f), duration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);	
	}

	#endregion

}
