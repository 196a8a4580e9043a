using UnityEngine;

public class ObjectBuffer : MonoBehaviour
{
	// a pooled object goes back to the buffer inactive, to be used again
	public static void DestroyBufferObject(GameObject obj)
	{
		obj.SetActive(false);
	}
}
