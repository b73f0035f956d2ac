/*
 * Resume button of the pause menu. A completed click hides and disables the three pause-menu
 * buttons, the gray backdrop and the pause dialog, re-enables the in-game pause button's collider,
 * and clears memoryPause on the GameManagerMemory of the object named GameManager so its Update
 * resumes.
 */
using UnityEngine;

public class GameMemoryBtnPlay : MonoBehaviour {
	
	public	Sprite		BtnNormal;
	
	public	Sprite		BtnActive;
	
	public	Sprite		BtnPress;
	
	public	AudioClip	BtnClick;

	public GameObject dialogPause;
	public GameObject dialogGrayFonPause;

	public GameObject gamePauseBtnPlay;
	public GameObject gamePauseBtnMain;
	public GameObject gamePauseBtnRestart;

	public GameObject gameBtnPause;

	private GameObject gameManager;

	private SpriteRenderer spriteRender;
	
	
	// Use this for initialization
	void Start () {
		spriteRender = this.gameObject.GetComponent<SpriteRenderer>();	
		gameManager = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseEnter() {
		spriteRender.sprite = BtnActive;
	}
	
	void OnMouseExit() {
		spriteRender.sprite = BtnNormal;
	}
	
	void OnMouseDown() {
		AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);
		spriteRender.sprite = BtnPress;
	}
	
	void OnMouseUpAsButton() {
		this.gameObject.collider2D.enabled = false;
		spriteRender.sprite = BtnActive;

		gamePauseBtnPlay.collider2D.enabled = false;
		gamePauseBtnMain.collider2D.enabled = false;
		gamePauseBtnRestart.collider2D.enabled = false;

		gameBtnPause.collider2D.enabled = true;

		gamePauseBtnPlay.renderer.enabled = false;
		gamePauseBtnMain.renderer.enabled = false;
		gamePauseBtnRestart.renderer.enabled = false;
		
		dialogGrayFonPause.renderer.enabled = false;
		dialogPause.renderer.enabled = false;
		
		dialogGrayFonPause.collider2D.enabled = false;

		// If the object carrying GameMemoryDlgPause stayed visible, its Update would set
		// memoryPause back to true on the next frame.
		gameManager.GetComponent<GameManagerMemory> ().memoryPause = false;
	}
} // Class
