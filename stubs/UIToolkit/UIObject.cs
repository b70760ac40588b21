// Stand-in for Prime31 UIToolkit: UIObject, the base of sprites and texts (screen pixels, y negative downward; anchoring; animations; the 5th bool of the *To methods is ignored, they run in real time).
using System;
using UnityEngine;

public class UIObject
{
	public UIObjectData userData;
	public Color color = Color.white;
	public bool hidden;
	protected float _width;
	protected float _height;
	private UIObject _parentUIObject;
	private UIAnchorInfo _anchorInfo;
	private bool anchored;

	public UIObject (string name)
	{
		client = new GameObject (name);
	}

	public GameObject client { get; private set; }

	public float width
	{
		get { return _width * scale.x; }
	}

	public float height
	{
		get { return _height * scale.y; }
	}

	public UIObject parentUIObject
	{
		get { return _parentUIObject; }
		set {
			_parentUIObject = value;
			client.transform.parent = value == null ? null : value.client.transform;
		}
	}

	public Vector3 position
	{
		get { return client.transform.position; }
		set { client.transform.position = value; }
	}

	public Vector3 localPosition
	{
		get { return client.transform.localPosition; }
		set { client.transform.localPosition = value; }
	}

	public Vector3 eulerAngles
	{
		get { return client.transform.localEulerAngles; }
		set { client.transform.localEulerAngles = value; }
	}

	public Vector3 scale
	{
		get { return client.transform.localScale; }
		set {
			client.transform.localScale = value;
			if (anchored) {
				refreshPosition ();
			}
		}
	}

	public float zIndex
	{
		get { return localPosition.z; }
		set { localPosition = new Vector3 (localPosition.x, localPosition.y, value); }
	}

	public UIAnchorInfo anchorInfo
	{
		get { return _anchorInfo; }
		set { _anchorInfo = value; }
	}

	public void destroy ()
	{
		UIAnimation._spriteAnimations.Remove (this);
		UnityEngine.Object.Destroy (client);
	}

	#region Anchoring

	private static float xOffset (UIxAnchor anchor, float width)
	{
		return anchor == UIxAnchor.Left ? 0 : anchor == UIxAnchor.Center ? width / 2 : width;
	}

	private static float yOffset (UIyAnchor anchor, float height)
	{
		return anchor == UIyAnchor.Top ? 0 : anchor == UIyAnchor.Center ? height / 2 : height;
	}

	private float parentWidth
	{
		get { return _parentUIObject == null ? Screen.width : _parentUIObject._width; }
	}

	private float parentHeight
	{
		get { return _parentUIObject == null ? Screen.height : _parentUIObject._height; }
	}

	private void anchor (UIxAnchor xAnchor, UIyAnchor yAnchor, float offsetX, float offsetY)
	{
		_anchorInfo.ParentUIxAnchor = xAnchor;
		_anchorInfo.ParentUIyAnchor = yAnchor;
		_anchorInfo.UIxAnchor = xAnchor;
		_anchorInfo.UIyAnchor = yAnchor;
		_anchorInfo.OffsetX = offsetX;
		_anchorInfo.OffsetY = offsetY;
		anchored = true;
		refreshPosition ();
	}

	private void refreshPosition ()
	{
		float left = 0, top = 0;
		if (_parentUIObject != null) {
			left = -xOffset (_parentUIObject._anchorInfo.OriginUIxAnchor, _parentUIObject._width);
			top = yOffset (_parentUIObject._anchorInfo.OriginUIyAnchor, _parentUIObject._height);
		}
		float x = left + xOffset (_anchorInfo.ParentUIxAnchor, parentWidth) + (_anchorInfo.ParentUIxAnchor == UIxAnchor.Right ? -_anchorInfo.OffsetX : _anchorInfo.OffsetX);
		float y = top - yOffset (_anchorInfo.ParentUIyAnchor, parentHeight) + (_anchorInfo.ParentUIyAnchor == UIyAnchor.Bottom ? _anchorInfo.OffsetY : -_anchorInfo.OffsetY);
		x += xOffset (_anchorInfo.OriginUIxAnchor, width) - xOffset (_anchorInfo.UIxAnchor, width);
		y += yOffset (_anchorInfo.UIyAnchor, height) - yOffset (_anchorInfo.OriginUIyAnchor, height);
		localPosition = new Vector3 (x, y, localPosition.z);
	}

	public void positionCenter ()
	{
		positionFromCenter (0, 0);
	}

	public void positionFromCenter (float percentFromTop)
	{
		positionFromCenter (percentFromTop, 0);
	}

	public void positionFromCenter (float percentFromTop, float percentFromLeft)
	{
		anchor (UIxAnchor.Center, UIyAnchor.Center, percentFromLeft * parentWidth, percentFromTop * parentHeight);
	}

	public void positionFromTop (float percentFromTop)
	{
		anchor (UIxAnchor.Center, UIyAnchor.Top, 0, percentFromTop * parentHeight);
	}

