using UnityEngine;

/// <summary>
/// Restart button: reloads the "Game" scene, which resets all scene state including score and
/// timer.
/// </summary>
public class GameBtnRestart : MonoBehaviour {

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
		// Collider is turned off first so a second click cannot start another load before the
		// scene changes.
		gameObject.collider2D.enabled = false;								// Отключение возможности нажатия на кнопку
		spriteRender.sprite = BtnActive;									// Смена нажатого состояния кнопки на активное

		Application.LoadLevel("Game");
	}
}
