namespace Alice.Model.Bbs
{
	using System.Linq;
	using System.Collections.Generic;
	using Aries.Common;
	using Data.Bbs;
	using RenvaNix.Core.Local;

	/// <summary>
	/// 掲示板_返信.
	/// </summary>
	public class BbsReplyRepository : AriesSingleton<BbsReplyRepository>
	{
		/// <summary>
		/// レス取得.
		/// </summary>
		/// <returns>The by bbs reply data identifier.</returns>
		/// <param name="replyDataId">Reply data identifier.</param>
		public BbsReplyModel GetByBbsReplyDataId( int replyDataId )
		{
			var record = AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>( replyData => replyData.bbsReplyDataId == replyDataId ).FirstOrDefault();
			if ( record == null )
			{
				return null;
			}
			return AriesSingleton<BbsReplyFactory>.Instance.Create( record );
		}

		/// <summary>
		/// 取得情報を
		/// </summary>
		/// <returns>The newer by number.</returns>
		/// <param name="bbsThreadDataId">Bbs thread data identifier.</param>
		/// <param name="number">Number.</param>
		public IEnumerable<BbsReplyModel> GetNewerByNumber( int bbsThreadDataId, int number )
		{
			// The query is deferred through Select, so each enumeration reads the store again and
			// builds fresh models.
			var relies = AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>(
				record => record.bbsThreadDataId == bbsThreadDataId && record.number > number )
							.Select( record => AriesSingleton<BbsReplyFactory>.Instance.Create( record ) );
			return relies;
		}

		/// <summary>
		/// 取得情報を
		/// </summary>
		/// <returns>The older by number.</returns>
		/// <param name="bbsThreadDataId">Bbs thread data identifier.</param>
		/// <param name="number">Number.</param>
		public IEnumerable<BbsReplyModel> GetOlderByNumber( int bbsThreadDataId, int number )
		{
			// Returns replies with numbers strictly below the given one, excluding that reply
			// itself.
			var relies = AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>(
				record => record.bbsThreadDataId == bbsThreadDataId && record.number < number )
							.Select( record => AriesSingleton<BbsReplyFactory>.Instance.Create( record ) );
			return relies;
		}

		/// <summary>
		/// 番号からレス取得.
		/// </summary>
		/// <returns>The by number.</returns>
		/// <param name="bbsThreadDataId">Bbs thread data identifier.</param>
		/// <param name="number">レス番号.</param>
		public BbsReplyModel GetByNumber( int bbsThreadDataId, int number )
		{
			var relies = AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>(
				record => record.bbsThreadDataId == bbsThreadDataId && record.number == number )
							.Select( record => AriesSingleton<BbsReplyFactory>.Instance.Create( record ) );
			return relies.FirstOrDefault();
		}

		/// <summary>
		/// 最後のレスを取得.
		/// </summary>
		/// <returns>The last.</returns>
		/// <param name="bbsThreadDataId">Bbs thread data identifier.</param>
		public BbsReplyModel GetLast( int bbsThreadDataId )
		{
			var factory = AriesSingleton<BbsReplyFactory>.Instance;
			// Only the highest number counts as last, whatever its creation time; an empty thread
			// gives null.
			var lastRecord = AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>(
				record => record.bbsThreadDataId == bbsThreadDataId )
							.OrderByDescending( record => record.number )
							.FirstOrDefault();
			if ( lastRecord == null )
			{
				return null;
			}
			return factory.Create( lastRecord );
		}

		/// <summary>
		/// toNumberを指定している返信数を取得.
		/// </summary>
		/// <returns>The by to number.</returns>
		/// <param name="bbsThreadDataId">Bbs thread data identifier.</param>
		/// <param name="number">To index.</param>
		public int CountByToNumber( int bbsThreadDataId, int number )
		{
			// The stored count is cast to int, so it is assumed to fit in that range.
			return ( int )AriesSingleton<Rdb>.Instance.GetCountSync<BbsReplyDataRecord>( r => r.bbsThreadDataId == bbsThreadDataId && r.toNumber == number );
		}

