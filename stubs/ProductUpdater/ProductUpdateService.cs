// Stand-in for the update-service client library, namespace ...Client.ProductUpdateService: the
// types of the update service's interface that UpdateManager (007) uses. The service answers
// for each product id asked for with its latest version, kind, name and download address.
using System;
using System.Collections.Generic;

namespace HID.ProductUpdater.Client.ProductUpdateService
{
    /// <summary>A product the client knows, with the version installed here.</summary>
    public class Product
    {
        public int ProductID { get; set; }
        public string Version { get; set; }
    }

    /// <summary>The product ids of one request.</summary>
    public class ArrayOfInt : List<int>
    {
    }

    public enum ProductType
    {
        Driver,
        Firmware
    }

    /// <summary>The latest release of a product, as the service reports it.</summary>
    public class ProductUpdate
    {
        public int ProductID { get; set; }
        public ProductType ProductType { get; set; }
        public string Name { get; set; }
        public Version NewVersion { get; set; }
        public string DownloadURI { get; set; }
        public bool ChangeLogEntriesExist { get; set; }
        public bool Error { get; set; }

        /// <summary>The client's download of this release (GetDownload).</summary>
        public Download Download { get; set; }
    }
}
