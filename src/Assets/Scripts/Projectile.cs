/*
 * Moves a reusable projectile in a straight line. Init reactivates it and sets its speed, a
 * direction from an angle in radians and its colour sprite. FixedUpdate moves it each step, and
 * leaving the view or Kill deactivates it until the next Init.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
	private int MaterialIndex;
	private float Speed;
	private Vector2 TravelDirection;
    private SpriteRenderer mrenderer;
    
    private void Awake()
    {
        // Init activates the object before touching mrenderer, so this Awake has run by the time
        // the sprite is set.
        mrenderer = gameObject.GetComponent<SpriteRenderer>();
    }


    public void Init(float speed, float angle, int materialIndex)
	{
		enabled =  true;
		gameObject.SetActive(true);
		
		Speed = speed;
        TravelDirection = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
        MaterialIndex = materialIndex;
		mrenderer.sprite = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>().spriteAtlasProjectile[materialIndex];
	}

	void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so Speed is in units per
		// second.
		gameObject.transform.position += (Vector3)TravelDirection * Speed * Time.deltaTime;
	}

	void OnBecameInvisible()
	{
		enabled = false;
		gameObject.SetActive(false);
	}

	public int GetMaterialIndex()
	{
		return MaterialIndex;
	}

	public void Kill()
	{
		enabled = false;
		gameObject.SetActive(false);
	}
}
