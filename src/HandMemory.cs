/*
 * Runs a scripted memory demonstration in which the three animals in mas jump one after another,
 * and each number appears when its animal's jump ends. The seeJump, seeCombo and readCombo flags
 * drive the sequence in Update. coroutinePause re-arms it one second after each step. After the
 * third animal the caption changes and this object's own Animator is enabled. jumpAnimal1 to
 * jumpAnimal3 replay the jumps with flash and coin effects and move the arrows. EndMemoryHelp and
 * endHelpF finish the demonstration through the gray overlay.
 */
using System.Collections;
using UnityEngine;

public class HandMemory : MonoBehaviour
{
    private bool seeJump;
    private bool readCombo;
    private bool seeCombo;
    /// <summary>
    /// Index into mas of the animal now being shown; it runs 0, 1, 2.
    /// </summary>
    private int cyrAnimal = 0;
    public GameObject nadpis1;
    public GameObject nadpis2;
    public GameObject nadpis3;

    public GameObject num1;
    public GameObject num2;
    public GameObject num3;
    public GameObject arrow1;
    public GameObject arrow2;
    
    public GameObject gray;
    /// <summary>
    /// Must hold three objects with Animator components, because indexes 0 to 2 are used directly.
    /// </summary>
    public GameObject[] mas = new GameObject[3];
    void Start()
    {
        StartCoroutine(coroutinePause());
        nadpis1.renderer.enabled = true;

    }
    void Update()
    {
        if (seeCombo == true)
        {
            if (seeJump == true)
            {
                // Cleared at once so the jump is triggered only in the first frame of each step.
                seeJump = false;
                mas[cyrAnimal].GetComponent<Animator>().SetBool("Jump", true);

            }
            // Right after the trigger, GetBool still returns true, so this waits until something
            // else clears that animal's Jump flag.
            if(mas[cyrAnimal].GetComponent<Animator>().GetBool("Jump") == false && readCombo == false)
            {
                // Trace: animal 0 ends, num1 shows, the index becomes 1 and the pause restarts.
                // Animal 1 ends, num2 shows and the index becomes 2. Animal 2 ends and this branch
                // closes the sequence.
                if(cyrAnimal >= 2)
                {
                    num3.renderer.enabled = true;
                    num3.audio.enabled = true;
                    seeCombo = false;
                    readCombo = true;
                    nadpis1.renderer.enabled = false;
                    nadpis2.renderer.enabled = true;
                }
                else
                {
                    // Stopping seeCombo keeps this step from repeating during the one-second pause
                    // started below.
                    seeCombo = false;
                    if (cyrAnimal == 0)
                    {
                        num1.renderer.enabled = true;
                        num1.audio.enabled = true;
                    }
                    if (cyrAnimal == 1)
                    {
                        num2.renderer.enabled = true;
                        num2.audio.enabled = true;
                    }
                    cyrAnimal++;
                    StartCoroutine(coroutinePause());
                }
            }
        }

        // readCombo is set earlier in the same frame, so the Animator is enabled in the frame the
        // last animal finishes; the flag is then cleared so this happens once.
        if (readCombo == true)
        {
            readCombo = false;
            GetComponent<Animator>().enabled = true;
        }
    }
    IEnumerator coroutinePause()
    {
        yield return new WaitForSeconds(1f);
        seeJump = true;
        seeCombo = true;
        yield return null;
    }

    void jumpAnimal1()
    {
        audio.Play();
        // Flash positions are fixed world coordinates for each animal, while the coin follows the
        // animal's own position; both use z -10.
        Instantiate(Resources.Load("Flash"), new Vector3(1.786436f, 0.46468f, -10), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load("MoneyMemory"), new Vector3(mas[0].transform.position.x, mas[0].transform.position.y + 0.8f, -10), Quaternion.Euler(new Vector3(0, 0, 0)));
        mas[0].GetComponent<Animator>().SetBool("Jump", true);
        arrow1.renderer.enabled = true;
    }
    void jumpAnimal2()
    {
        audio.Play();
        Instantiate(Resources.Load("Flash"), new Vector3(-1.1669f, -0.52664f, -10), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load("MoneyMemory"), new Vector3(mas[1].transform.position.x, mas[1].transform.position.y + 0.8f, -10), Quaternion.Euler(new Vector3(0, 0, 0)));
        mas[1].GetComponent<Animator>().SetBool("Jump", true);
        // arrow1 hides and arrow2 shows as the demonstration moves from the first animal to the
        // second.
        arrow1.renderer.enabled = false;
        arrow2.renderer.enabled = true;
    }
    void jumpAnimal3()
    {
        audio.Play();
        Instantiate(Resources.Load("Flash"), new Vector3(0.93965f, -0.52664f, -10), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load("MoneyMemory"), new Vector3(mas[2].transform.position.x, mas[2].transform.position.y + 0.8f, -10), Quaternion.Euler(new Vector3(0, 0, 0)));
        mas[2].GetComponent<Animator>().SetBool("Jump", true);
        arrow2.renderer.enabled = false;
    }
    void EndMemoryHelp()
    {
        nadpis2.renderer.enabled = false;
        nadpis3.renderer.enabled = true;
        // Enabling the gray overlay's collider lets it receive clicks once the last caption is
        // shown.
        gray.collider2D.enabled = true;
    }
    void endHelpF()
    {
        // Runs the same GrayHelp handler that a click on the overlay would run.
        gray.GetComponent<GrayHelp>().OnMouseDown();
    }
}
