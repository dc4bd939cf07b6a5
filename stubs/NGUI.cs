// Stand-in for NGUI, a UI toolkit: plain widgets that hold what the game sets, and no drawing.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

public class TweenColor : MonoBehaviour {
	public Color to;
	public float duration;

	/// <summary>Gets or adds the TweenColor on go, holding the colour to fade to and the fade's duration.</summary>
	public static TweenColor Begin(GameObject go, float duration, Color color) {
		TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		tween.duration = duration;
		tween.to = color;
		return tween;
	}
}
