/*
 * Popup listing the GvG ultimate arts. Show unpacks an InitialData and hands each entry of its art
 * list to the SummonGodParts child at the same index, then opens the popup through DoShow.
 */
using System;
using Alice.Data.GvgOutBattle;
using Alice.Model.Art;
using Alice.Model.UltimateArt;
using Alice.View.Common;
using Alice.View.GvgResult;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
	/// <summary>
	/// Gvg神武器インフォメーションポップアップの親パーツ
	/// </summary>
	public class SummonGodInfomationPopUpParts : PopupView
	{
		/// <summary>
		/// Gvg神武器確認用の子パーツ
		/// </summary>
		[SerializeField] private SummonGodParts[] summonGodParts;

		/// <summary>
		/// Data that is not an InitialData returns before DoShow, so the popup does not open. Entry
		/// i goes to child i, so the list must not be longer than summonGodParts. A null info or an
		/// empty list only logs an error, and the popup still opens.
		/// </summary>
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			var ultimate = data as InitialData;

			if (ultimate == null)
			{
				return;
			}

			if (ultimate.gvgUltimateArtInfo != null && ultimate.gvgUltimateArtInfo.gvgUltimateArtDataList.Length > 0)
			{
				for (var i = 0; i < ultimate.gvgUltimateArtInfo.gvgUltimateArtDataList.Length; i++)
				{
					summonGodParts[i].SetUI(ultimate.isGvgTop, ultimate.gvgUltimateArtInfo.gvgUltimateArtDataList[i]);
				}
			}
			else
			{
				Debug.LogError("gvgUltimateArtInfoがnullになっています。ご確認ください。");
			}
			
			DoShow(container, action);
		}
		
		public class InitialData
		{
			/// <summary>
			/// Forwarded to every child; when false, each child also shows both guilds' usage
			/// counts and a success or fail mark.
			/// </summary>
			public bool isGvgTop;
			
			/// <summary>
			/// GvgUltimateArt情報
			/// </summary>
			public GvgUltimateArtInfo gvgUltimateArtInfo;

			/// <summary>
			/// Gvg神武器インフォメーションポップアップデータ初期化
			/// </summary>
			/// <param name="isGvgTop">Gvgトップ画面かどうかの判定に使用する</param>
			/// <param name="gvgUltimateArtInfo">Gvg神武器の呼び出しに使用</param>
			public InitialData(bool isGvgTop, GvgUltimateArtInfo gvgUltimateArtInfo)
			{
				this.isGvgTop = isGvgTop;
				this.gvgUltimateArtInfo = gvgUltimateArtInfo;
			}
		}
	}
}
