using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Disabling Cluster and zeroing the parent Formation's speed leaves only the enemy's own
	/// motion to measure. The enemy must have a parent holding a Formation.
	/// </summary>
	static void Still(GameObject enemy)
	{
		enemy.GetComponent<Cluster>().enabled = false;
		enemy.transform.parent.GetComponent<Formation>().MovementSpeed = 0.0f;
	}

	[Fact]
	public void FormationsComeEachIntervalUpToTheCapDownToMinusTwoAndGoWithTheirLastEnemy()
	{
		GameObject first = Level.Play(0)[0].transform.parent.gameObject;
		Assert.Contains(first.transform.position, new[] { new Vector3(2.5f, 4.0f, 0.0f), new Vector3(1.25f, 4.0f, 0.0f), new Vector3(3.75f, 4.0f, 0.0f) });
		GameFlow flow = Level.Get<GameFlow>("GameController");
		flow.FormationSpawnInterval = 1.0f;
		flow.MaximumFormationsOnScreen = 2;
		Game.Play("55");
		Assert.Single(Level.Formations());
		Game.Play("10");
		Assert.Equal(2, Level.Formations().Length);
		first.GetComponent<Formation>().MovementSpeed = 30.0f;
		Game.Play("120");
		Assert.Equal(2, Level.Formations().Length);
		Assert.InRange(first.transform.position.y, -2.5f, -2.0f);
		foreach (Transform enemy in first.transform)
		{
			enemy.GetComponent<Enemy>().Kill();
		}
		Game.Play("2");
		Assert.DoesNotContain(first, Host.Scene);
		Assert.Equal(2, Level.Formations().Length);
	}

	[Fact]
	public void BandsComeWithTimeAndWidenTheFormationsChosen()
	{
		Level.Open("Pritavik3");
		GameFlow flow = Level.Get<GameFlow>("GameController");
		flow.SpawnIntervalBandTwo = 0.5f;
		flow.SpawnIntervalBandThree = 1.0f;
		// Taking 60 frames per second, 20 frames (0.33 s) is below 0.5, 40 frames (0.67 s) is past
		// it, and 70 frames (1.17 s) is past 1.0.
		Assert.EndsWith("| band 1", Game.Play("20"));
		Assert.EndsWith("| band 2", Game.Play("20"));
		Assert.EndsWith("| band 3", Game.Play("30"));
		foreach ((int band, string kinds) in new[] { (1, "Crabs"), (2, "Crabs Fish"), (3, "Crabs Fish Squid") })
		{
			Level.Open("Pritavik3");
			Level.SetBand(band);
			flow = Level.Get<GameFlow>("GameController");
			flow.FormationSpawnInterval = 0.0f;
			flow.MaximumFormationsOnScreen = 1000;
			SortedSet<string> seen = new SortedSet<string>();
			for (int i = 0; i < 60; i++)
			{
				Game.Play("1");
				foreach (GameObject formation in Level.Formations())
				{
					seen.Add(formation.name);
					formation.SetActive(false);
				}
			}
			Assert.Equal(kinds, string.Join(" ", seen));
		}
	}

	[Fact]
	public void CrabsSweepAndDropFishDartAtThePlayerSquidOrbit()
	{
		Transform crab = Level.Play(0, Still)[1].transform;
		Game.Play("1");
		float x = crab.position.x;
		float y = crab.position.y;
		Game.Play("6");
		// Six frames at 4 units per second give the 0.4 sideways step.
		Assert.Equal(x + 0.4f, crab.position.x, 3);
		Game.Play("80");
		Assert.Equal(y - 2.0f, crab.position.y, 3);
		x = crab.position.x;
		Game.Play("6");
		Assert.Equal(x - 0.4f, crab.position.x, 3);
		Game.Play("170");
		Assert.Equal(y - 4.0f, crab.position.y, 3);

		// Setting min and max equal fixes the dart timing, so the 25 + 60 frame window sees a
		// single 5-unit dart.
		Transform fish = Level.Play(1, e => { Still(e); e.GetComponent<FishEnemy>().DartIntervalMax = 0.5f; e.GetComponent<FishEnemy>().DartIntervalMin = 0.5f; })[0].transform;
		Game.Play("25");
		Vector3 start = fish.position;
		Vector3 toPlayer = (GameObject.FindGameObjectWithTag("Player").transform.position - start).normalized;
		Game.Play("60");
		Vector3 dart = fish.position - start;
		Assert.Equal(5.0f, dart.magnitude, 0.15f);
		Assert.Equal(toPlayer.x, dart.normalized.x, 3);
		Assert.Equal(toPlayer.y, dart.normalized.y, 3);

		Transform squid = Level.Play(2, Still)[0].transform;
		Game.Play("1");
		start = squid.position;
		Game.Play("60");
		// The orbit takes 120 frames to return to its start, so after 60 frames the distance from
		// the start is the orbit's diameter.
		Assert.Equal(3.0f, (squid.position - start).magnitude, 3);
		Game.Play("60");
		Assert.Equal(0.0f, (squid.position - start).magnitude, 3);
	}

	[Fact]
	public void EnemiesTakeTheirKindAndColoursAnimationAndDieOnlyBelowTheScreen()
	{
		for (int kind = 0; kind < 3; kind++)
		{
			GameObject[] enemies = Level.Play(kind);
			Game.Play("1");
			for (int colour = 0; colour < 3; colour++)
			{
				// Atlas entries are grouped three colours per kind, so kind 1, colour 2 uses index
				// 5.
				Assert.Same(Level.Get<LevelAttributes>("GameController").spriteAtlasEnemy[colour + 3 * kind], enemies[colour].GetComponent<Animator>().runtimeAnimatorController);
			}
		}
		GameObject[] fish = Level.Play(1);
		Game.Play("1");
		fish[0].transform.position = new Vector3(0.0f, 6.0f, 0.0f);
		fish[1].transform.position = new Vector3(0.0f, -6.0f, 0.0f);
		Game.Play("1");
		Assert.Contains(fish[0], Host.Scene);
		Assert.DoesNotContain(fish[1], Host.Scene);
	}

	[Fact]
	public void ClustersFireTheirPatternsInTheEnemysColourEachInterval()
	{
		GameObject[] crabs = Level.Play(0, e => { });
		var ring = Level.Fired(1);
		Assert.Equal(24, ring.Count);
		for (int colour = 0; colour < 3; colour++)
		{
			Assert.Equal(new[] { 0, 45, 90, 135, 180, 225, 270, 315 }, ring.Where(s => s.colour == colour).Select(s => (int)Math.Round(s.heading) % 360).OrderBy(h => h));
			Assert.True(crabs[colour].GetComponent<Animator>().GetBool("IsAttacking"));
		}
		Assert.All(ring, s => Assert.Same(Level.Get<LevelAttributes>("GameController").spriteAtlasProjectile[s.colour], s.shot.GetComponent<SpriteRenderer>().sprite));
		Assert.Empty(Level.Fired(170));
		Assert.Equal(24, Level.Fired(20).Count);

		Level.Play(1, e => e.transform.parent.GetComponent<Formation>().MovementSpeed = 0.0f);
		var line = Level.Fired(40).Where(s => s.colour == 0).ToArray();
		Assert.Equal(2, line.Length);
		Assert.InRange(line[1].frame - line[0].frame, 30, 31);
		// The line pattern turns at 2 radians per second: 30 frames is 0.5 s, so about 57.3°
		// between shots. Adding 360 before the modulo keeps a wrap past 0° positive.
		Assert.Equal(2.0 * (line[1].frame - line[0].frame) / 60.0 * Mathf.Rad2Deg, (line[1].heading - line[0].heading + 360.0) % 360.0, 0.1);

		Level.Play(2, e => { });
		var sine = Level.Fired(60).Where(s => s.colour == 0).ToArray();
		Assert.All(sine.Skip(1).Zip(sine), s => Assert.InRange(s.First.frame - s.Second.frame, 15, 16));
		// The sine pattern's heading is 270 ± 45° over one period per second, with t counted in
		// frames over 60.
		Assert.All(sine, s => Assert.Equal(270.0 + 45.0 * Math.Sin(2.0 * Math.PI * (s.frame - sine[0].frame) / 60.0), s.heading, 0.1));
	}

	[Fact]
	public void ProjectilesFlyAtTheirSpeedAndGoBackToThePoolOffScreen()
	{
		Level.Play(2);
		Assert.Equal(200, Host.Scene.Count(g => g.CompareTag("Projectile")));
		ProjectilePool pool = Level.Get<ProjectilePool>("GameController");
		Projectile shot = pool.GetProjectile();
		shot.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		shot.Init(6.0f, 0.0f, 2);
		Assert.Same(Level.Get<LevelAttributes>("GameController").spriteAtlasProjectile[2], shot.GetComponent<SpriteRenderer>().sprite);
		Game.Play("30");
		// At 6 units per second, 30 frames (0.5 s) moves the shot 3.0 along x. By 70 frames it is
		// off screen and back in the pool.
		Assert.Equal(3.0f, shot.transform.position.x, 3);
		Assert.True(shot.gameObject.activeSelf);
		Game.Play("40");
		Assert.False(shot.gameObject.activeSelf);
		Assert.Same(shot, pool.GetProjectile());
	}

	[Fact]
	public void StarsScrollDownAndLeapfrog()
	{
		Level.Play(2);
		ScrollBackground scroll = GameObject.Find("Background").GetComponent<ScrollBackground>();
		Transform one = scroll.SpriteRenderer1.transform;
		Transform two = scroll.SpriteRenderer2.transform;
		Assert.Equal(12.0f, two.position.y - one.position.y, 3);
		float y = one.position.y;
		Game.Play("30");
		// Thirty frames dropping 1.0 means 2 units per second. After 360 frames (12 units), the
		// lower sprite has jumped 12 above the other.
		Assert.Equal(y - 1.0f, one.position.y, 3);
		Game.Play("330");
		Assert.Equal(12.0f, one.position.y - two.position.y, 3);
	}
}
