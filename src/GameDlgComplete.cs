using UnityEngine;
using System.Collections;

/// <summary>
/// End-game dialog; when its renderer is switched on it saves the record, awards achievements and
/// animates score and stars exactly once.
/// </summary>
public class GameDlgComplete : MonoBehaviour {
	
	public	GameObject gameScore;														// Игровой счет
	public	GameObject gameCompleteScore;												// Счет в диалоговом окне - конец игры		
	public	GameObject gameCompleteBestScore;											// Лучший счет в диалоговом окне - конец игры	
	public	GameObject gamePauseBtnMain;												// Кнопка "главная"
	public	GameObject gamePauseBtnRestart;												// Кнопка "рестарт"
	public	GameObject gamePauseBtnVideo;												// Кнопка "переход на вертикальную версию"
	public	GameObject gameStar1;														// Первая звезда		
	public	GameObject gameStar2;														// Вторая звезда		
	public  GameObject gameStar3;														// Третья звезда		
	/// <summary>
	/// Latch so the one-time work in Update runs only on the first visible frame.
	/// </summary>
	private bool boolDlg;																// Переменная, отвечающая за результат вывода диалогового окна - конец игры		
	private TextMesh tmScore;															// Переменная с TextMesh	
	private TextMesh tmBestScore;														// Переменная с TextMesh	

	private int    highScore;															// Лучший рекорд		
	private string highScoreKeyY = "faHighScoreY";										// Название переменной в файле с результатов на уровне Домашних животных			
	private string highScoreKeyN = "faHighScoreN";										// Название переменной в файле с результатов на уровне Природы			
	private string highScoreKeyH = "faHighScoreH";										// Название переменной в файле с результатов на уровне Здоровья человека			

