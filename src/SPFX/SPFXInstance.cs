// Stand-in for the SPFX runtime's effect component (native plugin; no registry serves it): holds the
// loaded state and the last trigger kicked; nothing is drawn.
using UnityEngine;

namespace SPFX
{
	//============================================================================================
	/*!	@brief	One SPFX effect on a GameObject; KickTrigger starts the effect's numbered trigger.
	*/
	public class SPFXInstance : MonoBehaviour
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
