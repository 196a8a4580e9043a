// Stand-in for NGUI: the members the scripts call; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float alpha = 1f;
}

public class UISlicedSprite : UISprite { }

public class UILabel : MonoBehaviour
{
	public float alpha = 1f;
	public string text;
}

// slides in one frame, to `to` or back to `from`
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	bool forward;

	/// <summary>
	/// Unlike NGUI, this does not enable the tween.
	/// </summary>
	public void Toggle() => forward = !forward;

	void Update()
	{
		transform.localPosition = forward ? to : from;
		enabled = false;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) => go.SetActive(state);
}
