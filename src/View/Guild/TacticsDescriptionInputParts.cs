/*
 * Shows a guild's tactics description with a character counter against the configured maximum, and
 * shows the entry button only when the guild model reports authority. Initialize takes the whole
 * description model and passes it on to the two setters.
 */
using Alice.Model.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    //調査隊の説明用配置フィールド
    public class TacticsDescriptionInputParts : MonoBehaviour
    {

        [SerializeField]
        private Text tacticsDescriptionCharacterCountValueText;
        [SerializeField]
        private Text tacticsDescriptionInputFieldText;
        [SerializeField]
        private GameObject entryButton;

        /// <summary>
        /// Hex colors spliced into rich-text color tags around the count.
        /// </summary>
        private string normalTextColor = "#E0D8CB";
        private string cautionTextColor = "#B42F00";


        //GuildTacticsDescriptionModelを渡す
        public void Initialize(GuildTacticsDescriptionModel guildTacticsDescriptionModel)
        {
            SetEntryButton(guildTacticsDescriptionModel.GuildModel.HaveAuthority);
            SetThreadDescriptionCharacterCountValueText(guildTacticsDescriptionModel);
        }

        // 調査隊ボタンの設定
        public void SetEntryButton(bool isActive)
        {
            entryButton.gameObject.SetActive(isActive);
        }

        public void SetThreadDescriptionCharacterCountValueText(GuildTacticsDescriptionModel guildTacticsDescriptionModel)
        {
            tacticsDescriptionInputFieldText.text = guildTacticsDescriptionModel.GuildModel.GuildDataModel.TacticsDescription; //GuildDataModelから調査隊の説明文を持ってくる
            // Length counts UTF-16 code units, and the format groups thousands, so 1234 characters
            // read as "1,234" in cultures that use a comma.
            var characterCountStr = string.Format("{0:#,0}", tacticsDescriptionInputFieldText.text.Length);
            var maxTacticsDescriptionLengthStr = string.Format("{0:#,0}", guildTacticsDescriptionModel.GuildConfigModel.MaxTacticsDescriptionLength);

            // An empty description draws the count in the caution color; for example, a max of
            // 1000 gives "<color=#B42F00>0</color> / 1,000" as Unity rich text.
            if(tacticsDescriptionInputFieldText.text.Length == 0)
            {
                tacticsDescriptionCharacterCountValueText.text = "<color=" + cautionTextColor + ">" + characterCountStr + "</color> / " + maxTacticsDescriptionLengthStr;
            }else{
                tacticsDescriptionCharacterCountValueText.text = "<color=" + normalTextColor + ">" + characterCountStr + "</color> / " + maxTacticsDescriptionLengthStr; // 白字
            }
            
            
        }

    }
}
