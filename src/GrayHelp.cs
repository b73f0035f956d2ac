/*
 * Closes the help overlay on a click. It hides gray_fon and clears helpScreen and memoryPause, so
 * GameManagerMemory builds the board on its next Update. It then destroys the MemoryHelp(Clone)
 * instance that Unity names from the MemoryHelp resource.
 */
using UnityEngine;
using System.Collections;

public class GrayHelp : MonoBehaviour {

	private GameObject gameManager;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseDown() {
		StartCoroutine (coroutineDelete ());
	}

	IEnumerator coroutineDelete() {
		GameObject.Find ("gray_fon").collider2D.enabled = false;
		GameObject.Find ("gray_fon").renderer.enabled = false;
		gameManager.GetComponent<GameManagerMemory> ().helpScreen = false;
		gameManager.GetComponent<GameManagerMemory> ().memoryPause = false;

		Object.DestroyObject (GameObject.Find ("MemoryHelp(Clone)"));

		yield return null;
	}
}
