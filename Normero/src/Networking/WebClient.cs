/*
 * Downloads a URI to a file on a thread-pool thread and reports progress and completion through
 * two events. BeginDownload clears the shared cancel flag and queues DownloadThread with a
 * DownloadThreadData carrying the URI and target path. CancelDownload sets that flag, and the read
 * loop checks it before each chunk. Success and every caught exception, cancellation included, end
 * by raising DownloadCompleteEvent on the worker thread. Subscription to both events is serialized
 * through eventSyncRoot.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
namespace Normero.Networking
{
    public class WebClient
    {
        /// <summary>
        /// Backing delegates for the public events below, whose add and remove accessors wrap them
        /// so every change to the handler lists takes eventSyncRoot.
        /// </summary>
        private event DownloadCompleteEventDelegate downloadCompleteEvent;
        private event DownloadProgressEventDelegate downloadProgressEvent;

        public event DownloadCompleteEventDelegate DownloadCompleteEvent
        {
            add
            {
                lock (eventSyncRoot)
                {
                    downloadCompleteEvent += value;
                }
            }
            remove
            {
                lock (eventSyncRoot)
                {
                    downloadCompleteEvent -= value;
                }
            }
        }

        public event DownloadProgressEventDelegate DownloadProgressEvent
        {
            add
            {
                lock (eventSyncRoot)
                {
                    downloadProgressEvent += value;
                }
            }
            remove
            {
                lock (eventSyncRoot)
                {
                    downloadProgressEvent -= value;
                }
            }
        }

        /// <summary>
        /// Lock shared by the add and remove accessors of both events; it guards subscription only,
        /// and DownloadThread raises the events without taking it.
        /// </summary>
        private object eventSyncRoot = new object();

        /// <summary>
        /// Returns at once; the download runs on a pool thread, so both events fire on that thread
        /// rather than on the caller's.
        /// </summary>
        public void BeginDownload(Uri uri, string destinationPathname)
        {
            cancel = false;
            ThreadPool.QueueUserWorkItem(DownloadThread, new DownloadThreadData(uri, destinationPathname));
        }

        public class DownloadCompleteEventArgs : EventArgs
        {
            private bool cancelled;
            private Exception exception;
            private string downloadedFilePathname;

            public DownloadCompleteEventArgs(string downloadedFilePathname)
            {
                this.downloadedFilePathname = downloadedFilePathname;
            }

            /// <summary>
            /// Used for every failure, so Cancelled is true whenever Exception is set, including
            /// network and file errors and not only after CancelDownload; DownloadedFilePathname
            /// stays null.
            /// </summary>
            public DownloadCompleteEventArgs(Exception exception)
            {
                this.cancelled = true;
                this.exception = exception;
            }

            public string DownloadedFilePathname
            {
                get
                {
                    return downloadedFilePathname;
                }
            }

            public bool Cancelled
            {
                get
                {
                    return cancelled;
                }
            }

            public Exception Exception
            {
                get
                {
                    return exception;
                }
                set
                {
                    exception = value;
                }
            }
        }

        public class DownloadProgressEventArgs : EventArgs
        {
            int percentage;

            public int Percentage
            {
                get
                {
                    return percentage;
                }

                set
                {
                    percentage = value;
                }
            }

            public DownloadProgressEventArgs(int percentage)
            {
                this.percentage = percentage;
            }
        }

        /// <summary>
        /// Bundles the two arguments into the single state object that QueueUserWorkItem passes to
        /// DownloadThread.
        /// </summary>
        private class DownloadThreadData
        {
            Uri uri;
            string destinationPathname;

            public Uri Uri
            {
                get
                {
                    return uri;
                }

                set
                {
                    uri = value;
                }
            }

            public string DestinationPathname
            {
                get
                {
                    return destinationPathname;
                }

                set
                {
                    destinationPathname = value;
                }
            }

            public DownloadThreadData(Uri uri, string destinationPathname)
            {
                this.uri = uri;
                this.destinationPathname = destinationPathname;
            }
        }


        public delegate void DownloadCompleteEventDelegate(object sender, DownloadCompleteEventArgs e);
        public delegate void DownloadProgressEventDelegate(object sender, DownloadProgressEventArgs e);

        /// <summary>
        /// Reset to false by each BeginDownload, so a CancelDownload affects only the download
        /// already running.
        /// </summary>
        private bool cancel = false;

        /// <summary>
        /// Only sets the flag; the worker notices it at the top of the next loop pass, so a Read
        /// already blocked finishes first, and the download then ends through the failure path with
        /// "Download cancelled".
        /// </summary>
        public void CancelDownload()
        {
            cancel = true;
        }

        private void DownloadThread(object downloadThreadData)
        {
            HttpWebResponse response = null;
            Stream stream = null;
            FileStream fileStream = null;
            try
            {
                Uri uri = ((DownloadThreadData)downloadThreadData).Uri;
                string destinationPathname = ((DownloadThreadData)downloadThreadData).DestinationPathname;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "GET";

                response = (HttpWebResponse)request.GetResponse();
                long responseLength = response.ContentLength;

                // ContentLength is -1 when the server sends no length; the loop needs a total both
                // to know when to stop and to compute percentages, so such responses fail here.
                if (responseLength == -1)
                {
                    throw new ApplicationException("Unable to get file size.");
                }

                stream = response.GetResponseStream();
                if (stream.CanTimeout)
                {
                    // A read waits as long as the request waited for its response, so a pause on
                    // a busy line passes; a stalled server surfaces as an IOException and ends as
                    // a failure.
                    stream.ReadTimeout = request.Timeout;
                }

                byte[] buffer = new byte[4096];
                long downloadedBytes = 0;

                // FileMode.Create truncates any existing file, so a failed or cancelled download
                // leaves a partial file at this path.
                fileStream = new FileStream(destinationPathname, FileMode.Create);

                while (downloadedBytes < responseLength)
                {
                    if (cancel)
                    {
                        throw new ApplicationException("Download cancelled");
                    }

                    // Read may return fewer bytes than the buffer holds; only the returned count
                    // is written and added to the total.
                    int read = stream.Read(buffer, 0, buffer.Length);

                    if (read > 0)
                    {
                        downloadedBytes += read;
                        fileStream.Write(buffer, 0, read);
                        // Multiplies before dividing in long arithmetic so small fractions don't
                        // truncate to zero: 4096 of 10000 bytes gives 409600 / 10000 = 40.
                        downloadProgressEvent(this, new DownloadProgressEventArgs((int)((100 * downloadedBytes) / responseLength)));
                    }
                    else
                    {
                        // A zero-byte read means the stream ended before ContentLength bytes
                        // arrived.
                        throw new ApplicationException("Download incomplete");
                    }
                }
                
                // Closed before the completion event so the file is flushed and released when
                // handlers open it; the finally block closes these again, which a closed stream
                // ignores.
                fileStream.Close();
                stream.Close();

                downloadCompleteEvent(this, new DownloadCompleteEventArgs(destinationPathname));
            }
            catch (Exception ex)
            {
                // Cancellation arrives here as an ApplicationException with the message "Download
                // cancelled", so handlers can tell it apart from other failures only by that
                // message.
                downloadCompleteEvent(this, new DownloadCompleteEventArgs(ex));
            }
            finally
            {
                // Runs after success and failure alike; each reference is checked because a
                // failure can occur before it is assigned.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
        }
    }
}
