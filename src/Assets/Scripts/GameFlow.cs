/*
 * Spawns enemy formations from the Formations prefab array as play time passes. Update advances
 * the play clock and the spawn timer, and spawns when no formation is on screen, or when the
 * interval has passed and fewer than MaximumFormationsOnScreen exist. The clock sets a band from 1
 * to 3, which widens the prefabs that may be picked and which other scripts read for scoring.
 * Formation calls OnFormationDestroyed so the on-screen count drops.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameFlow : MonoBehaviour
{
	public float FormationSpawnInterval;
	public int MaximumFormationsOnScreen;
	public GameObject[] Formations;
	public int FormationsPerBand = 10;
	public float SpawnIntervalBandTwo = 120.0f;
	public float SpawnIntervalBandThree = 240.0f;

	private float TimeSoFar = 0.0f;
	List<Vector3> FormationSpawnPositions;
	private float FormationSpawnTimer;
	List<Formation> FormationsOnScreen;

	// Publics
	public void OnFormationDestroyed(Formation destroyedFormation)
	{
		FormationsOnScreen.Remove(destroyedFormation);
	}

	// Privates
	private void InitFormationSpawnPositions()
	{
		FormationSpawnPositions = new List<Vector3>();
		FormationSpawnPositions.Add(new Vector3(2.5f, 4.0f, 0.0f));
		FormationSpawnPositions.Add(new Vector3(1.25f, 4.0f, 0.0f));
		FormationSpawnPositions.Add(new Vector3(3.75f, 4.0f, 0.0f));
	}

	private void SpawnNextFormation()
	{
		// Integer Random.Range excludes its upper bound, so this picks one of the three positions.
		int SpawnPosIndex = Random.Range(0, FormationSpawnPositions.Count);

		int BandLimit;
		switch (GetCurrentBand())
		{
		case 1:
			// Prefabs are laid out by band. With 30 prefabs and 10 per band, band 1 draws from
			// indexes 0-9, band 2 from 0-19 and band 3 from all 30.
			BandLimit = Formations.Length - 2 * FormationsPerBand;
			break;
		case 2:
			BandLimit = Formations.Length - 1 * FormationsPerBand;
			break;
		case 3:
			BandLimit = Formations.Length;
			break;
		default:
			BandLimit = Formations.Length - 2 * FormationsPerBand;
			break;
		}

		int FormationIndex = Random.Range(0, BandLimit);

		Vector3 FormationSpawnPosition = FormationSpawnPositions[SpawnPosIndex];
		GameObject FormationPrefab = Formations[FormationIndex];

		GameObject FormationAsObject = (GameObject)GameObject.Instantiate(FormationPrefab, FormationSpawnPosition, Quaternion.identity);

		Formation FormationScriptComponent = FormationAsObject.GetComponent<Formation>();
		FormationsOnScreen.Add(FormationScriptComponent);
	}

	public int GetCurrentBand()
	{
		// With the default values, under 120 seconds is band 1, 120 up to 240 is band 2, and 240
		// onward is band 3.
		if (TimeSoFar >= SpawnIntervalBandThree)
		{
			return 3;
		}
		else if (TimeSoFar >= SpawnIntervalBandTwo)
		{
			return 2;
		}
		else
		{
			return 1;
		}
	}

	void Start()
	{
		InitFormationSpawnPositions();
		FormationsOnScreen = new List<Formation>();
	}

	void Update()
	{
		TimeSoFar += Time.deltaTime;
		FormationSpawnTimer += Time.deltaTime;

		// An empty screen spawns a formation at once, whatever the timer says.
		if (FormationsOnScreen.Count < 1 || (FormationSpawnTimer > FormationSpawnInterval && FormationsOnScreen.Count < MaximumFormationsOnScreen))
		{
			FormationSpawnTimer = 0.0f;
			SpawnNextFormation();
		}
	}
}
