// Stand-in for NGUI's widgets (UIWidget, UILabel): the tint, opacity and text that a label or
// sprite would draw. Nothing is drawn; the values are kept for the scripts, tweens and the host.
using UnityEngine;

// A drawn UI element (sprite, label...): its colour and opacity.
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	// Opacity, the alpha of the colour (0..1).
	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = Mathf.Clamp01(value); color = c; }
	}
}

// A text widget.
public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public int fontSize = 16;
	public FontStyle fontStyle = FontStyle.Normal;
}
