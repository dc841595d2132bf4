using UnityEngine;
using Alice.Config;
using RenvaNix.Core.Common;


namespace Alice.Controller.Common {
	/// <summary>
	/// Fsmクラス.
	/// </summary>
	public class ControllerFsm : StateMachineBehaviour
	{
		/// <summary>
		/// ステートに入ったとき.
		/// </summary>
		/// <param name="animator">Animator.</param>
		/// <param name="stateInfo">StateInfoc.</param>
		/// <param name="layerIndex">LayerIndex.</param>
		public override void OnStateEnter( Animator animator , AnimatorStateInfo stateInfo ,int layerIndex )
		{
			// Every state entered in any Animator using this behaviour goes to the one
			// BaseController.Instance, whichever object owns the Animator; a null instance throws
			// here.
			BaseController.Instance.OnEnterState( animator , stateInfo , layerIndex );
		}

		/// <summary>
		/// ステートから出る時.
		/// </summary>
		/// <param name="animator">Animator.</param>
		/// <param name="stateInfo">StateInfo.</param>
		/// <param name="layerIndex">LayerIndex.</param>
		public override void OnStateExit( Animator animator , AnimatorStateInfo stateInfo , int layerIndex )
		{
			// Exit events follow the same route, so the active controller sees both ends of each
			// state.
			BaseController.Instance.OnExitState( animator , stateInfo , layerIndex );
		}
	}
}
