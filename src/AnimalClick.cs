/*
 * Handles picking animals in pairs. The first click marks an animal on the shared GameManager and
 * makes it jump. The second click either rejects a pair of different species or clears a matching
 * pair. A match adds 10 to the on-screen score, plays a sound, starts both animals' Boom
 * animations, sometimes spawns a bonus clock, and advances a per-species counter that unlocks a
 * saved achievement at 20. GameManager's animalBoolMark and animalMarked fields carry the pending
 * selection from one click to the next, and its numberCyrAnimalsScene count drops when an animal
 * is removed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AnimalClick : MonoBehaviour
{
    GameObject gameManager;
    TextMesh gameScore;
    static Dictionary<string, int> ar;

    void Start()
    {
        // Both objects are found by name once. The scene must contain objects named GameManager
        // and GameScore, with a TextMesh on GameScore, before any click.
        gameManager = GameObject.Find("GameManager");
        gameScore = GameObject.Find("GameScore").GetComponent<TextMesh>();
    }

    void Update()
    {

    }

    void OnMouseDown()
    {
        // The collider is turned off first so the same animal can't be clicked again to pair with
        // itself. A mismatch turns it back on below; a match leaves it off.
        gameObject.collider2D.enabled = false;

        // When no selection is pending, this animal becomes the marked one.
        if (!gameManager.GetComponent<GameManager>().animalBoolMark)
        {
            gameManager.GetComponent<GameManager>().animalBoolMark = true;
            gameManager.GetComponent<GameManager>().animalMarked = this.gameObject;
            GetComponent<Animator>().SetBool("Jump", true);
        }
        else
        {
            gameManager.GetComponent<GameManager>().animalBoolMark = false;

            // Names are compared, not objects. Clones of one prefab share a name such as
            // Rabbit(Clone), so they count as a match. Because the marked animal's collider is
            // off, this object is a different one.
            if (gameObject.name != gameManager.GetComponent<GameManager>().animalMarked.name)
            {
                gameManager.GetComponent<GameManager>().animalMarked.GetComponent<Animator>().SetBool("Angry", true);
                GetComponent<Animator>().SetBool("Angry", true);

                // Both colliders come back on so either animal can be picked again. The pending
                // selection was already cleared above.
                gameManager.GetComponent<GameManager>().animalMarked.collider2D.enabled = true;
                gameObject.collider2D.enabled = true;
                GetComponent<Animator>().SetBool("Jump", true);
            }
            else
            {
                // Keeps the score as a digit string padded to five digits, so the text must always
                // parse as an int. Example: "00090" gives 90, and the text becomes "00100".
                gameScore.text = (int.Parse(gameScore.text) + 10).ToString("00000");
                audio.Play();

                GetComponent<Animator>().SetBool("Boom", true);
                gameManager.GetComponent<GameManager>().animalMarked.GetComponent<Animator>().SetBool("Boom", true);

                // Random.Range with integers excludes 100 and gives 0 to 99, so the clock appears
                // in 5 of 100 cases. It appears only while more than 2 animals are counted in the
                // scene, at the marked animal's position.
                if (gameManager.GetComponent<GameManager>().numberCyrAnimalsScene > 2 && Random.Range(0, 100) < 5)
                {
                    Instantiate(Resources.Load("Clock"), gameManager.GetComponent<GameManager>().animalMarked.transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                }
                // Only the second-clicked animal's name is checked, so each matched pair adds one
                // to its species counter. Counter indexes 0 to 5 map to keys fa3, fa4, fa5, fa7,
                // fa8 and fa9. The check is == 20, so it fires once when the counter reaches 20,
                // and the saved flag stops it from firing again in later sessions.
                switch (gameObject.name)
                {
                    case "Rabbit(Clone)":
                        gameManager.GetComponent<GameManager>().animal_check[0]++;
                        if (gameManager.GetComponent<GameManager>().animal_check[0] == 20 && PlayerPrefs.GetInt("fa3", 0) == 0)
                        {
                            PlayerPrefs.SetInt("fa3", 1);
                            PlayerPrefs.Save();
                            Instantiate(Resources.Load("Achiv/Activ/20_rabbits"), new Vector3(4, -2.5f, -7), Quaternion.Euler(new Vector3(0, 0, 0)));

                            // Each unlock adds 50 to a separately stored running total and saves
                            // it. It then reports the achievement code and the new total to the
                            // hosting web page through ExternalCall.
                            PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
                            PlayerPrefs.Save();
                            Application.ExternalCall("Kiz10API.submitAchievProgress", "cod3", 1);
                            Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
                        }
                        break;
                    case "Dog(Clone)":
                        gameManager.GetComponent<GameManager>().animal_check[1]++;
                        if (gameManager.GetComponent<GameManager>().animal_check[1] == 20 && PlayerPrefs.GetInt("fa4", 0) == 0)
                        {
                            PlayerPrefs.SetInt("fa4", 1);
                            PlayerPrefs.Save();
                            Instantiate(Resources.Load("Achiv/Activ/20_dogs"), new Vector3(4, -2.5f, -7), Quaternion.Euler(new Vector3(0, 0, 0)));

                            PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
                            PlayerPrefs.Save();
                            Application.ExternalCall("Kiz10API.submitAchievProgress", "cod4", 1);
                            Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
                        }
                        break;
                    case "Cat(Clone)":
                        gameManager.GetComponent<GameManager>().animal_check[2]++;
                        if (gameManager.GetComponent<GameManager>().animal_check[2] == 20 && PlayerPrefs.GetInt("fa5", 0) == 0)
                        {
                            PlayerPrefs.SetInt("fa5", 1);
                            PlayerPrefs.Save();
                            Instantiate(Resources.Load("Achiv/Activ/20_cats"), new Vector3(4, -2.5f, -7), Quaternion.Euler(new Vector3(0, 0, 0)));

                            PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
                            PlayerPrefs.Save();
                            Application.ExternalCall("Kiz10API.submitAchievProgress", "cod5", 1);
                            Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
                        }
                        break;
                    case "Pig(Clone)":
                        gameManager.GetComponent<GameManager>().animal_check[3]++;
                        if (gameManager.GetComponent<GameManager>().animal_check[3] == 20 && PlayerPrefs.GetInt("fa7", 0) == 0)
                        {
                            PlayerPrefs.SetInt("fa7", 1);
                            PlayerPrefs.Save();
                            Instantiate(Resources.Load("Achiv/Activ/20_pigs"), new Vector3(4, -2.5f, -7), Quaternion.Euler(new Vector3(0, 0, 0)));

                            PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
                            PlayerPrefs.Save();
                            Application.ExternalCall("Kiz10API.submitAchievProgress", "cod7", 1);
                            Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
                        }       
                        break;
                    case "Cow(Clone)":
                        gameManager.GetComponent<GameManager>().animal_check[4]++;
                        if (gameManager.GetComponent<GameManager>().animal_check[4] == 20 && PlayerPrefs.GetInt("fa8", 0) == 0)
                        {
                            PlayerPrefs.SetInt("fa8", 1);
                            PlayerPrefs.Save();
                            Instantiate(Resources.Load("Achiv/Activ/20_cows"), new Vector3(4, -2.5f, -7), Quaternion.Euler(new Vector3(0, 0, 0)));

                            PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
                            PlayerPrefs.Save();
                            Application.ExternalCall("Kiz10API.submitAchievProgress", "cod8", 1);
                            Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
                        }
                        break;
                    case "Chicken(Clone)":
                        gameManager.GetComponent<GameManager>().animal_check[5]++;
                        if (gameManager.GetComponent<GameManager>().animal_check[5] == 20 && PlayerPrefs.GetInt("fa9", 0) == 0)
                        {
                            PlayerPrefs.SetInt("fa9", 1);
                            PlayerPrefs.Save();
                            Instantiate(Resources.Load("Achiv/Activ/20_chiken"), new Vector3(4, -2.5f, -7), Quaternion.Euler(new Vector3(0, 0, 0)));

                            PlayerPrefs.SetInt("faScoreKiz10", PlayerPrefs.GetInt("faScoreKiz10", 0) + 50);
                            PlayerPrefs.Save();
                            Application.ExternalCall("Kiz10API.submitAchievProgress", "cod9", 1);
                            Application.ExternalCall("Kiz10API.submitStat", "score", PlayerPrefs.GetInt("faScoreKiz10", 0));
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Animation event: the Jump flag resets here when the clip ends.
    /// </summary>
    void endJumpAnim()
    {
        GetComponent<Animator>().SetBool("Jump", false);
    }

    /// <summary>
    /// Spawns a Money prefab 0.8 units above the animal and starts the delayed removal.
    /// </summary>
    void destroyAnimal()
    {
        StartCoroutine("coroutineDestroy");
        Instantiate(Resources.Load("Money"), new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0)));
    }

    /// <summary>
    /// The 0.1 second wait comes before the count drops, so numberCyrAnimalsScene still includes
    /// this animal during the wait. The clock-spawn check above reads that count.
    /// </summary>
    IEnumerator coroutineDestroy()
    {
        yield return new WaitForSeconds(0.1f);
        gameManager.GetComponent<GameManager>().numberCyrAnimalsScene--;
        Destroy(this.gameObject);
        yield return null;
    }
}
