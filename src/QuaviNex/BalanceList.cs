/*
 * Parses one page of a paged balance query into its offset, limit, more-pages flag and an array of
 * FixedTermBalance entries. It derives a total by summing the total of each entry.
 */
using System.Collections;
using GGLVendor;

namespace QuaviNex
{
    public class BalanceList : PluginObjectBase
    {
        const string KEY_TOTAL_BALANCES = "totalBalance";
        const string KEY_HAS_MORE = "has_next";
        const string KEY_OFFSET = "offset";
        const string KEY_LIMIT = "limit";
        const string KEY_BALANCES = "balances";

        private string mTotalBalance;
        private bool mHasMore;
        private string mOffset;
        private string mLimit;
        private FixedTermBalance[] mBalances;

        public BalanceList()
        {
        }

        public BalanceList(string json)
        {
            int balance = 0;
            mJsonData = MiniJSON.JsonDecode(json) as Hashtable;
            mOffset = mJsonData[KEY_OFFSET] as string;
            mLimit = mJsonData[KEY_LIMIT] as string;
            // has_next must be a JSON boolean, because this unboxing cast throws if the key is
            // missing or holds another type.
            mHasMore = (bool)mJsonData[KEY_HAS_MORE];
            ArrayList list = mJsonData[KEY_BALANCES] as ArrayList;
            // Without a balances array the entries stay null and the total becomes 0.
            if (list == null)
            {
                mBalances = null;
            }
            else
            { 
                mBalances = new FixedTermBalance[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    // Each element is re-encoded to text because FixedTermBalance parses from a
                    // JSON string.
                    string fixedTermBalance = MiniJSON.JsonEncode(list[i]);
                    mBalances[i] = new FixedTermBalance(fixedTermBalance);
                    // Running sum of entry totals; e.g. entries of 100 and 50 give a stored total
                    // of "150".
                    balance = balance + mBalances[i].getTotal();
                }
            }
            mTotalBalance = balance.ToString();
        }

        public int getTotalBalance()
        {
            return convertToInt(mTotalBalance);
        }

        public bool hasMore()
        {
            return mHasMore;
        }
        public int getOffset()
        {
            return convertToInt(mOffset);
        }

        public int getLimit()
        {
            return convertToInt(mLimit);
        }

        public FixedTermBalance[] getBalances()
        {
            return mBalances;
        }
    }
}
