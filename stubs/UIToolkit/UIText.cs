// Stand-in for Prime31 UIToolkit: UIText and UITextInstance (fixed 16x32 px glyphs at scale 1; UIText.visibleTexts lists what is on show).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIText
{
	private static List<UITextInstance> _textInstances = new List<UITextInstance> ();

	static UIText ()
	{
		EngineHost.Resetting += () => _textInstances.Clear ();
	}

	/// <summary>
	/// The font and texture names are ignored in this stub, whereas UIToolkit reads the font's
	/// glyph layout from them.
	/// </summary>
	public UIText (string fontName, string textureName)
	{
	}

	public UIText (UIToolkit manager, string fontName, string textureName)
	{
	}

	public static IEnumerable<UITextInstance> visibleTexts
	{
		get {
			_textInstances.RemoveAll (t => t.client == null);
			return _textInstances.Where (t => isVisible (t)).ToList ();
		}
	}

	private static bool isVisible (UIObject obj)
	{
		for (; obj != null; obj = obj.parentUIObject) {
			if (obj.hidden || obj.client == null) {
				return false;
			}
		}
		return true;
	}

	public UITextInstance addTextInstance (string text, float xPos, float yPos, float scale, int depth)
	{
		return addTextInstance (text, xPos, yPos, scale, depth, Color.white);
	}

	public UITextInstance addTextInstance (string text, float xPos, float yPos, float scale, int depth, Color color)
	{
		var textInstance = new UITextInstance (this, text, xPos, yPos, scale, depth, color);
		_textInstances.Add (textInstance);
		return textInstance;
	}

	public Vector2 sizeForText (string text)
	{
		string[] lines = text.Split ('\n');
		return new Vector2 (16 * lines.Max (l => l.Length), 32 * lines.Length);
	}
}

public class UITextInstance : UIObject
{
	public int depth;
	private UIText _parentText;
	private string _text;
	private float _textScale;

	public UITextInstance (UIText parentText, string text, float xPos, float yPos, float scale, int depth, Color color) : base ("UITextInstance")
	{
		_parentText = parentText;
		_text = text;
		_textScale = scale;
		this.depth = depth;
		this.color = color;
		updateSize ();
		localPosition = new Vector3 (xPos, -yPos, 0);
	}

	public string text
	{
		get { return _text; }
		set {
			_text = value;
			updateSize ();
		}
	}

	public float textScale
	{
		get { return _textScale; }
		set {
			_textScale = value;
			updateSize ();
		}
	}

	private void updateSize ()
	{
		Vector2 size = _parentText.sizeForText (_text) * _textScale;
		_width = size.x;
		_height = size.y;
	}

	public void setColorForAllLetters (Color color)
	{
		this.color = color;
	}

	/// <summary>
	/// Does nothing in this stub; in UIToolkit it colours each letter from the array.
	/// </summary>
	public void setColorPerLetter (Color[] colors)
	{
	}
}
