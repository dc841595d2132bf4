/*
 * Shows or hides the left and right arrow objects independently, each from its own flag passed to
 * SetArrows.
 */
using UnityEngine;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：TOP画面：矢印アイコンView。
	/// </summary>
	public class GvgEventArrowIconView : MonoBehaviour
	{
		[SerializeField]GameObject leftArrow;
		[SerializeField]GameObject rightArrow;

		/// <summary>
		/// 矢印の表示状態をセットする。
		/// 引数でそれぞれの矢印の表示状態を決める
		/// </summary>
		public void SetArrows( bool left, bool right ) {
			this.leftArrow.SetActive( left );
			this.rightArrow.SetActive( right );
		}
	}
}