	/// <summary>
	/// Awards per-difficulty achievements; numberTypeAnimalsScene 2, 4 and anything else select the
	/// first, second and third key of each set.
	/// </summary>
	void Achivments(){
		
		// Counts popups already shown this call so later ones are delayed instead of overlapping
		// at the same position.
		int countInstantiateAchiv = 0;

		// Если задача на 500 очков еще не выполнена
		if (PlayerPrefs.GetInt(	Global.global.numberTypeAnimalsScene == 2 ? "fa1" : 
		                        Global.global.numberTypeAnimalsScene == 4 ? "fa6"	: "fa14", 0) == 0){
			
			// Marks that this difficulty has been played at least once while its 500-point task is
			// still open.
			if (PlayerPrefs.GetInt(	Global.global.numberTypeAnimalsScene == 2 ? "fa131" : 
			                       	Global.global.numberTypeAnimalsScene == 4 ? "fa132"	: "fa133", 0)==0){

				PlayerPrefs.SetInt(Global.global.numberTypeAnimalsScene == 2 ? "fa131" : 
				                   Global.global.numberTypeAnimalsScene == 4 ? "fa132"	: "fa133", 1);
				PlayerPrefs.Save ();
				
				// Если игрок выполнит первую задачу для уровней Домашние животные, Природа, Здоровье
				if (PlayerPrefs.GetInt("fa131", 0)==1 && PlayerPrefs.GetInt("fa132", 0)==1
				    && PlayerPrefs.GetInt("fa133", 0)==1 && PlayerPrefs.GetInt("fa13", 0)==0){
					
					// Set once when all three difficulties are marked, so the play-all reward and
					// its 50 points are granted a single time.
					PlayerPrefs.SetInt("fa13", 1);
					Instantiate (Resources.Load ("Achiv/Activ/play_all"), new Vector3 (4.0f, -2.5f, -7f), 
					             Quaternion.Euler (new Vector3 (0, 0, 0)));
					countInstantiateAchiv += 1;
					
					// Each achievement adds 50 to the cumulative site score and resubmits the
					// total.
					PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
					PlayerPrefs.Save();
					Application.ExternalCall ("Kiz10API.submitAchievProgress", "cod13", 1);
					Application.ExternalCall ("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
				}
			}

			// Если игрок получит результат больше 500 очков
			if (int.Parse(gameScore.GetComponent<TextMesh>().text) >= 500){
				PlayerPrefs.SetInt(	Global.global.numberTypeAnimalsScene == 2 ? "fa1" : 
				                   	Global.global.numberTypeAnimalsScene == 4 ? "fa6"	: "fa14", 1);
				
				// Вывод отчета об завершении задачи
				if (countInstantiateAchiv == 0){
					Instantiate(Resources.Load(
						Global.global.numberTypeAnimalsScene == 2 ? "Achiv/Activ/open_normal_mode" : 
						Global.global.numberTypeAnimalsScene == 4 ? "Achiv/Activ/open_hard_mode" :
						                                            "Achiv/Activ/500_hard"),
					            new Vector3 (4.0f, -2.5f, -7f), Quaternion.Euler (new Vector3 (0, 0, 0)));
				} else {
					StartCoroutine("Achiv500");
				}
				// Only on the third difficulty can a 650 popup follow, so only there is the
				// counter raised to delay it.
				if (Global.global.numberTypeAnimalsScene == 6){
					countInstantiateAchiv += 1;
				}

				PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
				PlayerPrefs.Save();
				Application.ExternalCall ("Kiz10API.submitAchievProgress", 
				                           Global.global.numberTypeAnimalsScene == 2 ? "cod1" : 
				                          	Global.global.numberTypeAnimalsScene == 4 ? "cod6"	: "cod14", 1);
				Application.ExternalCall ("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
			}
		}

		// Если игрок получит результат больше 650 очков
		if (int.Parse(gameScore.GetComponent<TextMesh>().text) >= 650 && 
			Global.global.numberTypeAnimalsScene == 6 && PlayerPrefs.GetInt("fa15", 0) == 0){
			PlayerPrefs.SetInt ("fa15", 1);
			
			// Вывод отчета об завершении задачи
			if (countInstantiateAchiv == 0){
				Instantiate(Resources.Load("Achiv/Activ/650_hard"),
				            new Vector3 (4.0f, -2.5f, -7f), Quaternion.Euler (new Vector3 (0, 0, 0)));
			} else {
				// Delay is 1.5 s per earlier popup: one earlier gives 1.5 s, two give 3 s.
				StartCoroutine(Achiv650(countInstantiateAchiv*1.5f));
			}
			
			PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
			PlayerPrefs.Save();
			Application.ExternalCall ("Kiz10API.submitAchievProgress", "cod15", 1);
			Application.ExternalCall ("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Shows the 650 popup after the given delay so it does not cover earlier popups.
	/// </summary>
	IEnumerator Achiv650(float sec){
		yield return new WaitForSeconds (sec);
		
		Instantiate(Resources.Load("Achiv/Activ/650_hard"),
		            new Vector3 (4.0f, -2.5f, -7f), Quaternion.Euler (new Vector3 (0, 0, 0)));
		
		yield return null;
	}
	/// <summary>
	/// Delayed 500-point popup, shown 1.5 s after the play-all popup.
	/// </summary>
	IEnumerator Achiv500(){
		yield return new WaitForSeconds (1.5f);
		
		Instantiate(Resources.Load(
			Global.global.numberTypeAnimalsScene == 2 ? "Achiv/Activ/open_normal_mode" : 
			Global.global.numberTypeAnimalsScene == 4 ? "Achiv/Activ/open_hard_mode" :
			                                            "Achiv/Activ/500_hard"),
		            new Vector3 (4.0f, -2.5f, -7f), Quaternion.Euler (new Vector3 (0, 0, 0)));
		
		yield return null;
	}

	void Start () {
		tmScore = gameCompleteScore.GetComponent<TextMesh> ();					// Загрузка TextMesh
		tmBestScore = gameCompleteBestScore.GetComponent<TextMesh> ();			// Загрузка TextMesh
	}
	
	/// <summary>
	/// Updates the per-difficulty record and adds only the improvement to the site score: best 300,
	/// new 420 adds 120.
	/// </summary>
	void Save () {																// Сохранение игрового рекорда
		highScore = Global.global.numberTypeAnimalsScene == 2 ? PlayerPrefs.GetInt (highScoreKeyY, 0) :
		            Global.global.numberTypeAnimalsScene == 4 ? PlayerPrefs.GetInt (highScoreKeyN, 0) :
		                                                        PlayerPrefs.GetInt (highScoreKeyH, 0);

		// The score is parsed from the on-screen text, so that text must stay a plain integer such
		// as "00000".
		if (int.Parse(gameScore.GetComponent<TextMesh>().text) > highScore){
			PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + int.Parse(gameScore.GetComponent<TextMesh>().text) - highScore);

			PlayerPrefs.SetInt (Global.global.numberTypeAnimalsScene == 2 ? highScoreKeyY :
			                    Global.global.numberTypeAnimalsScene == 4 ? highScoreKeyN : highScoreKeyH, int.Parse(gameScore.GetComponent<TextMesh>().text));
			highScore = int.Parse(gameScore.GetComponent<TextMesh>().text);
		}
		PlayerPrefs.Save ();

		// Runs after saving, so the record is already stored when achievements are checked.
		this.Achivments ();
		Application.ExternalCall ("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
	}

	void Update (){
		// The dialog is shown by enabling its renderer elsewhere; this polls for that moment.
		if (gameObject.renderer.enabled == true && boolDlg == false){
			Save ();
			tmBestScore.text = highScore.ToString();			
			boolDlg = true;
			gameCompleteScore.renderer.enabled = true;							// Включение прорисовки счета в диалоговом окне - конец игры
			gameCompleteBestScore.renderer.enabled = true;						// Включение прорисовки счета в диалоговом окне - конец игры

			gamePauseBtnMain.renderer.enabled = true;							// Включение прорисовки кнопки "главная"
			gamePauseBtnRestart.renderer.enabled = true;						// Включение прорисовки кнопки "рестарт"
			gamePauseBtnVideo.renderer.enabled = true;							// Включение прорисовки кнопки "переход на вертикальную версию"
			gamePauseBtnVideo.collider2D.enabled = true;						// Кнопка "переход на вертикальную версию" - включение возможности нажатия на нее

			// Star thresholds: over 100, over 300 and at least 500 give one, two and three stars.
			if (int.Parse(gameScore.GetComponent<TextMesh>().text) > 100)		// Если за игру набрано больше 100 очков			
				StartCoroutine("Star1");										// Корутин появления 1 звезды
			if (int.Parse(gameScore.GetComponent<TextMesh>().text) > 300)		// Если за игру набрано больше 300 очков			
				StartCoroutine("Star2");										// Корутин появления 2 звезды
			if (int.Parse(gameScore.GetComponent<TextMesh>().text) > 499)		// Если за игру набрано больше 499 очков			
				StartCoroutine("Star3");										// Корутин появления 3 звезды

			// Restart and main colliders are enabled only when this count-up finishes, so the
			// dialog cannot be left mid-animation.
			StartCoroutine(Score(int.Parse(gameScore.GetComponent<TextMesh>().text)));// Корутин изменения счета в диалоговом окне - конец игры
		}
	}

	IEnumerator Score(int score){												// Корутин изменения счета в диалоговом окне - конец игры
		int i = 0;
		while (i < score) {														// Цикл изменения счета в диалоговом окне - конец игры
			// Counts up in about 100 steps: a score of 450 rises by 4 per step and the final value
			// is set after the loop.
			if (score > 100) i += score / 100;									// Пропуск отображения счета за 100 шагов(кроме значений меньше 100)				
			else i += 1;														// Отображение счета за условные 100 шагов(если значения меньше 100)
            tmScore.text = i.ToString();										// Отображение текущего шага
			// Such a short wait effectively yields one frame per step.
			yield return new WaitForSeconds(0.0001f);							// Задержка		
        }
		tmScore.text = score.ToString();										// Отображение итогового счета в диалоговом окне - конец игры

		gamePauseBtnRestart.collider2D.enabled = true;							// Кнопка "рестарт" - включение возможности нажатия на нее		
		gamePauseBtnMain.collider2D.enabled = true;								// Кнопка "главная" - включение возможности нажатия на нее		

		yield return null;														
	}

	IEnumerator Star1(){														// Корутин появления 1 звезды								
		// Star delays of 0.5, 1 and 1.5 s stagger the three stars even though all start together.
		yield return new WaitForSeconds(0.5f);									// Задержка в 0.5 секунды							

		audio.Play ();															// Проигрывание звука поялвения звезды						
		gameStar1.renderer.enabled = true;										// Появление 1 звезды							
		Instantiate(Resources.Load("Fireworks"), new Vector3 (
			gameStar1.transform.position.x, gameStar1.transform.position.y, -12f), 
		            Quaternion.Euler (new Vector3 (0, 0, 0)));					// Проигрывание взрывов у 1 звезды		
		
		yield return null;														// Конец корутина
	}
	
	IEnumerator Star2(){														// Корутин появления 2 звезды								
		yield return new WaitForSeconds(1f);									// Задержка в 1 секунду							
		
		audio.Play ();															// Проигрывание звука поялвения звезды							
		gameStar2.renderer.enabled = true;										// Появление 2 звезды							
		Instantiate(Resources.Load("Fireworks"), new Vector3 (
			gameStar2.transform.position.x, gameStar2.transform.position.y, -12f), 
		            Quaternion.Euler (new Vector3 (0, 0, 0)));					// Проигрывание взрывов у 2 звезды	

		yield return null;														// Конец корутина
	}
	
	IEnumerator Star3(){														// Корутин появления 3 звезды								
		yield return new WaitForSeconds(1.5f);									// Задержка в 1.5 секунды							
		
		audio.Play ();															// Проигрывание звука поялвения звезды		
		gameStar3.renderer.enabled = true;										// Появление 3 звезды							
		Instantiate(Resources.Load("Fireworks"), new Vector3 (
			gameStar3.transform.position.x, gameStar3.transform.position.y, -12f), 
		            Quaternion.Euler (new Vector3 (0, 0, 0)));					// Проигрывание взрывов у 3 звезды	
		
		yield return null;														// Конец корутина
	}
}
