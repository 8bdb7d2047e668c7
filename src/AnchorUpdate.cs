using UnityEngine;

/// <summary>
/// Has no behaviour. Start is empty, so attaching this component changes nothing.
/// </summary>
public class AnchorUpdate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
