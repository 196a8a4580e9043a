/*
 * Serializable settings for one explosion piece that ExploControl spawns after delay, yOffset
 * above its position.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplosionPart
{
	public GameObject gameObject;

	public float delay;

	public bool hqOnly;

	public float yOffset;
}
