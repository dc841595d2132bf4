/*
 * Parses a migration verification response into a migration token, source identifiers and a
 * Balance, all exposed read-only through properties.
 */
using System.Collections;
using GGLVendor;

namespace QuaviNex
{
    public class MigrationVerifyResult : PluginObjectBase
    {
        /// <summary>
        /// Protected, so subclasses share these key names.
        /// </summary>
        protected static string KEY_MIGRATION_TOKEN = "migration_token";
        protected static string KEY_SOURCE_UUID = "src_uuid";
        protected static string KEY_SOURCE_XUID = "src_x_uid";

        protected string mMigrationToken;
        protected string mSourceUUID;
        protected string mSourceXUID;
        protected Balance mBalance;

        /// <summary>
        /// Leaves every field null, including balance.
        /// </summary>
        public MigrationVerifyResult()
        {
        }

        public MigrationVerifyResult (string json)
        {
            mJsonData = MiniJSON.JsonDecode (json) as Hashtable;
            mMigrationToken = mJsonData [KEY_MIGRATION_TOKEN] as string;
            mSourceUUID = mJsonData [KEY_SOURCE_UUID] as string;
            mSourceXUID = mJsonData [KEY_SOURCE_XUID] as string;
            // Balance receives the whole response string, not a nested member, so it parses the
            // same document as the fields above.
            mBalance = new Balance(json);
        }

        public string migrationToken
        {
            get
            {
                return mMigrationToken;
            }
        }

        public string sourceUUID
        {
            get
            {
                return mSourceUUID;
            }
        }

        public string sourceXUID
        {
            get
            {
                return mSourceXUID;
            }
        }
    
    	public Balance balance
    	{
    	    get
    	    {
    	        return mBalance;
    	    }
    	}
    }
}
