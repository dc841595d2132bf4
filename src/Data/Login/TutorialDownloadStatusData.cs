/*
 * Stored flag telling whether the tutorial download has finished.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Login
{
    [Serializable]
    public class TutorialDownloadStatusData : RenvaNix.Core.Local.StoredValueBase
    {
        public bool isDownloadFinished;
    }
}
