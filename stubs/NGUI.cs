// Stand-in for NGUI, the UI kit, which no registry serves: only the widget members that the game's
// scripts and the example host use. Nothing is drawn; the host prints what the widgets hold.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour {
	public string spriteName = string.Empty;
}

public class UIButton : MonoBehaviour {
	/// <summary>
	/// The button whose click is being handled.
	/// </summary>
	public static UIButton current;
}
