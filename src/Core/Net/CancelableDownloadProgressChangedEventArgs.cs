/*
 * Carries download progress as byte counts plus a Cancel flag. The base percentage is bytes
 * downloaded over the total, times 100, truncated: 512 of 2048 bytes reports 25.
 */
using System.ComponentModel;


namespace Intuit.Jalrato.Map.Core.Net
{
	internal class CancelableDownloadProgressChangedEventArgs : ProgressChangedEventArgs
	{
		public CancelableDownloadProgressChangedEventArgs(long bytesDownloaded, long totalBytesToDownload, object userState)
			: base((int)((float)bytesDownloaded / totalBytesToDownload * 100), userState)
		{
			BytesDownloaded = bytesDownloaded;
			TotalBytesToDownload = totalBytesToDownload;
		}
		
		private long mBytesDownloaded;

		public long BytesDownloaded
		{
            get { return mBytesDownloaded; }
			private set { mBytesDownloaded = value; }
		}
		
		private long mTotalBytesToDownload;

		public long TotalBytesToDownload
		{
            get { return mTotalBytesToDownload; }
			private set { mTotalBytesToDownload = value; }
		}
		
		private bool mCancel;

		/// <summary>
		/// This is the only public setter, so an event handler can write a value back for the code
		/// that raised the event to read.
		/// </summary>
		public bool Cancel
		{
            get { return mCancel; }
			set { mCancel = value; }
		}
	}
}
