/*
 * Drives one guild ranking card: seven public setters each write one value into a serialized Text
 * or Image, and Start runs them once with fixed literals so the card shows content as soon as the
 * object starts. Text setters copy the string as given, and image setters build a path under a
 * Resources folder and load a Sprite from it. Every setter rejects null and empty input with an
 * error log tied to this object and leaves the previous display untouched, so callers may call
 * them in any order and any number of times.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Controller.Common
{
    public class GuildRankingGuildParts : MonoBehaviour
    {
        [SerializeField]
        private Text guildRankValueText;
        [SerializeField]
        private Image guildRankImage;
        [SerializeField]
        private Text guildNameValueText;
        [SerializeField]
        private Image guildMasterFavoriteAkbMemberImage;
        [SerializeField]
        private Text guildPointValueText;
        [SerializeField]
        private Text guildMasterButtonText;
        [SerializeField]
        private Text guildMemberCountValueText;

        /// <summary>
        /// Runs once when the component starts; values from later setter calls replace these
        /// literals.
        /// </summary>
        void Start()
        {
            SetGuildRankValueText("無意義字串");
            SetGuildRankImage("ItemImage001");
            SetGuildNameValueText("無意義字串");
            SetGuildMasterFavoriteAkbMemberImage("BaseCardImage");
            SetGuildPointValueText("無意義字串");
            SetGuildMasterButtonText("無意義字串");
            SetGuildMemberCountValueText("無意義字串");
        }

        //ギルドランクの値表示
        public void SetGuildRankValueText(string guildRankValueString)
        {
            // An empty string counts as missing here, unlike in the footer pager setter, so a
            // blank rank never overwrites the one shown.
            if(guildRankValueString == null || guildRankValueString == "")
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            guildRankValueText.text = guildRankValueString;
        }

        //ギルドランクによる画像変更
        public void SetGuildRankImage(string guildRankImageString)
        {
            if(guildRankImageString == null || guildRankImageString == "")
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // Resources.Load returns null when no Sprite exists at the path, which clears the
            // image; for "ItemImage001" the path is "Image/Alice/Item/ItemImage001".
            guildRankImage.sprite = Resources.Load<Sprite>("Image/Alice/Item/" + guildRankImageString);
        }

        //ギルドのテキスト情報表示
        public void SetGuildNameValueText(string guildNameValueString)
        {
            if(guildNameValueString == null || guildNameValueString == "")
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            guildNameValueText.text = guildNameValueString;
        }

        //ギルドマスターのfavoriteAkbMemberによるベースカード変更
        public void SetGuildMasterFavoriteAkbMemberImage(string guildMasterFavoriteAkbMemberImageString)
        {
            if(guildMasterFavoriteAkbMemberImageString == null || guildMasterFavoriteAkbMemberImageString == "")
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // Loads the same way as the rank image but from the Card folder, so "BaseCardImage"
            // loads "Image/Alice/Card/BaseCardImage".
            guildMasterFavoriteAkbMemberImage.sprite = Resources.Load<Sprite>("Image/Alice/Card/" + guildMasterFavoriteAkbMemberImageString);
        }

        //ギルドのポイント表示
        public void SetGuildPointValueText(string guildPointValueString)
        {
            if(guildPointValueString == null || guildPointValueString == "")
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            guildPointValueText.text = guildPointValueString;
        }

        //ギルドマスターネームのボタン
        public void SetGuildMasterButtonText(string guildMasterButtonString)
        {
            if(guildMasterButtonString == null || guildMasterButtonString == "")
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            guildMasterButtonText.text = guildMasterButtonString;
        }

        //ギルドメンバー人数
        public void SetGuildMemberCountValueText(string guildMemberCountValueString)
        {
            if(guildMemberCountValueString == null || guildMemberCountValueString == "")
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            guildMemberCountValueText.text = guildMemberCountValueString;
        }

    }
}
