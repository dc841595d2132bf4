/*
 * Reads the guild name search field and only logs it: empty text logs an error against this object
 * and stops, and any other text is written to the console.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// 名称検索ポップアップパーツクラス
    /// </summary>
    public class GuildNameSerchPopupParts : PopupView
    {
        /// <summary>
        /// 公会名称検索テキスト
        /// </summary>
        [SerializeField]
        private Text guildNameSerchText;

        /// <summary>
        /// 公会名称テキスト値をセッティングする処理
        /// </summary>
        public void OnSetGuildNameSerchValueText()
        {
            if (guildNameSerchText.text.Length == 0)
            {
                Debug.LogError("空です",this);
                return;                
            }
            
            Debug.Log(guildNameSerchText.text);
        }
    }
}
