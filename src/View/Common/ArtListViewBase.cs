using UnityEngine;
using Alice.Model.Card;

namespace Alice.View.Common
{
	/// <summary>
	/// Base class for art card lists; the default update does nothing, so subclasses override it as
	/// needed.
	/// </summary>
	public class ArtListViewBase : MonoBehaviour
	{
		/// <summary>
		/// アートカード一覧に表示しているアートカードのステータスを更新する
		/// </summary>
		/// <param name="artBlock">ロック状態</param>
		/// <param name="isRefresh">表示更新を行うかどうか</param>
		public virtual void UpdateArtCardStatus(bool artBlock, bool isRefresh) { }
	}
}
