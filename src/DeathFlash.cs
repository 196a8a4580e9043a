/*
 * Fades a warning sprite in and out while the game runs and player HP is above zero but under 20,
 * and hides it otherwise.
 */
using UnityEngine;

public class DeathFlash : MonoBehaviour
{
	public UISprite deadthSprite;

	private float flashAlpha;

	private void Update()
	{
		if (UIManager.gameState == UIManager.GameState.run)
		{
			if (PlayerManager.playerHP <= 0f)
			{
				deadthSprite.alpha = 0f;
			}
			else if (PlayerManager.playerHP < 20f)
			{
				// PingPong on triple time moves alpha from 0 to 1 and back every two-thirds of a
				// second.
				flashAlpha = Mathf.PingPong(Time.time * 3f, 1f);
				deadthSprite.alpha = flashAlpha;
			}
			else
			{
				deadthSprite.alpha = 0f;
			}
		}
		else if (UIManager.gameState == UIManager.GameState.GameOver)
		{
			deadthSprite.alpha = 0f;
		}
	}
}
