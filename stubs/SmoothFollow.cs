// Stand-in for SmoothFollow, the camera script of Unity's Standard Assets, which no registry
// serves. CameraMove uses nothing of it but enabled, so it holds nothing of its own.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
}
