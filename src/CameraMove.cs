/*
 * Moves and rotates the camera to targetPos and targetAngles in local space over one second when
 * the object starts, then hands control to SmoothFollow; IsAnimDone reports whether that intro has
 * finished.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	public Vector3			  targetPos;
	public Vector3			  targetAngles;
	private bool	     	  isAnimDone;
	
	// Use this for initialization
	void Start () {
	
		isAnimDone = false;
		iTween.MoveTo (gameObject, iTween.Hash (	"time", 1.0f,
													"islocal", true,
													"x",targetPos.x,
													"y", targetPos.y,
													"z", targetPos.z,
													"easetype", iTween.EaseType.linear,
													"onCompleteTarget", gameObject,
													"onComplete", "MovementComplete"));

		iTween.RotateTo (gameObject, iTween.Hash (	"time", 1.0f,
													"islocal", true,
													"x", targetAngles.x,
													"y", targetAngles.y,
													"z", targetAngles.z,
													"easetype", iTween.EaseType.linear,
													"onCompleteTarget", gameObject,
													"onComplete", "MovementComplete"));

	}

	/// <summary>
	/// Both tweens name this callback, so it can run once per tween; each run only sets the same
	/// state.
	/// </summary>
	void MovementComplete()
	{
		isAnimDone = true;
		gameObject.GetComponent<SmoothFollow>().enabled = true;
		
	}

	public bool IsAnimDone
	{
		get
		{
			return isAnimDone;
		}
	}
}
