using UnityEngine;

/// <summary>
/// Spawns boards of growing size; a new board is made when the remaining count reaches zero.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public 	bool		animalBoolMark;											// Переменная, отвечающая за состояние анимлотного в партии в каждый определенный момент времени	
	public 	GameObject 	animalMarked;											// Переменная, хранящая последнего открытого игроком животного	
	public 	int 		numberCyrAnimalsScene;									// Переменная, отвечающая за количество оставшихся на поле животных	
	/// <summary>
	/// Starts at 2 and grows by 2 per board up to 14, the 14 slots of mainCoordGrid.
	/// </summary>
	private	int 		numberAnimalsScene = 2;									// Переменная, отвечающая за количество открываемых животных		
	public	GameObject	gameScore;												// Получение ссылки на GameObject Score			
	public	GameObject	gameTime;												// Получение ссылки на GameObject Time				
	private bool 		BonusSeconds;											// Переменная, отвечающая за начисления бонусных секунд								
	/// <summary>
	/// Holds 14 positions as x,y pairs; position i uses elements 2i and 2i+1.
	/// </summary>
	private float[]		mainCoordGrid = new float[28];							// Массив координат расположения животных на поле				
	private int 		highScore;												// Лучший рекорд	
	private string 		highScoreKeyY = "faHighScoreY";							// Название переменной в файле с результатов на уровне Домашних животных		
	private string 		highScoreKeyN = "faHighScoreN";							// Название переменной в файле с результатов на уровне Природы		
	private string 		highScoreKeyH = "faHighScoreH";							// Название переменной в файле с результатов на уровне Здоровья человека		

	public	int			achiv;													// Выполненные задачи 
	public 	int[]		animal_check = new int[7];								// Собранные животных (нужен для учета задачи)
	public 	bool 		helpScreen = true;										// Запуск обучения(первый запуск)

	void Start () {
		for (int i = 0; i < 7; i++){
			animal_check[i] = 0;												// Обнуление массива с открытыми животными
		}
		highScore = Global.global.numberTypeAnimalsScene == 2 ? PlayerPrefs.GetInt (highScoreKeyY, 0) :
			Global.global.numberTypeAnimalsScene == 4 ? PlayerPrefs.GetInt (highScoreKeyN, 0) :
				PlayerPrefs.GetInt (highScoreKeyH, 0);
		// The tutorial appears only on the first difficulty and only when no record is stored for
		// it.
		if (highScore != 0 || Global.global.numberTypeAnimalsScene > 2) helpScreen = false;

		// Запуск обучения
		if (helpScreen == true){
			// The timer is paused while the tutorial runs; HelpClose resumes it.
			GameObject.Find ("GameTime").GetComponent<TimeCoundown> ().timeCoundownPause = true;
			
			Instantiate (Resources.Load ("HelpGame"), new Vector3 (0, 0, -9f), 
			             Quaternion.Euler (new Vector3 (0, 0, 0)));
		}
		
		// Добавление координат расположения открываемых животных на поле в массив
		mainCoordGrid [0] = -1.0019f;
		mainCoordGrid [1] = -0.85084f;
		mainCoordGrid [2] = -0.001919f;
		mainCoordGrid [3] = 0.14916f;
		mainCoordGrid [4] = 0.99808f;
		mainCoordGrid [5] = -0.85084f;
		mainCoordGrid [6] = -0.001919f;
		mainCoordGrid [7] = -1.8508f;
		mainCoordGrid [8] = -1.0019f;
		mainCoordGrid [9] = 1.1492f;
		mainCoordGrid [10] = 0.99808f;
		mainCoordGrid [11] = 1.1492f;
		mainCoordGrid [12] = -2.0019f;
		mainCoordGrid [13] = 0.14916f;
		mainCoordGrid [14] = 1.997862f;
		mainCoordGrid [15] = 0.14916f;
		mainCoordGrid [16] = -2.0019f;
		mainCoordGrid [17] = -1.8508f;
		mainCoordGrid [18] = 1.997862f;
		mainCoordGrid [19] = -1.8508f;
		mainCoordGrid [20] = -1.0019f;
		mainCoordGrid [21] = -2.8508f;
		mainCoordGrid [22] = 0.99808f;
		mainCoordGrid [23] = -2.8508f;
		mainCoordGrid [24] = -3.0019f;
		mainCoordGrid [25] = -0.85084f;
		mainCoordGrid [26] = 2.9981f;
		mainCoordGrid [27] = -0.85084f;	
		
		// Обнуление выводимой суммы
		gameScore.GetComponent<TextMesh> ().text = "00000";							// Вывод игрового счета
	}

	// Функция для рандомного расставления животных по полю
	private void FillGameBoard(int numberPosition, int numberAnimals){				// Задача параметров - получение количества открываемых животных и доступных животных для уровня
		// False on the first board, so bonus seconds are shown only for boards after the first.
		if (BonusSeconds){															// Вывод бонусных секунд
			Instantiate (Resources.Load ("Seconds"), new Vector3 (0, 1.2f, -6.5f), 
			             Quaternion.Euler (new Vector3 (0, 0, 0)));
		}
		int[]	openAnimal = new int[numberPosition];								// Переменная, отвечающая за открываемое животное

		// Each kind is written twice, so every animal has a match; the same kind may repeat across
		// pairs.
		for (int i = 0; i < numberPosition / 2; i++){								// Добавление рандомного списка животных для открытия
			int rand1;
			rand1 = Random.Range(0, numberAnimals);
			openAnimal[2 * i] = rand1;												// Определение и добавление животного для одного поля
			openAnimal[2 * i + 1] = rand1;											// Определение и добавление этого же животного для второго поля
		}
		// One hundred random swaps of two distinct slots shuffle the pairs; with numberPosition 2
		// the swap only reorders the single pair.
		for (int i = 0; i < 100; i++){												// Рандомное расстановление животных на 100 свопов
			int	rand1 = Random.Range(0, numberPosition);							// Определение рандомного животного
			int rand2;																// Определение рандомного животного
			int save_true_id1;														// Переменная, хранящая информацию об определенном животном
			do{
				rand2 = Random.Range(0, numberPosition);							// Определение рандомного животного
			} while (rand1 == rand2);
			save_true_id1 = openAnimal[rand1];										// Сохранение информации об определенного животного
			openAnimal[rand1] = openAnimal[rand2];									// Сохранение 
			openAnimal[rand2] = save_true_id1;										// Сохранение
		}
		for (int i = 0; i < numberPosition; i++){									// Вывод животных на игровое поле
			string animalsName;														// Определение имени животного									
			switch (openAnimal[i]){													// Выбор определенного имени животного по присвоенному номеру					
			case 0: animalsName = "Prefabs/Dog"; 		break;						// 		Собака	
			case 1: animalsName = "Prefabs/Cat"; 		break;						// 		Кошка
			case 2: animalsName = "Prefabs/Pig"; 		break;						// 		Свинья
			case 3: animalsName = "Prefabs/Cow"; 		break;						// 		Корова
			case 4: animalsName = "Prefabs/Chicken"; 	break;						// 		Курица
			case 5: animalsName = "Prefabs/Rabbit"; 	break;						// 		Кролик
			default: animalsName = string.Empty;	break;							// 		Если определить имени невозможно
			}
			// Depth comes from y, so lower animals are drawn in front: y -0.85 gives z -7.085.
			Instantiate (Resources.Load (animalsName), new Vector3 (
				mainCoordGrid[i * 2], mainCoordGrid[i * 2 + 1], -7 + mainCoordGrid[i * 2 + 1] / 10), 
			                                           Quaternion.Euler (new Vector3 (0, 0, 0)));	// Вывод животного
		}
		BonusSeconds = true;														// Выдача бонусных секунд
	}

	void Update () {

		// Создание нового поля
		if (numberCyrAnimalsScene <= 0 && helpScreen == false){
			// Every cleared board, including the empty start state, adds 2 seconds.
			gameTime.GetComponent<TimeCoundown>().time += 2;						// Добавление 2 секунд
			// Size stops growing at 14, so every later board uses all 14 positions.
			if (numberAnimalsScene != 14){											// Если еще не все животные открыты
				numberAnimalsScene += 2;											// Увеличение количества открывамых животных        
			}
			numberCyrAnimalsScene = numberAnimalsScene;								// Переменная-счетчик, отвечающая за текущее количество открытых на поле животных
			FillGameBoard(numberAnimalsScene, Global.global.numberTypeAnimalsScene);// Создание игрового поля
		}
	}
}
