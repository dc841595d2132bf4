/*
 * Read-only view over one LoginBonusDataRecord: each property returns the matching record field
 * when it is read, with no conversion or checking.
 */
using Alice.Data.MyPage;

namespace Alice.Model.MyPage
{
    public class LoginBonusDataModel
    {
        #region field
        /// <summary>
        /// Set only by the constructor and never replaced, so the properties always reflect the
        /// record given there.
        /// </summary>
        private LoginBonusDataRecord loginBonusDataRecord;
        #endregion

        #region method
        public LoginBonusDataModel(LoginBonusDataRecord loginBonusDataRecord)
        {
            this.loginBonusDataRecord = loginBonusDataRecord;
        }

        #endregion

        /// <summary>
        /// ログインボーナスマスタID
        /// </summary>
        public int LoginBonusMstId
        {
            get
            {
                return this.loginBonusDataRecord.loginBonusMstId;
            }
        }

        /// <summary>
        /// ログインボーナス報酬マスタID
        /// </summary>
        public int LoginBonusRewardMstId
        {
            get
            {
                return this.loginBonusDataRecord.loginBonusRewardMstId;
            }
        }

        /// <summary>
        /// 何連続ログイン
        /// </summary>
        public int DayCount
        {
            get
            {
                // Returned exactly as stored; nothing here works out or resets the count.
                return this.loginBonusDataRecord.dayCount;
            }
        }

        /// <summary>
        /// 累計日数
        /// </summary>
        public int DayTotalCount
        {
            get
            {
                return this.loginBonusDataRecord.dayTotalCount;
            }
        }

        /// <summary>
        /// 最後のログイン報酬取得日
        /// </summary>
        public int LastRewardDate
        {
            get
            {
                // Kept as the stored int; nothing here turns it into a date or compares it with
                // the current day.
                return this.loginBonusDataRecord.lastRewardDate;
            }
        }
    }
}
