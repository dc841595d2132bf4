/*
 * Adds no fields or behaviour; both constructors rely entirely on MigrationVerifyResult's parsing.
 */
using GGLVendor;

namespace QuaviNex
{
    public class MigrationCodeVerifyResult : MigrationVerifyResult
    {
        public MigrationCodeVerifyResult ()
            : base ()
        {
        }

        public MigrationCodeVerifyResult (string json)
            : base (json)
        {
        }
    }
}
