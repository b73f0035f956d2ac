/*
 * When clicked, asks the hosting web page to open an external game page in a new browser tab.
 */
using UnityEngine;

public class BtnVideo : MonoBehaviour {

	void Start ()
    {

	}

    void Update()
    {

    }

    void OnMouseDown()
    {
        Application.ExternalEval("window.open('http://gameportal.example/funny-animals/#down-scroll', '_blank').focus()");
    }
}
