/*
 * Holds Inspector-assigned UI prefabs and sprites for the guild battle screen, covering result
 * text, buff displays, chat scrolling, skill name popups, player icons, value readouts, skill
 * detail popups and siege cut-ins. It has no methods, so every value is a public field that must
 * be set in the scene before it is read.
 */
using UnityEngine;

namespace Alice.Manager.GvgBattle
{
    /// <summary>
	/// バトルリソースマネージャ
	/// スプライトやエフェクトはここから取得する
	/// </summary>
    public class GvgBattleUiResourceManager : MonoBehaviour
    {
        //----------------------------------------------------------------
        // UI系オブジェクト取得する場所
        //----------------------------------------------------------------
        public GameObject continueResultText;
        public GameObject buffAndDebuff;                                            // バフ・デバフ演出
        public GameObject buffAndDebuffMyCharacter;                                 // 自身のキャラクターのバフ・デバフ演出
        public GameObject chatTextScroll;                                           // チャットの流れるテキスト
        public GameObject skillNameViewPopup;
        /// <summary>
        /// These sprite arrays are whatever length the Inspector gives them; nothing here checks an
        /// index against that length.
        /// </summary>
        public Sprite[] skillNameViewFrame;

        /// <summary>
        /// The five icon slots follow the order in the comment below, so the array needs at least
        /// five entries for all five players.
        /// </summary>
        public Sprite[] characterUserIconList;                                      // キャラクターユーザーアイコンリスト
                                                                                    // 0 : 1P, 1 : 2P, 2 : 3P, 3 : 4P, 4 : 5P
        public Sprite[] ultimateSummonFace;                                         // ギルド術の顔
        /// <summary>
        /// The value views come in two parallel sets, normal, weak, resist, heal and critical, one
        /// set for other characters and one for the player's own character.
        /// </summary>
        public GameObject ActionValueViewNormal;                                    // ダメージ数値表示
        public GameObject ActionValueViewWeak;                                      // ひんし数値表示
        public GameObject ActionValueViewResist;                                    // たいせい数値表示
		public GameObject ActionValueViewHeal;	                                    // 回復数値表示

		public GameObject ActionValueViewCritical;	                                // クリティカル数値表示
        public GameObject ActionValueViewMyCharacterNormal;                         // 自身のキャラクターダメージ数値表示
        public GameObject ActionValueViewMyCharacterWeak;                           // 自身のキャラクターひんし数値表示
        public GameObject ActionValueViewMyCharacterResist;                         // 自身のキャラクターたいせい数値表示
		public GameObject ActionValueViewMyCharacterHeal;	                        // 自身のキャラクター回復数値表示

		public GameObject ActionValueViewMyCharacterCritical;	                    // 自身のキャラクタークリティカル数値表示

        public GameObject useCardEffect;                                            // 戦闘画面でカード発動時に出るエフェクト
        public GameObject battleSkillDetailView;                                    // 戦闘画面でスキル発動ボタンを押下した際に表示される詳細Popup
        public GameObject battleUltimateSkillDetailView;                            // 戦闘画面でギルド術発動ボタンを押下した際に表示される詳細Popup
        public GameObject nightmareUserName;                                        // 称号悪夢のプレイヤー名表示

        // 攻城戦関係
        public GameObject touchShipEffect;                                          //船のタッチエフェクトGO
        /// <summary>
        /// A GameObject reference for the cut-in shown when the ship is destroyed, assigned in the
        /// Inspector with the touch effect above.
        /// </summary>
        public GameObject guildShipDestroySuccessCutin;                             //船破壊成功時のカットインGO
    }
}
