using UnityEngine;
using System.Collections;

/// <summary>
/// One card; clicks are queued for GameManagerMemory to process in order instead of being handled
/// here.
/// </summary>
public class AnimalClickMemory : MonoBehaviour {
	GameObject gameManager;					// Получение ссылки на GameObject GameManager
	TextMesh gameScore;						// Получение ссылки на GameObject Score
	
	public int numberInMas;					// Порядковый номер данного объекта в массиве с игровыми объектами
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
		gameScore = GameObject.Find ("GameScore").GetComponent<TextMesh>();
	}
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Called at the end of the jump animation; further play is allowed 0.5 s later through
	/// jumpComplete.
	/// </summary>
	void endJumpAnim(){
		StartCoroutine (coroutineEndJump ());
		gameObject.GetComponent<Animator> ().SetBool ("Jump", false);
	}
	
	// Нажатие на животное
	void OnMouseDown () {
		audio.Play ();
		// Вставка в очередь
		gameManager.GetComponent<GameManagerMemory>().clickProcessor.Enqueue(numberInMas);
	}
	
	// Функция - уничтожение объекта
	void destroyAnimal(){
		StartCoroutine ("coroutineDestroy");
	}
	
	// Корутин - задержка уничтожения объекта
	IEnumerator coroutineDestroy(){
		yield return new WaitForSeconds (0.1f);
		gameManager.GetComponent<GameManagerMemory> ().numberCyrAnimalsScene--;	// Вывод количества оставшихся на поле животных
		Destroy (gameObject);													// Уничтожение объекта
		yield return null;														// Завершение корутинаа
	}

	IEnumerator coroutineEndJump(){												// Корутин с задержкой разрешения на дальнейшую игру после открытия животного
		yield return new WaitForSeconds (0.5f);									// Задержка
		gameManager.GetComponent<GameManagerMemory> ().jumpComplete = true;		// Разрешить дальнейшую игру
		yield return null;														// Завершение корутина
	}
}
