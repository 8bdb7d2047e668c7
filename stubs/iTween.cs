// Stand-in for iTween, the tweening library, which no registry serves: a small working replacement
// for MoveTo and RotateTo of a GameObject's local position or angles, linear only. Each tween is a
// component that its GameObject's Update moves on by Time.deltaTime; after "time" seconds it sends
// "onComplete" to "onCompleteTarget", where given, and removes itself.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType {
		linear,
	}

	private Hashtable args;
	private bool isRotation;
	private Vector3 from;
	private Vector3 to;
	private float elapsed;

	/// <summary>
	/// Pairs up its arguments as key, value, key, value.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for(int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	private static void Launch(GameObject target, Hashtable args, bool isRotation)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.isRotation = isRotation;
		tween.from = isRotation ? target.transform.localEulerAngles : target.transform.localPosition;
		tween.to = new Vector3((float)args["x"], (float)args["y"], (float)args["z"]);
	}

	void Update () {
		elapsed += Time.deltaTime;
		bool isDone = elapsed >= (float)args["time"];
		Vector3 value = isDone ? to : Vector3.Lerp(from, to, elapsed / (float)args["time"]);
		if(isRotation)
		{
			transform.localEulerAngles = value;
		} else {
			transform.localPosition = value;
		}
		if(isDone)
		{
			Destroy(this);
			if(args.ContainsKey("onComplete"))
			{
				((GameObject)args["onCompleteTarget"]).SendMessage((string)args["onComplete"]);
			}
		}
	}
}
