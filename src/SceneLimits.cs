/*
 * Enables all child objects when the game enters InGame and disables them on GameOver; other
 * states leave them unchanged.
 */
using UnityEngine;

public class SceneLimits : MonoBehaviour
{
	void Awake()
    {
		// GameManager.Instance must exist before this Awake runs.
		GameManager.Instance.onStateChanged.AddListener(GameStateChanged);
	}

	public void GameStateChanged(GameState gameState)
	{
		switch (gameState)
		{
			case GameState.InGame:
				foreach (Transform child in transform)
				{
					child.gameObject.SetActive(true);
				}
				break;
			case GameState.GameOver:
				foreach (Transform child in transform)
				{
					child.gameObject.SetActive(false);
				}
				
				
				break;
		}
	}

	
}
