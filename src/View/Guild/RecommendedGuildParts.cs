/*
 * One entry in the recommended guild list, filled from outside through one setter per displayed
 * value. Each text setter writes its string as given into its Text field, except the member count,
 * which joins the current and maximum values with " / ". The image setter loads a Sprite from
 * Resources by name. Every setter first checks its argument for null; a null logs an error against
 * this object and returns without touching the UI, so the earlier value stays on screen.
 * SetGuildJoinButton shows one of the join and join-request buttons and hides the other.
 */
using Alice.Model.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// おすすめギルドの一つ一つのパーツクラス
    /// </summary>
    public class RecommendedGuildParts : MonoBehaviour
    {
        /// <summary>
        /// GuildNameValueText
        /// ギルド名称の値
        /// </summary>
        [SerializeField]
        private Text guildNameValueText;

        /// <summary>
        /// GuildRankTypeValueText
        /// ギルド区分ランク
        /// </summary>
        [SerializeField]
        private Text guildRankTypeValueText;

        /// <summary>
        /// GuildFavoriteAkbMemberImage
        /// 好きなメンバーの写真
        /// </summary>
        [SerializeField]
        private Image guildFavoriteAkbMemberImage;
        
        /// <summary>
        /// GuildLevelValueText
        /// ギルドレベルの値
        /// </summary>
        [SerializeField]
        private Text guildLevelValueText;

        /// <summary>
        /// GuildFavoriteAkbMemberValueText
        /// 好きなメンバーの値
        /// </summary>
        [SerializeField]
        private Text guildFavoriteAkbMemberValueText;
        
        /// <summary>
        /// GuildMasterValueText
        /// ギルドマスターの値
        /// </summary>
        [SerializeField]
        private Text guildMasterValueText;

        /// <summary>
        /// GuildRankingNumValueText
        /// ギルドランキングの値
        /// </summary>
        [SerializeField]
        private Text guildRankingNumValueText;
        
        /// <summary>
        /// GUildMemberCountValueText
        /// 参加中人数 / 最大人数 の値
        /// </summary>
        [SerializeField]
        private Text guildMemberCountValueText;

        /// <summary>
        /// GvgSetTimeValueText
        /// ガチバトル（GVG）対戦時間の値
        /// </summary>
        [SerializeField]
        private Text gvgSetTimeValueText;

        /// <summary>
        /// GvgJoinValueText
        /// ガチバトル（GVG）参加時間の値
        /// </summary>
        [SerializeField]
        private Text gvgJoinValueText;

        /// <summary>
        /// PlayStyleValueText
        /// プレイスタイルの値
        /// </summary>
        [SerializeField]
        private Text playStyleValueText;

        /// <summary>
        /// GuildCommentValueText
        /// ギルドコメントの値
        /// </summary>
        [SerializeField]
        private Text guildCommentValueText;
        
        /// <summary>
        /// ギルド参加ボタンビュー
        /// </summary>
        [SerializeField] 
        private GameObject guildJoinButton;
        
        /// <summary>
        /// ギルド参加申請ボタンビュー
        /// </summary>
        [SerializeField]
        private GameObject guildJoinRequestButton;

        /// <summary>
        /// 詳細ボタン押下
        /// </summary>
        [SerializeField]
        private Button guildDetailButton;

        /// <summary>
        /// ゲーム起動時、最初だけ実行する処理
        /// </summary>
        private void Start()
        {          
        }
        
        /// <summary>
        /// ギルド表示パーツのボタンを設置する処理
        /// </summary>
        public void SetGuildJoinButton(bool isJoin)
        {
            // True shows the join button and hides the join-request button, and false does the
            // reverse, so only one of the two is active after the call.
            this.guildJoinButton.SetActive(isJoin);
            this.guildJoinRequestButton.SetActive(!isJoin);
        }
        
        /// <summary>
        /// ガチバトル（GVG）対戦時間の値を入れるための関数
        /// </summary>
        /// <param name="gvgSetTimeValueString">UI反映用の値</param>
        public void SetGvgSetTimeValueText(string gvgSetTimeValueString)
        {
            // Only null is rejected: an empty string passes and clears the text. The setters below
            // use the same guard with the same effect.
            if (gvgSetTimeValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            this.gvgSetTimeValueText.text = gvgSetTimeValueString;
        }
        
        /// <summary>
        /// ガチバトル（GVG）参加時間の値を入れるための関数
        /// </summary>
        /// <param name="gvgJoinValueString">UI反映用の値</param>
        public void SetGvgJoinValueText(string gvgJoinValueString)
        {
            if (gvgJoinValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            this.gvgJoinValueText.text = gvgJoinValueString;
        }
        
        /// <summary>
        /// プレイスタイルの値を入れるための関数
        /// </summary>
        /// <param name="playStyleValueString">UI反映用の値</param>
        public void SetPlayStyleValueText(string playStyleValueString)
        {
            if (playStyleValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            this.playStyleValueText.text = playStyleValueString;
        }
        
        /// <summary>
        /// ギルドコメントの値を入れるための関数
        /// </summary>
        /// <param name="guildCommentValueString">UI反映用の値</param>
        public void SetGuildCommentValueText(string guildCommentValueString)
        {
            if (guildCommentValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            // The comment is written as given with no length check, so long text depends on the
            // Text component's own overflow settings.
            this.guildCommentValueText.text = guildCommentValueString;
        }

        /// <summary>
        /// ギルドランキングの値を入れるための関数
        /// </summary>
        /// <param name="guildRankingNumValueString">UI反映用の値</param>
        public void SetGuildRankingNumValueText(string guildRankingNumValueString)
        {
            if (guildRankingNumValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            // The ranking arrives as a ready string and no number format is applied here; the
            // caller decides how it reads.
            this.guildRankingNumValueText.text = guildRankingNumValueString;
        }
        
        /// <summary>
        /// ギルドマスターの値を入れるための関数
        /// </summary>
        /// <param name="guildMasterValueString">UI反映用の値</param>
        public void SetGuildMasterValueText(string guildMasterValueString)
        {
            if (guildMasterValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            this.guildMasterValueText.text = guildMasterValueString;
        }

        /// <summary>
        /// 好きなメンバーの値を入れるための関数
        /// </summary>
        /// <param name="guildFavoriteAkbMemberValueString">UI反映用の値</param>
        public void SetGuildFavoriteAkbMemberValueText(string guildFavoriteAkbMemberValueString)
        {
            if (guildFavoriteAkbMemberValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            this.guildFavoriteAkbMemberValueText.text = guildFavoriteAkbMemberValueString;
        }

        /// <summary>
        /// ギルドレベルの値を入れるための関数
        /// </summary>
        /// <param name="guildLevelValueString">UI反映用の値</param>
        public void SetGuildLevelValueText(string guildLevelValueString)
        {
            if (guildLevelValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            // The level is also a preformatted string, so any label or digit formatting has to
            // happen before this call.
            this.guildLevelValueText.text = guildLevelValueString;
        }
        
        /// <summary>
        /// 好きなメンバーの画像を入れるための関数
        /// </summary>
        /// <param name="guildFavoriteAkbMemberImageString">UI反映用の値</param>
        public void SetGuildFavoriteAkbMemberImage(string guildFavoriteAkbMemberImageString)
        {
            // A null name logs its own message and leaves the current sprite; any other string is
            // used as an asset name under the Resources path.
            if (guildFavoriteAkbMemberImageString == null)
            {
                Debug.LogError("画像が存在しない",this);
                return;
            }

            // Resources.Load looks up Image/Alice/Card/<name> inside a Resources folder, without a
            // file extension; for the argument "abc" the path is Image/Alice/Card/abc. If no
            // Sprite exists at that path it returns null, and the Image is left with no sprite.
            this.guildFavoriteAkbMemberImage.sprite =
                Resources.Load<Sprite>("Image/Alice/Card/" + guildFavoriteAkbMemberImageString);
        }

        /// <summary>
        /// ギルド区分ランクの値を入れるための関数
        /// </summary>
        /// <param name="guildRankTypeValueString">UI反映用の値</param>
        public void SetGuildRankTypeValueText(string guildRankTypeValueString)
        {
            if (guildRankTypeValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            this.guildRankTypeValueText.text = guildRankTypeValueString;
        }

        /// <summary>
        /// ギルド名称の値を入れるための関数
        /// </summary>
        /// <param name="guildNameValueString">UI反映用の値</param>
        public void SetGuildNameValueText(string guildNameValueString)
        {
            if (guildNameValueString == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            guildNameValueText.text = guildNameValueString;
        }

        /// <summary>
        /// The counts come in as strings, so the caller does the formatting. Both must be non-null,
        /// or the text keeps its previous value.
        /// </summary>
        public void SetGuildMemberCountValueText(string joinMemberNum, string maxMemberNum)
        {
            if (joinMemberNum == null || maxMemberNum == null)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }
            // Joined with spaces around the slash: "12" and "30" give 12 / 30.
            this.guildMemberCountValueText.text = joinMemberNum + " / " + maxMemberNum;
        }
    }
}
