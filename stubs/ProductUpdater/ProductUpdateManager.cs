// Stand-in for the update-service client library, namespace ...Client: asks the update service
// over HTTP which releases it has for the products (ProductUpdateManager) and downloads a release
// into the downloads folder (Download). The service's address is the caller's; its answer is one
// line per product: id, kind, version, name and download address, separated by tabs. Events are
// raised on the caller's synchronization context, as the framework's asynchronous calls do.
using System;
using System.Collections.Generic;
using System.Net;
using HID.ProductUpdater.Client.ProductUpdateService;

namespace HID.ProductUpdater.Client
{
    public class ProductUpdateEventArgs : EventArgs
    {
        /// <summary>The service's releases; null when the service could not be asked.</summary>
        public IEnumerable<ProductUpdate> ProductUpdates { get; set; }
    }

    public class ProductUpdateManager
    {
        public List<Product> Products { get; private set; }

        public event EventHandler<ProductUpdateEventArgs> UpdatesAvailable;

        /// <param name="downloadFolder">where downloads go (GetDownload is given whole paths)</param>
        /// <param name="retries">times a failed download is tried again</param>
        /// <param name="retryDelay">milliseconds before trying again</param>
        public ProductUpdateManager(string downloadFolder, int retries, int retryDelay)
        {
            Products = new List<Product>();
            Download.Retries = retries;
            Download.RetryDelay = retryDelay;
        }

        /// <summary>
        /// Asks the service at serviceUri (HTTP GET .../CheckForUpdatesAvailable?productIds=a,b)
        /// for the latest releases of the products and raises UpdatesAvailable with them.
        /// </summary>
        public void CheckForUpdatesAvailableAsync(ArrayOfInt productIds, string serviceUri)
        {
            WebClient client = new WebClient();
            client.DownloadStringCompleted += (sender, e) =>
            {
                ProductUpdateEventArgs args = new ProductUpdateEventArgs();
                if (e.Error == null)
                    args.ProductUpdates = ParseUpdates(e.Result);
                client.Dispose();
                if (UpdatesAvailable != null)
                    UpdatesAvailable(this, args);
            };
            client.DownloadStringAsync(new Uri(serviceUri + "/CheckForUpdatesAvailable?productIds=" + string.Join(",", productIds)));
        }

        /// <summary>A line the service could not fill in comes back as an update with Error set.</summary>
        public static List<ProductUpdate> ParseUpdates(string strReply)
        {
            List<ProductUpdate> updates = new List<ProductUpdate>();
            foreach (string line in strReply.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.TrimEnd('\r').Split('\t');
                ProductUpdate update = new ProductUpdate();
                Version version = null;
                ProductType type = ProductType.Driver;
                int id = 0;
                update.Error = fields.Length < 5 || !int.TryParse(fields[0], out id) ||
                               !Enum.TryParse(fields[1], out type) || !Version.TryParse(fields[2], out version);
                update.ProductID = id;
                update.ProductType = type;
                update.NewVersion = version;
                if (!update.Error)
                {
                    update.Name = fields[3];
                    update.DownloadURI = fields[4];
                }
                updates.Add(update);
            }
            return updates;
        }

        public static Download GetDownload(ProductUpdate update, string localFilePath, string temporaryFilePath)
        {
            return new Download(update.DownloadURI, localFilePath, temporaryFilePath);
        }
    }
}
