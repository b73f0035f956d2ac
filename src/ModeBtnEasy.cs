/*
 * Mode button with hover and press sprites. A completed click disables its collider, stores 2 in
 * Global.global.numberTypeAnimalsScene and then loads the Game scene.
 */
using UnityEngine;

public class ModeBtnEasy : MonoBehaviour {
	
	public	Sprite		BtnActive;
	
	public	Sprite		BtnPress;
	
	public	AudioClip	BtnClick;
	
	private SpriteRenderer spriteRender;
	
	// Use this for initialization
	void Start () {
		spriteRender = this.gameObject.GetComponent<SpriteRenderer>();	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseEnter() {
		spriteRender.sprite = BtnActive;
	}
	
	void OnMouseExit() {
		// A null sprite draws nothing, so the button shows only while it is hovered or pressed.
		spriteRender.sprite = null;
	}
	
	void OnMouseDown() {
		AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);
		spriteRender.sprite = BtnPress;
	}
	
	void OnMouseUpAsButton() {
		this.gameObject.collider2D.enabled = false;
		spriteRender.sprite = BtnActive;

		Global.global.numberTypeAnimalsScene = 2;
		
		Application.LoadLevel("Game");
	}
} // Class
