/*
 * Switches which skill detail panels and separator lines are visible for the kind of card shown,
 * and passes the caller's skill names, levels and texts to those panels. The weapon views show the
 * quest skill and the gvg skill. They add the gvg support skill only when its id is nonzero. The
 * protector views show only the quest support skill, and the art view hides every panel. Each
 * public method sets the active state of all four panels and both separator lines, so what is
 * visible depends only on the last call. Panels that are hidden keep whatever text they were given
 * before.
 */
using Alice.View.CardMerge;
using UnityEngine;

namespace Alice.View.Card
{
	/// <summary>
	/// カードスキル詳細のステータス、レベル等を表示するパーツ
	/// </summary>
	public class CardSkillDetailParts : MonoBehaviour
	{
		#pragma warning disable 649
		// モノガタリスキル
		[SerializeField]
		[Header("モノガタリスキル")]
		CardMergeQuestSkillDetailParts cardMergeQuestSkillDetailParts;

		// モノガタリ補助スキル
		[Header("モノガタリ補助スキル")]
		[SerializeField] CardMergeQuestSupportSkillDetailParts cardMergeQuestSupportSkillDetailParts;

		// 境界線1
		[Header("境界線1")]
		[SerializeField] GameObject punctuationLine001;
		
		// コロシアムスキル
		[SerializeField]
		[Header("コロシアムスキル")]
		CardMergeGvgSkillDetailParts cardMergeGvgSkillDetailParts;
		
		// 境界線2
		[SerializeField]
		[Header("境界線2")]
		GameObject punctuationLine002;
		
		// コロシアム補助スキル
		[SerializeField]
		[Header("コロシアム補助スキル")]
		CardMergeGvgSupportSkillDetailParts cardMergeGvgSupportSkillDetailParts;
		#pragma warning restore 649

		/// <summary>
		/// 武器スキル表示
		/// </summary>
		public void SetWeaponSkillDetailView(
			string questSkillNameValueString,
		    int questSkillLevelValueNum,
		    int questSkillMaxLevelValueNum,
		    string questSkillDetailValueString,
		    string gvgSkillNameValueString,
		    int gvgSkillLevelValueNum,
		    int gvgSkillMaxLevelValueNum,
		    string gvgSkillDetailValueString,
		    string gvgSupportSkillNameValueString,
		    int gvgSupportSkillLevelValueNum,
		    int gvgSupportSkillMaxLevelValueNum,
		    string gvgSupportSkillDetailValueString,
		    int gvgSupportSkillMstId
		)
		{
			//モノガタリスキル
			cardMergeQuestSkillDetailParts.gameObject.SetActive(true);
			// The plain weapon view sends the quest panel only name, level, max level and detail;
			// no exp percent or max flag is passed here.
			cardMergeQuestSkillDetailParts.SetCardMergeQuestSkillView(questSkillNameValueString, questSkillLevelValueNum, questSkillMaxLevelValueNum, questSkillDetailValueString);
			
			//モノガタリ補助スキル
			cardMergeQuestSupportSkillDetailParts.gameObject.SetActive(false);
			// Separator 1 sits between the quest section and the gvg skill section, and both are
			// visible in the weapon views.
			punctuationLine001.SetActive(true);
			
			//コロシアムスキル
			cardMergeGvgSkillDetailParts.gameObject.SetActive(true);
			// The gvg skill panel is always shown for weapons and gets the same four values as the
			// quest panel.
			cardMergeGvgSkillDetailParts.SetCardMergeGvgSkillView(gvgSkillNameValueString, gvgSkillLevelValueNum, gvgSkillMaxLevelValueNum, gvgSkillDetailValueString);
			
			//コロシアム補助スキル
			punctuationLine002.SetActive(gvgSupportSkillMstId != 0);
			// A gvgSupportSkillMstId of 0 is treated as no gvg support skill, so separator 2 and
			// the panel are hidden together; for example, id 0 turns both off, and any nonzero id
			// turns both on.
			cardMergeGvgSupportSkillDetailParts.gameObject.SetActive(gvgSupportSkillMstId != 0);
			// The same id test gates the data call, so the gvgSupport arguments are ignored when
			// the id is 0.
			if (gvgSupportSkillMstId != 0)
			{
				// This call is reached only for a nonzero id, while the panel has just been made
				// active.
				cardMergeGvgSupportSkillDetailParts.SetCardMergeGvgSupportSkillView(
					gvgSupportSkillNameValueString, 
					gvgSupportSkillLevelValueNum, 
					gvgSupportSkillMaxLevelValueNum, 
					gvgSupportSkillDetailValueString
				);
			}
		}