	public void positionFromBottom (float percentFromBottom)
	{
		positionFromBottom (percentFromBottom, 0);
	}

	public void positionFromBottom (float percentFromBottom, float percentFromLeft)
	{
		anchor (UIxAnchor.Center, UIyAnchor.Bottom, percentFromLeft * parentWidth, percentFromBottom * parentHeight);
	}

	public void positionFromLeft (float percentFromLeft)
	{
		positionFromLeft (0, percentFromLeft);
	}

	public void positionFromLeft (float percentFromTop, float percentFromLeft)
	{
		anchor (UIxAnchor.Left, UIyAnchor.Center, percentFromLeft * parentWidth, percentFromTop * parentHeight);
	}

	public void positionFromRight (float percentFromRight)
	{
		anchor (UIxAnchor.Right, UIyAnchor.Center, percentFromRight * parentWidth, 0);
	}

	public void positionFromTopLeft (float percentFromTop, float percentFromLeft)
	{
		anchor (UIxAnchor.Left, UIyAnchor.Top, percentFromLeft * parentWidth, percentFromTop * parentHeight);
	}

	public void positionFromTopRight (float percentFromTop, float percentFromRight)
	{
		anchor (UIxAnchor.Right, UIyAnchor.Top, percentFromRight * parentWidth, percentFromTop * parentHeight);
	}

	public void positionFromBottomLeft (float percentFromBottom, float percentFromLeft)
	{
		anchor (UIxAnchor.Left, UIyAnchor.Bottom, percentFromLeft * parentWidth, percentFromBottom * parentHeight);
	}

	public void positionFromBottomRight (float percentFromBottom, float percentFromRight)
	{
		anchor (UIxAnchor.Right, UIyAnchor.Bottom, percentFromRight * parentWidth, percentFromBottom * parentHeight);
	}

	public void pixelsFromCenter (int pixelsFromTop, int pixelsFromLeft)
	{
		anchor (UIxAnchor.Center, UIyAnchor.Center, pixelsFromLeft, pixelsFromTop);
	}

	public void pixelsFromLeft (int pixelsFromLeft)
	{
		anchor (UIxAnchor.Left, UIyAnchor.Center, pixelsFromLeft, 0);
	}

	public void pixelsFromRight (int pixelsFromRight)
	{
		anchor (UIxAnchor.Right, UIyAnchor.Center, pixelsFromRight, 0);
	}

	public void pixelsFromTopLeft (int pixelsFromTop, int pixelsFromLeft)
	{
		anchor (UIxAnchor.Left, UIyAnchor.Top, pixelsFromLeft, pixelsFromTop);
	}

	#endregion

	#region Animations

	public UIAnimation positionTo (float duration, Vector3 target, Func<float, float> ease, float delay = 0, bool affectedByTimeScale = true)
	{
		return new UIAnimation (this, duration, UIAnimationProperty.Position, localPosition, target, ease, delay);
	}

	public UIAnimation positionFromTo (float duration, Vector3 start, Vector3 target, Func<float, float> ease, float delay = 0, bool affectedByTimeScale = true)
	{
		return new UIAnimation (this, duration, UIAnimationProperty.Position, start, target, ease, delay);
	}

	public UIAnimation scaleTo (float duration, Vector3 target, Func<float, float> ease, float delay = 0, bool affectedByTimeScale = true)
	{
		return new UIAnimation (this, duration, UIAnimationProperty.Scale, scale, target, ease, delay);
	}

	public UIAnimation scaleFromTo (float duration, Vector3 start, Vector3 target, Func<float, float> ease, float delay = 0, bool affectedByTimeScale = true)
	{
		return new UIAnimation (this, duration, UIAnimationProperty.Scale, start, target, ease, delay);
	}

	public UIAnimation eulerAnglesTo (float duration, Vector3 target, Func<float, float> ease, float delay = 0, bool affectedByTimeScale = true)
	{
		return new UIAnimation (this, duration, UIAnimationProperty.EulerAngles, eulerAngles, target, ease, delay);
	}

	public UIAnimation eulerAnglesFromTo (float duration, Vector3 start, Vector3 target, Func<float, float> ease, float delay = 0, bool affectedByTimeScale = true)
	{
		return new UIAnimation (this, duration, UIAnimationProperty.EulerAngles, start, target, ease, delay);
	}

	public UIAnimation alphaTo (float duration, float target, Func<float, float> ease, float delay = 0, bool affectedByTimeScale = true)
	{
		return new UIAnimation (this, duration, UIAnimationProperty.Alpha, new Vector3 (color.a, 0), new Vector3 (target, 0), ease, delay);
	}

	public UIAnimation colorTo (float duration, Color target, Func<float, float> ease, float delay = 0, bool affectedByTimeScale = true)
	{
		return new UIAnimation (this, duration, color, target, ease, delay);
	}

	#endregion
}
