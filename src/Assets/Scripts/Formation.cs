/*
 * Groups the Enemy children under one object and moves the group down at MovementSpeed while its y
 * is above -2. Once every child has reported its death through OnEnemyDestroyed, it tells GameFlow
 * and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class Formation : MonoBehaviour
{
	public float MovementSpeed;

	private Vector3 Direction = new Vector3(0.0f, -1.0f, 0.0f);
	private List<Enemy> Enemies;
	private GameFlow GameFlow;

	// Publics
	public void OnEnemyDestroyed(Enemy destroyedEnemy)
	{
		Enemies.Remove(destroyedEnemy);

		if (Enemies.Count == 0)
		{
			GameFlow.OnFormationDestroyed(this);
			Destroy(gameObject);
		}
	}

	// Internals
	private void Start()
	{
		Enemies = new List<Enemy>();
		GameFlow = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>().gameFlow;

		// Only direct children with an Enemy component are counted; deeper descendants are
		// ignored.
		foreach (Transform Trans in transform)
		{
			Enemy E = Trans.GetComponent<Enemy>();
			if (E != null)
			{
				Enemies.Add(E);
			}
		}
	}

	void Update()
	{
		if (transform.position.y > -2.0f)
		{
			float dt = MovementSpeed * Time.deltaTime;
			Vector3 translation = transform.position + Direction.normalized * dt;
			transform.position = translation;
		}
	}
}
