// Stand-in for Prime31 UIToolkit: UISlider (the track sprite with a knob child that value 0..1 moves from its left end to its right end).
using UnityEngine;

public enum UISliderLayout
{
	Horizontal
}

public class UISlider : UITouchableSprite
{
	private UISprite _knob;
	private float _value;

	public UISlider (string knobFilename, string trackFilename, int xPos, int yPos) : base (trackFilename, xPos, yPos)
	{
		_knob = new UISprite (knobFilename, xPos, yPos);
		_knob.parentUIObject = this;
		value = 0;
	}

	/// <summary>
	/// layout, depth and knobInFront are ignored here.
	/// </summary>
	public static UISlider create (string knobFilename, string trackFilename, int xPos, int yPos, UISliderLayout layout, int depth, bool knobInFront)
	{
		return new UISlider (knobFilename, trackFilename, xPos, yPos);
	}

	public float value
	{
		get { return _value; }
		set {
			_value = Mathf.Clamp (value, 0, 1);
			_knob.localPosition = new Vector3 (_value * _width - _knob.width / 2, -(_height - _knob.height) / 2, _knob.localPosition.z);
		}
	}

	public UISprite GetKnob ()
	{
		return _knob;
	}
}
