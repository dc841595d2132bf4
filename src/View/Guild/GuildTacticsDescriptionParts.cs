/*
 * Fills the guild tactics description panel and switches it between its edit and decide buttons.
 * Each setter writes one Text field: author and last-update values get a label prefix, and the
 * count and maximum are joined with a slash. A null argument logs an error against this component
 * and leaves the text unchanged. OnSetGuildTacticsDescriptionButton inverts the serialized isEdit
 * flag on every call, and OnSetGuildTacticsDescription only logs the entered text.
 */
using Alice.Model.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド戦術説明のパーツクラス
    /// </summary>
    public class GuildTacticsDescriptionParts : MonoBehaviour
    {
        /// <summary>
        /// ギルド戦術説明の登録者テキスト
        /// </summary>
        [SerializeField]
        private Text guildTacticsDescriptionWriteUserValueText;

        /// <summary>
        /// ギルド戦術説明の最終更新日テキスト
        /// </summary>
        [SerializeField]
        private Text guildTacticsDescriptionLastUpdateDayValueText;

        /// <summary>
        /// ギルド戦術説明入力用テキスト
        /// </summary>
        [SerializeField]
        private Text guildTacticsDescriptionPlaceholder;

        /// <summary>
        /// ギルド戦術説明入力後のテキスト
        /// </summary>
        [SerializeField]
        private Text guildTacticsDescriptionText;

        /// <summary>
        /// ギルド戦術説明カウントテキスト
        /// </summary>
        [SerializeField]
        private Text guildTacticsDescriptionCountValueText;
        
        /// <summary>
        /// ギルド戦術説明の編集ボタン
        /// </summary>
        [SerializeField]
        private GameObject guildTacticsDescriptionEditButton;

        /// <summary>
        /// ギルド戦術説明の決定ボタン
        /// </summary>
        [SerializeField]
        private GameObject guildTacticsDescriptionSettingButton;
        
        /// <summary>
        /// 編集の有無のフラグ
        /// </summary>
        [SerializeField]
        private bool isEdit;

        /// <summary>
        /// ギルド戦術説明の決定ボタンを設置する処理
        /// </summary>
        public void OnSetGuildTacticsDescription()
        {
            // Only logs the current description text; nothing is stored or sent from here.
            Debug.Log(this.guildTacticsDescriptionText.text);
        }

        /// <summary>
        /// ギルド戦術説明の編集ボタンを設置するための関数
        /// </summary>
        public void OnSetGuildTacticsDescriptionButton()
        {
            // The buttons are set from isEdit as it was before this call, and only then is the
            // flag inverted, so successive calls alternate. Starting from isEdit = false, the
            // first call hides the edit button, shows the setting button and sets isEdit to true.
            // The second call shows edit, hides setting and sets the flag back to false. The
            // starting value comes from the inspector.
            this.guildTacticsDescriptionEditButton.SetActive(isEdit);
            this.guildTacticsDescriptionSettingButton.SetActive(!isEdit);

            isEdit = !isEdit;
        }

        /// <summary>
        /// ギルド戦術説明の登録者の値を入れるための関数
        /// </summary>
        /// <param name="guildTacticsDescriptionWriteUserValueString">UI反映用の値</param>
        public void SetGuildTacticsDescriptionWriteUserValueText(string guildTacticsDescriptionWriteUserValueString)
        {
            // Only null is rejected. An empty string passes and leaves just the label prefix in
            // the text.
            if (guildTacticsDescriptionWriteUserValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            
            this.guildTacticsDescriptionWriteUserValueText.text =
                 "註明者:" + guildTacticsDescriptionWriteUserValueString;
        }

        /// <summary>
        /// ギルド戦術説明の最終更新日の値を入れるための関数
        /// </summary>
        /// <param name="guildTacticsDescriptionLastUpdateDayValueString">UI反映用の値</param>
        public void SetGuildTacticsDescriptionLastUpdateDayValueText(string guildTacticsDescriptionLastUpdateDayValueString)
        {
            if (guildTacticsDescriptionLastUpdateDayValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            
            this.guildTacticsDescriptionLastUpdateDayValueText.text =
                "最終更新日:" + guildTacticsDescriptionLastUpdateDayValueString;
        }
        
        /// <summary>
        /// ギルド戦術説明のPlaceholderテキストをセットする関数
        /// </summary>
        /// <param name="guildTacticsDescriptionPlaceholderString">UI反映用の値</param>
        public void SetGuildTacticsDescriptionPlaceholder(string guildTacticsDescriptionPlaceholderString)
        {
            if (guildTacticsDescriptionPlaceholderString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            
            // The placeholder is replaced as given, with no label prefix, unlike the author and
            // date fields.
            this.guildTacticsDescriptionPlaceholder.text = guildTacticsDescriptionPlaceholderString;
        }
        
        /// <summary>
        /// ギルド戦術説明のテキストをセットする関数
        /// </summary>
        /// <param name="guildTacticsDescriptionString">UI反映用の値</param>
        public void SetGuildTacticsDescriptionText(string guildTacticsDescriptionString)
        {
            if (guildTacticsDescriptionString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            
            this.guildTacticsDescriptionText.text = guildTacticsDescriptionString;
        }
        
        /// <summary>
        /// ギルド戦術説明のコメント数の設置する処理
        /// </summary>
        /// <param name="guildTacticsDescriptionCountValueString">１コメだとして//10のやつをいれる</param>
        /// <param name="guildTacticsDescriptionCountMaxValueString">１コメだとして10//のやつをいれる</param>
        public void SetGuildTacticsDescriptionCountValueText(
            string guildTacticsDescriptionCountValueString, 
            string guildTacticsDescriptionCountMaxValueString)
        {
            // Both parts must be non-null, otherwise nothing is written.
            if (guildTacticsDescriptionCountValueString == null || guildTacticsDescriptionCountMaxValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            
            // The values are joined exactly as given, with no number check: "3" and "10" display
            // as 3/10.
            this.guildTacticsDescriptionCountValueText.text = 
                guildTacticsDescriptionCountValueString + "/" + guildTacticsDescriptionCountMaxValueString;
        }
    }
}
