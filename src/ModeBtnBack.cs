/*
 * Sprite button that swaps normal, hover and pressed sprites on mouse events. A completed click
 * disables its collider so it fires once, then loads the Play scene.
 */
using UnityEngine;

public class ModeBtnBack : MonoBehaviour {

	public	Sprite		BtnNormal;
	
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
		spriteRender.sprite = BtnNormal;
	}
	
	void OnMouseDown() {
		AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);
		spriteRender.sprite = BtnPress;
	}
	
	void OnMouseUpAsButton() {
		this.gameObject.collider2D.enabled = false;
		spriteRender.sprite = BtnActive;
		
		Application.LoadLevel("Play");
	}
} // Class
