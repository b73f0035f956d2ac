/*
 * While this object's renderer is on, Update sets memoryPause on GameManagerMemory every frame and
 * shows and enables the pause menu's play, main and restart buttons. Nothing here turns them off,
 * so resuming depends on this renderer being switched off.
 */
using UnityEngine;

public class GameMemoryDlgPause : MonoBehaviour {

	public GameObject gamePauseBtnPlay;
	public GameObject gamePauseBtnMain;
	public GameObject gamePauseBtnRestart;
	
	private GameObject gameManager;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		
		if (gameObject.renderer.enabled == true) {
			gameManager.GetComponent<GameManagerMemory> ().memoryPause = true;

			gamePauseBtnPlay.renderer.enabled = true;
			gamePauseBtnPlay.collider2D.enabled = true;
			
			gamePauseBtnMain.renderer.enabled = true;
			gamePauseBtnMain.collider2D.enabled = true;
			
			gamePauseBtnRestart.renderer.enabled = true;
			gamePauseBtnRestart.collider2D.enabled = true;
		}
	}
}
