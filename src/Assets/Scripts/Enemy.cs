/*
 * Base for enemies that sit under a Formation parent and carry a Cluster. Start passes the colour
 * index to the cluster, picks an animator controller from LevelAttributes and starts the cluster
 * firing. Kill removes the enemy from its formation, destroys it and adds the subclass's score.
 */
using UnityEngine;

public abstract class Enemy : MonoBehaviour
{
	public int MaterialIndex = 0;
	private Formation ParentFormation;
	protected Cluster ProjectileCluster;

	// Public methods.
	protected abstract int GetEnemyMaterialOffset();
	protected abstract int GetDestructionScore();

	// Internal methods.
	protected virtual void Start()
	{
		ProjectileCluster = transform.GetComponent<Cluster>();
		ProjectileCluster.ProjectileMaterialIndex = MaterialIndex;
		ParentFormation = transform.parent.GetComponent<Formation>();

		// Each enemy kind owns three consecutive colour entries; for example, MaterialIndex 2 with
		// offset 1 selects spriteAtlasEnemy[5].
		int Offset = MaterialIndex + 3 * GetEnemyMaterialOffset();
		Animator SpriteAnim = gameObject.GetComponent<Animator>();
		SpriteAnim.runtimeAnimatorController = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>().spriteAtlasEnemy[Offset];

		ProjectileCluster.ActivateCluster();
	}

	public void Kill()
	{
		ParentFormation.OnEnemyDestroyed(this);
		Destroy(gameObject);

		GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>().IncrementScore(GetDestructionScore());
	}

	public int GetMaterialIndex()
	{
		return MaterialIndex;
	}

	private void OnBecameInvisible()
	{
		// Only leaving below the camera's bottom edge kills it, and going through Kill also awards
		// its score.
		if (gameObject.transform.position.y < Camera.main.transform.position.y - Camera.main.orthographicSize)
		{
			Kill();
		}
	}
}
