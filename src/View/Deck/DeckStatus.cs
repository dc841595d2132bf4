/*
 * Writes a deck model's four power totals, its overall total and its fire, water and wind card
 * counts into UI texts. The two public entry points make the same eight setter calls in the same
 * order, and SetDeckStatusConfirmViewType simply forwards to SetDeckSetConfirmViewType. The five
 * power setters skip negative values with an error log and add thousands separators. The card
 * counts are written as plain integers with no check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    /// <summary>
    /// デッキの総合力把握情報.
    /// </summary>
    public class DeckStatus : MonoBehaviour
    {
        // デッキ総合力.
        [SerializeField]
        private Text totalPowerValueText;

        // 物理攻撃力.
        [SerializeField]
        private Text attackTotalPowerValueText;

        // 物理防御力.
        [SerializeField]
        private Text defenceTotalPowerValueText;

        // 磁堂攻撃力.
        [SerializeField]
        private Text magicAttackTotalPowerValueText;

        // 磁堂防御力.
        [SerializeField]
        private Text magicDefenceTotalPowerValueText;

        // ファイアカード.
        [SerializeField]
        private Text fireCardNumValueText;

        // ウォーターカード.
        [SerializeField]
        private Text waterCardNumValueText;

        // ウインドカード.
        [SerializeField]
        private Text windCardNumValueText;

        /// <summary>
        /// デッキ詳細画面のViewタイプセット.
        /// </summary>
        /// <param name="deckModel">デッキ情報モデル.</param>
        public void SetDeckDetailViewType(Model.Deck.DeckModel deckModel)
        {
            // deckModel must be non-null. Each setter works on its own, so one negative total
            // leaves only its own text stale while the others still update.
            this.SetTotalValueText(deckModel.TotalPower);
            this.SetAttackTotalPowerValueText(deckModel.AttackTotalPower);
            this.SetDefenceTotalPowerValueText(deckModel.DefenceTotalPower);
            this.SetMagicAttackToalPowerValueText(deckModel.MagicAttackTotalPower);
            this.SetMagicDefencePowerValueText(deckModel.MagicDefenceTotalPower);
            this.SetFireCardValueText(deckModel.FireCardNum);
            this.SetWaterCardValueText(deckModel.WaterCardNum);
            this.SetWindCardValueText(deckModel.WindCardNum);
        }

        /// <summary>
        /// デッキ確認画面のViewタイプセット.
        /// </summary>
        /// <param name="deckModel">デッキ情報モデル.</param>
        public void SetDeckStatusConfirmViewType(Model.Deck.DeckModel deckModel)
        {
            // Forwards without any change, so it produces the same output as
            // SetDeckSetConfirmViewType.
            this.SetDeckSetConfirmViewType(deckModel);
        }

        /// <summary>
        /// デッキ情報を合計して、デッキ確認画面のステータスを更新する.
        /// </summary>
        /// <param name="deckModel">デッキ情報. </param>
        public void SetDeckSetConfirmViewType(Model.Deck.DeckModel deckModel)
        {
            // Same sequence as SetDeckDetailViewType; a change to one list of calls must be copied
            // to the other to keep both screens alike.
            this.SetTotalValueText(deckModel.TotalPower);
            this.SetAttackTotalPowerValueText(deckModel.AttackTotalPower);
            this.SetDefenceTotalPowerValueText(deckModel.DefenceTotalPower);
            this.SetMagicAttackToalPowerValueText(deckModel.MagicAttackTotalPower);
            this.SetMagicDefencePowerValueText(deckModel.MagicDefenceTotalPower);
            this.SetFireCardValueText(deckModel.FireCardNum);
            this.SetWaterCardValueText(deckModel.WaterCardNum);
            this.SetWindCardValueText(deckModel.WindCardNum);
        }

        /// <summary>
        /// 物理攻撃力テキストパラメータ.
        /// </summary>
        /// <param name="attackTotalPower">物理攻撃力合計.</param>
        private void SetAttackTotalPowerValueText(int attackTotalPower)
        {
            // nullチェック.
            if (attackTotalPower < 0)
            {
                // A negative value is treated as missing: an error is logged with this component
                // as context, and the text keeps its previous content.
                Debug.LogError("値が存在しない", this);
                return;
            }

            // "#,0" adds group separators and always shows at least one digit, so 1234567 becomes
            // "1,234,567" and 0 becomes "0". The separator character follows the current culture.
            this.attackTotalPowerValueText.text = attackTotalPower.ToString("#,0");
        }

        /// <summary>
        /// 物理防御力テキストパラメータ.
        /// </summary>
        /// <param name="defenceTotalPower">物理防御力合計.</param>
        private void SetDefenceTotalPowerValueText(int defenceTotalPower)
        {
            // nullチェック.
            if (defenceTotalPower < 0)
            {
                // Same negative rule as the attack setter: logged, and the text is left unchanged.
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Same "#,0" formatting, for example 45000 becomes "45,000".
            this.defenceTotalPowerValueText.text = defenceTotalPower.ToString("#,0");
        }

        /// <summary>
        /// 磁堂攻撃力加算.
        /// </summary>
        /// <param name="magicAttackToalPower">磁堂攻撃力。</param>
        private void SetMagicAttackToalPowerValueText(int magicAttackToalPower)
        {
            // nullチェック.
            if (magicAttackToalPower < 0)
            {
                // Same negative rule: logged, and the text is left unchanged.
                Debug.LogError("値が存在しない", this);
                return;
            }

            this.magicAttackTotalPowerValueText.text = magicAttackToalPower.ToString("#,0");
        }

        /// <summary>
        /// 磁堂防御力テキストパラメータ.
        /// </summary>
        /// <param name="magicDefenceTotalPower">磁堂防御力.</param>
        private void SetMagicDefencePowerValueText(int magicDefenceTotalPower)
        {
            // nullチェック.
            if (magicDefenceTotalPower < 0)
            {
                // Same negative rule: logged, and the text is left unchanged.
                Debug.LogError("値が存在しない", this);
                return;
            }

            this.magicDefenceTotalPowerValueText.text = magicDefenceTotalPower.ToString("#,0");
        }

        /// <summary>
        /// ファイアカードテキストパラメータ.
        /// </summary>
        /// <param name="fireCardNum">ファイアカード数.</param>
        private void SetFireCardValueText(int fireCardNum)
        {
            // Card counts have no negative guard and no grouping, so -1 shows as "-1" and 1200 as
            // "1200".
            this.fireCardNumValueText.text = fireCardNum.ToString();
        }

        /// <summary>
        /// ウォータカードテキストパラメータ.
        /// </summary>
        /// <param name="waterCardNum">ウォーターカード数.</param>
        private void SetWaterCardValueText(int waterCardNum)
        {
            this.waterCardNumValueText.text = waterCardNum.ToString();
        }

        /// <summary>
        /// ウインドカードテキストパラメータ.
        /// </summary>
        /// <param name="windCardNum">ウインドカード数.</param>
        private void SetWindCardValueText(int windCardNum)
        {
            this.windCardNumValueText.text = windCardNum.ToString();
        }

        /// <summary>
        /// 総合力テキストパラメータ.
        /// </summary>
        /// <param name="totalPower">総合力.</param>
        private void SetTotalValueText(int totalPower)
        {
            // nullチェック.
            if (totalPower < 0)
            {
                // Same negative rule as the other power setters.
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Same "#,0" formatting as the other power texts.
            this.totalPowerValueText.text = totalPower.ToString("#,0");
        }
    }
}
