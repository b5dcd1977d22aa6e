using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens the example's levels and plays them, as the example does.
static class Level
{
	public static void Open(string name)
	{
		Time.timeScale = 1.0f;
		Host.Axes.Clear();
		Host.QuitAsked = false;
		Game.Load(name);
	}

	// The game level with formations of one kind (0 crabs, 1 fish, 2 squid), each enemy set up before the first
	// frame (its cluster quiet unless asked); after that frame, in which GameFlow spawns one, its enemies by colour.
	public static GameObject[] Play(int kind, Action<GameObject> setUp = null)
	{
		Open("Pritavik3");
		GameFlow flow = Get<GameFlow>("GameController");
		flow.Formations = new[] { flow.Formations[kind] };
		flow.FormationsPerBand = 0;
		foreach (Transform enemy in flow.Formations[0].transform)
		{
			(setUp ?? (e => e.GetComponent<Cluster>().enabled = false))(enemy.gameObject);
		}
		Game.Play("1");
		return GameObject.FindGameObjectsWithTag("Enemy");
	}

	public static T Get<T>(string tag) where T : Component
	{
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}

	public static GameObject[] Formations()
	{
		return Host.Scene.Where(g => g.GetComponent<Formation>() && g.activeSelf).ToArray();
	}

	public static void SetBand(int band)
	{
		GameFlow flow = Get<GameFlow>("GameController");
		flow.SpawnIntervalBandTwo = band >= 2 ? 0.0f : 1000.0f;
		flow.SpawnIntervalBandThree = band >= 3 ? 0.0f : 1000.0f;
	}

	// Moves the enemy's formation so that the enemy lies on the player, and plays the frame they touch in.
	public static void Touch(GameObject enemy)
	{
		enemy.transform.parent.position += GameObject.FindGameObjectWithTag("Player").transform.position - enemy.transform.position;
		Game.Play("1");
	}

	// A projectile from the pool on the player, as a cluster fires one, and the frame it touches in.
	public static Projectile Shoot(int colour)
	{
		Projectile projectile = Get<ProjectilePool>("GameController").GetProjectile();
		projectile.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
		projectile.Init(0.0f, 0.0f, colour);
		Game.Play("1");
		return projectile;
	}

	// Plays the frames, and one more, and hands back each projectile fired in them with its colour, the frame it came
	// in and the angle in degrees it flew at in the frame after.
	public static List<(Projectile shot, int colour, int frame, float heading)> Fired(int frames)
	{
		List<(Projectile, int, int, float)> shots = new List<(Projectile, int, int, float)>();
		Dictionary<GameObject, Vector3> fresh = new Dictionary<GameObject, Vector3>();
		for (int frame = 0; frame <= frames; frame++)
		{
			GameObject[] before = GameObject.FindGameObjectsWithTag("Projectile");
			Game.Play("1");
			foreach ((GameObject shot, Vector3 at) in fresh)
			{
				Vector3 d = shot.transform.position - at;
				Projectile projectile = shot.GetComponent<Projectile>();
				shots.Add((projectile, projectile.GetMaterialIndex(), frame - 1, (float)(Math.Atan2(d.y, d.x) * 180.0 / Math.PI + 360.0) % 360.0f));
			}
			fresh = GameObject.FindGameObjectsWithTag("Projectile").Except(before).ToDictionary(p => p, p => p.transform.position);
		}
		return shots;
	}
}
