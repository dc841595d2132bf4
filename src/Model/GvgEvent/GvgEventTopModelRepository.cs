/*
 * Reads and sets a locally stored flag recording whether the ultimate-battle result button has
 * been clicked. The flag is kept in a GvgEventValue and accessed through the Kvs singleton.
 */
using Alice.Data.GvgOutBattle;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.GvgEvent
{
    /// <summary>
    /// ギルドイベントトップのモデルを提供するリポジトリ
    /// </summary>
    public class GvgEventTopModelRepository : AriesSingleton<GvgEventTopModelRepository>
    {
        /// <summary>
        /// 奥義争奪戦の結果ボタンをクリックしたか
        /// </summary>
        public bool GetUltimateBattleResultButtonClicked()
        {
            var record = AriesSingleton<Kvs>.Instance.GetDataSync<GvgEventValue>();
            // If no value has been stored yet, the button has never been clicked, so the method
            // returns false.
            if (record == null)
            {
                return false;
            }
            return record.haveClickedResultButton;
        }

        /// <summary>
        /// 奥義争奪戦の結果ボタンをクリック済みにする
        /// </summary>
        public void SetUltimateBattleResultButtonClicked()
        {
            var record = AriesSingleton<Kvs>.Instance.GetDataSync<GvgEventValue>();
            if (record == null)
            {
                // On first use a fresh value is created so the flag can be saved. The flag is only
                // ever set to true here and is never cleared.
                record = new GvgEventValue();
            }
            record.haveClickedResultButton = true;
            // The record is written back with SetData, including when it was newly created above.
            AriesSingleton<Kvs>.Instance.SetData(record);
        }
    }
}
