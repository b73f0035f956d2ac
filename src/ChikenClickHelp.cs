/*
 * Cleanup handlers for a help-screen chicken. One clears the Jump flag. Another spawns Money at z
 * -12 with sorting order 0 and destroys the chicken after 0.1 seconds. Unlike AnimalClick, it
 * leaves the scene animal count unchanged.
 */
using UnityEngine;
using System.Collections;

public class ChikenClickHelp : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {

    }


    void endJumpAnim()
    {
        GetComponent<Animator>().SetBool("Jump", false);
    }

    void destroyAnimal()
    {
        StartCoroutine("coroutineDestroy");
        GameObject money = (GameObject)Instantiate(Resources.Load("Money"), new Vector3(transform.position.x, transform.position.y + 0.8f, -12), Quaternion.Euler(new Vector3(0, 0, 0)));
        money.renderer.sortingOrder = 0;
    }

    IEnumerator coroutineDestroy()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
        yield return null;
    }
}
