/*
 * Chooses how to fetch a source into destPath. A local-path URL becomes a FileCopyOperation on the
 * default scheduler, and any other URL becomes a FileDownloadOperation on the connection
 * scheduler. Start enqueues the operation and returns it so the caller can wait on it.
 */
using UnityEngine;
using Aries.Coroutines;
using Aries.Http;
using System.Collections;
using System.Collections.Generic;

namespace Aries.Http {
    public class FileDownloader {
        IUrl srcUrl;
        string destPath;
        IDictionary<string, string> headers;

        public FileDownloader(IUrl srcUrl, string destPath)
            : this(srcUrl, destPath, null)
        {}

        public FileDownloader(IUrl srcUrl, string destPath, IDictionary<string, string> headers) {
            this.srcUrl = srcUrl;
            this.destPath = destPath;
            this.headers = headers;
        }

        public IOperation Start() {
            if (srcUrl.IsLocalPath) {
                // Assumes a URL whose IsLocalPath is true also implements ILocalUrl; otherwise the
                // as cast yields null.
                var op = new FileCopyOperation( (srcUrl as ILocalUrl).LocalPath, destPath );
                OperationScheduler<DefaultOperationScheduler>.Enqueue(op);
                return op;
            }
            else {
                // headers is null when the two-argument constructor was used.
                var op = new FileDownloadOperation( srcUrl as RemoteUrl, destPath, headers );
                OperationScheduler<ConnectionOperationScheduler>.Enqueue(op);
                return op;
            }
        }
    }
}
