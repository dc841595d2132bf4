/*
 * Fills a Unity UI panel that shows a card's three skill slots (quest, gvg and gvg support) in
 * several screen layouts, using Text and GameObject references assigned in the inspector. Each
 * public view-type method pushes a set of fixed literals through private per-field setters. SetUI
 * hands the card's three skill master models to child OneSkillDetailView components, and
 * SetDeckStatusConfirmViewType copies before and after names and levels from two CardModel
 * objects. Integer setters log an error and keep the old text for zero or negative input. The
 * three experience gauges share the bar width and height fields, so those must be set before any
 * gauge call; until then they are 0 and the bar gets zero size.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Skill;
using Alice.Model.Card;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// Each setter writes to exactly one serialized reference, so every field touched by the chosen
	/// view-type method must be assigned in the scene or prefab. If one is left unassigned, that
	/// setter fails when it runs.
	/// </summary>
	public class CardSkillStatus : MonoBehaviour {

		/// <summary>
		/// Ratio of current to total experience. Each of the three gauge methods overwrites it and
		/// reads it back straight away, so it carries nothing from one call to the next.
		/// </summary>
		float skillExpPercentGaugePercentage;
		/// <summary>
		/// Full width of a normal gauge bar; the drawn width is this value times the ratio.
		/// View-type methods set it per layout to 103, 105.6, 149 or 204.
		/// </summary>
		float skillExpPercentGaugeBarMaxSize;
		/// <summary>
		/// Fixed height written into the normal bar's sizeDelta, 16 or 17 depending on layout. Only
		/// the width follows the ratio.
		/// </summary>
		float skillExpPercentGaugeBarHeightSize;

		/// <summary>
		/// Quest slot references, each written directly by one of the quest setters below.
		/// </summary>
		[SerializeField]
		Text questSkillNameValueText;
		[SerializeField]
		Text questSkillSpValueText;
		[SerializeField]
		Text questSkillLeadTimeValueText;
		[SerializeField]
		Text questSkillDurationTimeValueText;
		[SerializeField]
		Text questSkillNextLevelExpValueText;
		[SerializeField]
		Text questSkillAttackAreaValueText;
		[SerializeField]
		Text questSkillLevelValueText;
		[SerializeField]
		Text questSkillMaxLevelValueText;
		[SerializeField]
		Text questSkillResultValueText;
		/// <summary>
		/// These are GameObjects so the gauge method can toggle them on and off. On the normal one
		/// it also fetches the Text component to write the percentage label.
		/// </summary>
		[SerializeField]
		GameObject questSkillNextLevelExpPersentageValueText;
		[SerializeField]
		GameObject questSkillNextLevelExpPersentageMaxValueText;
		/// <summary>
		/// The normal bar is resized through its RectTransform. The max bar replaces it only when
		/// the ratio is exactly 1.
		/// </summary>
		[SerializeField]
		GameObject questSkillExpGaugeNormalBar;
		[SerializeField]
		GameObject questSkillExpGaugeMaxBar;
		[SerializeField]
		Text questSkillDetailValueText;

		/// <summary>
		/// Gvg slot references, laid out like the quest slot fields and driven by the Gvg setters.
		/// </summary>
		[SerializeField]
		Text gvgSkillNameValueText;
		[SerializeField]
		Text gvgSkillSpValueText;
		[SerializeField]
		Text gvgSkillLeadTimeValueText;
		[SerializeField]
		Text gvgSkillDurationTimeValueText;
		[SerializeField]
		Text gvgSkillNextLevelExpValueText;
		[SerializeField]
		Text gvgSkillAttackAreaValueText;
		[SerializeField]
		Text gvgSkillLevelValueText;
		[SerializeField]
		Text gvgSkillMaxLevelValueText;
		[SerializeField]
		Text gvgSkillResultValueText;
		[SerializeField]
		GameObject gvgSkillNextLevelExpPersentageValueText;
		[SerializeField]
		GameObject gvgSkillNextLevelExpPersentageMaxValueText;
		[SerializeField]
		GameObject gvgSkillExpGaugeNormalBar;
		[SerializeField]
		GameObject gvgSkillExpGaugeMaxBar;
		[SerializeField]
		Text gvgSkillDetailValueText;

		/// <summary>
		/// Gvg support slot references. Their numeric setters format with plain ToString, so no
		/// group separators appear.
		/// </summary>
		[SerializeField]
		Text gvgSupportSkillNameValueText;
		[SerializeField]
		Text gvgSupportSkillSpValueText;
		[SerializeField]
		Text gvgSupportSkillLeadTimeValueText;
		[SerializeField]
		Text gvgSupportSkillDurationTimeValueText;
		[SerializeField]
		Text gvgSupportSkillNextLevelExpValueText;
		[SerializeField]
		Text gvgSupportSkillAttackAreaValueText;
		[SerializeField]
		Text gvgSupportSkillLevelValueText;
		[SerializeField]
		Text gvgSupportSkillMaxLevelValueText;
		[SerializeField]
		Text gvgSupportSkillResultValueText;
		[SerializeField]
		GameObject gvgSupportSkillNextLevelExpPersentageValueText;
		[SerializeField]
		GameObject gvgSupportSkillNextLevelExpPersentageMaxValueText;
		[SerializeField]
		GameObject gvgSupportSkillExpGaugeNormalBar;
		[SerializeField]
		GameObject gvgSupportSkillExpGaugeMaxBar;
		[SerializeField]
		Text gvgSupportSkillDetailValueText;

		/// <summary>
		/// Left-hand column of a before/after comparison, filled from the base card or from fixed
		/// literals.
		/// </summary>
		[SerializeField]
		Text beforeQuestSkillNameValueText;
		[SerializeField]
		Text beforeQuestSkillLevelValueText;
		[SerializeField]
		Text beforeQuestSkillMaxLevelValueText;

		[SerializeField]
		Text beforeQuestSupportSkillNameValueText;
		[SerializeField]
		Text beforeQuestSupportSkillLevelValueText;

		[SerializeField]
		Text beforeGvgSkillNameValueText;
		[SerializeField]
		Text beforeGvgSkillLevelValueText;
		[SerializeField]
		Text beforeGvgSkillMaxLevelValueText;

		[SerializeField]
		Text beforeGvgSupportSkillNameValueText;
		[SerializeField]
		Text beforeGvgSupportSkillLevelValueText;
		[SerializeField]
		Text beforeGvgSupportSkillMaxLevelValueText;

		/// <summary>
		/// Right-hand column of the comparison, filled from the new card or from fixed literals.
		/// </summary>
		[SerializeField]
		Text afterQuestSkillNameValueText;
		[SerializeField]
		Text afterQuestSkillLevelValueText;
		[SerializeField]
		Text afterQuestSkillMaxLevelValueText;

		[SerializeField]
		Text afterQuestSupportSkillNameValueText;
		[SerializeField]
		Text afterQuestSupportSkillLevelValueText;

		[SerializeField]
		Text afterGvgSkillNameValueText;
		[SerializeField]
		Text afterGvgSkillLevelValueText;
		[SerializeField]
		Text afterGvgSkillMaxLevelValueText;

		[SerializeField]
		Text afterGvgSupportSkillNameValueText;
		[SerializeField]
		Text afterGvgSupportSkillLevelValueText;
		[SerializeField]
		Text afterGvgSupportSkillMaxLevelValueText;

		/// <summary>
		/// Child views that receive the card's skill master models in SetUI.
		/// </summary>
		[SerializeField]
		OneSkillDetailView questSkillDetailView;
		[SerializeField]
		OneSkillDetailView mainSkillDetailView;
		[SerializeField]
		OneSkillDetailView autoSkillDetailView;


		/// <summary>
		/// Containers for the before columns. They are hidden when SetDeckStatusConfirmViewType
		/// gets no base card.
		/// </summary>
		[SerializeField]
		GameObject beforeQuestSkillParts;
		[SerializeField]
		GameObject beforeGvgSkillParts;
		[SerializeField]
		GameObject beforeGvgSupportSkillParts;

		[SerializeField]
		GameObject afterQuestSkillParts;
		[SerializeField]
		GameObject afterGvgSkillParts;
		[SerializeField]
		GameObject afterGvgSupportSkillParts;


		/// <summary>
		/// Forwards the quest, front and auto skill master models to the three detail views in that
		/// order, then activates this GameObject so the panel appears with its children already
		/// filled. cardModel is dereferenced without a check and must be non-null.
		/// </summary>
		public void SetUI (CardModel cardModel)
		{
			questSkillDetailView.SetUI(cardModel.questSkillMstModel);
			mainSkillDetailView.SetUI(cardModel.frontSkillMstModel);
			autoSkillDetailView.SetUI(cardModel.autoSkillMstModel);

			this.gameObject.SetActive (true);
		}

		/// <summary>
		/// Starts in the material-selection footer layout. Gauges drawn later by outside callers
		/// therefore use width 103 and height 16 until another view type changes them.
		/// </summary>
		public void Initialize()
		{
			SetMaterialSelectionFooterView ();
		}

		//カードの強化画面。
		public void SetMaterialSelectionFooterView()
		{
			// The size fields must be set before the gauge calls below, which read them. For
			// example, 50 of 100 draws a bar 0.5 × 103 = 51.5 wide and 16 high.
			skillExpPercentGaugeBarMaxSize = 103f;
			skillExpPercentGaugeBarHeightSize = 16f;

			SetQuestSkillNameValueText ("任務技能");
			// false selects the before level, so the field shows 66 in plain text and 77 is only
			// checked to be positive.
			SetQuestSkillLevelValueText (false, 66, 77);
			SetQuestSkillMaxLevelValueText (88);
			SetQuestSkillExpPercentGaugeBar (50f, 100f);

			SetGvgSkillNameValueText ("決戰技能");
			SetGvgSkillLevelValueText (false, 66, 77);
			SetGvgSkillMaxLevelValueText (13);
			SetGvgSkillExpPercentGaugeBar (50f,100f);

			SetGvgSupportSkillNameValueText ("決戰輔助技能");
			SetGvgSupportSkillLevelValueText (false, 66, 77);
			SetGvgSupportSkillMaxLevelValueText (13);
			SetGvgSupportSkillExpPercentGaugeBar (50f, 100f);
		}

		//進化画面。
		public void SetEvolutionViewType()
		{
			// true makes each level field show the after value in a color tag, so 77 becomes
			// <color=#B42F00>77</color>. No gauge is redrawn here, so bars keep their earlier size
			// and ratio.
			SetQuestSkillLevelValueText (true, 66, 77);
			SetQuestSkillMaxLevelValueText (88);
			// The quest and support slots get the colored result label, while the gvg slot gets an
			// empty string.
			SetQuestSkillResultValueText (true);
			SetGvgSkillLevelValueText (true, 66, 77);
			SetGvgSkillMaxLevelValueText (13);
			SetGvgSkillResultValueText (false);
			SetGvgSupportSkillLevelValueText (true, 66, 77);
			SetGvgSupportSkillMaxLevelValueText (13);
			SetGvgSupportSkillResultValueText (true);
		}

		//限界突破画面。
		public void SetLimitBreakViewType()
		{
			// The bar is wider than in the footer layout: 50 of 100 now draws 0.5 × 105.6 = 52.8.
			skillExpPercentGaugeBarMaxSize = 105.6f;
			skillExpPercentGaugeBarHeightSize = 16f;
			SetQuestSkillLevelValueText (false, 66, 77);
			SetQuestSkillMaxLevelValueText (88);
			SetQuestSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSkillLevelValueText (false, 66, 77);
			SetGvgSkillMaxLevelValueText (13);
			SetGvgSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSupportSkillLevelValueText (false, 66, 77);
			SetGvgSupportSkillMaxLevelValueText (13);
			SetGvgSupportSkillExpPercentGaugeBar (50f, 100f);
		}

		//限界突破実行直前ポップアップ画面。
		public void SetLimitBreakConfirmViewType()
		{
			// Writes only names, before and after max levels and details. Current levels and
			// gauges are not touched, so the size fields keep their previous values.
			SetQuestSkillNameValueText ("任務技能");
			SetBeforeQuestSkillMaxLevelValueText (88);
			SetAfterQuestSkillMaxLevelValueText (88);
			SetQuestSkillDetailValueText ("無意義字串");

			SetGvgSkillNameValueText ("決戰技能");
			SetBeforeGvgSkillMaxLevelValueText (88);
			SetAfterGvgSkillMaxLevelValueText (88);
			SetGvgSkillDetailValueText ("無意義字串");

			SetGvgSupportSkillNameValueText ("決戰輔助技能");
			SetBeforeGvgSupportSkillMaxLevelValueText (88);
			SetAfterGvgSupportSkillMaxLevelValueText (88);
			SetGvgSupportSkillDetailValueText ("無意義字串");
		}

		//カード合成実行直前ポップアップ画面。
		public void SetCardMergeDetailConfirmViewType()
		{
			// This popup uses a 149-wide bar, so 50 of 100 draws 74.5 units.
			skillExpPercentGaugeBarMaxSize = 149f;
			skillExpPercentGaugeBarHeightSize = 16f;

			SetQuestSkillNameValueText ("任務技能");
			// The single-value before and after level setters write the number plainly, with no
			// color tag, unlike the paired level setters.
			SetBeforeQuestSkillLevelValueText (88);
			SetBeforeQuestSkillMaxLevelValueText (88);
			SetAfterQuestSkillLevelValueText (88);
			SetAfterQuestSkillMaxLevelValueText (88);
			SetQuestSkillExpPercentGaugeBar (50f, 100f);
			SetQuestSkillDetailValueText ("無意義字串");

			SetGvgSkillNameValueText ("決戰技能");
			SetBeforeGvgSkillLevelValueText (88);
			SetBeforeGvgSkillMaxLevelValueText (88);
			SetAfterGvgSkillLevelValueText (88);
			SetAfterGvgSkillMaxLevelValueText (88);
			SetGvgSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSkillDetailValueText ("無意義字串");

			SetGvgSupportSkillNameValueText ("決戰輔助技能");
			SetBeforeGvgSupportSkillLevelValueText (88);
			SetBeforeGvgSupportSkillMaxLevelValueText (88);
			SetAfterGvgSupportSkillLevelValueText (88);
			SetAfterGvgSupportSkillMaxLevelValueText (88);
			SetGvgSupportSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSupportSkillDetailValueText ("無意義字串");
		}

		//カードの強化後としてここから見てください。
		public void SetCardMergeViewType()
		{
			// Same values and bar size as the limit-break layout.
			skillExpPercentGaugeBarMaxSize = 105.6f;
			skillExpPercentGaugeBarHeightSize = 16f;

			SetQuestSkillLevelValueText (false, 66, 77);
			SetQuestSkillMaxLevelValueText (88);
			SetQuestSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSkillLevelValueText (false, 66, 77);
			SetGvgSkillMaxLevelValueText (13);
			SetGvgSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSupportSkillLevelValueText (false, 66, 77);
			SetGvgSupportSkillMaxLevelValueText (13);
			SetGvgSupportSkillExpPercentGaugeBar (50f, 100f);
		}

		/// <summary>
		/// Compares a base card (before) with a new card (after). newCardModel is dereferenced
		/// unconditionally, so it must be non-null even when baseCardModel is null.
		/// </summary>
		public void SetDeckStatusConfirmViewType(CardModel baseCardModel, CardModel newCardModel)
		{
			if (baseCardModel == null)
			{
				// With no base card the before containers are hidden and their setters are
				// skipped. Any older text inside them stays but is not visible.
				beforeQuestSkillParts.SetActive (false);
				beforeGvgSkillParts.SetActive (false);
				beforeGvgSupportSkillParts.SetActive (false);
			} else
			{
				beforeQuestSkillParts.SetActive (true);
				beforeGvgSkillParts.SetActive (true);
				beforeGvgSupportSkillParts.SetActive (true);
				SetBeforeQuestSkillNameValueText (baseCardModel.QuestSkillName);
				SetBeforeQuestSkillLevelValueText (baseCardModel.QuestSkillLevel);
				// The quest support before fields read the same QuestSkillName and QuestSkillLevel
				// as the quest fields, so both pairs show identical values.
				SetBeforeQuestSupportSkillNameValueText (baseCardModel.QuestSkillName);
				SetBeforeQuestSupportSkillLevelValueText (baseCardModel.QuestSkillLevel);
				// Gvg fields read the front skill and gvg support fields read the auto skill. This
				// is the same pairing SetUI uses for its detail views.
				SetBeforeGvgSkillNameValueText (baseCardModel.FrontSkillName);
				SetBeforeGvgSkillLevelValueText (baseCardModel.FrontSkillLevel);
				SetBeforeGvgSupportSkillNameValueText (baseCardModel.AutoSkillName);
				SetBeforeGvgSupportSkillLevelValueText (baseCardModel.AutoSkillLevel);
			}

			// The after fields are always written. Name setters blank the field for null or empty;
			// level setters keep the old text for zero or less.
			SetAfterQuestSkillNameValueText (newCardModel.QuestSkillName);
			SetAfterQuestSkillLevelValueText (newCardModel.QuestSkillLevel);
			SetAfterQuestSupportSkillNameValueText (newCardModel.QuestSkillName);
			SetAfterQuestSupportSkillLevelValueText (newCardModel.QuestSkillLevel);
			SetAfterGvgSkillNameValueText (newCardModel.FrontSkillName);
			SetAfterGvgSkillLevelValueText (newCardModel.FrontSkillLevel);
			SetAfterGvgSupportSkillNameValueText (newCardModel.AutoSkillName);
			SetAfterGvgSupportSkillLevelValueText (newCardModel.AutoSkillLevel);
		}

		//デッキ画面のカード詳細ポップアップからスキルの詳細パートをタップして出てくるポップアップはここから見て下さい。
		public void SetDeckSkillDetailConfirmViewType()
		{
			// Largest bar in this file, 204 wide and 17 high, so 50 of 100 gives a sizeDelta of
			// (102, 17).
			skillExpPercentGaugeBarMaxSize = 204f;
			skillExpPercentGaugeBarHeightSize = 17f;

			SetQuestSkillNameValueText ("任務技能");
			// This layout also writes SP, next-level experience, lead time and duration. Each must
			// be at least 1 or the field keeps its old text.
			SetQuestSkillSpValueText (12);
			SetQuestSkillLevelValueText (false, 66, 77);
			SetQuestSkillMaxLevelValueText (88);
			SetQuestSkillNextLevelExpValueText (12);
			SetQuestSkillExpPercentGaugeBar (50f, 100f);
			SetQuestSkillDetailValueText ("無意義字串");
			SetGvgSkillNameValueText ("決戰技能");
			SetGvgSkillSpValueText (13);
			SetGvgSkillLevelValueText (false, 66, 77);
			SetGvgSkillMaxLevelValueText (13);
			SetGvgSkillNextLevelExpValueText (13);
			SetGvgSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSkillDetailValueText ("無意義字串");
			SetGvgSupportSkillNameValueText ("決戰輔助技能");
			SetGvgSupportSkillSpValueText (13);
			SetGvgSupportSkillLevelValueText (false, 66, 77);
			SetGvgSupportSkillMaxLevelValueText (13);
			SetGvgSupportSkillNextLevelExpValueText (13);
			SetGvgSupportSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSupportSkillDetailValueText ("無意義字串");
			// Lead and duration times come after the gauges. The order is free, because each
			// setter touches only its own Text.
			SetQuestSkillLeadTimeValueText (12);
			SetQuestSkillDurationTimeValueText (12);
			SetGvgSkillLeadTimeValueText (13);
			SetGvgSkillDurationTimeValueText (13);
			SetGvgSupportSkillLeadTimeValueText (13);
			SetGvgSupportSkillDurationTimeValueText (13);
		}

		//デッキ画面のカード詳細ポップアップからオルガナイザー、進化、覚醒武器をタップして出てくるポップアップはここから見て下さい。
		public void SetCardDetailWeponViewType()
		{
			// Writes only names and current levels. Max levels, gauges and details keep whatever
			// an earlier view type wrote.
			SetQuestSkillNameValueText ("無意義字串");
			SetQuestSkillLevelValueText (false, 66, 77);
			SetGvgSkillNameValueText ("無意義字串");
			SetGvgSkillLevelValueText (false, 66, 77);
			SetGvgSupportSkillNameValueText ("無意義字串");
			SetGvgSupportSkillLevelValueText (false, 66, 77);
		}

		//カードからカード詳細ポップアップにかっとんで、スキルの名前をタップすると開くスキルポップアップで使われます。
		public void  SetCommonCardSkillPopUpViewType()
		{
			// Same sizing and fields as the deck skill detail popup, but it writes attack area
			// text instead of lead and duration times.
			skillExpPercentGaugeBarMaxSize = 204f;
			skillExpPercentGaugeBarHeightSize = 17f;

			SetQuestSkillNameValueText ("無意義字串");
			SetQuestSkillSpValueText (12);
			SetQuestSkillLevelValueText (false, 66, 77);
			SetQuestSkillMaxLevelValueText (88);
			SetQuestSkillNextLevelExpValueText (12);
			SetQuestSkillExpPercentGaugeBar (50f, 100f);
			SetQuestSkillDetailValueText ("無意義字串");
			SetGvgSkillNameValueText ("無意義字串");
			SetGvgSkillSpValueText (13);
			SetGvgSkillLevelValueText (false, 66, 77);
			SetGvgSkillMaxLevelValueText (13);
			SetGvgSkillNextLevelExpValueText (13);
			SetGvgSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSkillDetailValueText ("無意義字串");
			SetGvgSupportSkillNameValueText ("無意義字串");
			SetGvgSupportSkillSpValueText (13);
			SetGvgSupportSkillLevelValueText (false, 66, 77);
			SetGvgSupportSkillMaxLevelValueText (13);
			SetGvgSupportSkillNextLevelExpValueText (13);
			SetGvgSupportSkillExpPercentGaugeBar (50f, 100f);
			SetGvgSupportSkillDetailValueText ("無意義字串");
			SetQuestSkillAttackAreaValueText ("無意義字串");
			SetGvgSkillAttackAreaValueText ("無意義字串");
			SetGvgSupportSkillAttackAreaValueText ("無意義字串");
		}

		//カードからカード詳細ポップアップにかっとんで、アルティメットスキルの名前をタップすると開くポップアップで使われます。
		public void SetCommonArtSkillPopUpViewType()
		{
			// No levels or gauges in this layout. Each slot gets name, SP, lead time, duration and
			// detail only.
			SetQuestSkillNameValueText ("無意義字串");
			SetQuestSkillSpValueText (11);
			SetQuestSkillLeadTimeValueText (22);
			SetQuestSkillDurationTimeValueText(33);
			SetQuestSkillDetailValueText ("無意義字串");
			SetGvgSkillNameValueText ("無意義字串");
			SetGvgSkillSpValueText (11);
			SetGvgSkillLeadTimeValueText (22);
			SetGvgSkillDurationTimeValueText (33);
			SetGvgSkillDetailValueText ("無意義字串");
			SetGvgSupportSkillNameValueText ("無意義字串");
			SetGvgSupportSkillSpValueText (11);
			SetGvgSupportSkillLeadTimeValueText (22);
			SetGvgSupportSkillDurationTimeValueText (33);
			SetGvgSupportSkillDetailValueText ("無意義字串");
		}

		/// <summary>
		/// For null or empty it logs with this component as context and returns, so the previous
		/// name stays on screen.
		/// </summary>
		void SetQuestSkillNameValueText(string questSkillNameValueString)
		{
			if (string.IsNullOrEmpty (questSkillNameValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			questSkillNameValueText.text = questSkillNameValueString;
		}

		/// <summary>
		/// "#,0" inserts group separators, so 12345 shows as 12,345 under a comma-grouping culture.
		/// Zero or a negative value is logged and ignored.
		/// </summary>
		void SetQuestSkillSpValueText(int questSkillSpValueNum)
		{
			if (questSkillSpValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			questSkillSpValueText.text = questSkillSpValueNum.ToString ("#,0");
		}

		/// <summary>
		/// The attack area string is shown verbatim. Null or empty is logged and ignored.
		/// </summary>
		void SetQuestSkillAttackAreaValueText(string questSkillAttackAreaValueString)
		{
			if (string.IsNullOrEmpty (questSkillAttackAreaValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			questSkillAttackAreaValueText.text = questSkillAttackAreaValueString;
		}

		/// <summary>
		/// Lead time must be at least 1 and uses the same "#,0" formatting as SP.
		/// </summary>
		void SetQuestSkillLeadTimeValueText(int questSkillLeadTimeValueNum)
		{
			if (questSkillLeadTimeValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			questSkillLeadTimeValueText.text = questSkillLeadTimeValueNum.ToString("#,0");
		}

		/// <summary>
		/// Duration follows the same rule: values of 1 or more are written with group separators.
		/// </summary>
		void SetQuestSkillDurationTimeValueText (int questSkillDurationTimeValueNum)
		{
			if (questSkillDurationTimeValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			questSkillDurationTimeValueText.text = questSkillDurationTimeValueNum.ToString ("#,0");
		}

		/// <summary>
		/// Both levels must be positive even though only one is shown, so a valid level paired with
		/// 0 writes nothing. isSetMaterial picks the colored after level (true) or the plain before
		/// level (false).
		/// </summary>
		void SetQuestSkillLevelValueText(bool isSetMaterial, int beforeQuestSkillLevelValueNum, int afterQuestSkillLevelValueNum)
		{
			if (beforeQuestSkillLevelValueNum <= 0 || afterQuestSkillLevelValueNum <=0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			if (isSetMaterial) {
				// With an after level of 1200 this writes <color=#B42F00>1,200</color> under a
				// comma culture. The tag renders as a color only if rich text is enabled on the
				// Text.
				questSkillLevelValueText.GetComponent<Text> ().text = "<color=#B42F00>" + afterQuestSkillLevelValueNum.ToString ("#,0") + "</color>";
			} else {
				questSkillLevelValueText.GetComponent<Text> ().text = beforeQuestSkillLevelValueNum.ToString ("#,0");
			}

		}

		/// <summary>
		/// The max level is written to its own Text and is not compared with the current level.
		/// </summary>
		void SetQuestSkillMaxLevelValueText (int questSkillMaxLevelValueNum)
		{
			if (questSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			questSkillMaxLevelValueText.text = questSkillMaxLevelValueNum.ToString ("#,0");
		}

		/// <summary>
		/// Next-level experience must be at least 1. It is formatted with group separators.
		/// </summary>
		void SetQuestSkillNextLevelExpValueText (int questSkillNextLevelExpValueNum)
		{
			if (questSkillNextLevelExpValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			questSkillNextLevelExpValueText.text = questSkillNextLevelExpValueNum.ToString ("#,0");
		}

		/// <summary>
		/// Public so a caller can redraw one gauge on its own; it uses whatever bar size was last
		/// set. A negative value or total is logged and skipped. Otherwise the ratio is value /
		/// total.
		/// </summary>
		public void SetQuestSkillExpPercentGaugeBar(float questSkillExpPercentValue , float  questSkillExpPercentTotalValue)
		{
			if (questSkillExpPercentValue < 0f || questSkillExpPercentTotalValue < 0f) {
				Debug.LogError ("値が存在いない", this);
				return;
			}

			skillExpPercentGaugePercentage = questSkillExpPercentValue / questSkillExpPercentTotalValue;

			// Exact float equality: only a ratio of exactly 1, such as 100 of 100, switches to the
			// max bar and max label. 99.9 of 100 gives 0.999 and stays on the normal bar.
			if (skillExpPercentGaugePercentage == 1) {
				questSkillExpGaugeNormalBar.SetActive (false);
				questSkillExpGaugeMaxBar.SetActive (true);
				questSkillNextLevelExpPersentageValueText.SetActive (false);
				questSkillNextLevelExpPersentageMaxValueText.SetActive (true);
			} else {
				questSkillExpGaugeNormalBar.SetActive (true);
				questSkillExpGaugeMaxBar.SetActive (false);
				// Width scales with the ratio and height stays fixed. With width 103, 50 of 100
				// gives (51.5, 16).
				questSkillExpGaugeNormalBar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (skillExpPercentGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);
				questSkillNextLevelExpPersentageValueText.SetActive (true);
				// The label is built from the raw value, not the ratio, and "#,0" rounds it to a
				// whole number, so 49.6 prints as 50%.
				questSkillNextLevelExpPersentageValueText.GetComponent<Text> ().text = questSkillExpPercentValue.ToString ("#,0") + "%";
				questSkillNextLevelExpPersentageMaxValueText.SetActive (false);
			}

		}

		/// <summary>
		/// The detail text is shown verbatim. Null or empty is logged and ignored.
		/// </summary>
		void SetQuestSkillDetailValueText(string questSkillDetailValueString)
		{
			if (string.IsNullOrEmpty (questSkillDetailValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			questSkillDetailValueText.text = questSkillDetailValueString;
		}

		/// <summary>
		/// Same null-or-empty rule as the quest name: log and keep the old text.
		/// </summary>
		void SetGvgSkillNameValueText(string gvgSkillNameValueString)
		{
			if (string.IsNullOrEmpty (gvgSkillNameValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSkillNameValueText.text = gvgSkillNameValueString;
		}

		/// <summary>
		/// Same rule as the quest level: both levels must be positive, and the flag picks the
		/// colored after level or the plain before level.
		/// </summary>
		void SetGvgSkillLevelValueText(bool isSetMaterial, int beforeGvgSkillLevelValueNum, int afterGvgSkillLevelValueNum)
		{

			if (beforeGvgSkillLevelValueNum <= 0 || afterGvgSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			if (isSetMaterial) {
				gvgSkillLevelValueText.GetComponent<Text> ().text = "<color=#B42F00>" + afterGvgSkillLevelValueNum.ToString ("#,0") + "</color>";
			} else {
				gvgSkillLevelValueText.GetComponent<Text> ().text = beforeGvgSkillLevelValueNum.ToString ("#,0");
			}
		}

		/// <summary>
		/// The max level must be at least 1 and is written with group separators.
		/// </summary>
		void SetGvgSkillMaxLevelValueText(int gvgSkillMaxLevelValueNum)
		{
			if (gvgSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSkillMaxLevelValueText.text = gvgSkillMaxLevelValueNum.ToString("#,0");
		}

		/// <summary>
		/// Gvg SP must be at least 1. It uses the same "#,0" formatting as quest SP.
		/// </summary>
		void SetGvgSkillSpValueText (int gvgSkillSpValueNum)
		{
			if (gvgSkillSpValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSkillSpValueText.text = gvgSkillSpValueNum.ToString ("#,0");
		}

		/// <summary>
		/// The attack area string is shown verbatim. Null or empty is logged and ignored.
		/// </summary>
		void SetGvgSkillAttackAreaValueText(string gvgSkillAttackAreaValueString)
		{
			if (string.IsNullOrEmpty (gvgSkillAttackAreaValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSkillAttackAreaValueText.text = gvgSkillAttackAreaValueString;
		}

		/// <summary>
		/// Lead time must be at least 1 and is written with group separators.
		/// </summary>
		void SetGvgSkillLeadTimeValueText(int gvgSkillLeadTimeValueNum)
		{
			if (gvgSkillLeadTimeValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSkillLeadTimeValueText.text = gvgSkillLeadTimeValueNum.ToString ("#,0");	
		}

		/// <summary>
		/// Duration must be at least 1 and is written with group separators.
		/// </summary>
		void SetGvgSkillDurationTimeValueText(int gvgSkillDurationTimeValueNum)
		{
			if (gvgSkillDurationTimeValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSkillDurationTimeValueText.text = gvgSkillDurationTimeValueNum.ToString ("#,0");	
		}

		/// <summary>
		/// Next-level experience must be at least 1. It is formatted with "#,0".
		/// </summary>
		void SetGvgSkillNextLevelExpValueText (int gvgSkillNextLevelExpValueNum)
		{
			if (gvgSkillNextLevelExpValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSkillNextLevelExpValueText.text = gvgSkillNextLevelExpValueNum.ToString ("#,0");
		}

		/// <summary>
		/// Same steps as the quest gauge, but on the gvg bar objects. It overwrites the shared
		/// ratio field.
		/// </summary>
		public void SetGvgSkillExpPercentGaugeBar(float gvgSkillExpPercentValue, float gvgSkillExpPercentTotalValue)
		{
			if (gvgSkillExpPercentValue < 0f || gvgSkillExpPercentTotalValue < 0f) {
				Debug.LogError ("値が存在いない", this);
				return;
			}

			skillExpPercentGaugePercentage = gvgSkillExpPercentValue / gvgSkillExpPercentTotalValue;

			if (skillExpPercentGaugePercentage == 1) {
				gvgSkillExpGaugeNormalBar.SetActive (false);
				gvgSkillExpGaugeMaxBar.SetActive (true);
				gvgSkillNextLevelExpPersentageValueText.SetActive (false);
				gvgSkillNextLevelExpPersentageMaxValueText.SetActive (true);
			} else {
				gvgSkillExpGaugeNormalBar.SetActive (true);
				gvgSkillExpGaugeMaxBar.SetActive (false);
				gvgSkillExpGaugeNormalBar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (skillExpPercentGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);
				gvgSkillNextLevelExpPersentageValueText.SetActive (true);
				gvgSkillNextLevelExpPersentageValueText.GetComponent<Text> ().text = gvgSkillExpPercentValue.ToString ("#,0") + "%";
				gvgSkillNextLevelExpPersentageMaxValueText.SetActive (false);
			}

		}

		/// <summary>
		/// The given string is assigned in both branches, so null or empty replaces the detail text
		/// instead of being logged.
		/// </summary>
		void SetGvgSkillDetailValueText(string gvgSkillDetailValueString)
		{
			if (string.IsNullOrEmpty (gvgSkillDetailValueString)) {
				gvgSkillDetailValueText.text = gvgSkillDetailValueString;
				return;
			}
			gvgSkillDetailValueText.text = gvgSkillDetailValueString;
		}

		/// <summary>
		/// Null or empty is written through as-is. Otherwise the string is assigned, so this field
		/// never keeps old text.
		/// </summary>
		void SetGvgSupportSkillNameValueText(string gvgSupportSkillNameValueString)
		{
			if (string.IsNullOrEmpty (gvgSupportSkillNameValueString)) {
				gvgSupportSkillNameValueText.text = gvgSupportSkillNameValueString;
				return;
			}
			gvgSupportSkillNameValueText.text = gvgSupportSkillNameValueString.ToString();
		}

		/// <summary>
		/// Uses plain ToString, so 12345 shows as 12345 with no separators, unlike the quest and
		/// gvg SP fields.
		/// </summary>
		void SetGvgSupportSkillSpValueText(int gvgSupportSkillSpValueNum)
		{
			if (gvgSupportSkillSpValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSupportSkillSpValueText.text = gvgSupportSkillSpValueNum.ToString ();
		}

		/// <summary>
		/// Attack area is shown as given. Null or empty is logged and ignored.
		/// </summary>
		void SetGvgSupportSkillAttackAreaValueText(string gvgSupportSkillAttackAreaValueString)
		{
			if (string.IsNullOrEmpty (gvgSupportSkillAttackAreaValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSupportSkillAttackAreaValueText.text = gvgSupportSkillAttackAreaValueString.ToString ();

		}

		/// <summary>
		/// Lead time must be at least 1. It is written with no group separators.
		/// </summary>
		void SetGvgSupportSkillLeadTimeValueText(int gvgSupportSkillLeadTimeValueNum)
		{
			if (gvgSupportSkillLeadTimeValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSupportSkillLeadTimeValueText.text = gvgSupportSkillLeadTimeValueNum.ToString ();		
		}

		/// <summary>
		/// Duration must be at least 1. It is written with no group separators.
		/// </summary>
		void SetGvgSupportSkillDurationTimeValueText(int gvgSupportSkillDurationTimeValueNum)
		{
			if (gvgSupportSkillDurationTimeValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSupportSkillDurationTimeValueText.text = gvgSupportSkillDurationTimeValueNum.ToString ();
		}

		/// <summary>
		/// Same positivity check and flag as the other paired level setters. The after level is
		/// concatenated straight into the tag, so 1200 writes
		/// &lt;color=#B42F00&gt;1200&lt;/color&gt; with no separators.
		/// </summary>
		void SetGvgSupportSkillLevelValueText(bool isSetMaterial, int beforeGvgSupportSkillLevelValueNum, int afterGvgSupportSkillLevelValueNum)
		{
			if (beforeGvgSupportSkillLevelValueNum <= 0 || afterGvgSupportSkillLevelValueNum <=0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			if (isSetMaterial) {
				gvgSupportSkillLevelValueText.GetComponent<Text> ().text = "<color=#B42F00>" + afterGvgSupportSkillLevelValueNum+ "</color>".ToString();
			} else {
				gvgSupportSkillLevelValueText.GetComponent<Text> ().text = beforeGvgSupportSkillLevelValueNum.ToString ();
			}
		}

		/// <summary>
		/// The max level must be at least 1. It is written with plain ToString.
		/// </summary>
		void SetGvgSupportSkillMaxLevelValueText(int gvgSupportSkillMaxLevelValueNum)
		{
			if (gvgSupportSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSupportSkillMaxLevelValueText.text = gvgSupportSkillMaxLevelValueNum.ToString ();
		}

		/// <summary>
		/// Next-level experience must be at least 1. It is written with plain ToString.
		/// </summary>
		void SetGvgSupportSkillNextLevelExpValueText(int gvgSupportSkillNextLevelExpValueNum)
		{
			if (gvgSupportSkillNextLevelExpValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSupportSkillNextLevelExpValueText.text = gvgSupportSkillNextLevelExpValueNum.ToString ();
		}

		/// <summary>
		/// Same ratio and bar logic as the quest gauge. The label here uses the float's default
		/// ToString, so 50 prints 50% and a fractional value keeps its fraction instead of being
		/// rounded.
		/// </summary>
		public void SetGvgSupportSkillExpPercentGaugeBar(float gvgSupportSkillExpPercentValue, float gvgSupportSkillExpPercentTotalValue)
		{
			if (gvgSupportSkillExpPercentValue < 0f || gvgSupportSkillExpPercentTotalValue < 0f) {
				Debug.LogError ("値が存在いない", this);
				return;
			}

			skillExpPercentGaugePercentage = gvgSupportSkillExpPercentValue / gvgSupportSkillExpPercentTotalValue;

			if (skillExpPercentGaugePercentage == 1) {
				gvgSupportSkillExpGaugeNormalBar.SetActive (false);
				gvgSupportSkillExpGaugeMaxBar.SetActive (true);
				gvgSupportSkillNextLevelExpPersentageValueText.SetActive (false);
				gvgSupportSkillNextLevelExpPersentageMaxValueText.SetActive (true);
			} else {
				gvgSupportSkillExpGaugeNormalBar.SetActive (true);
				gvgSupportSkillExpGaugeMaxBar.SetActive (false);
				gvgSupportSkillExpGaugeNormalBar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (skillExpPercentGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);
				gvgSupportSkillNextLevelExpPersentageValueText.SetActive (true);
				gvgSupportSkillNextLevelExpPersentageValueText.GetComponent<Text> ().text = gvgSupportSkillExpPercentValue.ToString() + "%";
				gvgSupportSkillNextLevelExpPersentageMaxValueText.SetActive (false);
			}
		
		}

		/// <summary>
		/// The detail text is shown verbatim. Null or empty is logged and ignored.
		/// </summary>
		void SetGvgSupportSkillDetailValueText(string gvgSupportSkillDetailValueString)
		{
			if (string.IsNullOrEmpty (gvgSupportSkillDetailValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgSupportSkillDetailValueText.text = gvgSupportSkillDetailValueString.ToString();
		}

		/// <summary>
		/// true writes a fixed label in the same color used for raised levels. false clears the
		/// field with an empty string rather than hiding it.
		/// </summary>
		void SetQuestSkillResultValueText(bool isEvolution)
		{
			if (isEvolution) {
				questSkillResultValueText.text = "<color=#B42F00>進化</color>";
			} else {
				questSkillResultValueText.text = string.Empty;
			}
		}

		/// <summary>
		/// Same rule for the gvg slot: a colored label when true, an empty string when false.
		/// </summary>
		void SetGvgSkillResultValueText(bool isEvolution)
		{
			if (isEvolution) {
				gvgSkillResultValueText.text = "<color=#B42F00>進化</color>";
			} else {
				gvgSkillResultValueText.text = string.Empty;
			}
		}

		/// <summary>
		/// Same rule for the gvg support slot.
		/// </summary>
		void SetGvgSupportSkillResultValueText(bool isEvolution)
		{
			if (isEvolution) {
				gvgSupportSkillResultValueText.text = "<color=#B42F00>進化</color>";
			} else {
				gvgSupportSkillResultValueText.text = string.Empty;
			}
			
		}

		/// <summary>
		/// Null or empty blanks the field, so a missing name never leaves a previous card's name
		/// showing.
		/// </summary>
		void SetBeforeQuestSkillNameValueText(string beforeQuestSkillNameValueString)
		{
			if (string.IsNullOrEmpty (beforeQuestSkillNameValueString)) {
				beforeQuestSkillNameValueText.text = string.Empty;
				return;
			}
			beforeQuestSkillNameValueText.text = beforeQuestSkillNameValueString.ToString ();
		}

		/// <summary>
		/// The before level must be at least 1. Otherwise it is logged and the old text stays.
		/// </summary>
		void SetBeforeQuestSkillLevelValueText(int beforeQuestSkillLevelValueNum)
		{
			if (beforeQuestSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			beforeQuestSkillLevelValueText.text = beforeQuestSkillLevelValueNum.ToString ();
		}

		/// <summary>
		/// Null or empty clears the quest support before name.
		/// </summary>
		void SetBeforeQuestSupportSkillNameValueText(string beforeQuestSupportSkillNameValueString)
		{
			if (string.IsNullOrEmpty (beforeQuestSupportSkillNameValueString)) {
				beforeQuestSupportSkillNameValueText.text = string.Empty;
				return;
			}
			beforeQuestSupportSkillNameValueText.text = beforeQuestSupportSkillNameValueString.ToString();
		}

		/// <summary>
		/// The quest support before level must be at least 1. It is written with plain ToString.
		/// </summary>
		void SetBeforeQuestSupportSkillLevelValueText(int beforeQuestSupportSkillLevelValueNum)
		{
			if (beforeQuestSupportSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			beforeQuestSupportSkillLevelValueText.text = beforeQuestSupportSkillLevelValueNum.ToString();
		}

		/// <summary>
		/// The before max level must be at least 1.
		/// </summary>
		void SetBeforeQuestSkillMaxLevelValueText(int beforeQuestSkillMaxLevelValueNum)
		{
			if (beforeQuestSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			beforeQuestSkillMaxLevelValueText.text = beforeQuestSkillMaxLevelValueNum.ToString ();
		}

		/// <summary>
		/// Null or empty clears the after quest name, matching the before name rule.
		/// </summary>
		void SetAfterQuestSkillNameValueText(string afterQuestSkillNameValueString)
		{
			if (string.IsNullOrEmpty (afterQuestSkillNameValueString)) {
				afterQuestSkillNameValueText.text = string.Empty;
				return;
			}
			afterQuestSkillNameValueText.text = afterQuestSkillNameValueString.ToString ();
		}

		/// <summary>
		/// The after quest level must be at least 1. A rejected value leaves the previous card's
		/// level visible.
		/// </summary>
		void SetAfterQuestSkillLevelValueText(int afterQuestSkillLevelValueNum)
		{
			if (afterQuestSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			afterQuestSkillLevelValueText.text = afterQuestSkillLevelValueNum.ToString ();
		}

		/// <summary>
		/// Null or empty clears the quest support after name.
		/// </summary>
		void SetAfterQuestSupportSkillNameValueText(string afterQuestSupportSkillNameValueString)
		{
			if (string.IsNullOrEmpty (afterQuestSupportSkillNameValueString)) {
				afterQuestSupportSkillNameValueText.text = string.Empty;
				return;
			}
			afterQuestSupportSkillNameValueText.text = afterQuestSupportSkillNameValueString.ToString();
		}

		/// <summary>
		/// The quest support after level must be at least 1.
		/// </summary>
		void SetAfterQuestSupportSkillLevelValueText(int afterQuestSupportSkillLevelValueNum)
		{
			if (afterQuestSupportSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			afterQuestSupportSkillLevelValueText.text = afterQuestSupportSkillLevelValueNum.ToString();
		}

		/// <summary>
		/// The after max level must be at least 1. It is written with no separators.
		/// </summary>
		void SetAfterQuestSkillMaxLevelValueText(int afterQuestSkillMaxLevelValueNum)
		{
			if (afterQuestSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			afterQuestSkillMaxLevelValueText.text = afterQuestSkillMaxLevelValueNum.ToString ();
		}

		/// <summary>
		/// Null or empty clears the before gvg name.
		/// </summary>
		void SetBeforeGvgSkillNameValueText(string beforeGvgSkillNameValueString)
		{
			if (string.IsNullOrEmpty (beforeGvgSkillNameValueString)) {
				beforeGvgSkillNameValueText.text = string.Empty;
				return;
			}
			beforeGvgSkillNameValueText.text = beforeGvgSkillNameValueString.ToString ();
		}

		/// <summary>
		/// The before gvg level must be at least 1.
		/// </summary>
		void SetBeforeGvgSkillLevelValueText(int beforeGvgSkillLevelValueNum)
		{
			if (beforeGvgSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			beforeGvgSkillLevelValueText.text = beforeGvgSkillLevelValueNum.ToString ();
		}

		/// <summary>
		/// The before gvg max level must be at least 1.
		/// </summary>
		void SetBeforeGvgSkillMaxLevelValueText(int beforeGvgSkillMaxLevelValueNum)
		{
			if (beforeGvgSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			beforeGvgSkillMaxLevelValueText.text = beforeGvgSkillMaxLevelValueNum.ToString ();
		}

		/// <summary>
		/// Null or empty clears the after gvg name.
		/// </summary>
		void SetAfterGvgSkillNameValueText(string afterGvgSkillNameValueString)
		{
			if (string.IsNullOrEmpty (afterGvgSkillNameValueString)) {
				afterGvgSkillNameValueText.text = string.Empty;
				return;
			}
			afterGvgSkillNameValueText.text = afterGvgSkillNameValueString.ToString ();
		}

		/// <summary>
		/// The after gvg level must be at least 1. Otherwise the old text stays.
		/// </summary>
		void SetAfterGvgSkillLevelValueText(int afterGvgSkillLevelValueNum)
		{
			if (afterGvgSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			afterGvgSkillLevelValueText.text = afterGvgSkillLevelValueNum.ToString ();
		}

		/// <summary>
		/// The after gvg max level must be at least 1.
		/// </summary>
		void SetAfterGvgSkillMaxLevelValueText(int afterGvgSkillMaxLevelValueNum)
		{
			if (afterGvgSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			afterGvgSkillMaxLevelValueText.text = afterGvgSkillMaxLevelValueNum.ToString ();
		}

		/// <summary>
		/// Null or empty clears the before gvg support name.
		/// </summary>
		void SetBeforeGvgSupportSkillNameValueText(string beforeGvgSupportSkillNameValueString)
		{
			if (string.IsNullOrEmpty (beforeGvgSupportSkillNameValueString)) {
				beforeGvgSupportSkillNameValueText.text = string.Empty;
				return;
			}
			beforeGvgSupportSkillNameValueText.text = beforeGvgSupportSkillNameValueString.ToString();
		}

		/// <summary>
		/// The before gvg support level must be at least 1.
		/// </summary>
		void SetBeforeGvgSupportSkillLevelValueText(int beforeGvgSupportSkillLevelValueNum)
		{
			if (beforeGvgSupportSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			beforeGvgSupportSkillLevelValueText.text = beforeGvgSupportSkillLevelValueNum.ToString();
		}

		/// <summary>
		/// The before gvg support max level must be at least 1.
		/// </summary>
		void SetBeforeGvgSupportSkillMaxLevelValueText(int beforeGvgSupportSkillMaxLevelValueNum)
		{
			if (beforeGvgSupportSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			beforeGvgSupportSkillMaxLevelValueText.text = beforeGvgSupportSkillMaxLevelValueNum.ToString ();
		}

		/// <summary>
		/// Null or empty clears the after gvg support name.
		/// </summary>
		void SetAfterGvgSupportSkillNameValueText(string afterGvgSupportSkillNameValueString)
		{
			if (string.IsNullOrEmpty (afterGvgSupportSkillNameValueString)) {
				afterGvgSupportSkillNameValueText.text = string.Empty;
				return;
			}
			afterGvgSupportSkillNameValueText.text = afterGvgSupportSkillNameValueString.ToString();
		}

		/// <summary>
		/// The after gvg support level must be at least 1. Otherwise it is logged and skipped.
		/// </summary>
		void SetAfterGvgSupportSkillLevelValueText(int afterGvgSupportSkillLevelValueNum)
		{
			if (afterGvgSupportSkillLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			afterGvgSupportSkillLevelValueText.text = afterGvgSupportSkillLevelValueNum.ToString();
		}

		/// <summary>
		/// The after gvg support max level must be at least 1. It is written with plain ToString.
		/// </summary>
		void SetAfterGvgSupportSkillMaxLevelValueText(int afterGvgSupportSkillMaxLevelValueNum)
		{
			if (afterGvgSupportSkillMaxLevelValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			afterGvgSupportSkillMaxLevelValueText.text = afterGvgSupportSkillMaxLevelValueNum.ToString ();
		}
	}
}
