/*
 * Shrinks a bar horizontally to show a fraction from 0 to 1, keeping its left edge where it
 * started.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour
{
    public Transform bar;

    private Vector3 originalPosition;
    private Vector3 originalScale;
    private float originalWidth;

    // Use this for initialization
    void Start()
    {
        originalPosition = bar.position;
        originalScale = bar.localScale;
        // World-space width at full scale, measured once in Start, so SetValue relies on Start
        // having run.
        originalWidth = bar.renderer.bounds.max.x - bar.renderer.bounds.min.x;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetValue(float p)
    {
        Vector3 scale = originalScale;
        scale.x = originalScale.x * p;
        bar.localScale = scale;

        Vector3 position = originalPosition;
        // Moving the center left by half the removed width pins the left edge. With width 4 and p
        // 0.5, the center moves 1 unit left and the half-width drops from 2 to 1.
        position.x = originalPosition.x - (1 - p) * originalWidth / 2;
        bar.position = position;
    }
}
