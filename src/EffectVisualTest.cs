/*
 * Whenever showEffect is set, fires trigger triggerNum on the SPFXInstance of every direct child;
 * with loopCheck on, it sets the flag again every two seconds so the effect repeats.
 */
using System.Collections;
using System.Collections.Generic;
using SPFX;
using UnityEngine;

public class EffectVisualTest : MonoBehaviour {

	//	fields
	public bool showEffect = false;
	public bool loopCheck = false;
    public int triggerNum = 1;

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (showEffect)
		{
			showEffect = false;
		    if (loopCheck)
		    {
                // This repeats because the coroutine sets showEffect again, and the next Update
                // consumes it.
                StartCoroutine(FlagReset(2f));
            }

			foreach (Transform child in this.transform)
			{
				child.transform.GetComponent<SPFXInstance>().KickTrigger(triggerNum);
			}
		}
		
	}

	//	time Ticker
	IEnumerator FlagReset(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		showEffect = true;
	}

}
