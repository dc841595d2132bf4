/*
 * A countdown gauge on a UI Image that follows a world object. Each frame it projects the target
 * through the sprite camera into the main canvas's local space. It then sets the fill and the
 * effect rotation from remaining over total time. SetTimeGauge starts the countdown, and when time
 * runs out the whole object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCooltimeView : MonoBehaviour {

    public Image timeGuage;
    [SerializeField] GameObject timeGuageEffect;

    public GameObject targetObject;
    public Camera frontSpriteCamera;
    public Transform uiMainView;
    public RectTransform mainCanvasRectTransform;
    public Camera mainCanvasCamera;

    public float viewTime = 0;
    float totalTime;
    bool checkTime = false;
	float startPercent = 1.0f;

    // Use this for initialization
    void Awake () {
		startPercent = 0.0f;
		timeGuage.fillAmount = startPercent;
        checkTime = false;
    }

    public void SetTimeGauge(float timer)
    {
        viewTime = timer;
        totalTime = viewTime;
		startPercent = 1.0f;
		timeGuage.fillAmount = startPercent;
        checkTime = true;

    }
	// Update is called once per frame
	void Update () {
		if (checkTime)
		{
			if(viewTime >= 0)
			{
                // The screen point from the sprite camera is turned into a local point of the main
                // canvas rect. This keeps the gauge over the target as the target moves.
                Vector3 pos = frontSpriteCamera.WorldToScreenPoint(this.targetObject.transform.position);
                Vector2 newPos;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, pos, mainCanvasCamera, out newPos);
                this.transform.localPosition = newPos;

				// The rotation follows the same ratio as the fill. For example, half the time left
				// gives (0.5 - 1) * 360 = -180 degrees.
				timeGuageEffect.transform.localRotation = Quaternion.Euler(0, 0, ((viewTime / totalTime) - 1) * 360);
                timeGuage.fillAmount = (viewTime / totalTime);
				viewTime -= Time.deltaTime;
			}
			else
			{
                timeGuage.fillAmount = 0;
				viewTime = 0;
				checkTime = false;
                // The gauge is single-use: once it expires its GameObject is destroyed, so a new
                // countdown needs a new instance.
                Destroy(this.gameObject);
			}
		}			
    }
}
