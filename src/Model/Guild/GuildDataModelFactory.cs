/*
 * Builds GuildDataModel instances through a shared singleton factory. When the record passed in is
 * null, a newly constructed GuildDataRecord is used instead, so the model it returns always wraps
 * a non-null record and its property reads do not hit a null record.
 */
#pragma warning disable 1591

using Alice.Data.Guild;
using Alice.Net.Http.Guild;
using Aries.Common;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドデータモデルのファクトリクラス
    /// </summary>
    public class GuildDataModelFactory : AriesSingleton<GuildDataModelFactory>
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildDataModelFactory()
        {
        }

        /// <summary>
        /// GuildDataModel を作成します
        /// </summary>
        /// <param name="guildDataRecord"></param>
        public GuildDataModel Create(GuildDataRecord guildDataRecord)
        {
            // データがnullの場合は初期値で生成する
            guildDataRecord = guildDataRecord == null ? new GuildDataRecord() : guildDataRecord;

            // The record's tacticsDescription is copied into the model at construction; the other
            // properties read from the record.
            return new GuildDataModel(guildDataRecord);
        }
    }
}