		/// <summary>
		/// 合成後武器スキル表示
		/// </summary>
		public void SetAfterWeaponSkillDetailView(
			string questSkillNameValueString,
			int questSkillLevelValueNum,
			int questSkillMaxLevelValueNum,
			int afterQuestSkillLevelValueNum,
			int afterQuestSkillMaxLevelValueNum,
			string questSkillDetailValueString,
			int questSkillExpPercentValue,
			bool questSkillIsMax,
			string gvgSkillNameValueString,
			int gvgSkillLevelValueNum,
			int gvgSkillMaxLevelValueNum,
			int afterGvgSkillLevelValueNum,
			int afterGvgSkillMaxLevelValueNum,
			string gvgSkillDetailValueString,
			int gvgSkillExpPercentValue,
			bool gvgSkillIsMax,
			string gvgSupportSkillNameValueString,
			int gvgSupportSkillLevelValueNum,
			int gvgSupportSkillMaxLevelValueNum,
			int afterGvgSupportSkillLevelValueNum,
			int afterGvgSupportSkillMaxLevelValueNum,
			string gvgSupportSkillDetailValueString, 
			int gvgSupportSkillExpPercentValue,
			bool gvgSupportSkillIsMax,
		    int gvgSupportSkillMstId
		)
		{
			//モノガタリスキル
			cardMergeQuestSkillDetailParts.gameObject.SetActive(true);
			// The after-merge variant passes current level and max, preview level and max, detail
			// text, exp percent and max flag, in the parameter order given to this method.
			cardMergeQuestSkillDetailParts.SetAfterCardMergeQuestSkillView(
				questSkillNameValueString, 
				questSkillLevelValueNum, 
				questSkillMaxLevelValueNum, 
				afterQuestSkillLevelValueNum, 
				afterQuestSkillMaxLevelValueNum,
				questSkillDetailValueString,
				questSkillExpPercentValue,
				questSkillIsMax
			);
			
			//モノガタリ補助スキル
			cardMergeQuestSupportSkillDetailParts.gameObject.SetActive(false);
			// As in the plain weapon view, the quest support panel is hidden and separator 1
			// shown.
			punctuationLine001.SetActive(true);
			
			//コロシアムスキル
			cardMergeGvgSkillDetailParts.gameObject.SetActive(true);
			// The gvg panel takes the same eight-value shape as the quest panel call above.
			cardMergeGvgSkillDetailParts.SetAfterCardMergeGvgSkillView(
				gvgSkillNameValueString, 
				gvgSkillLevelValueNum, 
				gvgSkillMaxLevelValueNum, 
				afterGvgSkillLevelValueNum,
				afterGvgSkillMaxLevelValueNum,
				gvgSkillDetailValueString,
				gvgSkillExpPercentValue,
				gvgSkillIsMax
			);
			
			//コロシアム補助スキル
			punctuationLine002.SetActive(gvgSupportSkillMstId != 0);
			// The same zero-id rule as the plain weapon view decides whether the gvg support row
			// and separator 2 appear.
			cardMergeGvgSupportSkillDetailParts.gameObject.SetActive(gvgSupportSkillMstId != 0);
			if (gvgSupportSkillMstId != 0)
			{
				// This call is skipped when the id is 0, so the after-merge support values are
				// unused in that case.
				cardMergeGvgSupportSkillDetailParts.SetAfterCardMergeGvgSupportSkillView(
					gvgSupportSkillNameValueString,
					gvgSupportSkillLevelValueNum,
					gvgSupportSkillMaxLevelValueNum,
					afterGvgSupportSkillLevelValueNum,
					afterGvgSupportSkillMaxLevelValueNum,
					gvgSupportSkillDetailValueString,
					gvgSupportSkillExpPercentValue,
					gvgSupportSkillIsMax
				);
			}
		}

