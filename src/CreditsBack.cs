using UnityEngine;

/// <summary>
/// Hides this back button and shows Logo again when clicked; Logo must be assigned.
/// </summary>
public class CreditsBack : MonoBehaviour {
	
	public GameObject Logo;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton(){
		// Disabling the collider stops further clicks while hidden, since OnMouseUpAsButton needs a
		// collider.
		gameObject.collider2D.enabled = false;
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		Logo.GetComponent<SpriteRenderer>().enabled = true;
	}

}
