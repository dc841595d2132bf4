/*
 * One button class serves every library menu entry. Each instance forwards its Inspector-set Type
 * to the library menu handler, which decides what happens.
 */
using Alice.EventHandler.Museum;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Museum
{
	/// <summary>
	/// BaseButton<IMuseumLibraryMenuEventHandler>は一つしかつなげられないのでそれを一つにまとめる
	/// Presenterの方でtypeによって機能を分ける
	/// </summary>
	public class MuseumLibraryMenuButton : BaseButton<IMuseumLibraryMenuEventHandler>
	{
		public enum Type
		{
			QuestImpulse,
			QuestHatred,
			QuestReal
		}

		[SerializeField]
		private Type type;

		public override void Execute(IMuseumLibraryMenuEventHandler controller)
		{
			controller.OnMuseumLibraryMenuButton(type);
		}
	}
}
