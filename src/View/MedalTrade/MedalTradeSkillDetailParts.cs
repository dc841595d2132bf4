/*
 * Skill area of the equipment detail in medal trade. The three layout entries only choose which of
 * the four section roots are active. The content setters then fill the texts of one section each.
 * Art cards reuse the quest and colosseum sections, with the type line replaced by preparation and
 * duration times. The layout call and the content calls do not call each other, so the caller
 * makes both.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MedalTrade
{
	/// <summary>
	/// 装備詳細のスキル欄：武器はモノガタリ・コロシアム（・コロシアム補助）、守護はモノガタリ補助、
	/// ナイトメアはアーツのモノガタリ・コロシアムを表示する
	/// </summary>
	public class MedalTradeSkillDetailParts : MonoBehaviour
	{
		/// <summary>
		/// For example, an sp of 30 becomes "SP 30".
		/// </summary>
		private const string spFormat = "SP {0}";
		/// <summary>
		/// Filled with leadTime and then duration, both in seconds.
		/// </summary>
		private const string artTimeFormat = "準備{0}秒／持續{1}秒";

		[Header("モノガタリスキル")]
		[SerializeField] GameObject questSkillRoot;
		[SerializeField] Text questSkillNameText;
		[SerializeField] Text questSkillSpText;
		[SerializeField] Text questSkillTypeText;
		[SerializeField] Text questSkillDescriptionText;

		[Header("コロシアムスキル")]
		[SerializeField] GameObject gvgSkillRoot;
		[SerializeField] Text gvgSkillNameText;
		[SerializeField] Text gvgSkillSpText;
		[SerializeField] Text gvgSkillTypeText;
		[SerializeField] Text gvgSkillDescriptionText;

		/// <summary>
		/// The support sections have only a name and a description, with no SP or type line.
		/// </summary>
		[Header("コロシアム補助スキル")]
		[SerializeField] GameObject gvgSupportSkillRoot;
		[SerializeField] Text gvgSupportSkillNameText;
		[SerializeField] Text gvgSupportSkillDescriptionText;

		[Header("モノガタリ補助スキル")]
		[SerializeField] GameObject questSupportSkillRoot;
		[SerializeField] Text questSupportSkillNameText;
		[SerializeField] Text questSupportSkillDescriptionText;

		/// <summary>
		/// 武器：モノガタリ・コロシアムを表示し、補助スキルは hasSupportSkill のときだけ表示
		/// </summary>
		public void SetWeponSkillDetailView(bool hasSupportSkill)
		{
			// The support section is shown only when hasSupportSkill is true.
			ShowSections(true, true, hasSupportSkill, false);
		}

		/// <summary>
		/// 守護：モノガタリ補助スキルだけ表示
		/// </summary>
		public void SetProtecterSkillDetailView()
		{
			ShowSections(false, false, false, true);
		}

		/// <summary>
		/// ナイトメア：アーツのモノガタリ・コロシアムを表示
		/// </summary>
		public void SetArtSkillDetailView()
		{
			// Same sections as the weapon layout without support; the art setters below fill them.
			ShowSections(true, true, false, false);
		}

		/// <summary>
		/// typeLabel is written unchanged into the type line.
		/// </summary>
		public void SetQuestSkillDetailView(string name, int sp, string typeLabel, string description)
		{
			SetSkill(questSkillNameText, questSkillSpText, questSkillTypeText, questSkillDescriptionText, name, sp, typeLabel, description);
		}

		public void SetGvgSkillDetailView(string name, int sp, string typeLabel, string description)
		{
			SetSkill(gvgSkillNameText, gvgSkillSpText, gvgSkillTypeText, gvgSkillDescriptionText, name, sp, typeLabel, description);
		}

		public void SetGvgSupportSkillDetailView(string name, string description)
		{
			gvgSupportSkillNameText.text = name;
			gvgSupportSkillDescriptionText.text = description;
		}

		public void SetQuestSupportSkillDetailView(string name, string description)
		{
			questSupportSkillNameText.text = name;
			questSupportSkillDescriptionText.text = description;
		}

		/// <summary>
		/// Writes into the quest section texts, overwriting whatever SetQuestSkillDetailView put
		/// there.
		/// </summary>
		public void SetArtQuestSkillDetailView(string name, int sp, int leadTime, int duration, string description)
		{
			SetSkill(questSkillNameText, questSkillSpText, questSkillTypeText, questSkillDescriptionText, name, sp, string.Format(artTimeFormat, leadTime, duration), description);
		}

		public void SetArtGvgSkillDetailView(string name, int sp, int leadTime, int duration, string description)
		{
			SetSkill(gvgSkillNameText, gvgSkillSpText, gvgSkillTypeText, gvgSkillDescriptionText, name, sp, string.Format(artTimeFormat, leadTime, duration), description);
		}

		private void ShowSections(bool quest, bool gvg, bool gvgSupport, bool questSupport)
		{
			SetActive(questSkillRoot, quest);
			SetActive(gvgSkillRoot, gvg);
			SetActive(gvgSupportSkillRoot, gvgSupport);
			SetActive(questSupportSkillRoot, questSupport);
		}

		/// <summary>
		/// Unassigned roots are skipped.
		/// </summary>
		private static void SetActive(GameObject root, bool active)
		{
			if (root != null)
			{
				root.SetActive(active);
			}
		}

		/// <summary>
		/// sp always goes through spFormat, so 0 is shown as "SP 0".
		/// </summary>
		private static void SetSkill(Text nameText, Text spText, Text typeText, Text descriptionText, string name, int sp, string typeLabel, string description)
		{
			nameText.text = name;
			spText.text = string.Format(spFormat, sp);
			typeText.text = typeLabel;
			descriptionText.text = description;
		}
	}
}
