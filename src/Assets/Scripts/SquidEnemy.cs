/*
 * Squid enemy that circles a fixed pivot in its parent's space at OrbitRadius, making one turn
 * every OrbitPeriod seconds. Start places the pivot so the starting position lies at
 * CurrentOrbitAngle on the circle. Score scales with the band, and its material offset is 2.
 */
using UnityEngine;

public class SquidEnemy : Enemy
{
	public float OrbitRadius = 1.5f;
	public float CurrentOrbitAngle = Mathf.PI / 2.0f;
	public float OrbitPeriod = 2.0f;
	private Vector2 OrbitVector;
	private Vector2 Pivot;

	protected override void Start()
	{
		base.Start();
		OrbitVector = new Vector2(Mathf.Cos(CurrentOrbitAngle), Mathf.Sin(CurrentOrbitAngle)) * OrbitRadius;
		Pivot = (Vector2)gameObject.transform.localPosition - OrbitVector;
	}

	private void Update()
	{
		// Converted to degrees for Quaternion.Euler; a 2-second period turns 180 degrees per
		// second.
		float RotationAngle = (1.0f / OrbitPeriod) * Time.deltaTime * 2.0f * Mathf.PI * Mathf.Rad2Deg;
		OrbitVector = Quaternion.Euler(0.0f, 0.0f, RotationAngle) * OrbitVector;
		gameObject.transform.localPosition = Pivot + OrbitVector;
	}
	protected override int GetDestructionScore()
	{
		LevelAttributes attribs = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>();

		switch (attribs.gameFlow.GetCurrentBand())
		{
		case 1:
			return 30;
		case 2:
			return 60;
		case 3:
			return 90;
		default:
			return 30;
		}
	}

	protected override int GetEnemyMaterialOffset()
	{
		return 2;
	}
}
