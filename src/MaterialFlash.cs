/*
 * Swaps renderer materials to show hit flashes and random tints. OnEnable puts back the normal
 * material and clears the flash state. ChangeColor tints every renderer with a random colour.
 * Flash shows the flash material for 0.1 seconds, then restores the normal material with the
 * current tint, and ignores calls while a flash is running.
 */
using System.Collections;
using UnityEngine;

public class MaterialFlash : MonoBehaviour
{
	public MeshRenderer[] myRender;

	public SkinnedMeshRenderer[] skinRender;

	public Material flashMat;

	public Material normalMat;

	private bool _isFlash;

	private int colorIndex;

	/// <summary>
	/// Index 0, white, is the reset colour, so ChangeColor picks only from 1 to 4, because the
	/// integer Random.Range excludes its upper bound.
	/// </summary>
	private Color[] color = new Color[5]
	{
		Color.white,
		Color.red,
		Color.blue,
		Color.green,
		Color.magenta
	};

	private void OnEnable()
	{
		// Disabling the object stops a running flash coroutine, so the flag is cleared here or
		// Flash would stay blocked.
		_isFlash = false;
		colorIndex = 0;
		for (int i = 0; i < skinRender.Length; i++)
		{
			skinRender[i].material = normalMat;
		}
		for (int i = 0; i < myRender.Length; i++)
		{
			myRender[i].material = normalMat;
		}
	}

	public void ChangeColor()
	{
		colorIndex = Random.Range(1, color.Length);
		for (int i = 0; i < skinRender.Length; i++)
		{
			skinRender[i].material.color = color[colorIndex];
		}
		for (int j = 0; j < myRender.Length; j++)
		{
			myRender[j].material.color = color[colorIndex];
		}
	}

	public void Flash()
	{
		if (!_isFlash)
		{
			_isFlash = true;
			StartCoroutine("FlashChange");
		}
	}

	private IEnumerator FlashChange()
	{
		int i = 0;
		while (i < skinRender.Length)
		{
			skinRender[i].material = flashMat;
			i++;
		}
		i = 0;
		while (i < myRender.Length)
		{
			myRender[i].material = flashMat;
			i++;
		}
		yield return new WaitForSeconds(0.1f);
		i = 0;
		while (i < skinRender.Length)
		{
			skinRender[i].material = normalMat;
			// Putting normalMat back drops the earlier tint, so the colour from ChangeColor is
			// applied again.
			skinRender[i].material.color = color[colorIndex];
			i++;
		}
		i = 0;
		while (i < myRender.Length)
		{
			myRender[i].material = normalMat;
			myRender[i].material.color = color[colorIndex];
			i++;
		}
		_isFlash = false;
	}
}
