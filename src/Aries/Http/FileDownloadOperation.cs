/*
 * Streams an HTTP GET straight into a file as a polled operation. The first update call makes sure
 * the target folder exists and starts a UnityWebRequest, whose nested handler writes each received
 * chunk to a FileStream. Later calls return until the request is done. Then the file is closed,
 * and a transport error or an HTTP status of 400 or above becomes an AriesHttpException; anything
 * else marks success.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Aries.Coroutines;

namespace Aries.Http
{

public class FileDownloadOperation : BasicOperation
{
    private readonly IRemoteUrl srcUrl;
    private readonly string destPath;
    private readonly IDictionary<string, string> headers;

    private bool started;
    /// <summary>
    /// Stays null before the start and when the folder can't be created, and is reset to null after
    /// the result is recorded; update relies on this to stop evaluating.
    /// </summary>
    private UnityWebRequest request;

    public FileDownloadOperation(IRemoteUrl srcUrl, string destPath, IDictionary<string, string> headers)
    {
        this.srcUrl = srcUrl;
        this.destPath = destPath;
        this.headers = headers;
    }

    protected override void update()
    {
        if (!started) {
            started = true;
            // If the folder can't be created, Error already holds the exception and no request is
            // made, so every later call returns at the null check.
            if (setupDestDir()) {
                request = startDownload();
            }
        }
        if (request == null || !request.isDone) {
            return;
        }

        ((fileDownloadHandler)request.downloadHandler).closeFile();
        if (request.isError) {
            Error = new AriesHttpException(AriesHttpException.Reason.Unknown, request.error);
        } else if (request.responseCode >= 400) {
            Error = new AriesHttpException(AriesHttpException.Reason.Unknown, "HTTP " + request.responseCode);
        } else {
            resultStatus = OperationResultStatus.Succeeded;
        }
        request = null;
    }
    
    private bool setupDestDir()
    {
        string destDir = Path.GetDirectoryName(destPath);
        // A bare file name gives an empty directory, meaning the current one, so nothing needs
        // creating.
        if (string.IsNullOrEmpty(destDir) ||
            Directory.Exists(Path.GetDirectoryName(destPath))
        ) {
            return true;
        }

        try {
            Directory.CreateDirectory(destDir);
            return true;
        } catch (Exception e) {
            Error = e;
            return false;
        }
    }
    
    private UnityWebRequest startDownload()
    {
        request = new UnityWebRequest(srcUrl.AbsoluteUrl, "GET");
        if (headers != null && 0 < headers.Count) {
            foreach (var elem in headers) {
                request.SetRequestHeader(elem.Key, elem.Value);
            }
        }
        byte[] downloadBuffer = getDownloadBuffer();
        request.downloadHandler = new fileDownloadHandler(destPath, downloadBuffer);
        request.Send();
        return request;
    }

    protected virtual byte[] getDownloadBuffer()
    {
        // The buffer size comes from the configured downloader buffer size; overriding this method
        // lets a subclass supply its own buffer.
        int bufferSize = Common.DefaultContainer.Resolve<IConnectionConfig>().GetDownloaderBufferSize();
        return new byte[bufferSize];
    }

    private class fileDownloadHandler : DownloadHandlerScript
    {
        private FileStream fs;
        private int offset;
        private int length;
        private readonly int bufLen;
        private static bool warned;
        
        public fileDownloadHandler(string path, byte[] buffer) : base(buffer)
        {
            this.bufLen = buffer.Length;
            this.fs = new FileStream(
                path,
                FileMode.Create,
                FileAccess.Write
            );
        }


        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            if (bufLen <= dataLength && !warned) {
                warned = true;
            }

            // Only the first dataLength bytes are valid, because Unity reuses the preallocated
            // buffer between calls; returning true keeps the transfer going.
            fs.Write(data, 0, dataLength);
            offset += dataLength;

            return true;
        }

        protected override void CompleteContent()
        {
            fs.Flush();
            fs.Close();
        }

        internal void closeFile()
        {
            fs.Close();
        }

        protected override void ReceiveContentLength(int contentLength)
        {
            this.length = contentLength;
        }

        protected override float GetProgress()
        {
            // Without a Content-Length, length stays 0 and progress reads 0 instead of dividing by
            // zero; e.g. 512 of 2048 bytes gives 0.25.
            if (length == 0) {
                return 0f;
            }

            return (float)offset / length;
        }
    }
    
}

}
