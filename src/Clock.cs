/*
 * Bonus clock. Clicking it hides it, plays its sound, adds 2 to the TimeCoundown time on GameTime,
 * spawns Fireworks and Seconds effects, and counts toward an achievement that unlocks after 7
 * clocks. The clicked clock is removed 1.5 seconds later. DestroyClock starts a separate
 * 1.5-second removal that is skipped once the clock has been clicked.
 */
using UnityEngine;
using System.Collections;

public class Clock : MonoBehaviour
{
    GameObject gameTime;
    bool destroyClock = false;
    GameObject gameManager;
    
    void Start()
    {
        gameTime = GameObject.Find("GameTime");
        gameManager = GameObject.Find("GameManager");
    }

    void Update()
    {
    }

    void OnMouseDown()
    {
        gameObject.collider2D.enabled = false;
        gameObject.renderer.enabled = false;
        audio.Play();
        gameTime.GetComponent<TimeCoundown>().time += 2;
        Instantiate(Resources.Load("Fireworks"), gameObject.transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load("Seconds"), new Vector3(0, 1.2f, -6.5f), Quaternion.Euler(new Vector3(0, 0, 0)));

        gameManager.GetComponent<GameManager>().animal_check[6]++;
        // The == 7 check fires once when the counter reaches 7, and the saved fa2 flag stops it
        // from firing in later sessions. The unlock adds 50 to the stored total and reports it in
        // the same way as the animal achievements.
        if (gameManager.GetComponent<GameManager>().animal_check[6] == 7 && PlayerPrefs.GetInt("fa2", 0) == 0)
        {
            PlayerPrefs.SetInt("fa2", 1);
            PlayerPrefs.Save();
            Instantiate(Resources.Load("Achiv/Activ/7_alarms"), new Vector3(4, -2.5f, -7), Quaternion.Euler(new Vector3(0, 0, 0)));

            PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
            PlayerPrefs.Save();
            Application.ExternalCall("Kiz10API.submitAchievProgress", "cod2", 1);
            Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
        }

        destroyClock = true;
        StartCoroutine(coroutineDestroyM());
    }

    void DestroyClock()
    {
        StartCoroutine(coroutineDestroy());
    }

    IEnumerator coroutineDestroy()
    {
        yield return new WaitForSeconds(1.5f);
        if (!destroyClock)
        {
            Destroy(this.gameObject);
        }
        yield return null;
    }
    IEnumerator coroutineDestroyM()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(this.gameObject);
        yield return null;
    }
}
