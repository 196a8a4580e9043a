/*
 * Plays an optional explosion clip and spawns each listed part after its own delay, raised by its
 * yOffset. The object then destroys itself after the longest delay, plus the particle lifetime,
 * plus half a second.
 */
using System.Collections;
using UnityEngine;

public class ExploControl : MonoBehaviour
{
	public ExplosionPart[] ambientEmitters;

	public AudioClip exploClip;

	private void Start()
	{
		float delay = 0f;
		if (exploClip)
		{
			UIManager.PlayMusic(exploClip);
		}
		for (int i = 0; i < ambientEmitters.Length; i++)
		{
			// These coroutines run on this object, so it has to live until the last part has
			// spawned.
			StartCoroutine(InstantiateDelayed(ambientEmitters[i]));
			delay = Mathf.Max(delay, ambientEmitters[i].delay);
			if (ambientEmitters[i].gameObject.GetComponent<ParticleEmitter>())
			{
				// A part with delay 1 and maxEnergy 2 keeps the object for 3 seconds, then 3.5
				// with the margin.
				delay = Mathf.Max(delay, ambientEmitters[i].delay + ambientEmitters[i].gameObject.GetComponent<ParticleEmitter>().maxEnergy);
			}
		}
		Object.Destroy(gameObject, delay + 0.5f);
	}

	private IEnumerator InstantiateDelayed(ExplosionPart go)
	{
		yield return new WaitForSeconds(go.delay);
		Object.Instantiate(go.gameObject, transform.position + Vector3.up * go.yOffset, Quaternion.identity);
	}
}
