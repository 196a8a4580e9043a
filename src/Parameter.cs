/*
 * Serializable firing settings: bullet prefab index, spawn points, timings, shot count, and a gun
 * carriage whose rotation speed defaults to 80.
 */
using System;
using UnityEngine;

[Serializable]
public class Parameter
{
	public int fireType;

	public int rotateType;

	public int bulletPrefab;

	public Transform[] bulletPos;

	public float fireTime;

	public float intervalTime;

	public float singleIntervalTime;

	public int shootNum;

	public Transform gunCarriage;

	public float gunRotateSpeed = 80f;
}
