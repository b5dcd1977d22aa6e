/*
 * Tracks the player's colour as an index into LevelAttributes.spriteAtlasPlayer and sets the
 * sprite to match. Controller buttons either pick a colour directly or step to the next or
 * previous one. Player reads GetMaterialIndex to compare the colour with enemies and projectiles.
 */
using UnityEngine;

public class PlayerColourShift : MonoBehaviour
{
	private LevelAttributes LevelAttribs;
	private int MaterialAtlasIndex;
	private SpriteRenderer SprRenderer;

	// Privates.
	void Start()
	{
		MaterialAtlasIndex = 0;
		LevelAttribs = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelAttributes>();
		SprRenderer = gameObject.GetComponent<SpriteRenderer>();
		UpdateMaterial();
	}

	void Update()
	{
        // Fixed buttons map to indexes 0, 2 and 1, and only the first matching input is handled
        // each frame.
        if (Input.GetButtonDown("XBOX_B"))
        {
            SwitchColourTo(0);
        }
        else if (Input.GetButtonDown("XBOX_X"))
        {
            SwitchColourTo(2);
        }
        else if (Input.GetButtonDown("XBOX_Y"))
        {
            SwitchColourTo(1);
        }
        else if (Input.GetButtonDown("NextColour"))
        {
            SwitchColour(+1);
        }
        else if (Input.GetButtonDown("PrevColour"))
        {
            SwitchColour(-1);
        }
    }

	void SwitchColourTo(int index)
	{
		MaterialAtlasIndex = index;
		// With 3 sprites, -1 wraps as (-1 % 3 + 3) % 3 = 2 and 3 wraps to 0.
		int ColourAtlasMax = LevelAttribs.spriteAtlasPlayer.Length;
		// Formula for wrapping into range [0, max) when int input is possibly greater than max or negative.
		MaterialAtlasIndex = ((MaterialAtlasIndex % ColourAtlasMax) + ColourAtlasMax) % ColourAtlasMax;

		UpdateMaterial();
	}

	void SwitchColour(int increment)
	{
		// Stepping adds to the stored index and relies on SwitchColourTo for the wrapping.
		MaterialAtlasIndex += increment;
		SwitchColourTo(MaterialAtlasIndex);
	}

	void UpdateMaterial()
	{
		SprRenderer.sprite = LevelAttribs.spriteAtlasPlayer[MaterialAtlasIndex];
	}

	// Publics
	public int GetMaterialIndex()
	{
		return MaterialAtlasIndex;
	}
}
