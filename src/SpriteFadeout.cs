using UnityEngine;

/// <summary>
/// Shows a sprite for startFadeTime seconds, then fades its alpha to 0 over fadeTime seconds.
/// </summary>
public class SpriteFadeout : MonoBehaviour
{
    private SpriteRenderer sprite;
    public float startAlpha;
    public float endAlpha;
    public float startFadeTime;
    public float fadeTime;
    private float fadeTimeMemory;
    private float viewTime;
    Color spriteColor;
    private bool fadeTrigger;

    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        // Total lifetime. For example, a start of 1 s and a fade of 0.5 s give 1.5 s, with the
        // fade beginning once 0.5 s is left.
        viewTime = startFadeTime + fadeTime;
        // The original duration is kept because fadeTime itself counts down during the fade.
        fadeTimeMemory = fadeTime;
        spriteColor = sprite.color;
        spriteColor.a = startAlpha;
        sprite.color = spriteColor;
    }

    // Update is called once per frame
    void Update()
    {
        if (viewTime > 0)
        {
            viewTime = viewTime - Time.deltaTime;
            if (viewTime < 0f)
            {
                // The clamp stops the timer at zero, and Update does nothing after that.
                viewTime = 0f;
            }
            if (viewTime < fadeTimeMemory)
            {
                fadeTrigger = true;
            }
            if (fadeTrigger)
            {
                fadeTime = fadeTime - Time.deltaTime;
                // The alpha is the fraction of fade time left, running from about 1 down to 0.
                spriteColor.a = Mathf.Max(fadeTime, 0f) / fadeTimeMemory;
                sprite.color = spriteColor;
            }
        }
    }
}
