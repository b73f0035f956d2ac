/*
 * Keeps a single settings object alive across scene loads, resets its values to defaults, then
 * calls a JavaScript function on the hosting web page.
 */
using UnityEngine;

public class Global : MonoBehaviour {

	public int numberTypeAnimalsScene = 6;
	public bool firstScreen = true;
	public static Global global = null;

	void Start () {
		
		// Any later copy destroys itself and returns early, so the first instance and its values
		// persist.
		if (global != null) 
		{
			Destroy (gameObject);
			return;
		}
		else 
		{
			global = this;
			DontDestroyOnLoad(gameObject);
		}

		//Default
		numberTypeAnimalsScene = 6;
		firstScreen = true;

		Application.ExternalCall ("Kiz10API.init", 0, "YOUR_API_KEY");
		
	}
	void Awake () {

		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
