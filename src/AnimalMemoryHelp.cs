/*
 * Makes a clicked object play its jump animation and spawn a coin effect above it; a separate
 * method ends the jump.
 */
using System.Collections;
using UnityEngine;

public class AnimalMemoryHelp : MonoBehaviour
{
    void Start()
    {
    
    }
    void Update()
    {
    
    }
    void OnMouseDown()
    {
        GetComponent<Animator>().SetBool("Jump", true);
        // Loads the "Money" prefab from a Resources folder and places a new copy 0.8 units above
        // this object on each click.
        Instantiate(Resources.Load("Money"), new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0)));
    }
    void endJumpAnim()
    {
        GetComponent<Animator>().SetBool("Jump", false);
    }
    void destroyAnimal()
    {
        
    }
    IEnumerator coroutineDestroy()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
        yield return null;
    }
}
