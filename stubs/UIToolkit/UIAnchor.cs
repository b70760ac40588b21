// Stand-in for Prime31 UIToolkit: anchoring data (which edge of the parent, of the object and of its origin; offset in pixels).
public struct UIAnchorInfo
{
	public UIxAnchor ParentUIxAnchor;
	public UIyAnchor ParentUIyAnchor;
	public UIxAnchor UIxAnchor;
	public UIyAnchor UIyAnchor;
	public UIxAnchor OriginUIxAnchor;
	public UIyAnchor OriginUIyAnchor;
	public float OffsetX;
	public float OffsetY;
}

public enum UIxAnchor
{
	Left,
	Right,
	Center,
	LEFT = Left,
	RIGHT = Right
}

public enum UIyAnchor
{
	Top,
	Bottom,
	Center,
	MIDDLE = Center
}
