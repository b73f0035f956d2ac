using UnityEngine;

public class BtnMore : MonoBehaviour
{
    void Start()
    {
    }

    void OnMouseDown()
    {
        // JavaScript run by the host page, which opens a new tab; it has no effect outside a
        // browser build.
        string url = "window.open('http://gameportal.example/games-for-your-site', '_blank').focus()";
        Application.ExternalEval(url);
    }

    void Update()
    {

    }
}
