// Stand-in for the NGUI interface kit, with the members the game's scripts call: widgets keep their
// values (nothing is drawn), tweens move their value a little each frame while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIRoot : MonoBehaviour
{
	public int manualWidth;
	public int manualHeight;
}

// Runs from its start to its end over duration seconds, then disables itself and calls onFinished.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;

	public void ResetToBeginning()
	{
		factor = 0;
		Sample(0);
	}

	public void PlayForward() { enabled = true; }

	protected abstract void Sample(float factor);

	void Update()
	{
		factor = Mathf.Clamp(factor + Time.deltaTime / duration, 0, 1);
		Sample(factor);
		if (factor < 1) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	// The widget's alpha.
	public float value = 1f;

	protected override void Sample(float factor) { value = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

	protected override void Sample(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor) { transform.localPosition = from + (to - from) * factor; }
}

// Setting value makes the list current and calls onChange.
public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string selection;

	public string value
	{
		get { return selection; }
		set
		{
			selection = value;
			UIPopupList previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;

	EventDelegate(Callback callback) { this.callback = callback; }

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}

public static class Localization
{
	public static string[] knownLanguages;
	public static string language;
}
