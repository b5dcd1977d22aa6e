/*
 * Moves the player with the Horizontal and Vertical axes inside a box sized from the BasePlane
 * object, toggles a pause canvas and the time scale, and handles trigger contacts. On touching an
 * Enemy or Projectile, it compares colour indexes from PlayerColourShift. A match heals through
 * PlayerHealth, and either kills the enemy or adds band-based score for a projectile. A mismatch
 * drains health instead. Projectiles are removed in either case; enemies only on a match.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public float MovementSpeed = 10.0f;

	[Range(0.0f, 1.0f)]
	public float MovementRestrictionX = 0.9f;
	[Range(0.0f, 1.0f)]
	public float MovementRestrictionY = 0.7f;
	PlayerHealth playerHealth=null;
	struct Boundaries
	{
		public float MinX;
		public float MaxX;
		public float MinY;
		public float MaxY;
	}
	private Boundaries MovementBoundaries;
	private PlayerColourShift ColourShift;
	public Canvas PauseCanvas;

	void Start()
	{
		playerHealth = GetComponent<PlayerHealth>();
		// The x limits use the plane's x scale and the y limits use its z scale; with x scale 1
		// and restriction 0.9, x stays within ±4.5.
		Vector3 basePlaneScale = GameObject.FindGameObjectWithTag("BasePlane").transform.lossyScale;

		MovementBoundaries = new Boundaries
		{
			MinX = basePlaneScale.x * -5.0f * MovementRestrictionX,
			MaxX = basePlaneScale.x * 5.0f * MovementRestrictionX,
			MinY = basePlaneScale.z * -5.0f * MovementRestrictionY,
			MaxY = basePlaneScale.z * 5.0f * MovementRestrictionY
		};

		ColourShift = GetComponent<PlayerColourShift>();
	}

	void Update()
	{
		float dt = Time.deltaTime;

		Vector2 DirectionInput = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		// Full axis input at speed 10 moves 10 units per second, and the result is then clamped to
		// the box.
		Vector3 P = gameObject.transform.position + new Vector3(DirectionInput.x * dt * MovementSpeed, DirectionInput.y * dt * MovementSpeed, 0.0f);

		P.x = Mathf.Min(MovementBoundaries.MaxX, Mathf.Max(MovementBoundaries.MinX, P.x));
		P.y = Mathf.Min(MovementBoundaries.MaxY, Mathf.Max(MovementBoundaries.MinY, P.y));

		gameObject.transform.position = P;

        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Alpha7))
        {

            // The time scale is set from the canvas state before the canvas is flipped, so pausing
            // sets 0 and resuming sets 1; swapping these two lines would reverse that.
            Time.timeScale = PauseCanvas.gameObject.activeInHierarchy ? 1 : 0;
            PauseCanvas.gameObject.SetActive(!PauseCanvas.gameObject.activeInHierarchy);
        }
    }

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Enemy"))
		{
			Enemy EnemyComponent = other.gameObject.GetComponent<Enemy>();
			OnCollisionWithEnemy(EnemyComponent);
		}
		else if (other.gameObject.CompareTag ("Projectile"))
		{
			Projectile ProjectileComponent = other.gameObject.GetComponent<Projectile>();
			OnCollisionWithProjectile(ProjectileComponent);
		}
	}

	void OnCollisionWithEnemy(Enemy enemy)
	{
		// The enemy's MaterialIndex is compared with the player's current colour index.
		if (enemy.GetMaterialIndex() == ColourShift.GetMaterialIndex())			// Same colour.
		{
			playerHealth.ContactedWithEnemy(true);//reset the health to  full because its the same color
			enemy.Kill();
		}

		else																	// Different colour.
		{
			playerHealth.ContactedWithEnemy(false);
		}
	}

	void OnCollisionWithProjectile(Projectile projectile)
	{
		if (ColourShift.GetMaterialIndex() == projectile.GetMaterialIndex())	// Same colour.
		{
			playerHealth.ContactedWithProjectile(true);//reset the health to  full because its the same color
			LevelAttributes attribs = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>();

			// Absorbing a projectile scores 1, 2 or 3 points, depending on the band.
			switch (attribs.gameFlow.GetCurrentBand())
			{
			case 1:
				attribs.IncrementScore(1);
				break;
			case 2:
				attribs.IncrementScore(2);
				break;
			case 3:
				attribs.IncrementScore(3);
				break;
			default:
				attribs.IncrementScore(1);
				break;
			}
		}

		else																	// Different colour.
		{
			playerHealth.ContactedWithProjectile(false);
		}

		// The projectile is deactivated whether it was absorbed or not.
		projectile.Kill();
	}
}
