/*
 * A Text whose setter also writes the same string into every descendant Text that Setup collected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Aries;
using Alice.Manager;
using Alice.Manager.AssetBundle;
using Alice.Manager.Common;
using Alice.Config;
using Alice.Config.Card;
using Alice.Config.Battle;
using Alice.Model;
using Alice.Model.Common;
using Alice.Model.Card;
using Alice.Model.Guild;
using Alice.View;
using Alice.View.Common;
using Alice.View.Card;
using Alice.View.Friend;
using Alice.View.QuestBattle;
using Alice.View.CardMerge;
using Alice.View.Gacha;
using Alice.View.Quest;

namespace Alice.View.Common
{
	/// <summary>
	/// 設定したテキストを子のTextにもコピーする
	/// </summary>
	public class CopyChildrenText : Text
	{
        /// <summary>
        /// Stays null until Setup runs, so text set before then reaches only this component;
        /// children added later are missed until Setup is called again.
        /// </summary>
        IEnumerable<Text> targets;

		public override string text
		{
			get {
				return base.text;
			}
			set {
				if (targets != null) {
					foreach (var target in targets) {
						// GetComponentsInChildren also returns this component, so it is skipped
						// here and set once through base.text.
						if (object.ReferenceEquals(target, this))
							continue;
						target.text = value;
					}
				}
				base.text = value;
			}
		}

		public void Setup () {
			targets = GetComponentsInChildren<Text>();
		}
	}
}
