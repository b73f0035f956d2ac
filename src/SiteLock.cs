/*
 * In web player builds, checks the page URL. If it begins with any of three listed prefixes, the
 * "Play" scene is loaded instead; otherwise the assigned camera is enabled.
 */
using UnityEngine;

public class SiteLock : MonoBehaviour {
	public Camera mcamera;
    
	// Use this for initialization
    
	void Start () {
        
        bool allowed = true;
		if( Application.isWebPlayer )
		{
			// Compares only the first 31 characters, the prefix's full length, ignoring case, so
			// any page path under that host matches.
			if( string.Compare( "http://www.flashgamelicense.com" ,0 ,Application.absoluteURL, 0, 31, true ) == 0 )
				allowed = false;
            if (string.Compare("https://www.flashgamelicense.com", 0, Application.absoluteURL, 0, 32, true) == 0)
                allowed = false;
            if (string.Compare("http://junior.ab.example", 0, Application.absoluteURL, 0, 24, true) == 0)
                allowed = false;
		}
		if( allowed )
		{
			mcamera.enabled = true;
		}
		else
		{
            Application.LoadLevel("Play");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
