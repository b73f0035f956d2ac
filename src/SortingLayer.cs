using UnityEngine;

/// <summary>
/// Copies sortingLayer into the MeshRenderer's sortingOrder so a text mesh can sit among sprites.
/// </summary>
public class SortingLayer : MonoBehaviour
{
    // Устанавливаем тот же слой на любой объект
    public int sortingLayer;

    // Use this for initialization
    void Start()
    {
        // This needs a MeshRenderer on the same object, otherwise it throws.
        gameObject.GetComponent<MeshRenderer>().sortingOrder = sortingLayer;
    }
    // Update is called once per frame
    void Update()
    {
    
    }
}
