using UnityEngine;
using Alice.Model.GvgEvent;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：TOP画面：背景画像設定View。
	/// 大競技場（背景）のみ。
	/// </summary>
	public class GvgEventBackgroundView : MonoBehaviour
	{
		[SerializeField]GameObject preEventBackground;
		[SerializeField]GameObject mainEventBackground;

		/// <summary>
		/// 背景画像を設定する
		/// </summary>
		/// <param name="gvgEventType">Gvg event type.</param>
		public void SetBackground(GvgEventStateType gvgEventType)
		{
			// 前日譚の場合
			preEventBackground.SetActive( gvgEventType != GvgEventStateType.AfterUltimateBattle );

			// 大競技場正賽以降（本画面）
			mainEventBackground.SetActive( gvgEventType == GvgEventStateType.AfterUltimateBattle );
		}
	}
}
