using Alice.Model.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Profile
{
	/// <summary>
	/// ジョブ数表示部
	/// </summary>
	public class JobCountParts : MonoBehaviour
	{
		#region serialize

		/// <summary>
		/// ジョブ数Text
		/// </summary>
		[SerializeField]
		private Text jobCountValueText;

		#endregion

		/// <summary>
		/// 値がセット済みか
		/// </summary>
		private bool isValueSet;

		/// <summary>
		/// 初めて呼ぶ時
		/// </summary>
		void Start()
		{
			// Shows a sample value until real data is set.
			if (!isValueSet)
			{
				Initialize();
			}
		}

		#region function

		/// <summary>
		/// 初期化（ダミーデータ）
		/// </summary>
		public void Initialize()
		{
			SetJobCountValueText(2);
		}

		/// <summary>
		/// ジョブ数をセットする
		/// </summary>
		public void SetJobCountValueText(int jobCountValueNum)
		{
			//値が存在しない場合は
			if (jobCountValueNum <= 0)
			{
                // Zero or negative counts keep the old text.
                Debug.LogError("値が存在しない", this);
				return;
			}
			//ジョブ数
			jobCountValueText.text = jobCountValueNum.ToString("#,0");
			isValueSet = true;
		}

		#endregion
	}
}
