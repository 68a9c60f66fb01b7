// Replacement for the EZ GUI controls this game's scripts use (PackedSprite, SpriteText,
// UIProgressBar, UIListItemContainer, UIButton and its pointer events). The art is missing: every
// frame of a sprite is one blank placeholder of the size set on the sprite.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, DRAG }

	public INPUT_EVENT evt;
	public MonoBehaviour targetObj;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class PackedSprite : MonoBehaviour
{
	public Vector2 ImageSize = new Vector2(64f, 64f);
	public float width = 64f;
	public float height = 64f;
	public Color Color = new Color(1f, 1f, 1f, 1f);
	public int animation = -1;
	public int frame;
	public bool playing;

	public void Start() { }

	public void PlayAnim(int index) { animation = index; frame = 0; playing = true; }
	public void SetCurFrame(int index) { frame = index; }
	public void PauseAnim() { playing = false; }
	public void SetSize(float w, float h) { width = w; height = h; }
	public Vector2 GetImageSize() { return ImageSize; }
}

public class SpriteText : MonoBehaviour
{
	public string Text = string.Empty;
	public Color Color = new Color(1f, 1f, 1f, 1f);
}

public class UIProgressBar : MonoBehaviour
{
	float barValue;

	public float Value { get { return barValue; } set { barValue = System.Math.Clamp(value, 0f, 1f); } }
}

public class UIListItemContainer : MonoBehaviour
{
	public List<MonoBehaviour> controls = new List<MonoBehaviour>();

	/// <summary>Collects the controls on the objects below this one.</summary>
	public void ScanChildren()
	{
		controls.Clear();
		Scan(transform);
	}

	void Scan(Transform parent)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			foreach (MonoBehaviour c in new MonoBehaviour[] { child.GetComponent<PackedSprite>(), child.GetComponent<SpriteText>(), child.GetComponent<UIButton>() })
				if (c) controls.Add(c);
			Scan(child);
		}
	}
}

public class UIButton : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = string.Empty;
	public bool controlIsEnabled = true;
	EZInputDelegate inputDelegate;

	public void SetInputDelegate(EZInputDelegate del) { inputDelegate = del; }

	/// <summary>The host's pointer event: the input delegate sees it, and a TAP calls methodToInvoke.</summary>
	public void OnInput(POINTER_INFO.INPUT_EVENT evt)
	{
		if (!controlIsEnabled) return;
		POINTER_INFO ptr = new POINTER_INFO { evt = evt, targetObj = this };
		if (inputDelegate != null) inputDelegate(ref ptr);
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || !scriptWithMethodToInvoke || methodToInvoke == string.Empty) return;
		MethodInfo m = scriptWithMethodToInvoke.GetType().GetMethod(methodToInvoke, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		try { m.Invoke(scriptWithMethodToInvoke, null); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
	}
}
