/*
 * Pushes Tiling and Offset into the _MaskTex texture of an Image's rendering material. It does
 * this every frame, and also whenever values change in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIMaskShaderController : MonoBehaviour {

	public Vector2 Offset;
	public Vector2 Tiling = Vector2.one;

	Image image;
	
	void Awake()
    {
        image = GetComponent<Image>();
		// Copying the material gives this Image its own instance, so its mask settings do not
		// change other Images that share the original.
		image.material = new Material(image.material);
	}

	void Update ()
    {
        image.materialForRendering.SetTextureScale("_MaskTex", Tiling);
        image.materialForRendering.SetTextureOffset("_MaskTex", Offset);
	}

	void OnValidate()          // スクリプト内の何か値が変わるとここが実行される
    {
        if (image == null)
        {
            image = GetComponent<Image>();
        };

		image.materialForRendering.SetTextureScale("_MaskTex", Tiling);
		image.materialForRendering.SetTextureOffset("_MaskTex", Offset);
	}
}
