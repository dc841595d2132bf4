/*
 * Holds references for the whole guild box gacha screen and exposes them through properties. These
 * cover the parents for result effects before and after the animation, the result view prefab, the
 * mascot conversation view, the page title view and the popup names toggled by tapping. All are
 * serialized and read-only except the transition view, which is not serialized and gets a value
 * only through its setter.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

using Alice.View.Gacha;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// ギルドボックスガチャ画面全体のビュー
    /// </summary>
    public class GachaGeneralView : MonoBehaviour
    {
        /// <summary>
        /// ギルドボックスガチャ演出ビュー
        /// </summary>
        private GachaTransitionView gachaTransitionView;

        /// <summary>
        /// ガチャ演出前の結果表示演出の親
        /// </summary>
        [SerializeField]
        Transform gachaAnimationBeforeResultParent;

        /// <summary>
        /// ガチャ演出後の結果表示演出の親
        /// </summary>
        [SerializeField]
        Transform gachaAnimationResultParent;

        /// <summary>
        /// ガチャの結果表示画面のProtoタイプになるオブジェクト
        /// </summary>
        [SerializeField]
        GachaResultView gachaResultViewPrefab;

        /// <summary>
        /// ガチャのマスコットキャラ演出
        /// </summary>
        [SerializeField]
        private GachaConversationView gachaConversationView;

        /// <summary>
        /// ガチャページのタイトルテキストの表示
        /// </summary>
        [SerializeField]
        private GachaPageSubjectView gachaPageSubjectView;

        /// <summary>
        /// タップによる開閉処理のポップアップ対象
        /// </summary>
        [SerializeField]
        string[] popupNameList;

        /// <summary>
        /// ギルドボックスガチャ演出ビュー
        /// </summary>
        public GachaTransitionView GachaTransitionView
        {
            // gachaTransitionView is private and not serialized, so it stays null until a caller
            // assigns it through this setter.
            get { return this.gachaTransitionView; }
            set { this.gachaTransitionView = value; }
        }

        /// <summary>
        /// ガチャ演出前の結果表示演出の親
        /// </summary>
        public Transform GachaAnimationBeforeResultParent
        {
            get { return gachaAnimationBeforeResultParent; }
        }

        /// <summary>
        /// ガチャ演出後の結果表示演出の親
        /// </summary>
        public Transform GachaAnimationResultParent
        {
            get { return gachaAnimationResultParent; }
        }

        /// <summary>
        /// ガチャの結果表示画面のProtoタイプになるオブジェクト
        /// </summary>
        public GachaResultView GachaResultViewPrefab
        {
            get { return gachaResultViewPrefab; }
        }

        /// <summary>
        /// ガチャのマスコットキャラ演出
        /// </summary>
        public GachaConversationView GachaConversationView
        {
            get { return gachaConversationView; }
        }

        /// <summary>
        /// ガチャページのタイトルテキストの表示
        /// </summary>
        public GachaPageSubjectView GachaPageSubjectView
        {
            get { return gachaPageSubjectView; }
        }

        /// <summary>
        /// タップによる開閉処理のポップアップ対象
        /// </summary>
        public string[] PopupNameList
        {
            // Returns the serialized array itself, so changes made through it alter this view's
            // list.
            get { return popupNameList; }
        }      
    }
}
