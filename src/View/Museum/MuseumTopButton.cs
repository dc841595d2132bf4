/*
 * Each museum top menu button forwards its Inspector-set Type (main story, event story, movie or
 * BGM) to the top menu handler when pressed.
 */
using Alice.EventHandler.Museum;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Museum
{
	/// <summary>
	/// BaseButton<IMuseumTopEventHandler>は一つしかつなげられないのでそれを一つにまとめる
	/// Presenterの方でtypeによって機能を分ける
	/// </summary>
	public class MuseumTopButton : BaseButton<IMuseumTopEventHandler>
	{
		public enum Type
		{
			MainStory,
			EventStory,
			Movie,
			Bgm
		}

		[SerializeField]
		private Type type;

		public override void Execute(IMuseumTopEventHandler controller)
		{
			controller.OnMuseumTopButton(type);
		}
	}
}
