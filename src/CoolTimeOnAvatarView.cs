/*
 * Drives a countdown gauge drawn through a material's _Disp value, plus a rotating effect object.
 * SetTimeGauge fills the gauge and starts the count. Update then sets the ratio of remaining to
 * total time each frame, and clears and hides everything once time runs out.
 */
using UnityEngine;

public class CoolTimeOnAvatarView : MonoBehaviour {

    [SerializeField] GameObject timeGuageEffect;
    [SerializeField] MeshRenderer timeGuageRenderer;

    public float viewTime = 0;
    float totalTime;
    bool checkTime = false;
	float startPercent = 1.0f;

    // Use this for initialization
    void Awake () {
		// Until SetTimeGauge is called, the gauge starts empty, the effect is hidden and Update
		// does nothing.
		startPercent = 0.0f;
		timeGuageRenderer.material.SetFloat("_Disp",startPercent);
        timeGuageEffect.SetActive(false);
        checkTime = false;
    }

    // Use this for initialization
    void Start()
    {
    }

    public void SetTimeGauge(float timer)
    {
        viewTime = timer;
        totalTime = viewTime;
		startPercent = 1.0f;
		timeGuageRenderer.material.SetFloat("_Disp",startPercent);
        timeGuageEffect.SetActive(true);
        checkTime = true;

    }
	// Update is called once per frame
	void Update () {
		if (checkTime)
		{
			if(viewTime >= 0)
			{

				// With 3 of 4 seconds left the ratio is 0.75, so the effect turns to (0.75 - 1) *
				// 360 = -90 degrees. At full time it sits at 0.
				timeGuageEffect.transform.localRotation = Quaternion.Euler(0, 0, ((viewTime / totalTime) - 1) * 360);
				timeGuageRenderer.material.SetFloat("_Disp",(viewTime/totalTime));
				viewTime -= Time.deltaTime;
			}
			else
			{
				timeGuageRenderer.material.SetFloat("_Disp",(0));
				timeGuageEffect.SetActive(false);
				viewTime = 0;
				checkTime = false;
			}
		}			
    }
}
