using UnityEngine;

/// <summary>
/// Pause button; on release it shows the pause dialog over a clickable gray backdrop and stops the
/// game timer, and it stays unclickable until the play button re-enables its collider.
/// </summary>
public class GameBtnPause : MonoBehaviour {
	
	public	Sprite	BtnNormal;								// Нормальное состояние кнопки		
	public	Sprite	BtnActive;								// Активное состояние кнопки		
	public	Sprite	BtnPress;								// Состояние кнопки, когда она нажата		
	public	GameObject dialogPause;							// Диалоговое окно по кнопке "играть"		
	public	GameObject dialogGrayFonPause;					// Серый фон кнопки "играть"			
	public	GameObject dialogGameTime;						// Игровой таймер			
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
		// Disabling its own collider prevents a second pause while the dialog is open.
		gameObject.collider2D.enabled = false;								// Отключение возможности нажатия на кнопку
		spriteRender.sprite = BtnActive;									// Смена нажатого состояния кнопки на активное

		dialogGrayFonPause.collider2D.enabled = true;						// Серый фон кнопки "играть" - включение возможности нажатия на нее
		dialogGrayFonPause.renderer.enabled = true;							// Серый фон кнопки "играть" - включение прорисовки
		dialogPause.renderer.enabled = true;								// Диалоговое окно по кнопке "играть" - включение прорисовки

		// The dialog's own buttons are switched on by GameDlgPause once this renderer is visible.
		dialogGameTime.GetComponent<TimeCoundown>().timeCoundownPause = true;// Остановка игрового таймера	 
	}
}
