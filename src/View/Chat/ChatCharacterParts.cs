/*
 * Pairs one chat member's character icon, drawn by JobParts, with that member's player ID, read
 * back through UserId.
 */
using Alice.Model.Character;
using Alice.View.Deck;
using UnityEngine;

namespace Alice.View.Chat
{
    /// <summary>
    /// チャットのメンバー一覧で表示するキャラクターアイコンのパーツクラスです。
    /// </summary>
    public class ChatCharacterParts : MonoBehaviour
    {
        /// <summary>
        /// キャラクターアイコンとジョブレベルを表示するパーツです。
        /// </summary>
        [SerializeField]
        private JobParts jobParts;

        /// <summary>
        /// 表示しているプレイヤーのIDを返します。
        /// </summary>
        public int UserId { get; private set; }

        /// <summary>
        /// 一覧用にキャラクターアイコンを初期化します。
        /// </summary>
        /// <param name="characterModel">キャラクターモデル</param>
        /// <param name="userId">プレイヤーID</param>
        public void InitializeForList(CharacterModel characterModel, int userId)
        {
            // UserId is set only here, so a part that was never initialized reports 0.
            UserId = userId;
            // jobParts must be assigned in the inspector; it draws the icon for list use from
            // characterModel.
            jobParts.InitializeForList(characterModel, true);
        }
    }
}
