/*
 * Shows a hit sprite on this object's SpriteRenderer for half a second each time FlashMe is
 * called, then puts the normal sprite back. Start caches the renderer and both sprites, so FlashMe
 * must not be called before Start has run.
 */
using UnityEngine;

public class FlashOnHit : MonoBehaviour
{
    private const float flashTime = 0.5f;
    private float flashCounter;

    private const string texNormal = "Sprites/UI/EyeNormal";
    private const string texHit = "Sprites/UI/EyeHit";

    private Sprite spriteNormal;
    private Sprite spriteHit;
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // LoadAll returns every sprite under the path; only the first one is kept for each look.
        spriteNormal = Resources.LoadAll<Sprite>(texNormal)[0];
        spriteHit = Resources.LoadAll<Sprite>(texHit)[0];
    }

    // Update is called once per frame
    void Update()
    {
        if(flashCounter > 0f)
        {
            flashCounter -= Time.deltaTime;
            // The normal sprite is restored once, on the frame the counter crosses zero.
            if(flashCounter <= 0f)
            {
                spriteRenderer.sprite = spriteNormal;
            }
        }
    }

    public void FlashMe()
    {
        spriteRenderer.sprite = spriteHit;
        // Calling FlashMe again mid-flash resets the counter to 0.5, so the flash is extended
        // rather than stacked.
        flashCounter = flashTime;
    }
}
