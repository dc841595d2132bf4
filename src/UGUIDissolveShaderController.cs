/*
 * Pushes the disp field into the "_Disp" float of the Image's material every frame, and in the
 * editor whenever an inspector value changes, and gives the Image a random opaque color at Start.
 * OnValidate fetches the Image itself because it can run before Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIDissolveShaderController : MonoBehaviour {

    public float disp = 0.0f;
    Image image;

    void Awake ()
    {
        image = GetComponent<Image>();
    }
    void Start()
    {
        image.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1);
    }

	void Update ()
    {
        image.material.SetFloat("_Disp",disp);
    }

    void OnValidate()
    {
        if (image == null)
        {
            image = GetComponent<Image>();
        }
        image.material.SetFloat("_Disp", disp);
    }
}
