/*
 * Alive-scene check callback that receives a reloadAsset Action.
 */
using System;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
	public interface IUnloadAssetBundleEventHandler : IEventSystemHandler
	{
		void OnCheckAliveScene(Action reloadAsset);
	}
}
