/*
 * Parses a purchase order response into purchase and product ids, a need-caution flag, and the
 * receipt and signature strings, all exposed through getters.
 */
using System.Collections;
using GGLVendor;

namespace QuaviNex
{
    public class Order : PluginObjectBase
    {
        const string KEY_PURCHSE_ID          = "purchase_id";
        const string KEY_PRODUCT_ID          = "product_id";
        const string KEY_NEED_CAUTION        = "need_caution";
        const string KEY_RECEIPT             = "receipt";
        const string KEY_SIGNATURE           = "signature";

        string mPurchaseId;
        string mProductId;
        bool mNeedCaution;
        string mReceipt;
        string mSignature;

        /// <summary>
        /// Leaves the strings null and the caution flag false.
        /// </summary>
        public Order()
        {
        }

        public Order (string json)
        {
            mJsonData = MiniJSON.JsonDecode (json) as Hashtable;
            mPurchaseId = mJsonData [KEY_PURCHSE_ID] as string;
            mProductId = mJsonData [KEY_PRODUCT_ID] as string;
            // need_caution must be a JSON boolean, because this unboxing cast throws if the key is
            // missing or holds another type; the string fields above simply become null instead.
            mNeedCaution = (bool)mJsonData [KEY_NEED_CAUTION];
            mReceipt = mJsonData[KEY_RECEIPT] as string;
            mSignature = mJsonData[KEY_SIGNATURE] as string;
        }
        
        public string getPurchaseId()
        {
            return mPurchaseId; 
        }
        
        public string getProductId()
        {
            return mProductId;
        }

        public bool getNeedCaution()
        {
            return mNeedCaution;
        }

        public string getReceipt()
        {
            return mReceipt;
        }

        public string getSignature()
        {
            return mSignature;
        }
    }
}
