// Stand-in for Prime31 UIToolkit: UISprite, UITouchableSprite, UIButton, UIStateButton (no atlas: a new sprite is 128x64 until setSize; create(x, y) puts its top-left at x px right, y px down).
using UnityEngine;

public class UISprite : UIObject
{
	public UISprite (string filename, int xPos, int yPos) : base (filename)
	{
		_width = 128;
		_height = 64;
		localPosition = new Vector3 (xPos, -yPos, 0);
	}

	public bool gameObjectOriginInCenter
	{
		get { return anchorInfo.OriginUIxAnchor == UIxAnchor.Center && anchorInfo.OriginUIyAnchor == UIyAnchor.Center; }
	}

	public void setSize (float width, float height)
	{
		_width = width;
		_height = height;
	}

	public void centerize ()
	{
		if (gameObjectOriginInCenter) {
			return;
		}
		localPosition += new Vector3 (width / 2, -height / 2, 0);
		UIAnchorInfo info = anchorInfo;
		info.OriginUIxAnchor = UIxAnchor.Center;
		info.OriginUIyAnchor = UIyAnchor.Center;
		anchorInfo = info;
	}
}

public class UITouchableSprite : UISprite
{
	public UITouchableSprite (string filename, int xPos, int yPos) : base (filename, xPos, yPos)
	{
	}
}

public class UIButton : UITouchableSprite
{
	public UIButton (string filename, int xPos, int yPos) : base (filename, xPos, yPos)
	{
	}

	public static UIButton create (string filename, string highlightedFilename)
	{
		return create (filename, highlightedFilename, 0, 0);
	}

	/// <summary>
	/// highlightedFilename and the manager overload's manager are ignored in this stub; a UIToolkit
	/// button shows its highlighted image while it is pressed.
	/// </summary>
	public static UIButton create (string filename, string highlightedFilename, int xPos, int yPos)
	{
		return new UIButton (filename, xPos, yPos);
	}

	public static UIButton create (UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos)
	{
		return create (filename, highlightedFilename, xPos, yPos);
	}
}

public class UIStateButton : UIButton
{
	public UIStateButton (string filename, int xPos, int yPos) : base (filename, xPos, yPos)
	{
	}

	public static new UIStateButton create (string filename, string highlightedFilename, int xPos, int yPos)
	{
		return new UIStateButton (filename, xPos, yPos);
	}
}
