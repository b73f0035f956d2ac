/*
 * Runs a memory game on a 14-slot board of animal prefabs: each level the board plays a growing
 * sequence of animal jumps, then the player clicks the animals back in the same order. Update is a
 * frame-by-frame state machine driven by the flags fillGameBoard, repeatSee, repeatRead and
 * nextLevel, and coroutines add the delays between phases. Slot indices queued into clickProcessor
 * are treated as the player's clicks, and jumpComplete gates each playback step and each handled
 * click until it turns true again. memoryPause, helpScreen and blockDLG are public so the pause,
 * help and dialog scripts can stop or block the loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManagerMemory : MonoBehaviour {
	
	public AudioClip	trueAnswer;
	public AudioClip	wrongAnswer;
	public AudioClip	Boom;

	/// <summary>
	/// Slot index of the click being judged, taken from the front of clickProcessor.
	/// </summary>
	public int		jumpNumberComplete = 0;

	/// <summary>
	/// Gate for the next jump: it is cleared when a playback jump starts or a click is consumed,
	/// and it must become true again before the next step runs.
	/// </summary>
	public bool		jumpComplete  = true;
	public bool    	audioAnswer = false;
	public bool		memoryPause;

	public TextMesh gameScore;
	public TextMesh gameLevel;

	public GameObject gameComplete;
	public GameObject dialogGrayFon;

	/// <summary>
	/// Clicked slot indices are handled one per finished jump, and the queue is emptied at each
	/// level setup so stray clicks are dropped.
	/// </summary>
	public Queue<int> 	clickProcessor = new Queue<int>();

	public int numberCyrAnimalsScene = 14;

	public int cyrLevel;
	private bool firstRun = true;
	public bool fillGameBoard = true;

	private int numberAnimalsScene = 14;
	private bool waitJump = false;

	private GameObject[] masAnimal = new GameObject[14];
	/// <summary>
	/// Slot i uses entries 2i and 2i+1 as its x and y position.
	/// </summary>
	private float[] mainCoordGrid = new float[28];
	/// <summary>
	/// Holds the slot sequence for playback and checking; entry 0 comes from repeatFill and entry k
	/// is set when level k starts.
	/// </summary>
	private int[] masRepeat = new int[100];

	public bool	blockDLG;
	private bool repeatSee;
	private bool repeatRead;
	/// <summary>
	/// Shared position in masRepeat for both playback and checking, reset to 0 between the two
	/// phases.
	/// </summary>
	private int	cyrPosRepeat;
	private bool nextLevel;

	public bool	helpScreen;

	void Start () {

		// A stored best score that is not above 0 marks a first play, so Update shows the help
		// overlay before building the board.
		if (PlayerPrefs.GetInt ("faHighScoreM", 0) <= 0) {
			helpScreen = true;
		}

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

		// Five digits, matching the padded format used when points are added.
		gameScore.text = "00000";
		gameLevel.text = cyrLevel.ToString();

		jumpComplete = true;
		jumpNumberComplete = 0;
		audioAnswer = false;

		numberCyrAnimalsScene = 14;
		
		memoryPause = false;

	} // Start

	private void FillGameBoard(int numberPosition, int numberAnimals) {
		// Builds 14 entries of animal ids 0–5 at indices 0–5 and 6–11, plus 0 and 1 at 12 and 13.
		// The method needs numberPosition at least 14.
		int[] fillGrid = new int[numberPosition];

		for (int i = 0; i < 6; i++) {
			fillGrid[i] = i;
			fillGrid[i + 6] = i;
		}

		fillGrid [12] = 0;
		fillGrid [13] = 1;

		// 100 swaps of two distinct random slots shuffle the layout. Values are only swapped, so
		// the counts stay fixed: ids 0 and 1 three times each, the others twice.
		for (int i = 0; i < 100; i++) {
			int idRandom = Random.Range(0, numberPosition);
			int idValue = fillGrid[idRandom];
			int idRandomSecond;

			do {
				idRandomSecond = Random.Range(0, numberPosition);
			} while (idRandom == idRandomSecond);

			fillGrid[idRandom] = fillGrid[idRandomSecond];
			fillGrid[idRandomSecond] = idValue;
		} // Randomizer

		for (int i = 0; i < numberPosition; i++) {
			string animalsName = string.Empty;
			
			// Ids are only 0–5 here, so every slot gets one of the six prefab paths.
			switch (fillGrid[i]) {
			case 0:
				animalsName = "Prefabs/DogMemory";
				break;
			case 1:
				animalsName = "Prefabs/CatMemory";
				break;
			case 2:
				animalsName = "Prefabs/PigMemory";
				break;
			case 3:
				animalsName = "Prefabs/CowMemory";
				break;
			case 4:
				animalsName = "Prefabs/ChickenMemory";
				break;
			case 5:
				animalsName = "Prefabs/RabbitMemory";
				break;
			default:
				break;
			}

			// z is -7 + y / 10, so a slot at y 1.1492 gets z -6.885 and one at y -2.8508 gets z
			// -7.285, giving each row its own depth.
			masAnimal[i] = (GameObject)Instantiate (Resources.Load (animalsName), new Vector3 (mainCoordGrid [i * 2], mainCoordGrid [i * 2 + 1], -7 + mainCoordGrid [i * 2 + 1] / 10), Quaternion.Euler (new Vector3 (0, 0, 0)));

			// Animals start without colliders and receive no mouse clicks until colliderOn runs at
			// the start of the input phase.
			masAnimal[i].collider2D.enabled = false;
			masAnimal[i].GetComponent<AnimalClickMemory>().numberInMas = i;
		} // Fill, Создать основное поле
	} // FillGameBoard

	// End Game
	private void endGame() {
		dialogGrayFon.collider2D.enabled = true;
		dialogGrayFon.renderer.enabled = true;
		gameComplete.renderer.enabled = true;
	} // End Game

	// Update is called once per frame
	void Update () {

		// On the first run with help already dismissed, the board is built once; after that
		// firstRun stays false for the rest of the scene.
		if (firstRun && helpScreen == false && memoryPause == false) {
			firstRun = false;

			helpScreen = false;
			memoryPause = false;

			FillGameBoard(14, 6);
			repeatFill();
		}

		// On the first run with help pending, the game pauses and shows the help overlay. GrayHelp
		// then clears helpScreen and memoryPause, and the branch above builds the board.
		if (firstRun && helpScreen == true && memoryPause == false) {
			memoryPause = true;
			dialogGrayFon.collider2D.enabled = true;
			dialogGrayFon.renderer.enabled = true;
			Instantiate (Resources.Load ("MemoryHelp"), new Vector3 (0, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 0)));
		}

		if (!firstRun && memoryPause == false) {

			// Level setup runs once per level, because the flag is flipped here and set true again
			// only by coroutineNextLevel.
			if (fillGameBoard) {
				colliderOff();

				while (clickProcessor.Count > 0)
				{
					clickProcessor.Dequeue();
				}

				fillGameBoard = !fillGameBoard;

				// numberAnimalsScene stays 14, so this branch is the one that runs each level.
				if (numberAnimalsScene == 14) {

					cyrLevel = cyrLevel + 1;
					gameLevel.text = cyrLevel.ToString();

					numberAnimalsScene = 14;

					// Each milestone at levels 10, 20 and 30 fires once per saved flag. It shows a
					// badge, adds 50 to a stored running total, saves, and reports both through
					// Application.ExternalCall to the hosting web page.
					if (PlayerPrefs.GetInt("fa10", 0) == 0 && cyrLevel == 10) {
						PlayerPrefs.SetInt("fa10", 1);
						Instantiate (Resources.Load ("Achiv/Activ/10_lvl"), new Vector3(4f, -2.5f, -7f), Quaternion.Euler (new Vector3 (0, 0, 0)));
						PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
						PlayerPrefs.Save();

						Application.ExternalCall("Kiz10API.submitAchievProgress", "cod10", 1);
						Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
					}

					if (PlayerPrefs.GetInt("fa11", 0) == 0 && cyrLevel == 20) {
						PlayerPrefs.SetInt("fa11", 1);
						Instantiate (Resources.Load ("Achiv/Activ/20_lvl"), new Vector3(4f, -2.5f, -7f), Quaternion.Euler (new Vector3 (0, 0, 0)));
						PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
						PlayerPrefs.Save();

						Application.ExternalCall("Kiz10API.submitAchievProgress", "cod11", 1);
						Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
					}

					if (PlayerPrefs.GetInt("fa12", 0) == 0 && cyrLevel == 30) {
						PlayerPrefs.SetInt("fa12", 1);
						Instantiate (Resources.Load ("Achiv/Activ/30_lvl"), new Vector3(4f, -2.5f, -7f), Quaternion.Euler (new Vector3 (0, 0, 0)));
						PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
						PlayerPrefs.Save();

						Application.ExternalCall("Kiz10API.submitAchievProgress", "cod12", 1);
						Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
					}
				} else {
					numberAnimalsScene = numberAnimalsScene + 2;
				}

				numberCyrAnimalsScene = numberAnimalsScene;
				// Appends one entry per level. Playback reads indices 0 to cyrLevel - 1, so the
				// entry added now first plays in the next level.
				masRepeat[cyrLevel] = Random.Range(0, numberAnimalsScene);

				repeatSee = true;
				jumpComplete = true;

				Instantiate (Resources.Load ("Watch"), new Vector3(0f, 1.2f, -6.5f), Quaternion.Euler (new Vector3 (0, 0, 0)));
			}

			if (repeatSee && jumpComplete) {

				// Plays one jump per pass: the coroutine raises cyrPosRepeat, and the next jump
				// waits for jumpComplete to turn true again. Once cyrPosRepeat reaches cyrLevel,
				// the input phase starts.
				if (cyrPosRepeat < cyrLevel) {

					jumpComplete = false;

					StartCoroutine("coroutineAnimalJump");

				} else {

					repeatSee = false;
					// Reset so that checking starts at the first entry of the sequence.
					cyrPosRepeat = 0;

					Instantiate (Resources.Load ("Repeat"), new Vector3(0f, 1.2f, -6.5f), Quaternion.Euler (new Vector3 (0, 0, 0)));

					StartCoroutine(coroutineRepeat());
				}
			}

			if (nextLevel) {
				nextLevel = !nextLevel;

				string resName = string.Empty;
				// The upper bound of the int Range is exclusive, which gives 0–6, one per praise
				// prefab.
				int idRandom = Random.Range(0, 7);

				switch (idRandom) {
				case 0:
					resName = "Exellent";
					break;
				case 1:
					resName = "Nice";
					break;
				case 2:
					resName = "Cool";
					break;
				case 3:
					resName = "Beautiful";
					break;
				case 4:
					resName = "Amazing";
					break;
				case 5:
					resName = "Wonderful";
					break;
				case 6:
					resName = "Great";
					break;
				default:
					break;
				}

				Instantiate (Resources.Load (resName), new Vector3(0, 1.2f, -6.5f), Quaternion.Euler (new Vector3 (0, 0, 0)));

				// Shows praise, then waits 2 s in coroutineGreat and 1 s in coroutineNextLevel
				// before fillGameBoard triggers the next level setup.
				StartCoroutine(coroutineGreat());
			}

			// One click is judged per gate opening: waitJump blocks further dequeues until
			// jumpComplete comes back true and the block below clears both flags.
			if (repeatRead && clickProcessor.Count > 0) {

				if (jumpComplete == false && waitJump == false) {

					waitJump = true;
					jumpNumberComplete = clickProcessor.Dequeue ();
					// logic
					masAnimal [jumpNumberComplete].GetComponent<Animator> ().SetBool ("Jump", true);

					if (masRepeat[cyrPosRepeat] == jumpNumberComplete) {

						// true
						audio.clip = trueAnswer;
						audio.Play();

						Instantiate (Resources.Load ("Money"), new Vector3(masAnimal[jumpNumberComplete].transform.position.x, masAnimal[jumpNumberComplete].transform.position.y + 0.8f, -6.5f), Quaternion.Euler (new Vector3 (0, 0, 0)));

						// Adds 5 and pads the new value to five digits. For example 95 becomes "00100"
						// and 5 becomes "00010".
						gameScore.text = (int.Parse(gameScore.text) + 5).ToString("00000");

						// For example, at level 3 entries 0, 1 and 2 must match. After the third
						// correct click cyrPosRepeat is 2, which equals cyrLevel - 1, so the level
						// ends.
						if (cyrPosRepeat < cyrLevel - 1) {
							cyrPosRepeat = cyrPosRepeat + 1;
						} else {
							repeatRead = false;
							StartCoroutine(coroutineErasePole());
						}
					} else {
						// GameMemoryPause ignores presses while this is true, and nothing in this
						// class clears it.
						blockDLG = true;

						// false
						audio.clip = wrongAnswer;
						audio.Play();

						Instantiate (Resources.Load ("Wrong"), new Vector3(0f, 1.2f, -6.5f), Quaternion.Euler (new Vector3 (0, 0, 0)));

						repeatRead = false;
						// With repeatRead off, any clicks still queued are no longer handled.
						jumpComplete = false;
						cyrPosRepeat = 0;

						// end game
						StartCoroutine(coroutineEndGame());
					}
				}

				// Reopens the gate: after a jump finishes, the next queued click can be handled on
				// a later frame.
				if (jumpComplete) {
					waitJump = false;
					jumpComplete = false;
				}
			}
		}

	} // Update

	
	// Заполнить массив повторения
	private void repeatFill() {
		// Only entry 0 is filled here; level setup adds the later entries.
		for (int i = 0; i < 1; i++) {
			masRepeat[i] = Random.Range(0, 14);
		}
	} // Заполнить массив повторения

	// 	Коллайдер ВЫКЛ
	private void colliderOff() {
		for (int i = 0; i < 14; i++) {
			masAnimal[i].collider2D.enabled = false;
		}
	} // 	Коллайдер ВЫКЛ

	// 	Коллайдер ВКЛ
	private void colliderOn() {
		for (int i = 0; i < 14; i++) {
			masAnimal[i].collider2D.enabled = true;
		}
	} // Коллайдер ВКЛ

	/// <summary>
	/// Only raises nextLevel; Update then shows the praise and starts the level change.
	/// </summary>
	private void erasePole() {
		nextLevel = true;
	}

	IEnumerator coroutineErasePole() {
		yield return new WaitForSeconds(1);

		audio.clip = Boom;
		audio.Play();

		// jumpComplete stays false until level setup sets it true again.
		repeatRead = false;
		jumpComplete = false;
		gameLevel.text = cyrLevel.ToString ();
		erasePole ();

		yield return null;
	} // coroutineErasePole

	IEnumerator coroutineEndGame() {
		yield return new WaitForSeconds(2f);
		endGame();
		yield return null;
	} // End Game

	IEnumerator coroutineAnimalJump() {
		// The first jump of a playback waits 1 s and later ones 0.1 s, on top of the wait for
		// jumpComplete.
		if (cyrPosRepeat == 0) {
			yield return new WaitForSeconds (1);
		} else {
			yield return new WaitForSeconds (0.1f);
		}

		masAnimal [masRepeat [cyrPosRepeat]].GetComponent<Animator> ().SetBool ("Jump", true);

		cyrPosRepeat = cyrPosRepeat + 1;
		
		yield return null;
	} // coroutineAnimalJump

	IEnumerator coroutineRepeat() {
		// Animals become clickable only now, after playback has finished.
		colliderOn ();

		repeatRead = true;

		yield return null;
	} // coroutineRepeat

	IEnumerator coroutineGreat() {
		yield return new WaitForSeconds (2);
		StartCoroutine(coroutineNextLevel());

		yield return null;
	} // Great

	IEnumerator coroutineNextLevel() {
		yield return new WaitForSeconds(1);
		cyrPosRepeat = 0;
		// Setting fillGameBoard makes the next Update run level setup, which raises cyrLevel and
		// extends the sequence.
		numberCyrAnimalsScene = 0;
		cyrPosRepeat = 0;
		fillGameBoard = true;

		yield return null;
	} // Next Level
} // Class
