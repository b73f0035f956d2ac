using UnityEngine;

/// <summary>
/// Button that leaves for the "Mode" scene; used by both the pause and the end-game dialogs.
/// </summary>
public class GameDlgBtnMain : MonoBehaviour {
	
	public	Sprite	BtnNormal;								// Нормальное состояние кнопки		
	public	Sprite	BtnActive;								// Активное состояние кнопки		
	public	Sprite	BtnPress;								// Состояние кнопки, когда она нажата		
	public	AudioClip	BtnClick;							// Звук на нажатие кнопки		
	private SpriteRenderer	spriteRender;					// Переменная, отвечающая за SpriteRender

	void Start () {
		spriteRender = gameObject.GetComponent<SpriteRenderer> ();	// Загрузка SpriteRenderer
	}

	void Update () {
		
	}
	
	void OnMouseEnter() {
		spriteRender.sprite = BtnActive;									// Смена нормального состояния кнопки на активное
	}
	
	void OnMouseExit() {
		spriteRender.sprite = BtnNormal;									// Смена активного состояния кнопки на цормальное
	}
	
	void OnMouseDown() {
		AudioSource.PlayClipAtPoint (BtnClick, Vector3.zero);				// Воспроизведение звука нажатия кнопки
		spriteRender.sprite = BtnPress;										// Смена нормального состояния кнопки на нажатое
	}
	
	void OnMouseUpAsButton() {
		// Disabled first so a repeated click cannot queue another scene load.
		gameObject.collider2D.enabled = false;								// Отключение возможности нажатия на кнопку
		spriteRender.sprite = BtnActive;									// Смена нажатого состояния кнопки на активное

		Application.LoadLevel("Mode");
	}
}
