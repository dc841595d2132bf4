using UnityEngine;

namespace Alice.View
{
	/// <summary>
	/// 選択してるFameを表現させるための画像パーツ
	/// </summary>
	public class SelectFrameImageView : MonoBehaviour
	{
		/// <summary>
		/// 選択したフレーム枠
		/// </summary>
		[SerializeField] private GameObject selectFrameImage;

		/// <summary>
		/// 選択フレーム枠の表示を切り替える
		/// </summary>
		/// <param name="isMyData">Whether is my data.</param>
		public void OnSetSelectFrameImage(bool isMyData)
		{
			// The frame is visible only for the user's own data.
			selectFrameImage.SetActive(isMyData);
		}
	}
}
