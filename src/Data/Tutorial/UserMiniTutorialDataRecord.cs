/*
 * Keeps one boolean per mini tutorial for a user, t01 to t22, each as its own property.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Tutorial
{
    public class UserMiniTutorialDataRecord : RecordBase
    {
        public int userId { get; set; }
        /// <summary>
        /// Adding a tutorial means adding a property here; the message record stops at t20, so t21
        /// and t22 have no matching message field.
        /// </summary>
        public bool t01 { get; set; }
        public bool t02 { get; set; }
        public bool t03 { get; set; }
        public bool t04 { get; set; } 
        public bool t05 { get; set; }
        public bool t06 { get; set; }
        public bool t07 { get; set; }
        public bool t08 { get; set; }
        public bool t09 { get; set; }
        public bool t10 { get; set; }
        public bool t11 { get; set; }
        public bool t12 { get; set; }
        public bool t13 { get; set; }
        public bool t14 { get; set; }
        public bool t15 { get; set; }
        public bool t16 { get; set; }
        public bool t17 { get; set; }
        public bool t18 { get; set; }
        public bool t19 { get; set; }
        public bool t20 { get; set; }
        public bool t21 { get; set; }
        public bool t22 { get; set; }
    }
}
