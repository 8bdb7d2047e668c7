using UnityEngine;

/// <summary>
/// The game camera's views. Sits beside CameraMove and SmoothFollow on the main camera.
/// </summary>
public class KTCamera : MonoBehaviour {

	public Vector3			  backPosition;
	public Vector3			  backAngles;
	public Vector3			  topPosition;
	public Vector3			  topAngles;
	private Constants.CameraState cameraState;

	/// <summary>
	/// Does nothing during CameraMove's intro move; after it, toggles between the back and top
	/// views.
	/// </summary>
	public void SwitchCamera()
	{
		if(!GetComponent<CameraMove>().IsAnimDone)
		{
			return;
		}
		Vector3 position = topPosition;
		Vector3 angles = topAngles;
		if(cameraState == Constants.CameraState.kCameraTop)
		{
			cameraState = Constants.CameraState.kCameraBack;
			position = backPosition;
			angles = backAngles;
		} else {
			cameraState = Constants.CameraState.kCameraTop;
		}
		iTween.MoveTo(gameObject, iTween.Hash("time", 1.0f, "islocal", true, "x", position.x, "y", position.y, "z", position.z, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(gameObject, iTween.Hash("time", 1.0f, "islocal", true, "x", angles.x, "y", angles.y, "z", angles.z, "easetype", iTween.EaseType.linear));
	}
}
