/*
 * Fires one projectile per spawn interval along an angle that turns from AngleForwards at
 * RotationSpeed radians per second.
 */
using UnityEngine;

public class LineCluster : Cluster
{
	public float RotationSpeed;
	private float CurrentAngle;

	protected override void Start()
	{
		base.Start();
		CurrentAngle = AngleForwards;
	}

	protected override void Update()
	{
		if (IsActive())
		{
			base.Update();
			CurrentAngle += Time.deltaTime * RotationSpeed;
			bool Success = CreateProjectile(ProjectileSpeed, CurrentAngle);
			if (Success)
			{
				StartSpawnCooldown();
			}
		}
	}
}
