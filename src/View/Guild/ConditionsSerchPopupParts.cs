/*
 * Keeps one chosen option in each of four button groups on a search-conditions popup: favorite
 * member, play style, battle join and battle time. No selection value is stored in a field; the
 * choice exists only as which paired GameObjects are active. Every option has an Enable object and
 * a Disable object, and each group setter takes a 1-based option number. For that option it hides
 * the Enable object and shows the Disable object, and it does the opposite for every other option.
 * Start calls all four setters with 1, so the first option of each group begins chosen, while
 * OnResetButton calls them with 0, which matches no option and leaves every group with nothing
 * chosen.
 */
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild
{
    /// <summary>
    /// 条件検索ポップアップパーツクラス
    /// </summary>
    public class ConditionsSerchPopupParts : PopupView
    {
        /// <summary>
        /// ガチバトル(GVG)対戦時間01Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime01EnableButton;

        /// <summary>
        /// ガチバトル(GVG)対戦時間01Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime01DisableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間02Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime02EnableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間02Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime02DisableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間03Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime03EnableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間03Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime03DisableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間04Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime04EnableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間04Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime04DisableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間05Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime05EnableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間05Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime05DisableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間06Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime06EnableButton;
        
        /// <summary>
        /// ガチバトル(GVG)対戦時間06Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgTime06DisableButton;
        
        /// <summary>
        /// ガチバトル(GVG)参加01Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgJoin01EnableButton;
        
        /// <summary>
        /// ガチバトル(GVG)参加01Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgJoin01DisableButton;
        
        /// <summary>
        /// ガチバトル(GVG)参加02Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgJoin02EnableButton;
        
        /// <summary>
        /// ガチバトル(GVG)参加02Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgJoin02DisableButton;
        
        /// <summary>
        /// ガチバトル(GVG)参加03Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgJoin03EnableButton;
        
        /// <summary>
        /// ガチバトル(GVG)参加03Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgJoin03DisableButton;
        
        /// <summary>
        /// プレイスタイル01Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgPlayStyle01EnableButton;

        /// <summary>
        /// プレイスタイル01Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgPlayStyle01DisableButton;
        
        /// <summary>
        /// プレイスタイル02Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgPlayStyle02EnableButton;
        
        /// <summary>
        /// プレイスタイル02Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgPlayStyle02DisableButton;
        
        /// <summary>
        /// プレイスタイル03Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgPlayStyle03EnableButton;
        
        /// <summary>
        /// プレイスタイル03Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgPlayStyle03DisableButton;
        
        /// <summary>
        /// プレイスタイル04Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgPlayStyle04EnableButton;
        
        /// <summary>
        /// プレイスタイル04Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject gvgPlayStyle04DisableButton;
        
        /// <summary>
        /// 好きなAKBメンバー01Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject favoriteAkbMember01EnableButton;
        
        /// <summary>
        /// 好きなAKBメンバー01Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject favoriteAkbMember01DisableButton;
        
        /// <summary>
        /// 好きなAKBメンバー02Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject favoriteAkbMember02EnableButton;
        
        /// <summary>
        /// 好きなAKBメンバー02Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject favoriteAkbMember02DisableButton;
        
        /// <summary>
        /// 好きなAKBメンバー03Enableボタン
        /// </summary>
        [SerializeField]
        private GameObject favoriteAkbMember03EnableButton;
        
        /// <summary>
        /// 好きなAKBメンバー03Disableボタン
        /// </summary>
        [SerializeField]
        private GameObject favoriteAkbMember03DisableButton;

        /// <summary>
        /// ゲーム開始時のイベントです。
        /// </summary>
        private void Start()
        {
            // お気に入りのAKBメンバー設定の初期化をします。
            OnSetFavoriteAkbMemberButton(1);
            
            // プレイスタイル設定の初期化をします。
            OnSetGvgPlayStyleButton(1);
            
            // ガチバトル参加設定の初期化をします。
            OnSetGvgJoinButton(1);
            
            // ガチバトル対戦時間設定の初期化をします。
            OnSetGvgTimeButton(1);
        }

        /// <summary>
        /// 条件リセットボタンを押した時の処理をします。
        /// </summary>
        public void OnResetButton()
        {
            // お気に入りのAKBメンバー設定の初期化をします。
            OnSetFavoriteAkbMemberButton(0);
            
            // プレイスタイル設定の初期化をします。
            OnSetGvgPlayStyleButton(0);
            
            // ガチバトル参加設定の初期化をします。
            OnSetGvgJoinButton(0);
            
            // ガチバトル対戦時間設定の初期化をします。
            OnSetGvgTimeButton(0);
        }
        
        /// <summary>
        /// お気に入りのAKBメンバーのボタンを切り替えます。
        /// </summary>
        public void OnSetFavoriteAkbMemberButton(int favoriteAkbMemberNum)
        {
            // Each pair always gets opposite states, so an option never shows both of its objects
            // at once. With favoriteAkbMemberNum = 2: option 1 shows Enable and hides Disable,
            // option 2 hides Enable and shows Disable, and option 3 shows Enable and hides
            // Disable. Any number outside 1 to 3, such as the 0 sent by OnResetButton or a
            // negative value, matches no option. That leaves all three Enable objects shown, and
            // no error is raised.
            favoriteAkbMember01EnableButton.SetActive(favoriteAkbMemberNum != 1);
            favoriteAkbMember01DisableButton.SetActive(favoriteAkbMemberNum == 1);
            favoriteAkbMember02EnableButton.SetActive(favoriteAkbMemberNum != 2);
            favoriteAkbMember02DisableButton.SetActive(favoriteAkbMemberNum == 2);
            favoriteAkbMember03EnableButton.SetActive(favoriteAkbMemberNum != 3);
            favoriteAkbMember03DisableButton.SetActive(favoriteAkbMemberNum == 3);
        }
        
        /// <summary>
        /// プレイスタイルのボタンを切り替えます。
        /// </summary>
        public void OnSetGvgPlayStyleButton(int gvgPlayStyleNum)
        {
            // Same pattern over four options. A gvgPlayStyleNum of 4 hides only the fourth Enable
            // object and shows only the fourth Disable object, while 0, 5 or any other value
            // outside 1 to 4 shows every Enable object. Calling it twice with the same number
            // changes nothing, because every state is set outright rather than toggled.
            gvgPlayStyle01EnableButton.SetActive(gvgPlayStyleNum != 1);
            gvgPlayStyle01DisableButton.SetActive(gvgPlayStyleNum == 1);
            gvgPlayStyle02EnableButton.SetActive(gvgPlayStyleNum != 2);
            gvgPlayStyle02DisableButton.SetActive(gvgPlayStyleNum == 2);
            gvgPlayStyle03EnableButton.SetActive(gvgPlayStyleNum != 3);
            gvgPlayStyle03DisableButton.SetActive(gvgPlayStyleNum == 3);
            gvgPlayStyle04EnableButton.SetActive(gvgPlayStyleNum != 4);
            gvgPlayStyle04DisableButton.SetActive(gvgPlayStyleNum == 4);
        }
        /// <summary>
        /// ガチバトル参加のボタンを切り替えます。
        /// </summary>
        public void OnSetGvgJoinButton(int gvgJoinNum)
        {
            // Three options here, so the valid numbers are 1 to 3. Passing 3 activates
            // gvgJoin03DisableButton and deactivates gvgJoin03EnableButton, while options 1 and 2
            // go back to their Enable object. The previously chosen option never needs to be
            // known, because every pair is rewritten on each call.
            gvgJoin01EnableButton.SetActive(gvgJoinNum != 1);
            gvgJoin01DisableButton.SetActive(gvgJoinNum == 1);
            gvgJoin02EnableButton.SetActive(gvgJoinNum != 2);
            gvgJoin02DisableButton.SetActive(gvgJoinNum == 2);
            gvgJoin03EnableButton.SetActive(gvgJoinNum != 3);
            gvgJoin03DisableButton.SetActive(gvgJoinNum == 3);
        }
        
        /// <summary>
        /// ガチバトル対戦時間のボタンを切り替えます。
        /// </summary>
        public void OnSetGvgTimeButton(int gvgTimeNum)
        {
            // Six options, numbered 1 to 6. For gvgTimeNum = 5, the fifth pair switches to its
            // Disable object and the other five show Enable. The 0 from OnResetButton, or 7 and
            // above, shows all six Enable objects. The accepted range is set only by these
            // comparisons, so a seventh time option needs a new field pair and two more lines
            // here.
            gvgTime01EnableButton.SetActive(gvgTimeNum != 1);
            gvgTime01DisableButton.SetActive(gvgTimeNum == 1);
            gvgTime02EnableButton.SetActive(gvgTimeNum != 2);
            gvgTime02DisableButton.SetActive(gvgTimeNum == 2);
            gvgTime03EnableButton.SetActive(gvgTimeNum != 3);
            gvgTime03DisableButton.SetActive(gvgTimeNum == 3);
            gvgTime04EnableButton.SetActive(gvgTimeNum != 4);
            gvgTime04DisableButton.SetActive(gvgTimeNum == 4);
            gvgTime05EnableButton.SetActive(gvgTimeNum != 5);
            gvgTime05DisableButton.SetActive(gvgTimeNum == 5);
            gvgTime06EnableButton.SetActive(gvgTimeNum != 6);
            gvgTime06DisableButton.SetActive(gvgTimeNum == 6);
        }

    }
}
