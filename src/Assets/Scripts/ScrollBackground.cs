/*
 * Scrolls two sprites down at Speed units per second, repeatedly stacking one above the other for
 * an endless background.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour
{
    public SpriteRenderer SpriteRenderer1;
    public SpriteRenderer SpriteRenderer2;
    public float Speed = 2.0f;

    /// <summary>
    /// Sprite being tracked; when its y falls to 2 the other is stacked above it and becomes
    /// tracked.
    /// </summary>
    private int starPart = 1;

    void Start()
    {
    }

    void Update()
    {
        if (starPart == 1 && SpriteRenderer1.transform.position.y <= 2.0f)
        {
            starPart = 2;
            // E.g. Sprite1 at y 2 with height 10 puts Sprite2 at y 12.
            SpriteRenderer2.transform.position = SpriteRenderer1.transform.position;
            SpriteRenderer2.transform.Translate(0.0f, SpriteRenderer1.bounds.size.y, 0.0f);
        }
        else if (starPart == 2 && SpriteRenderer2.transform.position.y <= 2.0f)
        {
            starPart = 1;
            SpriteRenderer1.transform.position = SpriteRenderer2.transform.position;
            SpriteRenderer1.transform.Translate(0.0f, SpriteRenderer2.bounds.size.y, 0.0f);
        }

        SpriteRenderer1.transform.Translate(0.0f, -Time.deltaTime * Speed, 0.0f);
        SpriteRenderer2.transform.Translate(0.0f, -Time.deltaTime * Speed, 0.0f);
    }
}
