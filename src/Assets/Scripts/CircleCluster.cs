using UnityEngine;

public class CircleCluster : Cluster
{
	public float SegmentAngle = 2.0f * Mathf.PI;
	public int ProjectilesPerShell = 64;
	
	protected override void Start()
	{
		base.Start();
		ProjectileMaterialIndex = GetComponent<Enemy>().MaterialIndex;	// Hijacking the enemy's script to tell itself what projectile colour the clusters will use.
	}

	protected override void Update()
	{
		if (IsActive())
		{
			base.Update();

			// With the defaults, 2π / 64 ≈ 0.098 radians between projectiles, spread evenly around
			// AngleForwards.
			float ShellAngle = SegmentAngle / ProjectilesPerShell;
			bool AllSuccessful = true;

			for (float i = SegmentAngle * -0.5f; i < SegmentAngle * 0.5f; i += ShellAngle)
			{
				AllSuccessful &= CreateProjectile(ProjectileSpeed, AngleForwards + i);
			}

			// The cooldown starts only if every projectile in the shell was created.
			if (AllSuccessful)
			{
				StartSpawnCooldown();
			}
		}
	}
}
