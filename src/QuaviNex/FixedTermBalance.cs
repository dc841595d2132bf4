/*
 * Holds one balance entry with separate charged and free amounts, their expiry values, and a total
 * derived from the two amounts.
 */
using System.Collections;
using GGLVendor;

namespace QuaviNex
{
    public class FixedTermBalance : PluginObjectBase
    {
        //Key
        const string KEY_CHARGE                  = "amount_charge";
        const string KEY_FREE                    = "amount_free";
        const string KEY_CHARGE_EXPIRATION       = "expire_charge";
        const string KEY_FREE_EXPIRATION         = "expire_free";

        //Local variables
        private string mCharge;
        private string mFree;
        private string mTotal;
        private string mChargeExpirationDate;
        private string mFreeExpirationDate;

        /// <summary>
        /// The parameterless constructor leaves every field null.
        /// </summary>
        public FixedTermBalance()
        {
        }

        public FixedTermBalance(string json)
        {
            mJsonData = MiniJSON.JsonDecode(json) as Hashtable;
            mCharge = mJsonData[KEY_CHARGE] as string;
            mFree = mJsonData[KEY_FREE] as string;
            // The total is computed once at construction; e.g. amount_charge "300" and amount_free
            // "20" give "320", which getTotal converts back to an int.
            mTotal = (convertToInt(mCharge) + convertToInt(mFree)).ToString();
            // Expiration values are kept as the raw strings from the JSON and are not parsed here.
            mChargeExpirationDate = mJsonData[KEY_CHARGE_EXPIRATION] as string;
            mFreeExpirationDate = mJsonData[KEY_FREE_EXPIRATION] as string;
        }

        public int getCharge ()
        {
            return convertToInt(mCharge);
        }

        public int getFree ()
        {
            return convertToInt(mFree);
        }

        public int getTotal ()
        {
            return convertToInt(mTotal);
        }

        public string getChargeExpirationDate ()
        {
            return mChargeExpirationDate; 
        }

        public string getFreeExpirationDate ()
        {
            return mFreeExpirationDate; 
        }
    }
}
