/*
 * Draws a two-point line between setStart and setEnd, follows both transforms every frame, then
 * fades the line out and destroys its object. Start picks the material by lineColorNum and uses
 * DOTween to change the line's start and end colours from opaque white to transparent white.
 */
using DG.Tweening;
using UnityEngine;

public class LineRendererPositionSet : MonoBehaviour
{
    public Transform setStart;
    public Transform setEnd;

    public float lineLength;

    public int lineColorNum;

    [SerializeField]private Material[] lineMaterial;

    private LineRenderer lineRenderer;

    float clearTime = 0.1f;
    float waitTime = 0.1f;

    Color alphaWhite = new Color(1f, 1f, 1f, 0f);
    

    void Start () {
        lineRenderer = transform.GetComponent<LineRenderer>();

        // After the 0.1 s delay and the 0.1 s fade, the object is destroyed, about 0.2 s after
        // Start.
        lineRenderer.DOColor(new DG.Tweening.Color2(Color.white, Color.white), 
            new DG.Tweening.Color2(alphaWhite, alphaWhite),
            clearTime).SetDelay(waitTime).OnComplete(
            () =>
            {
                Destroy(gameObject);
            });

        // lineColorNum must be a valid index into lineMaterial.
        lineRenderer.material = lineMaterial[lineColorNum];
    }
	
	void Update ()
    {
        // Updating both ends each frame keeps the line attached while the transforms move during
        // its short life.
        lineRenderer.SetPosition(0, setStart.position);
        lineRenderer.SetPosition(1, setEnd.position);
    }
}
