using UnityEngine;

/// <summary>
/// Resume button: undoes everything GameBtnPause and GameDlgPause turned on and restarts the timer.
/// </summary>
public class GameDlgBtnPlay : MonoBehaviour {

	public	Sprite	BtnNormal;										// Нормальное состояние кнопки		
	public	Sprite	BtnActive;										// Активное состояние кнопки		
	public	Sprite	BtnPress;										// Состояние кнопки, когда она нажата		
	public	AudioClip	BtnClick;									// Звук на нажатие кнопки		
	public	GameObject dialogPause;									// Диалоговое окно по кнопке "играть"		
	public	GameObject dialogGrayFonPause;							// Серый фон кнопки "играть"		
	public	GameObject dialogGameTime;								// Игровой таймер		
	public	GameObject gamePauseBtnPlay;							// Кнопка "играть"		
	public	GameObject gamePauseBtnMain;							// Кнопка "главная"		
	public	GameObject gamePauseBtnRestart;							// Кнопка "рестарт"		
	public	GameObject gameBtnPause;								// Кнопка "пауза"		
	private SpriteRenderer	spriteRender;							// Переменная, отвечающая за SpriteRender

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
		gameObject.collider2D.enabled = false;								// Отключение возможности нажатия на кнопку
		spriteRender.sprite = BtnActive;									// Смена нажатого состояния кнопки на активное

		// All three dialog buttons lose their colliders so hidden buttons cannot be clicked
		// through the board.
		gamePauseBtnPlay.collider2D.enabled = false;						// Кнопка "играть" - отключение возможности нажатия на нее
		gamePauseBtnMain.collider2D.enabled = false;						// Кнопка "главная" - отключение возможности нажатия на нее
		gamePauseBtnRestart.collider2D.enabled = false;						// Кнопка "рестарт" - отключение возможности нажатия на нее
		// Only the pause button becomes clickable again, restoring the state before pausing.
		gameBtnPause.collider2D.enabled = true;								// Кнопка "пауза" - включение возможности нажатия на нее

		gamePauseBtnPlay.renderer.enabled = false;							// Кнопка "играть" - отключение прорисовки
		gamePauseBtnMain.renderer.enabled = false;							// Кнопка "главная" - отключение прорисовки
		gamePauseBtnRestart.renderer.enabled = false;						// Кнопка "рестарт" - отключение прорисовки
		dialogGrayFonPause.renderer.enabled = false;						// Серый фон кнопки "играть" - отключение прорисовки
		// Hiding the dialog renderer also stops GameDlgPause from re-enabling these buttons on the
		// next frame.
		dialogPause.renderer.enabled = false;								// Диалоговое окно по кнопке "играть" - отключение прорисовки
		dialogGrayFonPause.collider2D.enabled = false;						// Серый фон кнопки "играть" - отключение возможности нажатия на нее

		// Must be cleared last, after the dialog is gone, so the timer never runs while the dialog
		// is still up.
		dialogGameTime.GetComponent<TimeCoundown>().timeCoundownPause = false;// Включение игрового таймера
	}
}
