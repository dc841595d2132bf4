/*
 * Copies the sorting layer name and order onto this GameObject's Renderer on Awake and whenever
 * inspector values change, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SortingLayerController : MonoBehaviour
{
    public int sortingOrder;
    public string sortingLayerName = "Default";

    private void Awake()
    {
        GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }

    private void OnValidate()
    {
        GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
}
