/*
 * Flies forward at 100 units per second while the game runs, steering toward a target if one is
 * set. When it hits an Enemy or the Ground it goes back to ObjectBuffer and spawns an explosion.
 * Enemies also get 200 damage.
 */
using UnityEngine;

public class SkillBullet : MonoBehaviour
{
	public GameObject Explosion;

	public Transform target;

	private Transform _thisTransform;

	private void Start()
	{
		if (_thisTransform == null)
		{
			_thisTransform = transform;
		}
	}

	private void OnEnable()
	{
		if (_thisTransform == null)
		{
			_thisTransform = transform;
		}
		// A pitch of 90 points forward straight down, so a pooled bullet with no target drops
		// vertically.
		_thisTransform.eulerAngles = new Vector3(90f, 0f, 0f);
	}

	private void OnDisable()
	{
		// Clearing the target stops a reused bullet from chasing an old one.
		target = null;
	}

	private void Update()
	{
		if (UIManager.gameState == UIManager.GameState.run)
		{
			if (target != null)
			{
				_thisTransform.LookAt(target.position);
			}
			_thisTransform.Translate(Vector3.forward * 100f * Time.deltaTime);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Enemy")
		{
			ObjectBuffer.DestroyBufferObject(gameObject);
			Object.Instantiate(Explosion, _thisTransform.position, _thisTransform.rotation);
			other.gameObject.SendMessage("ApplyPlayDamage", 200, SendMessageOptions.DontRequireReceiver);
		}
		if (other.tag == "Ground")
		{
			ObjectBuffer.DestroyBufferObject(gameObject);
			// Ground explosions spawn 8 units above the point of impact.
			Object.Instantiate(Explosion, _thisTransform.position + new Vector3(0f, 8f, 0f), _thisTransform.rotation);
		}
	}
}
