using UnityEngine;

public class ObjectBuffer : MonoBehaviour
{
	// back to the pool: inactive, not destroyed
	public static void DestroyBufferObject(GameObject obj)
	{
		// The object keeps its components and can be reactivated later.
		obj.SetActive(false);
	}
}
