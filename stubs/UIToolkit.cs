// Stand-in for the UIToolkit sprite GUI, not UIToolkit itself: it draws nothing. Each element keeps
// its image, place in pixels, hidden flag, text and colour in UIObject.all, so that the host can
// list the screen and deliver touches (UIButton.touch) and swipes (UISwipeDetector.swipe).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIToolkit { }

public class UIVerticalPanel { }

public enum UIxAnchor { Left }

public enum UIyAnchor { Top }

public enum UITextLineWrapMode { MinimumLength }

public enum SwipeDirection { Left, Right, Up, Down }

public static class UIRelative
{
	public static float xPercentFrom(UIxAnchor anchor, float percent)
	{
		return percent * Screen.width;
	}

	public static float yPercentFrom(UIyAnchor anchor, float percent)
	{
		return percent * Screen.height;
	}
}

public class UIObject
{
	public static List<UIObject> all = new List<UIObject>();
	public float x, y;
	public bool hidden;

	protected UIObject()
	{
		all.Add(this);
	}

	// What the screen shows of the element, or null when it shows nothing.
	public virtual string shown { get { return null; } }

	public void positionFromTopLeft(float yPercent, float xPercent) { place(yPercent, xPercent, false, false); }

	public void positionFromTopRight(float yPercent, float xPercent) { place(yPercent, xPercent, false, true); }

	public void positionFromBottomLeft(float yPercent, float xPercent) { place(yPercent, xPercent, true, false); }

	public void positionFromBottomRight(float yPercent, float xPercent) { place(yPercent, xPercent, true, true); }

	public void positionCenterX()
	{
		x = Screen.width / 2f;
	}

	void place(float yPercent, float xPercent, bool fromBottom, bool fromRight)
	{
		x = (fromRight ? 1 - xPercent : xPercent) * Screen.width;
		y = (fromBottom ? 1 - yPercent : yPercent) * Screen.height;
	}
}

public class UIButton : UIObject
{
	public string image;
	public event Action<UIButton> onTouchUpInside;

	public static UIButton create(string image, string pressedImage, int x, int y)
	{
		return new UIButton { image = image, x = x, y = y };
	}

	public static UIButton create(UIToolkit toolkit, string image, string pressedImage, int x, int y)
	{
		return create(image, pressedImage, x, y);
	}

	public override string shown { get { return image; } }

	protected virtual void touched()
	{
		onTouchUpInside?.Invoke(this);
	}

	// Host side: touches the first visible button showing the image; false when there is none.
	public static bool touch(string image)
	{
		UIButton button = (UIButton)all.Find(o => o is UIButton && !o.hidden && ((UIButton)o).image == image);
		if (button != null)
			button.touched();
		return button != null;
	}
}

public class UIContinuousButton : UIButton { }

public class UIStateButton : UIButton
{
	string[] images;
	public int state;
	public event Action<UIStateButton, int> onStateChange;

	public static UIStateButton create(UIToolkit toolkit, string[] images, string[] pressedImages, int x, int y)
	{
		return new UIStateButton { images = images, image = images[0], x = x, y = y };
	}

	public override string shown { get { return image + " state " + state; } }

	protected override void touched()
	{
		state = (state + 1) % images.Length;
		image = images[state];
		onStateChange?.Invoke(this, state);
	}
}

public class UIProgressBar : UIObject
{
	string image;
	public float value;
	public bool resizeTextureOnChange;

	public static UIProgressBar create(UIToolkit toolkit, string image, string borderImage, int borderX, int borderY, int x, int y, bool rightToLeft)
	{
		return new UIProgressBar { image = image, x = x, y = y };
	}

	public override string shown { get { return image + " value " + value; } }
}

public class UIText
{
	public UITextLineWrapMode wrapMode;
	public float lineWrapWidth;

	public UIText(UIToolkit toolkit, string font, string image) { }

	public UITextInstance addTextInstance(string text, float x, float y, float scale, int depth = 0, Color? color = null)
	{
		return new UITextInstance { text = text, x = x, y = y, color = color ?? Color.white };
	}
}

public class UITextInstance : UIObject
{
	public string text;
	internal Color color;

	public void setColorForAllLetters(Color color)
	{
		this.color = color;
	}

	public void clear()
	{
		text = null;
	}

	public override string shown { get { return string.IsNullOrEmpty(text) ? null : "\"" + text + "\" " + color; } }
}

public class UISwipeDetector : UIObject
{
	public delegate void UISwipeDetectorDetectedSwipe(UISwipeDetector sender, SwipeDirection direction);
	public event UISwipeDetectorDetectedSwipe onSwipe;
	Rect rect;

	public static UISwipeDetector create(Rect rect, int depth)
	{
		return new UISwipeDetector { rect = rect };
	}

	// Host side: a touch moving from x1,y1 to x2,y2 (y grows downward) is a swipe along the axis it
	// moved most, for each visible detector whose rect holds the starting point.
	public static void swipe(float x1, float y1, float x2, float y2)
	{
		float dx = x2 - x1, dy = y2 - y1;
		if (dx == 0 && dy == 0)
			return;
		SwipeDirection direction = Math.Abs(dx) >= Math.Abs(dy) ? (dx > 0 ? SwipeDirection.Right : SwipeDirection.Left) : (dy > 0 ? SwipeDirection.Down : SwipeDirection.Up);
		foreach (UIObject o in all.ToArray())
		{
			UISwipeDetector d = o as UISwipeDetector;
			if (d != null && !d.hidden && x1 >= d.rect.x && x1 < d.rect.x + d.rect.width && y1 >= d.rect.y && y1 < d.rect.y + d.rect.height)
				d.onSwipe?.Invoke(d, direction);
		}
	}
}
