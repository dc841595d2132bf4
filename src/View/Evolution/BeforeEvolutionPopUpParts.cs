/*
 * Fills a skill detail popup with text for four skill groups (front, back, auto and quest), each
 * showing a name, level, range, SP cost and description in its own serialized Text. Callers write
 * each value through a matching public setter. Every setter rejects null with a logged error and
 * otherwise assigns the text and raises one shared flag. Start reads that flag once: if any setter
 * succeeded before the component's first active frame, no placeholders are written and untouched
 * labels keep their scene text. HideCommonCardSkillPopUp only deactivates the object, so the last
 * written values remain for the next time it is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Evolution{
	public class BeforeEvolutionPopUpParts : PopupView {
		#region Unity表示端子
	    /// <summary>
	    /// Twenty label references in four blocks of five. Each label is written only by the setter
	    /// with the same group prefix and field, so swapping two references in the inspector swaps
	    /// what those two setters show.
	    /// </summary>
	    [SerializeField]
	    private Text frontSkillNameValueText;
	    [SerializeField]
	    private Text frontSkillLevelValueText;
	    [SerializeField]
	    private Text frontSkillRangeValueText;
	    [SerializeField]
	    private Text frontSkillUseSpValueText;
	    [SerializeField]
	    private Text frontSkillDescriptionText;
	    [SerializeField]
	    private Text backSkillNameValueText;
	    [SerializeField]
	    private Text backSkillLevelValueText;
	    [SerializeField]
	    private Text backSkillRangeValueText;
	    [SerializeField]
	    private Text backSkillUseSpValueText;
	    [SerializeField]
	    private Text backSkillDescriptionText;
	    /// <summary>
	    /// Auto-group labels get the same treatment from Start as every other group: placeholder
	    /// text for name, range and description, and "00" for level and SP cost.
	    /// </summary>
	    [SerializeField]
	    private Text autoSkillNameValueText;
	    [SerializeField]
	    private Text autoSkillLevelValueText;
	    [SerializeField]
	    private Text autoSkillRangeValueText;
	    [SerializeField]
	    private Text autoSkillUseSpValueText;
	    [SerializeField]
	    private Text autoSkillDescriptionText;
	    /// <summary>
	    /// Quest-group labels are filled last by Start, after the front, back and auto groups.
	    /// </summary>
	    [SerializeField]
	    private Text questSkillNameValueText;
	    [SerializeField]
	    private Text questSkillLevelValueText;
	    [SerializeField]
	    private Text questSkillRangeValueText;
	    [SerializeField]
	    private Text questSkillUseSpValueText;
	    [SerializeField]
	    private Text questSkillDescriptionText;
		#endregion
        /// <summary>
        /// Starts false and turns true on the first successful setter call, including the calls
        /// Start itself makes. Nothing resets it. An empty string counts as a successful
        /// assignment, while a null does not.
        /// </summary>
        private bool skillTextsAssigned;
        /// <summary>
        /// Unity calls Start once per component lifetime, on the first frame the object is active.
        /// Placeholders are written only if no setter has been called before Start runs.
        /// Reopening after HideCommonCardSkillPopUp does not run Start again.
        /// </summary>
        private void Start ()
        {
            // One external setter call before Start is enough to skip all twenty placeholders. A
            // caller that fills only some labels early therefore leaves the rest showing whatever
            // the scene authored.
            if (skillTextsAssigned) return;
            // Name, range and description labels get one shared placeholder string, while level
            // and SP cost labels get "00". Each of these calls sets the flag again, which has no
            // further effect because Start does not run a second time.
            SetFrontSkillNameText("無意義字串");
            SetFrontSkillLevelText("00");
            SetFrontSkillRangeValueText("無意義字串");
            SetFrontSkillUseSpValueText("00");
            SetFrontSkillSkillDescriptionText("無意義字串");
            SetBackSkillNameText("無意義字串");
            SetBackSkillLevelText("00");
            SetBackSkillRangeValueText("無意義字串");
            SetBackSkillUseSpValueText("00");
            SetBackSkillSkillDescriptionText("無意義字串");
            SetAutoSkillNameText("無意義字串");
            SetAutoSkillLevelText("00");
            SetAutoSkillRangeValueText("無意義字串");
            SetAutoSkillUseSpValueText("00");
            SetAutoSkillSkillDescriptionText("無意義字串");
            SetQuestSkillNameText("無意義字串");
            SetQuestSkillLevelText("00");
            SetQuestSkillRangeValueText("無意義字串");
            SetQuestSkillUseSpValueText("00");
            SetQuestSkillSkillDescriptionText("無意義字串");
        }
		#region スキル詳細ポップアップを閉じる
        /// <summary>
        /// スキル詳細ポップアップを閉じる。
        /// </summary>
        public void HideCommonCardSkillPopUp()
        {
            //ポップアップを閉じる
            this.gameObject.SetActive(false);
        }
		#endregion
		#region 前衛スキル名テキスト設定
		/// <summary>
		/// 前衛スキル名テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する前衛スキル名テキスト</param>
		public void SetFrontSkillNameText(string frontSkillNameValueString)
		{
			// Null is the only rejected value. An empty string passes, clears the label and still
			// sets the flag. On null, both the label and the flag stay as they were, and the log
			// entry points at this component.
			if (frontSkillNameValueString == null){
				Debug.LogError("前衛スキル名が存在しない", this);
				return;
			}
			///前衛スキル名を前衛スキル名テキストに代入する
			this.frontSkillNameValueText.text = frontSkillNameValueString;
			// The flag is set after the assignment, so a call that returned early on null does not
			// stop Start from writing placeholders.
			skillTextsAssigned = true;
		}
		#endregion
		#region 前衛スキルレベル値テキスト設定
		/// <summary>
		/// 前衛スキルレベル値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する前衛スキルレベル値テキスト</param>
		public void SetFrontSkillLevelText(string frontSkillLevelValueString)
		{
			// Level arrives as preformatted text: a caller passing "5" shows exactly 5, and
			// nothing pads it to the two-digit width of the "00" placeholder.
			if (frontSkillLevelValueString == null){
				Debug.LogError("前衛スキルレベル値が存在しない", this);
				return;
			}
			///前衛スキルレベル値を前衛スキルレベル値テキストに代入する
			this.frontSkillLevelValueText.text = frontSkillLevelValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 前衛スキル効果範囲名テキスト設定
		/// <summary>
		/// 前衛スキル効果範囲名テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する前衛スキル効果範囲名テキスト</param>
		public void SetFrontSkillRangeValueText(string frontSkillRangeValueString)
		{
			// Range is a display string rather than a number and is copied to the label unchanged.
			if (frontSkillRangeValueString == null){
				Debug.LogError("前衛スキル効果範囲名が存在しない", this);
				return;
			}
			///前衛スキル効果範囲名を前衛スキル効果範囲名テキストに代入する
			this.frontSkillRangeValueText.text = frontSkillRangeValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 前衛スキル消費SP値テキスト設定
		/// <summary>
		/// 前衛スキル消費SP値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する前衛スキル消費SP値テキスト</param>
		public void SetFrontSkillUseSpValueText(string frontSkillUseSpValueString)
		{
			// SP cost is also text written as given. The null check is its only validation, so any
			// non-null string, numeric or not, is displayed.
			if (frontSkillUseSpValueString == null){
				Debug.LogError("前衛スキル消費SP値が存在しない", this);
				return;
			}
			///前衛スキル消費SP値を前衛スキル消費SP値テキストに代入する
			this.frontSkillUseSpValueText.text = frontSkillUseSpValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 前衛スキル説明文テキスト設定
		/// <summary>
		/// 前衛スキル説明文テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する前衛スキル説明文テキスト</param>
		public void SetFrontSkillSkillDescriptionText(string frontSkillSkillDescriptionString)
		{
			// The description is assigned whole; any wrapping or overflow is left to the Text
			// component's own layout settings.
			if (frontSkillSkillDescriptionString == null){
				Debug.LogError("前衛スキル説明文が存在しない", this);
				return;
			}
			///前衛スキル説明文を前衛スキル説明文テキストに代入する
			this.frontSkillDescriptionText.text = frontSkillSkillDescriptionString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 後衛スキル名テキスト設定
		/// <summary>
		/// 後衛スキル名テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する後衛スキル名テキスト</param>
		public void SetBackSkillNameText(string backSkillNameValueString)
		{
			// Back-group setters mirror the front ones field for field, each with its own log
			// message and the same flag side effect.
			if (backSkillNameValueString == null){
				Debug.LogError("後衛スキル名が存在しない", this);
				return;
			}
			///後衛スキル名を後衛スキル名テキストに代入する
			this.backSkillNameValueText.text = backSkillNameValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 後衛スキルレベル値テキスト設定
		/// <summary>
		/// 後衛スキルレベル値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する後衛スキルレベル値テキスト</param>
		public void SetBackSkillLevelText(string backSkillLevelValueString)
		{
			// As with the front level, the string is shown verbatim, with no numeric parsing or
			// range check.
			if (backSkillLevelValueString == null){
				Debug.LogError("後衛スキルレベル値が存在しない", this);
				return;
			}
			///後衛スキルレベル値を後衛スキルレベル値テキストに代入する
			this.backSkillLevelValueText.text = backSkillLevelValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 後衛スキル消費SP値テキスト設定
		/// <summary>
		/// 後衛スキル消費SP値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する後衛スキル消費SP値テキスト</param>
		public void SetBackSkillUseSpValueText(string backSkillUseSpValueString)
		{
			// Null leaves the previous back SP cost text in place instead of clearing it.
			if (backSkillUseSpValueString == null){
				Debug.LogError("後衛スキル消費SP値が存在しない", this);
				return;
			}
			///後衛スキル消費SP値を後衛スキル消費SP値テキストに代入する
			this.backSkillUseSpValueText.text = backSkillUseSpValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 後衛スキル効果範囲名テキスト設定
		/// <summary>
		/// 後衛スキル効果範囲名テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する後衛スキル効果範囲名テキスト</param>
		public void SetBackSkillRangeValueText(string backSkillRangeValueString)
		{
			// Null leaves the previous back range text in place instead of clearing it.
			if (backSkillRangeValueString == null){
				Debug.LogError("後衛スキル効果範囲名が存在しない", this);
				return;
			}
			///後衛スキル効果範囲名を後衛スキル効果範囲名テキストに代入する
			this.backSkillRangeValueText.text = backSkillRangeValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 後衛スキル説明文テキスト設定
		/// <summary>
		/// 後衛スキル説明文テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する後衛スキル説明文テキスト</param>
		public void SetBackSkillSkillDescriptionText(string backSkillSkillDescriptionString)
		{
			// Null leaves the previous back description text in place instead of clearing it.
			if (backSkillSkillDescriptionString == null){
				Debug.LogError("後衛スキル説明文が存在しない", this);
				return;
			}
			///後衛スキル説明文を後衛スキル説明文テキストに代入する
			this.backSkillDescriptionText.text = backSkillSkillDescriptionString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 自動スキル名テキスト設定
		/// <summary>
		/// 自動スキル名テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する自動スキル名テキスト</param>
		public void SetAutoSkillNameText(string autoSkillNameValueString)
		{
			// Auto-group setters keep the same check, assign, flag order. Setting the flag before
			// the null check would let a rejected null suppress Start's placeholders.
			if (autoSkillNameValueString == null){
				Debug.LogError("自動スキル名が存在しない", this);
				return;
			}
			///自動スキル名を自動スキル名テキストに代入する
			this.autoSkillNameValueText.text = autoSkillNameValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 自動スキルレベル値テキスト設定
		/// <summary>
		/// 自動スキルレベル値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する自動スキルレベル値テキスト</param>
		public void SetAutoSkillLevelText(string autoSkillLevelValueString)
		{
			// Auto level is plain text like the others; "0" or "-1" pass, because only null is
			// refused.
			if (autoSkillLevelValueString == null){
				Debug.LogError("自動スキルレベル値が存在しない", this);
				return;
			}
			///自動スキルレベル値を自動スキルレベル値テキストに代入する
			this.autoSkillLevelValueText.text = autoSkillLevelValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 自動スキル消費SP値テキスト設定
		/// <summary>
		/// 自動スキル消費SP値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する自動スキル消費SP値テキスト</param>
		public void SetAutoSkillUseSpValueText(string autoSkillUseSpValueString)
		{
			// Null leaves the previous auto SP cost text in place.
			if (autoSkillUseSpValueString == null){
				Debug.LogError("自動スキル消費SP値が存在しない", this);
				return;
			}
			///自動スキル消費SP値を自動スキル消費SP値テキストに代入する
			this.autoSkillUseSpValueText.text = autoSkillUseSpValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 自動スキル効果範囲名テキスト設定
		/// <summary>
		/// 自動スキル効果範囲名テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する自動スキル効果範囲名テキスト</param>
		public void SetAutoSkillRangeValueText(string autoSkillRangeValueString)
		{
			// Null leaves the previous auto range text in place.
			if (autoSkillRangeValueString == null){
				Debug.LogError("自動スキル効果範囲名が存在しない", this);
				return;
			}
			///自動スキル効果範囲名を自動スキル効果範囲名テキストに代入する
			this.autoSkillRangeValueText.text = autoSkillRangeValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region 自動スキル説明文テキスト設定
		/// <summary>
		/// 自動スキル説明文テキストを設定する
		/// </summary>
		/// <param name="cardText">設定する自動スキル説明文テキスト</param>
		public void SetAutoSkillSkillDescriptionText(string autoSkillSkillDescriptionString)
		{
			// Null leaves the previous auto description text in place.
			if (autoSkillSkillDescriptionString == null){
				Debug.LogError("自動スキル説明文が存在しない", this);
				return;
			}
			///自動スキル説明文を自動スキル説明文テキストに代入する
			this.autoSkillDescriptionText.text = autoSkillSkillDescriptionString;
			skillTextsAssigned = true;
		}
		#endregion
		#region クエストスキル名テキスト設定
		/// <summary>
		/// クエストスキル名テキストを設定する
		/// </summary>
		/// <param name="cardText">設定するクエストスキル名テキスト</param>
		public void SetQuestSkillNameText(string questSkillNameValueString)
		{
			// Quest-group setters close the set and follow the same null rule and flag side effect
			// as the other three groups.
			if (questSkillNameValueString == null){
				Debug.LogError("クエストスキル名が存在しない", this);
				return;
			}
			///クエストスキル名をクエストスキル名テキストに代入する
			this.questSkillNameValueText.text = questSkillNameValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region クエストスキルレベル値テキスト設定
		/// <summary>
		/// クエストスキルレベル値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定するクエストスキルレベル値テキスト</param>
		public void SetQuestSkillLevelText(string questSkillLevelValueString)
		{
			// Quest level is shown verbatim; only null is refused.
			if (questSkillLevelValueString == null){
				Debug.LogError("クエストスキルレベル値が存在しない", this);
				return;
			}
			///クエストスキルレベル値をクエストスキルレベル値テキストに代入する
			this.questSkillLevelValueText.text = questSkillLevelValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region クエストスキル消費SP値テキスト設定
		/// <summary>
		/// クエストスキル消費SP値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定するクエストスキル消費SP値テキスト</param>
		public void SetQuestSkillUseSpValueText(string questSkillUseSpValueString)
		{
			// Null leaves the previous quest SP cost text in place.
			if (questSkillUseSpValueString == null){
				Debug.LogError("クエストスキル消費SP値が存在しない", this);
				return;
			}
			///クエストスキル消費SP値をクエストスキル消費SP値テキストに代入する
			this.questSkillUseSpValueText.text = questSkillUseSpValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region クエストスキル効果範囲名テキスト設定
		/// <summary>
		/// クエストスキル効果範囲名テキストを設定する
		/// </summary>
		/// <param name="cardText">設定するクエストスキル効果範囲名テキスト</param>
		public void SetQuestSkillRangeValueText(string questSkillRangeValueString)
		{
			// Null leaves the previous quest range text in place.
			if (questSkillRangeValueString == null){
				Debug.LogError("クエストスキル効果範囲名が存在しない", this);
				return;
			}
			///クエストスキル効果範囲名をクエストスキル効果範囲名テキストに代入する
			this.questSkillRangeValueText.text = questSkillRangeValueString;
			skillTextsAssigned = true;
		}
		#endregion
		#region クエストスキル説明文テキスト設定
		/// <summary>
		/// クエストスキル説明文テキストを設定する
		/// </summary>
		/// <param name="cardText">設定するクエストスキル説明文テキスト</param>
		public void SetQuestSkillSkillDescriptionText(string questSkillSkillDescriptionString)
		{
			// This is the last setter Start calls; by then the flag is already true from Start's
			// first placeholder call.
			if (questSkillSkillDescriptionString == null){
				Debug.LogError("クエストスキル説明文が存在しない", this);
				return;
			}
			///クエストスキル説明文をクエストスキル説明文テキストに代入する
			this.questSkillDescriptionText.text = questSkillSkillDescriptionString;
			skillTextsAssigned = true;
		}
		#endregion
	}
}
