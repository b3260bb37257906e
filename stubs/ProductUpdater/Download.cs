// Stand-in for the update-service client library: one release file downloaded over HTTP into a
// temporary file, renamed to its local name when complete. A failed transfer is tried again
// Retries times; progress, completion and failure are raised on the starting thread's context.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;

namespace HID.ProductUpdater
{
    public enum DownloadStatus
    {
        Available,
        Downloading,
        Complete,
        Cancelled,
        Error
    }
}

namespace HID.ProductUpdater.Client
{
    public class DownloadEventArgs : EventArgs
    {
        public string LocalFilePath { get; set; }
    }

    public class Download
    {
        internal static int Retries;
        internal static int RetryDelay;

        private string _uri;
        private string _temporaryFilePath;
        private DateTime _started;
        private long _bytes;
        private int _tries;

        public string LocalFilePath { get; private set; }
        public DownloadStatus Status { get; set; }
        public int PercentComplete { get; set; }
        public bool Finished { get; set; }

        /// <summary>The transfer rate so far, e.g. "120.5 KB/s".</summary>
        public string RateFormatted
        {
            get
            {
                double seconds = Math.Max((DateTime.Now - _started).TotalSeconds, 0.001);
                return string.Format("{0:0.0} KB/s", _bytes / 1024.0 / seconds);
            }
        }

        public event EventHandler<DownloadEventArgs> DownloadUpdated;
        public event EventHandler<DownloadEventArgs> DownloadComplete;
        public event EventHandler<DownloadEventArgs> DownloadFailed;

        public Download(string uri, string localFilePath, string temporaryFilePath)
        {
            _uri = uri;
            LocalFilePath = localFilePath;
            _temporaryFilePath = temporaryFilePath;
            Status = DownloadStatus.Available;
        }

        public void Start()
        {
            Status = DownloadStatus.Downloading;
            Finished = false;
            PercentComplete = 0;
            _bytes = 0;
            _tries = 0;
            _started = DateTime.Now;
            Transfer();
        }

        private void Transfer()
        {
            WebClient client = new WebClient();
            client.DownloadProgressChanged += (sender, e) =>
            {
                _bytes = e.BytesReceived;
                PercentComplete = e.ProgressPercentage;
                Raise(DownloadUpdated);
            };
            client.DownloadFileCompleted += (sender, e) => Completed(client, e);
            client.DownloadFileAsync(new Uri(_uri), _temporaryFilePath);
        }

        private void Completed(WebClient client, AsyncCompletedEventArgs e)
        {
            client.Dispose();
            if (e.Error != null && _tries++ < Retries)
            {
                Thread.Sleep(RetryDelay);
                Transfer();
                return;
            }
            try
            {
                if (e.Error != null)
                    throw e.Error;
                File.Delete(LocalFilePath);
                File.Move(_temporaryFilePath, LocalFilePath);
                PercentComplete = 100;
                Finished = true;
                Status = DownloadStatus.Complete;
                Raise(DownloadComplete);
            }
            catch (Exception)
            {
                Status = DownloadStatus.Error;
                Raise(DownloadFailed);
            }
        }

        private void Raise(EventHandler<DownloadEventArgs> handler)
        {
            if (handler != null)
                handler(this, new DownloadEventArgs() { LocalFilePath = LocalFilePath });
        }
    }
}
