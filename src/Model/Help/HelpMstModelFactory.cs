/*
 * Creates a new HelpMstModel for each record passed in, with no caching, and passes the record
 * through unchanged even when it is null.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Help
{
    /// <summary>
    /// ヘルプマスタモデルのファクトリー
    /// </summary>
    public class HelpMstModelFactory : AriesSingleton<HelpMstModelFactory>
    {
        #region public Method
        /// <summary>
        /// ヘルプマスタモデルの作成
        /// </summary>
        public HelpMstModel Create(HelpMstRecord helpMstRecord)
        {
            return new HelpMstModel(helpMstRecord);
        }

        #endregion
    }
}
