/*
 * Static state shared across scripts (game state, language, sign-in day, streak, mode), plus a
 * helper that plays a clip at the origin.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public enum GameState
	{
		run,
		GameOver
	}

	public static GameState gameState;

	public static string currentLang;

	public static System.DateTime preDay;

	public static int dayLogIndex, gameModeVal;

	public static void PlayMusic(AudioClip clip)
	{
		AudioSource.PlayClipAtPoint(clip, new Vector3());
	}
}
