/*
 * When clicked, asks the hosting web page to open an external games page in a new tab.
 */
using UnityEngine;

public class BtnMore : MonoBehaviour
{
    void Start()
    {
    }

    void OnMouseDown()
    {
        Application.ExternalEval("window.open('http://gameportal.example/games-for-your-site', '_blank').focus()");
    }

    void Update()
    {

    }
}
