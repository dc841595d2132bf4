/*
 * Holds one process-wide request id string. The Id setter ignores null or empty values, so a set
 * id is never blanked that way, while setIdForce stores anything, including null.
 */
namespace AG.Net
{
    using AG.Protocol;

    public class RequestId
    {
        static bool mSendFlag;

        static string mCurId = string.Empty;
        public static string Id
        {
            get { 
                return mCurId;
            }
            set {
                if (false == string.IsNullOrEmpty(value))
                {
                    mCurId = value;
                }
            }
        }

        public static void setIdForce(string id)
        {
            mCurId = id;
        }
    }
}
