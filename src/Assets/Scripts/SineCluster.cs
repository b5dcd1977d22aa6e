/*
 * Fires one projectile per spawn interval at an angle that swings around AngleForwards by up to
 * AngleOffset radians. The swing follows a sine of the real time since Start, at Frequency cycles
 * per second.
 */
using UnityEngine;

public class SineCluster : Cluster
{
	public float AngleOffset = Mathf.PI / 4.0f;
	public float Frequency = 1.0f;
	private float CurrentAngle;
	private float StartTime;

	protected override void Start()
	{
		base.Start();
		CurrentAngle = AngleForwards;
		StartTime = Time.realtimeSinceStartup;
	}

	protected override void Update()
	{
		if (IsActive())
		{
			base.Update();

			// Real time ignores Time.timeScale, so the swing keeps advancing while the game is
			// paused.
			float Delta = Time.realtimeSinceStartup - StartTime;
			CurrentAngle = AngleForwards + AngleOffset * Mathf.Sin(Delta * Frequency * 2.0f * Mathf.PI);
			bool Success = CreateProjectile(ProjectileSpeed, CurrentAngle);
			if (Success)
			{
				StartSpawnCooldown();
			}
		}
	}
}
