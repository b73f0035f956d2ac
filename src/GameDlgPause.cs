using UnityEngine;

/// <summary>
/// Pause dialog; while its renderer is visible, it keeps the three buttons shown and clickable
/// every frame.
/// </summary>
public class GameDlgPause : MonoBehaviour {
	
	public	GameObject gamePauseBtnPlay;										// Кнопка "играть"							
	public	GameObject gamePauseBtnMain;										// Кнопка "главная"						
	public	GameObject gamePauseBtnRestart;										// Кнопка "рестарт"						
		
	void Start () {
		
	}

	void Update () {
		// Because this repeats every frame, the resume button must hide this renderer before
		// hiding the buttons, or they reappear.
		if (gameObject.renderer.enabled == true){								// Если видно диалоговое окно
			gamePauseBtnPlay.renderer.enabled = true;							// Включение прорисовки кнопки "играть"
			gamePauseBtnPlay.collider2D.enabled = true;							// Кнопка "играть" - включение возможности нажатия на нее

			gamePauseBtnMain.renderer.enabled = true;							// Включение прорисовки кнопки "главная"
			gamePauseBtnMain.collider2D.enabled = true;							// Кнопка "главная" - включение возможности нажатия на нее

			gamePauseBtnRestart.renderer.enabled = true;						// Включение прорисовки кнопки "рестарт"
			gamePauseBtnRestart.collider2D.enabled = true;						// Кнопка "рестарт" - включение возможности нажатия на нее
		}
	}
}
