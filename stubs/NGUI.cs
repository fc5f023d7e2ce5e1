// Replacements for the NGUI parts that src/ calls (UISprite, and UFPS's vp_NGUITween over it): the
// called members only, written from their callers in src/.
using System.Collections;
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public Color color = Color.white;
}

public static class vp_NGUITween
{
    /// <summary>One running fade; a new fade on the same handle replaces it.</summary>
    public class Handle
    {
        internal UISprite sprite;
        internal IEnumerator fade;
    }

    /// <summary>Moves the sprite's alpha to alpha over duration seconds of scaled time.</summary>
    public static void FadeTo(UISprite sprite, float alpha, float duration, Handle handle)
    {
        if (handle.fade != null) handle.sprite.StopCoroutine(handle.fade);
        handle.sprite = sprite;
        handle.fade = Fade(sprite, alpha, duration);
        sprite.StartCoroutine(handle.fade);
    }

    static IEnumerator Fade(UISprite sprite, float alpha, float duration)
    {
        float from = sprite.color.a;
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            SetAlpha(sprite, from + (alpha - from) * t / duration);
            yield return null;
        }
        SetAlpha(sprite, alpha);
    }

    static void SetAlpha(UISprite sprite, float alpha)
    {
        Color c = sprite.color;
        c.a = alpha;
        sprite.color = c;
    }
}
