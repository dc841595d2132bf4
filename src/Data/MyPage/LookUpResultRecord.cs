/*
 * Holds one lookup result's version string as a public field.
 */
using System;

namespace Alice.Data.MyPage
{
    [Serializable]
    public class LookUpResultRecord
    {
        public string version;
    }
}
