/*
 * Runs the end-of-game dialog once its own renderer is switched on. Update polls that renderer,
 * and on the first visible frame it stores a new high score, reveals the score, best-score and
 * button objects, schedules star coroutines by score threshold and counts the shown score up from
 * zero. The boolDlg flag limits all of this to one pass. The final score comes from parsing the
 * text of the gameScore TextMesh, so that text must hold a plain integer such as "00125".
 */
using UnityEngine;
using System.Collections;

public class GameDlgCompleteMemory : MonoBehaviour {

	public GameObject gameScore;

	public GameObject gameCompleteScore;
	public GameObject gameCompleteBestScore;

	public GameObject gamePauseBtnMain;
	public GameObject gamePauseBtnRestart;
	public GameObject gamePauseBtnVideo;

	public GameObject gameStar1;
	public GameObject gameStar2;
	public GameObject gameStar3;

	/// <summary>
	/// Set on the first visible frame so that the save, the reveal and the coroutine starts in
	/// Update happen only once.
	/// </summary>
	private bool boolDlg = false;
	private TextMesh tmScore;
	private TextMesh tmBestScore;
	private int highScore = 0;

	/// <summary>
	/// GameManagerMemory reads this same PlayerPrefs key in Start, and a stored value above 0 there
	/// skips its help screen.
	/// </summary>
	private string highScoreKeyM = "faHighScoreM";

	// Use this for initialization
	void Start () {
		tmScore = gameCompleteScore.GetComponent<TextMesh>();
		tmBestScore = gameCompleteBestScore.GetComponent<TextMesh>();
	}

	private void Save() {
		// Keeps the larger of the stored best and the current score. A missing key reads as 0, so
		// any positive score is stored on the first finish.
		highScore = PlayerPrefs.GetInt(highScoreKeyM, 0);
		if (int.Parse(gameScore.GetComponent<TextMesh>().text) > highScore) {
			PlayerPrefs.SetInt (highScoreKeyM, int.Parse(gameScore.GetComponent<TextMesh>().text));
			highScore = int.Parse(gameScore.GetComponent<TextMesh>().text);
		}

		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.renderer.enabled == true && boolDlg == false) {
			Save ();
			tmBestScore.text = highScore.ToString();

			boolDlg = true;

			gameCompleteScore.renderer.enabled = true;
			gameCompleteBestScore.renderer.enabled = true;
			gamePauseBtnMain.renderer.enabled = true;
			gamePauseBtnRestart.renderer.enabled = true;
			gamePauseBtnVideo.renderer.enabled = true;
			// Only the video button gets its collider here; Restart and Main become clickable when
			// the Score coroutine finishes counting.
			gamePauseBtnVideo.collider2D.enabled = true;

			// The thresholds are strict: 40 earns no star and 45 earns one, while 305 earns all
			// three. The different delays in Star1 to Star3 (0.5, 1 and 1.5 s) reveal the stars in
			// order.
			if (int.Parse(gameScore.GetComponent<TextMesh>().text) > 40) {
				StartCoroutine ("Star1");
			}

			if (int.Parse(gameScore.GetComponent<TextMesh>().text) > 100) {
				StartCoroutine("Star2");
			}

			if (int.Parse(gameScore.GetComponent<TextMesh>().text) > 300) {
				StartCoroutine("Star3");
			}

			StartCoroutine(Score(int.Parse(gameScore.GetComponent<TextMesh>().text)));
		}
	} // Update

	IEnumerator Score(int score)
	{	
		for (int i = 0; i < score;)
		{
			if (score > 100) {
				// Above 100 the step is score / 100 with integer division. For example, 305 counts
				// by 3 and briefly shows 306 before the assignment after the loop sets 305; a
				// score of 0 skips the loop.
				i = i + score / 100;	
			} else {
				i++;
			}
			
			tmScore.text = i.ToString ();
			yield return new WaitForSeconds(0.0001f);
		}

		tmScore.text = score.ToString ();

		gamePauseBtnRestart.collider2D.enabled = true;
		gamePauseBtnMain.collider2D.enabled = true;

		yield return null;
	} //Score

	IEnumerator Star1()
	{
		yield return new WaitForSeconds (0.5f);
		// Plays this object's AudioSource, so each earned star replays the same clip.
		audio.Play ();
		gameStar1.renderer.enabled = true;
		Instantiate (Resources.Load ("Fireworks"), new Vector3 (gameStar1.transform.position.x, gameStar1.transform.position.y, -12), Quaternion.Euler (new Vector3 (0, 0, 0)));
		
		yield return null;
	} //Star1

	IEnumerator Star2()
	{
		yield return new WaitForSeconds (1f);
		audio.Play ();
		gameStar2.renderer.enabled = true;
		Instantiate (Resources.Load ("Fireworks"), new Vector3 (gameStar2.transform.position.x, gameStar2.transform.position.y, -12), Quaternion.Euler (new Vector3 (0, 0, 0)));

		yield return null;
	} //Star2

	IEnumerator Star3()
	{
		yield return new WaitForSeconds (1.5f);
		audio.Play ();
		gameStar3.renderer.enabled = true;
		Instantiate (Resources.Load ("Fireworks"), new Vector3 (gameStar3.transform.position.x, gameStar3.transform.position.y, -12), Quaternion.Euler (new Vector3 (0, 0, 0)));
		
		yield return null;
	} //Star3
} // Class
