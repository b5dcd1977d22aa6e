/*
 * Fish enemy that turns to face the player every frame and alternates between two phases. It first
 * waits a random time between DartIntervalMin and DartIntervalMax, then darts toward the player
 * for DartTime seconds at DartDistance / DartTime units per second. DartCounter times both phases
 * and is reset at each switch. Score scales with the GameFlow band, and its material offset is 1.
 */
using UnityEngine;

public class FishEnemy : Enemy
{
	public float DartDistance = 5.0f;
	public float DartTime = 0.75f;
	public float DartIntervalMin = 1.0f;
	public float DartIntervalMax = 4.0f;
	private float DartInterval;
	private float DartCounter;
	private GameObject PlayerObject;
	private Vector2 VectorToPlayer;
	private bool IsDarting;

	protected override void Start()
	{
		base.Start();
		PlayerObject = GameObject.FindGameObjectWithTag("Player");
		DartCounter = 0.0f;
		RefreshVectorToPlayer();
		IsDarting = false;
		DartInterval = Random.Range(DartIntervalMin, DartIntervalMax);
	}

	private void Update()
	{
		DartCounter += Time.deltaTime;

		RefreshVectorToPlayer();
		// Only the z and w parts of the look rotation are kept, which leaves a rotation about the
		// z axis.
		Quaternion VectorToDestinationRotation = Quaternion.LookRotation(VectorToPlayer, gameObject.transform.TransformDirection(Vector3.up));
		gameObject.transform.rotation = new Quaternion(0, 0, VectorToDestinationRotation.z, VectorToDestinationRotation.w);

		if (!IsDarting)
		{
			if (DartCounter > DartInterval)
			{
				IsDarting = true;
				DartCounter = 0.0f;
				DartInterval = Random.Range(DartIntervalMin, DartIntervalMax);
			}
		}
		else
		{
			// The direction is refreshed every frame, so the dart follows the player; 5 units over
			// 0.75 s is about 6.67 units per second.
			gameObject.transform.position += Time.deltaTime * (DartDistance / DartTime) * (Vector3)VectorToPlayer;

			if (DartCounter > DartTime)
			{
				IsDarting = false;
				DartCounter = 0.0f;
			}
		}
	}

	private void RefreshVectorToPlayer()
	{
		VectorToPlayer = (PlayerObject.transform.position - gameObject.transform.position).normalized;
	}

	protected override int GetDestructionScore()
	{
		LevelAttributes attribs = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>();

		switch (attribs.gameFlow.GetCurrentBand())
		{
		case 1:
			return 20;
		case 2:
			return 40;
		case 3:
			return 60;
		default:
			return 20;
		}
	}

	protected override int GetEnemyMaterialOffset()
	{
		return 1;
	}
}
