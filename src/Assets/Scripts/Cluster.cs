/*
 * Abstract base for enemy projectile emitters that share one spawn timer. A subclass's Update
 * calls base.Update to advance the timer while the cluster is active, then calls CreateProjectile,
 * and calls StartSpawnCooldown once firing succeeded. CreateProjectile only fires when the timer
 * has reached SpawnInterval. It takes a projectile from the ProjectilePool on the
 * GameController-tagged object, places it at this object and turns the angle by the object's z
 * rotation.
 */
using UnityEngine;

public abstract class Cluster : MonoBehaviour
{
	public float AngleForwards = 3.0f * Mathf.PI / 2.0f;
	public float ProjectileSpeed = 5.0f;
	public float SpawnInterval = 0.05f;
	public GameObject ProjectilePrefab;
	private Animator SpriteAnim;

	public int ProjectileMaterialIndex;
	private bool ClusterIsActive;
	private float SpawnIntervalCounter;
	protected virtual void Start()
	{
		SpriteAnim = GetComponent<Animator>();
	}

	public void ActivateCluster()
	{
		// The counter starts at SpawnInterval, so the first CreateProjectile after activation
		// fires at once instead of waiting one interval.
		SpawnIntervalCounter = SpawnInterval;
		ClusterIsActive = true;
	}

	public void DeactivateCluster()
	{
		ClusterIsActive = false;
	}

	public bool IsActive()
	{
		return ClusterIsActive;
	}

	protected void StartSpawnCooldown()
	{
		SpawnIntervalCounter = 0.0f;
	}

	protected bool CreateProjectile(float speed, float directionAngle)
	{
		// The counter is not reset here, so several calls in the same frame all pass this check
		// until StartSpawnCooldown runs.
		if (ClusterIsActive && SpawnIntervalCounter >= SpawnInterval)
		{
			// Angles are radians. For example, AngleForwards 3π/2 (pointing down) on an object
			// rotated 90 degrees in z gives 3π/2 + π/2 = 2π, pointing right.
			directionAngle += Mathf.Deg2Rad * gameObject.transform.rotation.eulerAngles.z; // Degrees to Radians.

			GameObject GameController = GameObject.FindGameObjectWithTag("GameController");
			ProjectilePool ProjPool = GameController.GetComponent<ProjectilePool>();

			Projectile ProjectileScriptComponent = ProjPool.GetProjectile();
			ProjectileScriptComponent.transform.position = gameObject.transform.position;
			ProjectileScriptComponent.Init(speed, directionAngle, ProjectileMaterialIndex);


			SpriteAnim.SetBool("IsAttacking", true);
			return true;
		}

		return false;
	}

	protected virtual void Update()
	{
		if (ClusterIsActive)
		{
			SpawnIntervalCounter += Time.deltaTime;
		}
	}
}
