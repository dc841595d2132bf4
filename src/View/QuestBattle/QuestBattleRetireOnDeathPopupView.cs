using Alice.View.Common;
using System;
using UnityEngine;

namespace Alice.View.QuestBattle
{
	/// <summary>
	/// Popup shown when the player's character dies in a quest battle. Instance is the one open
	/// now, or null once it is gone, so the battle can tell whether the popup is still showing.
	/// </summary>
	public class QuestBattleRetireOnDeathPopupView : PopupView
	{
		public static QuestBattleRetireOnDeathPopupView Instance { get; private set; }

		void Awake()
		{
			Instance = this;
		}

		void OnDestroy()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}

		/// <summary>
		/// The data argument is ignored; the popup shows fixed content.
		/// </summary>
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			Show(container, action);
		}
	}
}
