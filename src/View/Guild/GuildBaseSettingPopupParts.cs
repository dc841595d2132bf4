/*
 * Holds the guild base-setting popup. On Start it seeds six hard-coded on/off flags for the
 * battle-time toggles, pushes them into the toggles through SetGuildBaseSetting, and fills both
 * input placeholders. OnGuildBaseSetting is the submit path: it requires non-empty name and
 * comment texts, logs them, then copies each toggle state back into the flag array. The flag array
 * and rearguardGvgTimeTrueCount are shared by both methods, so the flags must be seeded before
 * SetGuildBaseSetting runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド基本設定ポップアップ
    /// </summary>
    /// <remarks>
    /// 設定内容一覧
    /// ・ギルド名
    /// ・ギルドコメント
    /// ・バトル時間設定
    /// </remarks>
    public class GuildBaseSettingPopupParts : PopupView
    {
        /// <summary>プレースホルダーギルド名</summary>
        [SerializeField]
        Text guildNamePlaceholder;

        /// <summary>ギルド名入力用テキスト</summary>
        [SerializeField]
        Text guildNameText;

        /// <summary>
        /// プレースホルダーギルドコメント
        /// </summary>
        [SerializeField]
        Text guildCommentPlaceholder;

        /// <summary>ギルドコメント入力用テキスト</summary>
        [SerializeField]
        Text guildCommentText;

        /// <summary>ギルド戦参加時間設定ボタン</summary>
        [SerializeField]
        Toggle[] rearguardGvgTimeToggleList;

        /// <summary>ギルド戦参加時間の判定変数配列　false：OFF true：ON</summary>
        [SerializeField]
        bool[] isRearguardGvgTimeList;

        /// <summary>ON設定合計数</summary>
        int rearguardGvgTimeTrueCount;

        /// <summary>
        /// Writes indices 0 to 5 directly, so the serialized flag array must hold at least six
        /// entries or this throws before any toggle is set.
        /// </summary>
        void Start()
        {
            //（OFF時false、ON時true）
            this.isRearguardGvgTimeList[0] = false;
            this.isRearguardGvgTimeList[1] = true;
            this.isRearguardGvgTimeList[2] = false;
            this.isRearguardGvgTimeList[3] = false;
            this.isRearguardGvgTimeList[4] = true;
            this.isRearguardGvgTimeList[5] = false;

            // Runs after the flags are seeded; with six toggles and the values above, toggles 1
            // and 4 end on and the count becomes 2.
            SetGuildBaseSetting();

            // プレースホルダーをセット
            SetGuildNamePlaceholder("無意義字串");
            SetGuildCommentPlaceholder("無意義字串");
        }

        /// <summary>
        /// ギルド基本設定
        /// </summary>
        public void SetGuildBaseSetting()
        {
            // Indexes the flag array with the toggle index, so it needs at least as many flags as
            // there are toggles. The count is added to without a reset, so each further call adds
            // the on toggles again.
            for (int i = 0; i < this.rearguardGvgTimeToggleList.Length; i++)
            {
                // 現在登録している情報をセット
                this.rearguardGvgTimeToggleList[i].isOn = isRearguardGvgTimeList[i];
                if (this.rearguardGvgTimeToggleList[i].isOn)
                {
                    rearguardGvgTimeTrueCount++;
                }
            }
        }

        /// <summary>
        /// ギルド基本設定設定
        /// </summary>
        public void OnGuildBaseSetting()
        {
            // 入力文字なしの場合、抜ける
            if (this.guildNameText.text.Length == 0
            || this.guildCommentText.text.Length == 0)
            {
                // An empty name or comment stops here, before any flag or the count changes.
                Debug.Log("空です");
                return;
            }
            Debug.Log("ギルド名:" + this.guildNameText.text);
            Debug.Log("ギルドコメント:" + this.guildCommentText.text);

            // ギルド戦参加時間
            for (int i = 0; i < this.rearguardGvgTimeToggleList.Length; i++)
            {
                // Each on toggle adds one to the count and each off toggle subtracts one, starting
                // from the current value; for example, a count of 2 with six toggles of which two
                // are on ends at 2 + 2 - 4 = 0.
                this.isRearguardGvgTimeList[i] = this.rearguardGvgTimeToggleList[i].isOn;
                if (this.isRearguardGvgTimeList[i])
                {
                    Debug.Log("バトル時間設定:" + this.isRearguardGvgTimeList[i]);
                    rearguardGvgTimeTrueCount++;
                    continue;
                }
                rearguardGvgTimeTrueCount--;
            }
        }

        /// <summary>ギルド名称のプレースホルダーをセットします。</summary>
        /// <param name="guildNamePlaceholderString">ギルド名称プレースホルダー表示テキスト</param>
        public void SetGuildNamePlaceholder(string guildNamePlaceholderString)
        {
            // 値が存在するか判定
            if (guildNamePlaceholderString == null)
            {
                // A null placeholder is logged with this component as context and the text is left
                // unchanged; an empty string passes and clears it.
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.guildNamePlaceholder.text = guildNamePlaceholderString;
        }

        /// <summary>ギルドコメントのプレースホルダーをセットします。</summary>
        /// <param name="guildCommentPlaceholderString">ギルドコメントプレースホルダー表示テキスト</param>
        public void SetGuildCommentPlaceholder(string guildCommentPlaceholderString)
        {
            // 値が存在するか判定
            if (guildCommentPlaceholderString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.guildCommentPlaceholder.text = guildCommentPlaceholderString;
        }
    }
}
