/*
 * Fills the rank-up popup with the user's before and after values for rank and five deck limits.
 * Initialize takes the rank-up result data from the quest result model and passes each
 * before/after pair to its own setter. Every setter follows the same rule: a negative value logs
 * an error and changes nothing, an unchanged value leaves the row as it is, and only a changed
 * value switches the row on and writes both numbers. Rows are never switched off here, so a row
 * stays hidden only if it starts hidden.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Initialize reads QuestRankupResultDataModel without a null check, so the model passed in
    /// must carry rank-up data. QuestResultStatus calls it on its rank-up path.
    /// </summary>
    public class QuestResultRankUpUserStatusParts : MonoBehaviour
    {
        // ステータスリスト
        [SerializeField, Header("ステータスリスト")] GameObject[] questResultRankUpUserStatusList;

        // Rank
        [SerializeField, Header("Rank")] GameObject userRank;
        /// <summary>
        /// Holds the rank from before the quest. The after text is filled alongside it, and only
        /// when the two differ.
        /// </summary>
        [SerializeField] Text rankValueText;
        [SerializeField] Text afterRankValueText;

        // メイン武器枠
        [SerializeField, Header("メイン武器枠")] GameObject mainWeapon;
        [SerializeField] Text mainWeaponValueText;
        [SerializeField] Text afterMainWeaponValueText;

        // 武器コスト上限
        [SerializeField, Header("武器コスト上限")] GameObject weaponCost;
        [SerializeField] Text weaponCostValueText;
        [SerializeField] Text afterWeaponCostValueText;

        // 補助武器枠
        [SerializeField, Header("補助武器枠")] GameObject subWeapon;
        [SerializeField] Text subWeaponValueText;
        [SerializeField] Text afterSubWeaponValueText;

        // 補助防具枠
        [SerializeField, Header("補助防具枠")] GameObject subProtector;
        [SerializeField] Text subProtectorValueText;
        [SerializeField] Text afterSubProtectorValueText;

        // 補助ナイトメア枠
        [SerializeField, Header("補助ナイトメア枠")] GameObject subArt;
        [SerializeField] Text subArtValueText;
        [SerializeField] Text afterSubArtValueText;

        //------------------------------------------------------------------------------------

        /// <summary>
        /// ランクアップ演出で使用するステータスパーツの初期処理
        /// </summary>
        /// <param name="questResultModel">クエスト結果モデル</param>
        public void Initialize(QuestResultModel questResultModel)
        {

            // クエストランクアップ結果データモデル
            QuestRankupResultDataModel questRankupResultDataModel = questResultModel.QuestRankupResultDataModel;

            // ユーザーランク表示
            SetUserRankView(questRankupResultDataModel.BeforeLevel, questRankupResultDataModel.AfterLevel);

            //メイン武器枠表示
            SetMainWeaponView(questRankupResultDataModel.BeforeDeckCardNum, questRankupResultDataModel.AfterDeckCardNum);

            // 武器コスト上限表示
            SetWeaponCostView(questRankupResultDataModel.BeforeDeckCost, questRankupResultDataModel.AfterDeckCost);

            // 補助武器枠表示
            SetSubWeaponView(questRankupResultDataModel.BeforeWeaponSubDeckCardNum, questRankupResultDataModel.AfterWeaponSubDeckCardNum);

            // 補助防具枠表示
            SetSubProtectorView(questRankupResultDataModel.BeforeProtectorSubDeckCardNum, questRankupResultDataModel.AfterProtectorSubDeckCardNum);

            // 補助ナイトメア枠表示
            SetSubArtView(questRankupResultDataModel.BeforeNightmareSubDeckCardNum, questRankupResultDataModel.AfterNightmareSubDeckCardNum);
        }

        /// <summary>
        /// ユーザーランク表示
        /// </summary>
        public void SetUserRankView(int rankValueNum, int afterRankValueNum)
        {

            // A value below zero counts as missing. The error is logged against this component and
            // the row is left untouched, so a before value of -1 with an after value of 5 shows
            // nothing.
            if (rankValueNum < 0 || afterRankValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Equal values mean the rank did not change, so the row is not turned on. For example,
            // 12 before and 12 after leaves the row hidden if it started hidden.
            if (rankValueNum == afterRankValueNum)
            {
                return;
            }

            userRank.SetActive(true);

            // The "#,0" format groups thousands and keeps at least one digit: 1234 becomes "1,234"
            // under a culture that uses commas, and 0 becomes "0".
            rankValueText.text = rankValueNum.ToString("#,0");
            afterRankValueText.text = afterRankValueNum.ToString("#,0");
        }

        /// <summary>
        /// メイン武器枠表示
        /// </summary>      
        public void SetMainWeaponView(int mainWeaponValueNum, int afterMainWeaponValueNum)
        {

            if (mainWeaponValueNum < 0 || afterMainWeaponValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Main weapon slots going from 5 to 6 differ, so the row is switched on and shows 5
            // and 6.
            if (mainWeaponValueNum == afterMainWeaponValueNum)
            {
                return;
            }

            mainWeapon.SetActive(true);

            mainWeaponValueText.text = mainWeaponValueNum.ToString("#,0");
            afterMainWeaponValueText.text = afterMainWeaponValueNum.ToString("#,0");
        }

        /// <summary>
        /// 武器コスト上限表示
        /// </summary>
        public void SetWeaponCostView(int weaponCostValueNum, int afterWeaponCostValueNum)
        {

            if (weaponCostValueNum < 0 || afterWeaponCostValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // The grouped format matters for larger values: a cost of 1500 rising to 1650 shows
            // "1,500" and "1,650".
            if (weaponCostValueNum == afterWeaponCostValueNum)
            {
                return;
            }

            weaponCost.SetActive(true);

            weaponCostValueText.text = weaponCostValueNum.ToString("#,0");
            afterWeaponCostValueText.text = afterWeaponCostValueNum.ToString("#,0");
        }

        /// <summary>
        /// 補助武器枠表示
        /// </summary>      
        public void SetSubWeaponView(int subWeaponValueNum, int afterSubWeaponValueNum)
        {

            if (subWeaponValueNum < 0 || afterSubWeaponValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // A sub weapon count of 0 is valid and is shown as "0"; only values below zero are
            // rejected.
            if (subWeaponValueNum == afterSubWeaponValueNum)
            {
                return;
            }

            subWeapon.SetActive(true);

            subWeaponValueText.text = subWeaponValueNum.ToString("#,0");
            afterSubWeaponValueText.text = afterSubWeaponValueNum.ToString("#,0");
        }

        /// <summary>
        /// 補助防具枠表示
        /// </summary>     
        public void SetSubProtectorView(int subProtectorValueNum, int afterSubProtectorValueNum)
        {

            if (subProtectorValueNum < 0 || afterSubProtectorValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // When only some stats change, only their rows turn on. Unchanged protector slots
            // leave this row in whatever state it already had.
            if (subProtectorValueNum == afterSubProtectorValueNum)
            {
                return;
            }

            subProtector.SetActive(true);

            subProtectorValueText.text = subProtectorValueNum.ToString("#,0");
            afterSubProtectorValueText.text = afterSubProtectorValueNum.ToString("#,0");
        }

        /// <summary>
        /// 補助ナイトメア枠表示
        /// </summary>        
        public void SetSubArtView(int subArtValueNum, int afterSubArtValueNum)
        {

            if (subArtValueNum < 0 || afterSubArtValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // This is the last setter Initialize calls, so once it returns every changed row is
            // visible with both of its values.
            if (subArtValueNum == afterSubArtValueNum)
            {
                return;
            }

            subArt.SetActive(true);

            subArtValueText.text = subArtValueNum.ToString("#,0");
            afterSubArtValueText.text = afterSubArtValueNum.ToString("#,0");
        }
    }
}
