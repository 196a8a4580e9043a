/*
 * Static player state: hit points, and gold that AddGold increments.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	public static float playerHP;

	public static int playerGold;

	public static void AddGold(int gold)
	{
		playerGold += gold;
	}
}
