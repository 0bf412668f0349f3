/*
 * Runs one HTTP request at a time per instance. DownloadFile and PostData clear the per-request
 * state, fill in the URI and any upload body, and open a target stream. They then run TransferData
 * on a new thread and block on Join. After Join, mCanceled, mError and mResponseHeaders are read,
 * and the downloaded bytes are in mDownloadedContentStream. Cancellation is checked before the
 * error, so a canceled request returns quietly even if an error was also recorded.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Intuit.Jalrato.Map.Core.Net
{
	internal partial class HttpClient : HttpClientBase
	{
		public HttpClient(String userAgent)
		{
			UserAgent = userAgent;
		}


        /// <summary>
        /// Must run first in each request, so a cancel flag, error or headers left by the previous
        /// request are not read as this one's.
        /// </summary>
        private void ResetRequest()
        {
            mUri = null;

            mUploadContentType = null;
            mUploadContent = null;

            mTransferDataThread = null;
            mHttpWebRequest = null;

            mDownloadedContentStream = null;

            mResponseHeaders = null;

            mCanceled = false;
            mError = null;
        }

		private Uri mUri;

		private String mUploadContentType;

		private byte[] mUploadContent;
		
		private Thread mTransferDataThread;

		private HttpWebRequest mHttpWebRequest;

		private Stream mDownloadedContentStream;

        private WebHeaderCollection mResponseHeaders;

		private bool mCanceled;

		private Exception mError;

		public override event EventHandler<CancelableDownloadProgressChangedEventArgs> CancelableDownloadProgressChanged;

		public override void DownloadFile(Uri uri, String fileName, out bool canceled)
		{
			ResetRequest();
			canceled = false;

			mUri = uri;

			// Create any directory for the file as necessary.
			String directoryName = new FileInfo(fileName).DirectoryName;
			if (!Directory.Exists(directoryName))
				Directory.CreateDirectory(directoryName);

            // File.Create truncates an existing file. On cancel, the early return still disposes
            // the stream and leaves whatever was written.
            using (mDownloadedContentStream = File.Create(fileName))
            {
                // Have a dedicated thread do the reading/writing, and just wait here for it to finish.
                mTransferDataThread = new Thread(TransferData);
                mTransferDataThread.Start();
                mTransferDataThread.Join();

                if (mCanceled)
                {
                    canceled = true;
                    return;
                }

                if (mError != null)
                    throw mError;
            }
		}

		public override byte[] PostData(Uri uri, String contentType, byte[] data, out bool canceled, out WebHeaderCollection responseHeaders)
		{
			ResetRequest();
			// Out parameters must be assigned on every return path; responseHeaders stays null on
			// cancel or when no headers were recorded.
			canceled = false;
			responseHeaders = null;

			mUri = uri;

			mUploadContentType = contentType;
			mUploadContent = data;

			using(mDownloadedContentStream = new MemoryStream())
			{
				// Have a dedicated thread do the reading/writing, and just wait here for it to finish.
				mTransferDataThread = new Thread(TransferData);
				mTransferDataThread.Start();
				mTransferDataThread.Join();

				if (mCanceled)
				{
					canceled = true;
					return null;
				}

				if (mError != null)
					throw mError;

				if (mResponseHeaders != null)
					responseHeaders = mResponseHeaders;				

				// ToArray still works on a closed MemoryStream, so the bytes are copied out after
				// Close.
				mDownloadedContentStream.Close();

				return ((MemoryStream)mDownloadedContentStream).ToArray();
			}
		}
	}
}
