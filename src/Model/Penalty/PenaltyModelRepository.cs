/*
 * Holds the last penalty response assigned to its public res field and builds the current user's
 * penalty model from it on request.
 */
using Alice.Data.Penalty;
using Alice.Net.Http.Penalty;
using Aries.Common;

namespace Alice.Model.Penalty
{
    public class PenaltyModelRepository : AriesSingleton<PenaltyModelRepository>
    {
        public PenaltyUserDataRes res;

        /// <summary>
        /// 自身のユーザーによってペナルティー情報を取得します。
        /// </summary>
        /// <returns>The own.</returns>
        public PenaltyModel GetOwn ()
        {
            // A null res here, or a response with no penalty data, yields null.
            if ( res == null ) {
                return null;
            }

            PenaltyUserDataRecord penaltyUserDataRecord = res.penaltyUserData;
            return PenaltyModelFactory.Instance.Instantiate (penaltyUserDataRecord);
        }
    }
}
