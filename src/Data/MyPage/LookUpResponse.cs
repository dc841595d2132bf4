/*
 * Pairs a result count with an array of LookUpResultRecord items.
 */
using System;

namespace Alice.Data.MyPage
{
    [Serializable]
    public class LookUpResponse
    {
        public int resultCount;

        public LookUpResultRecord[] results;
    }
}
