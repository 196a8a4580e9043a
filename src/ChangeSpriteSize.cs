/*
 * Scales this object, and its box collider when one is assigned, to one of two inspector sizes
 * picked by the current language, on every enable or on request.
 */
using UnityEngine;

public class ChangeSpriteSize : MonoBehaviour
{
	public BoxCollider thisCollider;

	public Vector3 sizeCN;

	public Vector3 sizeEN;

	private void OnEnable()
	{
		Change();
	}

	public void Change()
	{
		if (UIManager.currentLang == "Chinese")
		{
			transform.localScale = sizeCN;
			if (thisCollider != null)
			{
				// The collider's depth is set to zero; only the x and y of the chosen size carry
				// over.
				thisCollider.size = new Vector3(sizeCN.x, sizeCN.y, 0f);
			}
		}
		else
		{
			transform.localScale = sizeEN;
			if (thisCollider != null)
			{
				thisCollider.size = new Vector3(sizeEN.x, sizeEN.y, 0f);
			}
		}
	}
}
