/*
 * Retire popup for the menu; Show ignores its data argument and opens in the given container.
 */
using Alice.Controller.QuestBattle;
using Alice.View.Common;
using Aries.Common;
using System;
using DG.Tweening;
using UnityEngine;

namespace Alice.View.QuestBattle
{
	public class QuestBattleRetireOnMenuPopupView : PopupView
	{
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			Show(container, action);
		}
	}
}
