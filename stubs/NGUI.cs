// Stand-in for NGUI, not NGUI: only the members that the scripts call; nothing is drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UISprite : UIWidget { }

public class UISlicedSprite : UISprite { }

public class UILabel : UIWidget
{
	public string text;
}

// while enabled, slides its object a second long from `from` to `to`, or back when toggled at the end
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	float factor, direction;

	public void Toggle() => direction = factor > 0f ? -1f : 1f;

	void Update()
	{
		factor = Math.Clamp(factor + direction * Time.deltaTime, 0f, 1f);
		transform.localPosition = from + (to - from) * factor;
		enabled = factor > 0f && factor < 1f;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) => go.SetActive(state);
}
