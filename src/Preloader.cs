/*
 * While the scene at build index 1 streams in, shows its progress on the loading bar and scrolls
 * the background texture. Once streaming reaches 1, it fills the bar and loads that scene.
 */
using UnityEngine;

public class Preloader : MonoBehaviour
{
    public float percentageLoaded;

    public LoadingBar loadingbar;
    public Transform bg;

    void Update()
    {
        if (Application.GetStreamProgressForLevel(1) == 1)
        {
            loadingbar.SetValue(1);
            Application.LoadLevel(1);
        }
        else
        {
            percentageLoaded = Application.GetStreamProgressForLevel(1) * 100;
            loadingbar.SetValue(Application.GetStreamProgressForLevel(1));
        }

        // The offset falls by 0.25 per second, so the texture scrolls continuously; after two
        // seconds it is -0.5.
        float y = Time.time * -0.25f;

        bg.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, y));
    }
}