		/// <summary>
		/// 補助スキル表示
		/// </summary>
		public void SetProtectorSkillDetailView(
			string questSupportSkillNameValueString,
			int questSupportSkillLevelValueNum,
			int questSupportSkillMaxLevelValueNum,
			string questSupportSkillDetailValueString)
		{
			//モノガタリスキル
			cardMergeQuestSkillDetailParts.gameObject.SetActive(false);
			
			//モノガタリ補助スキル
			cardMergeQuestSupportSkillDetailParts.gameObject.SetActive(true);
			// The protector view fills only the quest support panel; every other panel is hidden
			// below.
			cardMergeQuestSupportSkillDetailParts.SetCardMergeQuestSupportSkillView(
				questSupportSkillNameValueString, 
				questSupportSkillLevelValueNum, 
				questSupportSkillMaxLevelValueNum, 
				questSupportSkillDetailValueString
			);
			
			// Both separators are turned off because only one panel remains visible, so there is
			// nothing to divide.
			punctuationLine001.SetActive(false);
			
			//コロシアムスキル
			punctuationLine002.SetActive(false);
			// The gvg panel and separator 2 are hidden even though the gvg fields may hold older
			// text.
			cardMergeGvgSkillDetailParts.gameObject.SetActive(false);
			
			//コロシアム補助スキル
			cardMergeGvgSupportSkillDetailParts.gameObject.SetActive(false);
		}

		/// <summary>
		/// 合成後補助スキル表示
		/// </summary>
		public void SetAfterProtectorSkillDetailView(
			string questSupportSkillNameValueString,
			int questSupportSkillLevelValueNum,
			int questSupportSkillMaxLevelValueNum,
			int afterQuestSupportSkillLevelValueNum,
			int afterQuestSupportSkillMaxLevelValueNum,
			string questSupportSkillDetailValueString,
			int questSupportSkillExpPercentValue,
			bool questSupportSkillIsMax
		)
		{
			//モノガタリスキル
			cardMergeQuestSkillDetailParts.gameObject.SetActive(false);

			//モノガタリ補助スキル
			cardMergeQuestSupportSkillDetailParts.gameObject.SetActive(true);
			// The after-merge protector call mirrors the weapon after-merge shape: current and
			// preview level and max, detail, exp percent and max flag.
			cardMergeQuestSupportSkillDetailParts.SetAfterCardMergeQuestSupportSkillView(
				questSupportSkillNameValueString, 
				questSupportSkillLevelValueNum, 
				questSupportSkillMaxLevelValueNum, 
				afterQuestSupportSkillLevelValueNum,
				afterQuestSupportSkillMaxLevelValueNum,
				questSupportSkillDetailValueString,
				questSupportSkillExpPercentValue,
				questSupportSkillIsMax
			);
			
			//境界線
			punctuationLine001.SetActive(false);
			// Both separators are hidden as in the plain protector view.
			punctuationLine002.SetActive(false);
			
			//コロシアムスキル
			cardMergeGvgSkillDetailParts.gameObject.SetActive(false);

			//コロシアム補助スキル
			cardMergeGvgSupportSkillDetailParts.gameObject.SetActive(false);
		}
		
		/// <summary>
		/// 召喚石武器スキル表示
		/// </summary>
		public void SetArtSkillDetailView()
		{
			//モノガタリスキル
			cardMergeQuestSkillDetailParts.gameObject.SetActive(false);
			
			//モノガタリ補助スキル
			cardMergeQuestSupportSkillDetailParts.gameObject.SetActive(false);
			
			//境界線
			punctuationLine001.SetActive(false);
			// The art view takes no arguments and leaves all four panels and both separators
			// inactive.
			punctuationLine002.SetActive(false);
			
			//コロシアムスキル
			cardMergeGvgSkillDetailParts.gameObject.SetActive(false);
			
			//コロシアム補助スキル
			cardMergeGvgSupportSkillDetailParts.gameObject.SetActive(false);
		}
	}
}
