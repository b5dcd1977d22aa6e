/*
 * Moves an enemy in a zigzag sweep. It travels sideways until it would leave a band sized from the
 * BasePlane object's x scale, then drops by RowSeparation, then travels sideways again away from
 * the side it is on. Its score rises with the GameFlow band, and its material offset is 0.
 */
using UnityEngine;

public class CrabEnemy : Enemy
{
	[Range(0.0f, 1.0f)]
	public float MovementRestrictionX = 0.9f;
	public float Speed = 4.0f;
	public float RowSeparation = 2.0f;
	private float RowOffset;
	private Vector2 CurrentDirection;

	protected override void Start()
	{
		base.Start();
		CurrentDirection = Vector2.right;
		RowOffset = 0.0f;
	}

	private void Update()
	{
		Vector2 basePlaneScale = GameObject.FindGameObjectWithTag("BasePlane").transform.lossyScale;
		// The band is ±5 times the plane's x scale, narrowed by MovementRestrictionX; with scale 2
		// and 0.9 it runs from -9 to 9.
		float MinX = basePlaneScale.x * -5.0f * MovementRestrictionX;
		float MaxX = basePlaneScale.x *  5.0f * MovementRestrictionX;

		Vector2 NewPosition = gameObject.transform.position + (Vector3)CurrentDirection * Time.deltaTime * Speed;
		if (CurrentDirection == Vector2.right || CurrentDirection == Vector2.left)
		{
			// Crossing an edge switches to moving down, and the clamp below holds this frame's x
			// on that edge.
			if (MinX > NewPosition.x || NewPosition.x > MaxX)
			{
				CurrentDirection = Vector2.down;
			}
			NewPosition.x = Mathf.Min(MaxX, Mathf.Max(MinX, NewPosition.x));
		}
		else if (CurrentDirection == Vector2.down)
		{
			// RowOffset adds up the downward distance moved. Once it reaches RowSeparation, the
			// overshoot is added back to y so each drop is exactly RowSeparation. The crab then
			// heads right if it is left of x = 0, otherwise left.
			RowOffset += gameObject.transform.position.y - NewPosition.y;
			if (RowOffset >= RowSeparation)
			{
				CurrentDirection = NewPosition.x < 0.0f ? Vector2.right : Vector2.left;
				NewPosition.y += RowOffset - RowSeparation;
				RowOffset = 0.0f;
			}
		}
		gameObject.transform.position = NewPosition;
	}

	protected override int GetDestructionScore()
	{
		LevelAttributes attribs = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>();

		switch (attribs.gameFlow.GetCurrentBand())
		{
		case 1:
			return 10;
		case 2:
			return 20;
		case 3:
			return 30;
		default:
			return 10;
		}
	}

	protected override int GetEnemyMaterialOffset()
	{
		return 0;
	}
}
