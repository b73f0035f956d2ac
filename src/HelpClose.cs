using UnityEngine;
using System.Collections;

/// <summary>
/// Closes the tutorial: resumes the timer, hides its backdrop and lets GameManager build the first
/// board.
/// </summary>
public class HelpClose : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	
	public void  OnMouseDown() {																// Срабатывание скрипта при нажатии на кнопку закрытия обучения
		GameObject.Find ("GameTime").GetComponent<TimeCoundown> ().timeCoundownPause = false;	// Отключение паузы игрового времени
		GameObject.Find ("gray_fon").collider2D.enabled = false; 								// Отключение возможности нажатия на объект серого поля (фона обучения)
		GameObject.Find ("gray_fon").renderer.enabled = false; 									// Отключение видимости серого поля (фона обучения)
		// Clearing this lets GameManager.Update create the first board on its next frame.
		GameObject.Find ("GameManager").GetComponent<GameManager>().helpScreen = false; 		// Отключение обучающего режима
		StartCoroutine (coroutineDestroy());													// Включение корутина завершения обучения
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, after the lines above have run.
	/// </summary>
	IEnumerator coroutineDestroy() {															// Корутин завершения обучающего режима
		Destroy (gameObject); 																	// Уничтожение объекта
		yield return null;																		// Завершение корутина
	}
}
