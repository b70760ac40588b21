// Stand-in for Prime31 UIToolkit: UIProgressBar (value 0..1 kept as data; its width stays the full bar).
using UnityEngine;

public class UIProgressBar : UISprite
{
	public bool rightToLeft;
	public bool resizeTextureOnChange;
	private float _value;

	public UIProgressBar (string filename, int xPos, int yPos, bool rightToLeft) : base (filename, xPos, yPos)
	{
		this.rightToLeft = rightToLeft;
	}

	public static UIProgressBar create (string filename, int xPos, int yPos, bool rightToLeft)
	{
		return new UIProgressBar (filename, xPos, yPos, rightToLeft);
	}

	public float value
	{
		get { return _value; }
		set { _value = Mathf.Clamp (value, 0, 1); }
	}
}
