/*
 * Listens to Unity's log while the component is enabled and keeps each Exception or Error message
 * with its stack trace as one entry. It holds at most 50 entries and drops the oldest first.
 * Entries returns the live list, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Aries.DebugUtilities
{
    /// <summary>
    /// The exception viewer of debug builds: keeps the exceptions and errors logged while it
    /// lives, newest last.
    /// </summary>
    public class DebugManager : MonoBehaviour
    {
        private const int MaxEntries = 50;

        private readonly List<string> entries = new List<string>();

        public IList<string> Entries
        {
            get { return entries; }
        }

        private void OnEnable()
        {
            Application.logMessageReceived += onLogMessageReceived;
        }

        private void OnDisable()
        {
            // The log event is static, so without this a disabled or destroyed manager would still
            // be called.
            Application.logMessageReceived -= onLogMessageReceived;
        }

        private void onLogMessageReceived(string condition, string stackTrace, LogType type)
        {
            if (type != LogType.Exception && type != LogType.Error)
            {
                return;
            }
            entries.Add(condition + "\n" + stackTrace);
            // Adding the 51st entry removes index 0, so the count goes back to 50.
            if (MaxEntries < entries.Count)
            {
                entries.RemoveAt(0);
            }
        }
    }
}
