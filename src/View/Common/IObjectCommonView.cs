using UnityEngine;

namespace Alice.View.Common
{
	/// <summary>
	/// InitializeObjectView takes any type, so the implementation must check the model type itself.
	/// </summary>
	public interface IObjectCommonView
	{
		/// <summary>
		/// マスタモデルから表示に必要なデータの初期化
		/// </summary>
		void InitializeObjectView<T>(T mstModel);
		
		/// <summary>
		/// 画像取得
		/// </summary>
		/// <returns></returns>
		Sprite GetImageSprite();
	}
}
