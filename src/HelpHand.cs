/*
 * Plays the first-game tutorial. Start shows the first hint sprite, spawns two tutorial chickens
 * under "Group", and enables this object's Animator after 1.5 s. flash1 makes the first chicken
 * jump and swaps to the second hint. flash2 makes the second chicken jump and sets endHelp. Update
 * then calls boom once, which spawns the clock. flash3 presses that clock, and endHelpF closes the
 * lesson through HelpClose.
 */
using UnityEngine;
using System.Collections;

public class HelpHand : MonoBehaviour {

	GameObject chicken1;
	GameObject chicken2;
	public GameObject sprite1;
	public GameObject sprite2;
	public GameObject sprite3;
	GameObject clock1;
	bool endHelp = false;
	/// <summary>
	/// Starts true so Update does nothing until startWait clears it; boom sets it back to true.
	/// </summary>
	bool endChicken = true;
	// Use this for initialization
	void Start () {
		sprite1.renderer.enabled = true;
		chicken1 = (GameObject)Instantiate (Resources.Load ("Prefabs/ChickenHelp"), new Vector3 (-1.0019f, -0.8508395f, -10.5f), 
		                                Quaternion.Euler (new Vector3 (0, 0, 0)));
		chicken2 = (GameObject)Instantiate (Resources.Load ("Prefabs/ChickenHelp"), new Vector3 (0.9980802f, -0.8508395f, -10.5f), 
		                                Quaternion.Euler (new Vector3 (0, 0, 0)));
		chicken1.transform.parent = GameObject.Find ("Group").transform;
		chicken2.transform.parent = GameObject.Find ("Group").transform;
		StartCoroutine (startWait ());
	}
	
	// Update is called once per frame
	void Update () {
		// Runs once: endHelp is set only by flash2 and cleared here, so boom waits until the
		// second chicken's Jump flag is false again.
		if (endChicken == false && chicken2.GetComponent<Animator>().GetBool("Jump") == false && endHelp == true) {
			endHelp = false;
			boom ();
		}
	}
	
	void flash1(){
		audio.Play ();
		Instantiate (Resources.Load ("Flash"), new Vector3 (-1.06f, -0.53499f, -10.8f), 
		             Quaternion.Euler (new Vector3 (0, 0, 0)));
		
		chicken1.GetComponent<Animator>().SetBool("Jump", true);
		sprite1.renderer.enabled = false;
		sprite2.renderer.enabled = true;
	}
	
	void flash2(){
		audio.Play ();
		Instantiate (Resources.Load ("Flash"), new Vector3 (0.91f, -0.48f, -10.8f), 
		             Quaternion.Euler (new Vector3 (0, 0, 0)));
		chicken2.GetComponent<Animator>().SetBool("Jump", true);
		endHelp = true;
	}
	
	void flash3(){
		audio.Play ();
		Instantiate (Resources.Load ("Flash"), new Vector3 (-1.06f, -0.53499f, -10.8f), 
		             Quaternion.Euler (new Vector3 (0, 0, 0)));
		// clock1 is assigned only in boom, so flash3 must run after boom.
		clock1.GetComponent<Clock_help>().OnMouseDown();
		GameObject.Find ("HelpGame(Clone)").collider2D.enabled = true;
	}
	
	void boom(){
		endChicken = true;
		chicken1.GetComponent<Animator>().SetBool("Boom", true);
		chicken1.audio.Play ();
		chicken2.GetComponent<Animator>().SetBool("Boom", true);
		
		// Uses the first chicken's x and the second chicken's y; both start at -0.8508 on y.
		clock1 = (GameObject)Instantiate (Resources.Load ("Clock_help"), new Vector3 (chicken1.transform.position.x, chicken2.transform.position.y, -11f), 
		                                  Quaternion.Euler (new Vector3 (0, 0, 0)));
		sprite2.renderer.enabled = false;
		sprite3.renderer.enabled = true;
	}
	
	IEnumerator startWait(){
		yield return new WaitForSeconds(1.5f);
		endChicken = false;
		GetComponent<Animator>().enabled = true;
		yield return null;
	}

	void endHelpF(){
		// Завершает урок
		GameObject.Find ("HelpGame(Clone)").GetComponent<HelpClose> ().OnMouseDown ();
	}
}
