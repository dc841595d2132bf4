// Stand-in for the SPFX runtime's effect components SPFXInstanceBase and SPFXInstance (native plugin; no registry
// serves it): holds the loaded state and the last trigger kicked; nothing is drawn: an effect plays for one frame after it is enabled, then stops.
using System;
using UnityEngine;

namespace SPFX
{
	//============================================================================================
	/*!	@brief	One SPFX effect on a GameObject; KickTrigger starts the effect's numbered trigger.
	*/
	public class SPFXInstanceBase : MonoBehaviour
	{
		/// <summary>Called when the effect stops playing.</summary>
		public	Action	StoppedEvent;

		void OnEnable()
		{
			StartCoroutine( Play() );
		}

		System.Collections.IEnumerator Play()
		{
			yield return null;
			if ( StoppedEvent != null )
				StoppedEvent();
		}
	}

	public class SPFXInstance : SPFXInstanceBase
	{
		public	bool	IsLoaded		{ get; private set; }
		public	int		LastTrigger		{ get; private set; }

		/// <summary>Loads the effect data ahead of its first use.</summary>
		public void Load()
		{
			IsLoaded	= true;
		}

		/// <summary>Starts trigger number triggerNum of the effect.</summary>
		public void KickTrigger( int triggerNum )
		{
			if ( !IsLoaded )
				Load();
			LastTrigger	= triggerNum;
		}
	}
}
