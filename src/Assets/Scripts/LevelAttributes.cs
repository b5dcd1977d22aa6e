/*
 * Shared lookup on the GameController object: sprite and animator arrays indexed by colour, the
 * GameFlow on the same object, and the score, which SetScore also writes to the ScoreText label.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelAttributes : MonoBehaviour
{
	public Sprite[] spriteAtlasPlayer;
	public RuntimeAnimatorController[] spriteAtlasEnemy;
	public Sprite[] spriteAtlasProjectile;
	public GameFlow gameFlow;
	int score;
	public Text ScoreText;

	// Publics
	public void Start()
	{
		gameFlow = gameObject.GetComponent<GameFlow>();
	}

	public void SetScore(int value)
	{
		score = value;

		ScoreText.text = "Score: " + score.ToString();
	}

	public void IncrementScore(int increment)
	{
		SetScore(score + increment);
	}
}
