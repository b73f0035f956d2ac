/*
 * In-game pause button: a completed click disables its own collider and shows the pause dialog and
 * the gray backdrop, whose collider it enables. Press and click both do nothing while
 * GameManagerMemory.blockDLG is true, which is set after a wrong answer.
 */
using UnityEngine;

public class GameMemoryPause : MonoBehaviour {
	
	public	Sprite		BtnNormal;
	
	public	Sprite		BtnActive;
	
	public	Sprite		BtnPress;
	
	public	AudioClip	BtnClick;
	
	public GameObject dialogPause;
	public GameObject dialogGrayFonPause;
	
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
		if (gameManager.GetComponent<GameManagerMemory>().blockDLG == false)
		{
			AudioSource.PlayClipAtPoint (BtnClick, Vector3.zero);
			spriteRender.sprite = BtnPress;
		}
	}
	
	void OnMouseUpAsButton() {
		if (gameManager.GetComponent<GameManagerMemory>().blockDLG == false)
		{
			// The collider stays off until another script enables it, as GameMemoryBtnPlay does
			// for its gameBtnPause.
			this.gameObject.collider2D.enabled = false;
			spriteRender.sprite = BtnActive;

			dialogGrayFonPause.collider2D.enabled = true;
			dialogGrayFonPause.renderer.enabled = true;
			dialogPause.renderer.enabled = true;
		}
	}
} // Class
