/*
 * Holds one MstVersionSummaryRecord in a public field; the record is null when the repository
 * finds no row for the requested table id.
 */
using Alice.Data.MstVersionSummary;

namespace Alice.Model.MstVersionSummary
{
    /// <summary>
    /// マスターバージョンサマリーモデルクラス
    /// </summary>
    public class MstVersionSummaryModel
    {
        public MstVersionSummaryRecord mstVersionSummaryRecord;

        public MstVersionSummaryModel(MstVersionSummaryRecord mstVersionSummaryRecord)
        {
            this.mstVersionSummaryRecord = mstVersionSummaryRecord;
        }
    }
}