		/// <summary>
		/// 特定レスへの返信を検索.
		/// </summary>
		/// <returns>The by to number.</returns>
		/// <param name="bbsThreadDataId">スレッドデータID.</param>
		/// <param name="toNumber">レス番号.</param>
		public IEnumerable<BbsReplyModel> FindByToNumber( int bbsThreadDataId, int toNumber )
		{
			return AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>( record => record.bbsThreadDataId == bbsThreadDataId && record.toNumber == toNumber )
				.Select( record => AriesSingleton<BbsReplyFactory>.Instance.Create( record ) );
		}

		/// <summary>
		/// 特定スレのレスを取得.
		/// </summary>
		/// <returns>The by thread data identifier.</returns>
		/// <param name="bbsThreadDataId">Bbs thread data identifier.</param>
		public IEnumerable<BbsReplyModel> FindByThreadDataId( int bbsThreadDataId )
		{
			return AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>( record => record.bbsThreadDataId == bbsThreadDataId )
				.Select( record => AriesSingleton<BbsReplyFactory>.Instance.Create( record ) );
		}

		/// <summary>
		/// 特定のレスを取得.
		/// </summary>
		/// <returns>The by.</returns>
		/// <param name="bbsThreadDataId">スレッドID.</param>
		/// <param name="number">レス番号.</param>
		public BbsReplyModel FindByNumber( int bbsThreadDataId, int number )
		{
			return AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>( record => record.bbsThreadDataId == bbsThreadDataId && record.number == number )
					.Select( record => AriesSingleton<BbsReplyFactory>.Instance.Create( record ) )
					.FirstOrDefault();
		}

		/// <summary>
		/// indexの範囲で該当するレスを返す(max含まない).
		/// </summary>
		/// <returns>The by.</returns>
		/// <param name="min">Min.</param>
		/// <param name="max">Max.</param>
		public IEnumerable<BbsReplyModel> FindByNumber( int bbsThreadDataId, int min, int max )
		{
			// The range is half-open: min 10 and max 20 cover numbers 10 to 19, ten replies.
			return AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>( record => record.bbsThreadDataId == bbsThreadDataId && record.number >= min && record.number < max )
					.Select( record => AriesSingleton<BbsReplyFactory>.Instance.Create( record ) );
		}

		/// <summary>
		/// インサートする.
		/// </summary>
		/// <param name="model">Model.</param>
		public void Save( BbsReplyModel model )
		{
			// Save only rewrites a record that already exists; a model with no stored record is
			// dropped silently.
			var record = AriesSingleton<Rdb>.Instance.GetDataSync<BbsReplyDataRecord>( r => r.bbsReplyDataId == model.Id ).FirstOrDefault();
			if ( record == null )
			{
				return;
			}
			// GetComment is stored, so a deleted reply's record holds the deletion notice text
			// instead of the posted text.
			record.comment = model.GetComment();
			record.createdTime = model.CreatedTime;
			record.isReported = model.IsReported;
			record.number = model.Number;
			record.toNumber = model.ToNumber;
			record.userId = model.UserId;
			// DeleteFlag, receiveCount and thread id are left as the record already had them.
			AriesSingleton<Rdb>.Instance.LocalInsertData<BbsReplyDataRecord>( record );
		}

		/// <summary>
		/// Determines whether all exist the specified bbsThreadDataId minNumber maxNumber.
		/// </summary>
		/// <returns><c>true</c> if this instance is exist all the specified bbsThreadDataId minNumber maxNumber; otherwise, <c>false</c>.</returns>
		/// <param name="bbsThreadDataId">Bbs thread data identifier.</param>
		/// <param name="minNumber">Minimum number.</param>
		/// <param name="maxNumber">Max number.</param>
		public bool IsExistAll( int bbsThreadDataId, int minNumber, int maxNumber )
		{
			// Counts the same half-open range as FindByNumber.
			var count = AriesSingleton<Rdb>.Instance.GetCountSync<BbsReplyDataRecord>( r => r.bbsThreadDataId == bbsThreadDataId && r.number >= minNumber && r.number < maxNumber );
			// All exist only when the count equals the range width, e.g. min 10 and max 20 need
			// ten records; this assumes numbers are unique per thread.
			return count == ( maxNumber - minNumber );
		}
	}
}
