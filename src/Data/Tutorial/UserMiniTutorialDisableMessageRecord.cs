/*
 * Holds one string for each of t01 to t20, matching the first twenty flags of
 * UserMiniTutorialDataRecord by name. Unlike that record it has no userId field, so a row is not
 * tied to a user by anything shown here.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Tutorial
{
    public class UserMiniTutorialDisableMessageRecord : RecordBase
    {
        public string t01 { get; set; }
        public string t02 { get; set; }
        public string t03 { get; set; }
        public string t04 { get; set; } 
        public string t05 { get; set; }
        public string t06 { get; set; }
        public string t07 { get; set; }
        public string t08 { get; set; }
        public string t09 { get; set; }
        public string t10 { get; set; }
        public string t11 { get; set; }
        public string t12 { get; set; }
        public string t13 { get; set; }
        public string t14 { get; set; }
        public string t15 { get; set; }
        public string t16 { get; set; }
        public string t17 { get; set; }
        public string t18 { get; set; }
        public string t19 { get; set; }
        public string t20 { get; set; }
    }
}
