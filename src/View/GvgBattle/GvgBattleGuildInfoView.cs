/*
 * Updates a guild's floating info: point total, combo count and chance marker. DataUpDate writes
 * each part from its arguments. The combo text, and for the own side a name pop-up for the last
 * combo user, are refreshed only when the combo count differs from the one last shown.
 */
using Alice.Model.GvgBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.GvgBattle
{
	/// <summary>
	/// 浮いているギルド情報（ポイントとコンボ数
	/// </summary>
	public class GvgBattleGuildInfoView : MonoBehaviour
	{
		#region フィールド

		/// <summary>
		/// ギルドポイントのテキストコンポーネント
		/// </summary>
		[SerializeField]
		private Text guildPoint;

		/// <summary>
		/// コンボ数のテキストコンポーネント
		/// </summary>
		[SerializeField]
		private Text guildComboPoint;

		/// <summary>
		/// ギルドのコンボ数のゲームオブジェクト
		/// </summary>
		[SerializeField]
		private GameObject guildComboPointBG;

		/// <summary>
		/// 攻撃チャンスあのゲームオブジェクト
		/// </summary>
		[SerializeField]
		private GameObject comboChance;

		/// <summary>
		/// Set in the inspector; only a view with this flag on spawns the attacker name pop-up.
		/// </summary>
		[SerializeField]
		private bool isOwn;

		/// <summary>
		/// 前回表示したコンボ数
		/// </summary>
		private int guildComboPointSave;

		/// <summary>
		/// 最後に攻撃したユーザー名の表示位置
		/// </summary>
		[SerializeField]
		private Transform lastComboUserNamePos;
		[SerializeField]
		private GameObject lastComboUserName;
		#endregion

		#region publicメソッド

		public void DataUpDate(int guildPointValue, int guildComboCountValue, bool isChance,int lastComboUserId)
		{
			#region ギルドポイント

			// The #,### format prints nothing for 0, so zero and negative values show "0"
			// explicitly; 1234567 shows as 1,234,567.
			if (guildPointValue > 0)
			{
				guildPoint.text = string.Format("{0:#,###}", guildPointValue);
			}
			else
			{
				guildPoint.text = "0";
			}
			#endregion

			#region コンボ

			if (guildComboCountValue > 0)
			{
				// 0よりコンボ数が上がってる場合
				guildComboPointBG.SetActive(true);
				// コンボ数が重なったら　
				if (guildComboPointSave != guildComboCountValue)
				{
					// Saving the count first stops later calls with the same count from rewriting
					// the text or spawning another name.
					this.guildComboPointSave = guildComboCountValue;
					this.guildComboPoint.text = string.Format("{0:#,###}", (guildComboCountValue)) + "combo";

                    //コンボ技を喰らったとき
                    if (isOwn)
                    {
                        // The user is looked up by lastComboUserId, and a new name object is
                        // created each time the count changes.
                        var model = GvgBattleGuildMemberModelRepository.Instance.FindByUserId(lastComboUserId);
                        GameObject comboUserNameObject = Instantiate(lastComboUserName);
                        comboUserNameObject.transform.SetParent(lastComboUserNamePos, false);
                        comboUserNameObject.transform.localPosition = Vector3.zero;
                        comboUserNameObject.transform.localScale = Vector3.one;
                        // The text goes to the Text component on the EffectDel target: the member
                        // name followed by a fixed suffix.
                        comboUserNameObject.GetComponent<Alice.View.Common.EffectDel>().target.gameObject.GetComponent<Text>().text = model.Name +"進行攻擊！";
                    }

				}
			}
			else
			{
				// When the combo is 0 the saved count is reset, so a new combo rewrites the count
				// and shows the name again.
				this.guildComboPointSave = 0;
				guildComboPoint.text = string.Empty;
				guildComboPointBG.SetActive(false);
			}

			#endregion

			#region チャンス

			if (isChance)
			{
				comboChance.SetActive(true);
			}
			else
			{
				comboChance.SetActive(false);
			}
			#endregion

		}
		#endregion
	}
}
