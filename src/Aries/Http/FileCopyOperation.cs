/*
 * Copies a local file to a destination path as a scheduled operation. The disk work runs on a
 * thread-pool thread, so the scheduler's update loop does not block on it. The first update starts
 * the copy, and later updates do nothing while the worker sets either a succeeded status or Error.
 */
using UnityEngine;
using Aries.Coroutines;
using System;
using System.Threading;
using System.IO;

namespace Aries.Http {
    public class FileCopyOperation : BasicOperation {
        readonly string srcPath;
        readonly string destPath;

        /// <summary>
        /// Stops the copy from being queued more than once, since update is called repeatedly.
        /// </summary>
        bool started = false;

        public FileCopyOperation(string srcPath, string destPath) {
            this.srcPath = srcPath;
            this.destPath = destPath;
        }

        protected override void update() {
            if (!started) {
                started = true;
                asyncCopy();
            }
        }

        void asyncCopy() {
            ThreadPool.QueueUserWorkItem((o) => {
                 var parentDir = Path.GetDirectoryName(destPath);
                 // A destination with no directory part, such as a bare file name, skips directory
                 // creation.
                 if (!string.IsNullOrEmpty(parentDir) && !Directory.Exists(Path.GetDirectoryName(destPath))) {
                     try {
                         Directory.CreateDirectory(parentDir);
                     }
                     catch (Exception ex) {
                         Error = ex;
                         // If the directory cannot be created, the copy is not attempted and the
                         // exception is reported through Error.
                         return;
                     }
                 }

                 try {
                     // File.Copy without the overwrite flag throws when destPath already exists;
                     // that exception ends up in Error.
                     File.Copy(srcPath, destPath);
                     resultStatus = OperationResultStatus.Succeeded;
                 }
                 catch (Exception ex) {
                     Error = ex;
                 }
             });
        }
    }
}
