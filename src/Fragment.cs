/*
 * Returns its object to ObjectBuffer three seconds after each enable.
 */
using UnityEngine;

public class Fragment : MonoBehaviour
{
	private void OnEnable()
	{
		Invoke("DestroyThis", 3f);
	}

	private void DestroyThis()
	{
		ObjectBuffer.DestroyBufferObject(gameObject);
	}
}
