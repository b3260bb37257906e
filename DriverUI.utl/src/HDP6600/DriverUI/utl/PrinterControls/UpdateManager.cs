/*
 * Manages driver and firmware updates for printers whose installed driver matches the current
 * model. InitializeView fills the printer list and creates the update client once. The check link
 * tests connectivity and asks the update service for newer releases, and the UpdatesAvailable
 * handler keeps only products newer than the cached versions and binds them to the downloads grid.
 * Apply Firmware either flashes a chosen .frm file straight away, or goes through the same check
 * with _updatingFirmware set, so that the result handler starts the firmware download. On
 * completion it flashes every checked printer, and a timer polls the UpdateFirmware rows until
 * none reports Updating, then re-enables the button.
 */
namespace HDP6600.DriverUI.utl.PrinterControls
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Printing;
  using System.IO;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Windows.Forms;
  using DevExpress.Data;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraGrid.Views.Grid;
  using Ionic.Zip;
  using global::DriverUI.dvm;
  using global::DriverUI.utl;
  using global::DriverUI.utl.PrinterControls;

  using HID.ProductUpdater;
  using HID.ProductUpdater.Client;
  using HID.ProductUpdater.Client.ProductUpdateService;
  using global::DriverUI.utl.Properties;
  using System.Threading.Tasks;
  using DevExpress.XtraEditors.Controls;

  /// <summary>
  /// A user control hosted in _mainForm. It keeps the update client in _productUpdater and the
  /// firmware grid's UpdateFirmware list as the shared state that its event handlers read and
  /// change.
  /// </summary>
  public class UpdateManager : DevExpress.XtraEditors.XtraUserControl, IPrinterControl
  {
    #region Members

    /// <summary>
    /// explorer app
    /// </summary>
    private readonly string EXPLORER_APP = @"C:\Windows\explorer.exe";

    /// <summary>
    /// firmware file being downloaded
    /// </summary>
    private string _firmwareFile = "";

    /// <summary>
    /// printer properties
    /// </summary>
    private PrinterProperties _printerProps;

    /// <summary>
    /// Main form which this user control is attached to
    /// </summary>
    private Form _mainForm;

    /// <summary>
    /// ProductUpdateManager
    /// </summary>
    private object _productUpdater;

    /// <summary>
    /// URI to the update server, from the setting UPDATE_SERVICE_URI (environment)
    /// </summary>
    private readonly string _updateServerURI = Environment.GetEnvironmentVariable("UPDATE_SERVICE_URI");

    /// <summary>
    /// file extension for partially downloaded files
    /// </summary>
    private readonly string _temporaryFileExt = ".download";

    /// <summary>
    /// product identifier for the driver
    /// </summary>
    private readonly int _driverID = 96235;
    
    /// <summary>
    /// product identifier for the firmware
    /// </summary>
    private readonly int _firmwareID = 84624;

    /// <summary>
    /// default download folder
    /// </summary>
    private string _downloadFolder = @"c:\temp";

    /// <summary>
    /// printer driver version cache
    /// </summary>
    private System.Version _driverVersion = new System.Version();

    /// <summary>
    /// printer firmware version cache
    /// </summary>
    private System.Version _firmwareVersion = new System.Version();

    /// <summary>
    /// timer used to monitor firmware update status
    /// </summary>
    private Timer _firmwareUpdateMonitor = new Timer();

    /// <summary>
    /// updating firmware flag
    /// </summary>
    private bool _updatingFirmware = false;

    /// <summary>
    /// Guid for the Downloads folder
    /// </summary>
    private readonly Guid _guidDownloadFolder = new Guid("374DE290-123F-4565-9164-39C4925E467B");

    /// <summary>
    /// Known Folder Path definition
    /// </summary>
    /// <param name="rfid">identifier</param>
    /// <param name="dwFlags">flags</param>
    /// <param name="hToken">token</param>
    /// <param name="pszPath">path</param>
    /// <returns>error code</returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out string pszPath);

    /// <summary>
    /// https://docs.microsoft.com/en-us/windows/desktop/api/wininet/nf-wininet-internetgetconnectedstate
    /// </summary>
    /// <returns>Returns TRUE if the system has a valid connection to the Internet, but cannot determine the
    /// local system's connection state(via the lpdwFlags parameter).Otherwise, FALSE is returned.
    /// To retrieve extended error information, call GetLastError</returns>
    [DllImport("wininet.dll", CharSet = CharSet.Auto)]
    private static extern bool InternetGetConnectedState(ref InternetConnectionState_e lpdwFlags, int dwReserved);

    /// <summary>
    /// Opens a handle to the given printer
    /// </summary>
    /// <returns>non-zero on success</returns>
    [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

    /// <summary>
    /// Closes a printer handle
    /// </summary>
    /// <param name="hPrinter">printer handle</param>
    /// <returns>non-zero on success</returns>
    [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int ClosePrinter(IntPtr hPrinter);

    /// <summary>
    /// Retrieves driver information for the given printer
    /// </summary>
    /// <param name="hPrinter">printer handle</param>
    /// <param name="pEnvironment">environment</param>
    /// <param name="dwLevel">structure level</param>
    /// <param name="pDriverInof">buffer receiving the driver information</param>
    /// <param name="dwBuf">buffer size</param>
    /// <param name="dwNeeded">bytes required</param>
    /// <returns>true on success</returns>
    [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern bool GetPrinterDriver(IntPtr hPrinter, IntPtr pEnvironment, uint dwLevel, IntPtr pDriverInof, uint dwBuf, out uint dwNeeded);

    /// <summary>
    /// Bit flags that InternetGetConnectedState fills in. IsConnectedToInternet passes one in but
    /// only uses the call's Boolean result.
    /// </summary>
    [Flags]
    private enum InternetConnectionState_e : int
    {
      INTERNET_CONNECTION_MODEM = 0x1,
      INTERNET_CONNECTION_LAN = 0x2,
      INTERNET_CONNECTION_PROXY = 0x4,
      INTERNET_RAS_INSTALLED = 0x10,
      INTERNET_CONNECTION_OFFLINE = 0x20,
      INTERNET_CONNECTION_CONFIGURED = 0x40
    }

    /// <summary>
    /// _DRIVER_INFO_2 structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _DRIVER_INFO_2
    {
      #region Members

      /// <summary>
      /// version
      /// </summary>
      private UInt32 cVersion;

      /// <summary>
      /// driver name
      /// </summary>
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pName;                  // Driver name

      /// <summary>
      /// environment
      /// </summary>
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pEnvironment;

      /// <summary>
      /// driver path
      /// </summary>
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pDriverPath;            // Path to driver DLL

      /// <summary>
      /// Path to data file
      /// </summary>
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pDataFile;

      /// <summary>
      /// configuration file path
      /// </summary>
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pConfigFile;            // Path to config DLL
      #endregion
    }

    #endregion
    
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateManager"/> class.
    /// </summary>
    /// <param name="mainForm">mainForm</param>
    public UpdateManager(Form mainForm)
    {
      // register the embedded assembly needed by the update client
      AppDomain.CurrentDomain.AssemblyResolve -= EmbeddedAssemblyLoader.FindAssembly;
      // Removing before adding leaves exactly one resolver subscription, even when several
      // instances of this control are constructed, because removing a handler that is not
      // registered does nothing.
      AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssemblyLoader.FindAssembly;

      this._mainForm = mainForm;

      // Builds the designer controls and wires their event handlers, so the grids and buttons
      // exist before InitializeView is called.
      this.InitializeComponent();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Intialize the view
    /// </summary>
    /// <returns>true on success</returns>
    public bool InitializeView(PrinterProperties printerProps)
    {
      // Kept for later use: the version strings are read again at check time, and PrinterName is
      // the message box title.
      this._printerProps = printerProps;

      // Cleared first so that calling InitializeView again does not add the same printers twice.
      lbox_printers.Items.Clear();
      foreach (string strName in PrinterSettings.InstalledPrinters)
      {
        // Only printers whose driver name equals the model name exactly, with case counted, are
        // listed. GetDriverName returns an empty string for a printer it cannot query.
        if (GetDriverName(strName) == printerProps.ModelName)
        {
          lbox_printers.Items.Add(strName);
        }
      }

      // Only the first call does any work, because InitializeDownload returns early once
      // _productUpdater is set.
      this.InitializeDownload(printerProps);
      // Re-evaluates the apply button against the newly filled list.
      this.enableFirmwareUpdateButton();

      // Always true; every failure inside is either swallowed or ignored.
      return true;
    }

    /// <summary>
    /// Stop any asnychronous tasks
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameter</param>
    public void OnClose(object sender, EventArgs e)
    {
      // DataSource stays null until an update has been started, so the null check covers closing
      // before any flashing.
      var updateFirmwareList = grd_firmwareUpdateStatus.DataSource as List<UpdateFirmware>;
      if (updateFirmwareList != null)
      {
        foreach (var update in updateFirmwareList)
        {
          if (update.Updating)
          {
            // Clears the flag on each running entry. The monitor's next tick then finds none
            // running and stops polling.
            update.Updating = false;
          }
        }
      }
    }

    /// <summary>
    /// Initialize the product update manager
    /// </summary>
    /// <param name="printerProps">printer properties</param>
    public void InitializeDownload(PrinterProperties printerProps)
    {
      // Any exception during setup is swallowed, and the control carries on without reporting it.
      try
      {
        // The null check makes this block run only once, so the Tick handler and the
        // UpdatesAvailable handler are not subscribed twice.
        if (this._productUpdater == null)
        {
          this._firmwareUpdateMonitor.Tick += this.firmwareUpdateMonitor_Tick;

          // determine Downloads folder for current user
          SHGetKnownFolderPath(_guidDownloadFolder, 0, IntPtr.Zero, out _downloadFolder);

          // create the product update manager
          this._productUpdater = new ProductUpdateManager(_downloadFolder, 2, 500);
          // The field is typed object, so each use casts it back to ProductUpdateManager.
          var productUpdateManager = this._productUpdater as ProductUpdateManager;

          // add items we are interested in (firmware and driver)
          productUpdateManager.Products.Add(new HID.ProductUpdater.Client.ProductUpdateService.Product() { ProductID = this._driverID, Version = printerProps.DeviceConfig.DriverVersion });
          // Both products are registered with the version strings the device configuration holds
          // at this moment.
          productUpdateManager.Products.Add(new HID.ProductUpdater.Client.ProductUpdateService.Product() { ProductID = this._firmwareID, Version = printerProps.DeviceConfig.FirmwareVersion });

          // setup events
          productUpdateManager.UpdatesAvailable += this.productUpdateManager_UpdatesAvailable;
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Check for updates
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void hyp_checkForUpdates_Click(object sender, EventArgs e)
    {
      // Disables the link so the user cannot start a second check while one is pending.
      // UpdatesAvailable or the offline branch turns it back on.
      this.hyp_checkForUpdates.Enabled = false;
      this.label_checkUpdates.Text = Resources.CheckingForUpdates;
      this.label_checkUpdates.Visible = true;
      // Refresh repaints at once, so the checking text shows before the connectivity call blocks
      // the UI thread.
      this.label_checkUpdates.Refresh();

      try
      {
        // The apply path also comes through here, so the offline branch has to undo its button
        // state and flag as well.
        if (!IsConnectedToInternet())
        {
          this.label_checkUpdates.Text = Resources.ServerIsCurrentlyUnavailable;
          this.hyp_checkForUpdates.Enabled = true;
          this.btn_applyFirmware.Enabled = true;
          _updatingFirmware = false;
        }
        else
        {
          // the versions as the printer page has read them by now
          System.Version.TryParse(this._printerProps.DeviceConfig.DriverVersion, out this._driverVersion);
          // Version.TryParse sets the cache to null when a string does not parse. UpdatesAvailable
          // then skips that product, because it requires currentVersion != null.
          System.Version.TryParse(this._printerProps.DeviceConfig.FirmwareVersion, out this._firmwareVersion);

          // send request for product update information
          var updateIds = new ArrayOfInt();
          // The request always names both product ids, whatever the Products list holds.
          updateIds.Add(this._driverID);
          // The result arrives later through productUpdateManager_UpdatesAvailable.
          updateIds.Add(this._firmwareID);
          (this._productUpdater as ProductUpdateManager).CheckForUpdatesAvailableAsync(updateIds, this._updateServerURI);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Update firmware command
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void btn_applyFirmware_Click(object sender, EventArgs e)
    {
      // disable until firmware update is complete
      this.btn_applyFirmware.Enabled = false;
      // Read by the UpdatesAvailable handler: when it is set, that handler starts the firmware
      // download instead of only listing it.
      _updatingFirmware = true;

      // if manually update firmware, don't bother checking for the latest release
      if (chk_manual.Checked)
      {
        // Reuses the grid's existing list, so rows from earlier runs stay and new printers are
        // appended.
        List<UpdateFirmware> updateFirmwareList = this.grd_firmwareUpdateStatus.DataSource == null ? new List<UpdateFirmware>() : this.grd_firmwareUpdateStatus.DataSource as List<UpdateFirmware>;
        foreach (CheckedListBoxItem listItem in this.lbox_printers.Items)
        {
          // One UpdateFirmware row and one background task are created for each checked printer.
          if (listItem.CheckState == CheckState.Checked)
          {
            var updateFirmware = new UpdateFirmware(listItem.Value.ToString());
            updateFirmwareList.Add(updateFirmware);
            // The file path is taken from the label, which enableFirmwareUpdateButton has required
            // to end in ".frm" before the button could be pressed.
            Task.Factory.StartNew(() => updateFirmware.doUpdate(this.lbl_firmwareFilePath.Text));
          }
        }

        this.grd_firmwareUpdateStatus.DataSource = updateFirmwareList;
        // The status tab starts hidden in the designer and is shown only once flashing has begun.
        this.tab_firmwareStatus.PageVisible = true;
        this.tabControl_firmwareUpdates.SelectedTabPage = this.tab_firmwareStatus;

        // The first poll comes after 3000 ms. firmwareUpdateMonitor_Tick re-arms the timer at 1000
        // ms after that.
        this._firmwareUpdateMonitor.Interval = 3000;
        this._firmwareUpdateMonitor.Start();
        return;
      }

      // In "most recent update" mode the code runs the normal check with _updatingFirmware already
      // set, so the result handler goes on to download the firmware.
      this.hyp_checkForUpdates_Click(sender, e);
    }

    /// <summary>
    /// Handle update manager update notification
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void productUpdateManager_UpdatesAvailable(object sender, ProductUpdateEventArgs e)
    {
      // make sure everything went okay
      if (e.ProductUpdates == null || e.ProductUpdates.Count(u => u.Error == true) > 0)
      {
        // A missing list, or any entry with Error set, is handled like being offline: the links
        // and button are re-enabled and the firmware flag is cleared.
        this.label_checkUpdates.Text = Resources.ServerIsCurrentlyUnavailable;
        this.hyp_checkForUpdates.Enabled = true;
        this.btn_applyFirmware.Enabled = true;
        _updatingFirmware = false;
        return;
      }

      try
      {
        // A new list is built on each check and replaces the grid's data source, so rows from an
        // earlier check disappear.
        List<ProductUpdate> updateList = new List<ProductUpdate>();
        foreach (ProductUpdate update in e.ProductUpdates)
        {
          // setup the download properties
          string[] stringSeparators = new string[] { @"/" };
          // The file name is the last "/" segment of the download URI; for example
          // "a/b/update.zip" gives "update.zip", saved in the download folder.
          string[] result = update.DownloadURI.Split(stringSeparators, StringSplitOptions.None);
          string localFilePath = Path.Combine(this._downloadFolder, result[result.Count() - 1]);
          // Driver entries are compared with the cached driver version and every other product
          // type with the firmware version.
          var currentVersion = ProductType.Driver == update.ProductType ? this._driverVersion : this._firmwareVersion;

          // filter out products we don't want, add new products to the list
          if (currentVersion != null && update.NewVersion > currentVersion)
          {
            // Bytes are written to the local path plus ".download" while the transfer runs.
            update.Download = ProductUpdateManager.GetDownload(update, localFilePath, localFilePath + _temporaryFileExt);
            // All three download events only refresh the grid, except DownloadComplete, which also
            // starts flashing for the firmware file.
            update.Download.DownloadUpdated += this.productUpdate_DownloadUpdated;
            update.Download.DownloadComplete += this.productUpdate_DownloadComplete;
            update.Download.DownloadFailed += this.productUpdate_DownloadFailed;
            updateList.Add(update);
          }
        }

        // An empty list, whether nothing is newer or nothing parsed, reports the printer as up to
        // date.
        this.label_checkUpdates.Text = updateList.Count > 0 ? Resources.UpdatesAreAvailable : Resources.PrinterIsUpToDate;
        this.grd_downloads.DataSource = updateList;
        this.hyp_checkForUpdates.Enabled = true;
        
        // The flag is cleared before the download starts, so a later manual check does not flash
        // again.
        if (this._updatingFirmware)
        {
          this._updatingFirmware = false;
          var firmwareProduct = updateList.FirstOrDefault(x => x.ProductID == _firmwareID);
          // No newer firmware means nothing to flash, so the button is simply re-enabled.
          if (firmwareProduct == null)
          {
            this.btn_applyFirmware.Enabled = true;
          }
          else
          {
            // Remembered so that DownloadComplete can tell this download apart by comparing local
            // paths.
            this._firmwareFile = firmwareProduct.Download.LocalFilePath;
            firmwareProduct.Download.Start();
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Product download complete event
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void productUpdate_DownloadComplete(object sender, DownloadEventArgs e)
    {
      // refresh the grid
      this.gridView1.RefreshData();

      // Only the firmware download that was remembered triggers flashing; driver downloads only
      // refresh the grid.
      if (this._firmwareFile == e.LocalFilePath)
      {
        // Cleared at once, so a repeated completion event for the same path does not start a
        // second round.
        this._firmwareFile = "";
        try
        {
          // extract the .frm file if a zip file
          string strFirmwareFile = e.LocalFilePath;
          // The extension test ignores case. The first .frm entry in the zip is extracted next to
          // the archive, overwriting any existing file; if there is none, the zip path itself is
          // passed on.
          if (Path.GetExtension(e.LocalFilePath).ToLower() == ".zip")
          {
            using (ZipFile zip = ZipFile.Read(e.LocalFilePath))
            {
              foreach (ZipEntry e1 in zip)
              {
                if (Path.GetExtension(e1.FileName).ToLower() == ".frm")
                {
                  var outputDir = Path.GetDirectoryName(e.LocalFilePath);
                  e1.Extract(outputDir, ExtractExistingFileAction.OverwriteSilently);
                  strFirmwareFile = Path.Combine(outputDir, e1.FileName);
                  break;
                }
              }
            }
          }

          // make sure the firmware file can be read
          File.ReadAllBytes(strFirmwareFile);

          // If reading the file throws, the catch skips starting any tasks, yet the tab switch and
          // timer start below still run.
          List<UpdateFirmware> updateFirmwareList = this.grd_firmwareUpdateStatus.DataSource == null ? new List<UpdateFirmware>() : this.grd_firmwareUpdateStatus.DataSource as List<UpdateFirmware>;
          foreach (CheckedListBoxItem listItem in this.lbox_printers.Items)
          {
            if (listItem.CheckState == CheckState.Checked)
            {
              var updateFirmware = new UpdateFirmware(listItem.Value.ToString());
              updateFirmwareList.Add(updateFirmware);
              // Each printer is flashed on its own task. The grid learns their progress only
              // through the polling timer.
              Task.Factory.StartNew(() => updateFirmware.doUpdate(strFirmwareFile));
            }
          }

          // Setting DataSource again, even to the same list, rebinds the grid so the new rows
          // appear.
          this.grd_firmwareUpdateStatus.DataSource = updateFirmwareList;
        }
        catch (Exception)
        {
        }

        // switch to firmware tab
        if (this.InvokeRequired)
        {
          // When the event arrives off the UI thread, each change to the tab and timer is
          // marshalled with its own Invoke call.
          this.Invoke(new Action(() => this.tab_firmwareStatus.PageVisible = true));
          this.Invoke(new Action(() => this.tabControl_firmwareUpdates.SelectedTabPage = this.tab_firmwareStatus));
          // Polling starts at 1000 ms here, rather than the 3000 ms used on the manual path.
          this.Invoke(new Action(() => this._firmwareUpdateMonitor.Interval = 1000));
          this.Invoke(new Action(() => this._firmwareUpdateMonitor.Start()));
          return;
        }

        this.tab_firmwareStatus.PageVisible = true;
        this.tabControl_firmwareUpdates.SelectedTabPage = this.tab_firmwareStatus;
        this._firmwareUpdateMonitor.Interval = 1000;
        this._firmwareUpdateMonitor.Start();
      }
    }
    
    /// <summary>
    /// Product download failed event
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void productUpdate_DownloadFailed(object sender, DownloadEventArgs e)
    {
      // refresh the grid
      this.gridView1.RefreshData();
    }

    /// <summary>
    /// Product download update event
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void productUpdate_DownloadUpdated(object sender, DownloadEventArgs e)
    {
      // refresh the grid
      this.gridView1.RefreshData();
    }

    /// <summary>
    /// Check for firmware updates
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void firmwareUpdateMonitor_Tick(object sender, EventArgs e)
    {
      // Stopping at each tick makes the timer one-shot. It is restarted only while some row is
      // still updating.
      this._firmwareUpdateMonitor.Stop();

      bool updating = false;
      // Null before any flashing has been started; the loop then finds nothing and the button is
      // re-enabled.
      var updateFirmwareList = grd_firmwareUpdateStatus.DataSource as List<UpdateFirmware>;
      if (updateFirmwareList != null)
      {
        foreach (var update in updateFirmwareList)
        {
          if (update.Updating)
          {
            updating = true;
            break;
          }
        }
      }

      // refresh the grid
      gridView_firmwareUpdatesStatus.RefreshData();

      if (updating)
      {
        this._firmwareUpdateMonitor.Interval = 1000;
        this._firmwareUpdateMonitor.Start();
        return;
      }

      // Reached once no row reports Updating, including after OnClose has cleared every flag.
      this.btn_applyFirmware.Enabled = true;
    }

    /// <summary>
    /// Cell clicked
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void gridView1_RowCellClick(object sender, RowCellClickEventArgs e)
    {
      // Matches on the column's Name, which the designer sets to "Execute".
      if (e.Column.Name == "Execute")
      {
        ProductUpdate update = gridView1.GetRow(e.RowHandle) as ProductUpdate;
        if (update != null)
        {
          // A row that is still Available starts its download on click.
          if (update.Download.Status == DownloadStatus.Available)
          {
            update.Download.Start();
          }
          else if (e.CellValue.ToString() == Resources.LaunchInstall.ToString() && update.Download.Status == DownloadStatus.Complete && File.Exists(update.Download.LocalFilePath))
          {
            if (DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this, Resources.ExitSetup, this._printerProps.PrinterName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
              // The main form's result is set to Cancel, and then the downloaded file is launched.
              this._mainForm.DialogResult = DialogResult.Cancel;
              Process.Start(update.Download.LocalFilePath);
            }
          }
        }
      }
    }

    /// <summary>
    /// Update cell values for download/progress columns
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event parameters</param>
    private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
      // Calls that write a value back into the grid are ignored; only reads are supplied.
      if (!e.IsGetData)
      {
        return;
      }
      else if (e.Column.FieldName == "Progress")
      {
        // No download, or a finished one, shows 100%; any other state shows the download's own
        // percentage.
        if (((ProductUpdate)e.Row).Download == null)
        {
          e.Value = 100;
        }
        else if (((ProductUpdate)e.Row).Download.Status != DownloadStatus.Complete)
        {
          e.Value = ((ProductUpdate)e.Row).Download.PercentComplete;
        }
        else
        {
          e.Value = 100;
        }
      }
      else if (e.Column.Name == "Execute")
      {
        // A row without a download leaves the Execute cell empty, so clicks there do nothing.
        if (((ProductUpdate)e.Row).Download == null)
        {
          return;
        }

        switch (((ProductUpdate)e.Row).Download.Status)
        {
          case DownloadStatus.Available:
            e.Value = Resources.Download;
            break;

          case DownloadStatus.Cancelled:
            e.Value = Resources.Resume;
            break;

          case DownloadStatus.Complete:
            // The test is a case-sensitive substring test on the whole path; for example
            // "setup.exe" shows LaunchInstall, while "fw.zip" shows a blank cell.
            if (((ProductUpdate)e.Row).Download.LocalFilePath.Contains("exe"))
              e.Value = Resources.LaunchInstall;
            else
              e.Value = "";
            break;

          case DownloadStatus.Downloading:
            e.Value = Resources.PleaseWait;
            break;

          case DownloadStatus.Error:
            // A failed download whose final file already exists is promoted to Complete at 100%
            // here, during cell rendering. Later reads of Progress and Status then show 100 and
            // ReadyToUpdate.
            if (File.Exists(((ProductUpdate)e.Row).Download.LocalFilePath))
            {
              ((ProductUpdate)e.Row).Download.Finished = true;
              ((ProductUpdate)e.Row).Download.Status = DownloadStatus.Complete;
              ((ProductUpdate)e.Row).Download.PercentComplete = 100;
              e.Value = Resources.ReadyToUpdate;
            }
            else
            {
              e.Value = Resources.CurrentlyUnavailable;
            }

            break;
        }
      }
       
      // Checked on its own rather than chained with else if; the column names differ, so at most
      // one branch sets a value.
      if (e.Column.Name == "Status")
      {
        if (((ProductUpdate)e.Row).Download == null)
        {
          // Rows without a download and completed rows both show ReadyToUpdate; a running download
          // shows its formatted rate.
          e.Value = Resources.ReadyToUpdate;
        }
        else if (((ProductUpdate)e.Row).Download.Status == DownloadStatus.Downloading)
        {
          e.Value = ((ProductUpdate)e.Row).Download.RateFormatted;
        }
        else if (((ProductUpdate)e.Row).Download.Status == DownloadStatus.Complete)
        {
          e.Value = Resources.ReadyToUpdate;
        }
        else
        {
          // Error, and any status not listed here, leaves the Status cell value unset.
          switch (((ProductUpdate)e.Row).Download.Status)
          {
            case DownloadStatus.Available:
              e.Value = Resources.Available;
              break;

            case DownloadStatus.Cancelled:
              e.Value = Resources.Cancelled;
              break;

            case DownloadStatus.Complete:
              e.Value = Resources.Complete;
              break;

            case DownloadStatus.Downloading:
              e.Value = Resources.Downloading;
              break;
          }
        }
      }
    }

    /// <summary>
    /// Browse for updates link
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void hyp_browseUpdatesFolder_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
      // open explorer
      Process.Start(new ProcessStartInfo(this.EXPLORER_APP, this._downloadFolder));
    }

    /// <summary>
    /// Allow user to select a .frm firmware file
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">parameters</param>
    private void hyp_browseForFirmware_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
      // The ".frm" filter is preselected, but "All files" lets any file be picked;
      // enableFirmwareUpdateButton then rejects a file that is not .frm.
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "frm files (*.frm)|*.frm|All files (*.*)|*.*";
      openFileDialog1.FilterIndex = 1;
      openFileDialog1.InitialDirectory = this._downloadFolder;
      openFileDialog1.RestoreDirectory = true;

      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        // Choosing a file switches to manual mode. Both check edits share radio group 1, so this
        // clears the most-recent option.
        this.chk_manual.Checked = true;
        this.lbl_firmwareFilePath.Text = openFileDialog1.FileName;
        // The button state is recomputed, since a new path can make the update valid or invalid.
        enableFirmwareUpdateButton();
      }
    }

    /// <summary>
    /// When manual mode is not checked and no file has been chosen yet, the browse dialog opens. If
    /// it is cancelled, the selection goes back to the most-recent option.
    /// </summary>
    private void chk_manual_Click(object sender, EventArgs e)
    {
      if (!this.chk_manual.Checked && this.lbl_firmwareFilePath.Text.Length == 0)
      {
        this.hyp_browseForFirmware_OpenLink(sender, null);
        if (this.lbl_firmwareFilePath.Text.Length == 0)
        {
          this.chk_mostRecentUpdate.Checked = true;
        }
      }

      this.enableFirmwareUpdateButton();
    }

    /// <summary>
    /// The file path and its caption are shown only in manual mode.
    /// </summary>
    private void chk_mostRecentUpdate_CheckedChanged(object sender, EventArgs e)
    {
      lbl_firmwareFilePath.Visible = !chk_mostRecentUpdate.Checked;
      label_file.Visible = !chk_mostRecentUpdate.Checked;
      enableFirmwareUpdateButton();
    }

    /// <summary>
    /// Enabled only when at least one printer is checked and, in manual mode, the chosen path has
    /// the extension ".frm" exactly.
    /// </summary>
    private void enableFirmwareUpdateButton ()
    {
      bool bEnable = isAnyPrinterSelected();

      // Path.GetExtension keeps the case, so "fw.FRM" disables the button, and an empty path gives
      // an empty extension, which also disables it.
      if (this.chk_manual.Checked && Path.GetExtension(this.lbl_firmwareFilePath.Text) != ".frm")
      {
        bEnable = false;
      }
        
      this.btn_applyFirmware.Enabled = bEnable;
    }

    /// <summary>
    /// Any change to which printers are checked re-evaluates the apply button.
    /// </summary>
    private void lbox_printers_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
    {
      enableFirmwareUpdateButton();
    }

    /// <summary>
    /// Returns as soon as one checked item is found; false for an empty list.
    /// </summary>
    private bool isAnyPrinterSelected()
    {
      foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem listItem in this.lbox_printers.Items)
      {
        if (listItem.CheckState == CheckState.Checked)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Returns true if connected to the Internet and false if not
    /// </summary>
    /// <returns>true if connected to the Internet and false if not</returns>
    public static bool IsConnectedToInternet()
    {
      // Any exception from the native call is caught, and the method then returns false.
      try
      {
        InternetConnectionState_e flags = default(InternetConnectionState_e);
        // Only the Boolean result is used; the connection flags filled into flags are discarded.
        return InternetGetConnectedState(ref flags, 0);
      }
      catch (Exception)
      {
      }

      return false;
    }

    /// <summary>
    /// Determine driver name for given printer name
    /// </summary>
    /// <param name="strPrinterName">printer name</param>
    /// <returns>driver name</returns>
    private string GetDriverName(string strPrinterName)
    {
      // Stays empty when the printer cannot be opened or either driver query fails.
      string strDriverName = "";
      IntPtr hPrinter;


      if (OpenPrinter (strPrinterName, out hPrinter, IntPtr.Zero) != 0)
      {
        try
        {
          uint uiReqBytes;

          // call once to determine number of bytes required
          bool bReq = GetPrinterDriver(hPrinter, IntPtr.Zero, 2, IntPtr.Zero, 0, out uiReqBytes);
          // Read right after the call, because SetLastError = true makes the value available only
          // until the next native call.
          int iRetVal = Marshal.GetLastWin32Error();

          // The size query is expected to fail with Win32 error 122 (buffer too small); success or
          // that code both go on to allocate.
          if (bReq || iRetVal == 122 )
          {
            // allocate buffer
            if (uiReqBytes != 0)
            {
              // Unmanaged memory is allocated here and freed below on both the success and failure
              // branches.
              IntPtr pDriverInfo = Marshal.AllocHGlobal((int)uiReqBytes);

              // call it again to fill the buffer
              if (!GetPrinterDriver(hPrinter, IntPtr.Zero, 2, pDriverInfo, uiReqBytes, out uiReqBytes))
              {
                iRetVal = Marshal.GetLastWin32Error();
              }
              else
              {
                // extract the printer driver name
                var err = (_DRIVER_INFO_2)Marshal.PtrToStructure(pDriverInfo, typeof(_DRIVER_INFO_2));
                // Of the marshalled DRIVER_INFO_2 structure, only the driver name is used.
                strDriverName = err.pName;
              }

              Marshal.FreeHGlobal(pDriverInfo);
            }
          }
        }
        catch (Exception)
        {
        }

        // Runs after the try/catch, so the handle is closed even when the queries throw.
        ClosePrinter(hPrinter);
      }

      // The returned name is compared with the model name in InitializeView.
      return strDriverName;
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// grd_downloads with gridView1 shows ProductUpdate rows from the update check.
    /// </summary>
    private DevExpress.XtraGrid.GridControl grd_downloads;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn Product;
    private DevExpress.XtraGrid.Columns.GridColumn Status;
    private DevExpress.XtraGrid.Columns.GridColumn Version;
    private DevExpress.XtraGrid.Columns.GridColumn ChangeLog;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit hyp_viewChangeLog;
    private DevExpress.XtraGrid.Columns.GridColumn Progress;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
    /// <summary>
    /// Matched by its Name, "Execute", in both the click handler and the unbound-data handler.
    /// </summary>
    private DevExpress.XtraGrid.Columns.GridColumn Execute;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItem_update;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItem_updateBlank;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItem_fileLink;
    private DevExpress.XtraEditors.PanelControl pnl_updateMenu;
    private DevExpress.XtraEditors.HyperLinkEdit hyp_browseUpdatesFolder;
    private DevExpress.XtraEditors.HyperLinkEdit hyp_checkForUpdates;
    private DevExpress.XtraEditors.LabelControl lbl_firmwareFilePath;
    private DevExpress.XtraEditors.HyperLinkEdit hyp_removeCompletedUpdates;
    private DevExpress.XtraTab.XtraTabControl tabControl_firmwareUpdates;
    private DevExpress.XtraTab.XtraTabPage tab_updateFirmware;
    private DevExpress.XtraEditors.GroupControl grp_notes;
    private DevExpress.XtraEditors.LabelControl lbl_verifyPowerOnConnected;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl lbl_printersRestart;
    private DevExpress.XtraEditors.SimpleButton btn_applyFirmware;
    private DevExpress.XtraEditors.CheckEdit chk_mostRecentUpdate;
    /// <summary>
    /// Check-on-click list of printer names; its checked items choose which printers get firmware.
    /// </summary>
    private DevExpress.XtraEditors.CheckedListBoxControl lbox_printers;
    private DevExpress.XtraEditors.LabelControl lbl_firmwareUpdateInstructions;
    private DevExpress.XtraEditors.CheckEdit chk_manual;
    private DevExpress.XtraEditors.HyperLinkEdit hyp_browseForFirmware;
    private DevExpress.XtraTab.XtraTabPage tab_firmwareStatus;
    /// <summary>
    /// Bound to the list of UpdateFirmware rows, one per printer being flashed.
    /// </summary>
    private DevExpress.XtraGrid.GridControl grd_firmwareUpdateStatus;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView_firmwareUpdatesStatus;
    private DevExpress.XtraGrid.Columns.GridColumn grid_printerName;
    private DevExpress.XtraGrid.Columns.GridColumn grid_elapsed;
    private DevExpress.XtraGrid.Columns.GridColumn grid_status;
    private DevExpress.XtraGrid.Columns.GridColumn grid_progress;
    private DevExpress.XtraEditors.LabelControl label_checkUpdates;
    private DevExpress.XtraEditors.LabelControl label_file;

    /// <summary>
    /// Lays out the controls from resources and wires the event handlers. Status, ChangeLog,
    /// Progress and Execute are unbound columns whose values come from CustomUnboundColumnData. The
    /// firmware status tab starts hidden, both mode check edits share radio group 1, and the
    /// elapsed column is formatted as mm:ss.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateManager));
      this.grd_downloads = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.Product = new DevExpress.XtraGrid.Columns.GridColumn();
      this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
      this.Version = new DevExpress.XtraGrid.Columns.GridColumn();
      this.ChangeLog = new DevExpress.XtraGrid.Columns.GridColumn();
      this.hyp_viewChangeLog = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
      this.Progress = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      this.Execute = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItem_update = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
      this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      this.repositoryItem_updateBlank = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
      this.repositoryItem_fileLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
      this.pnl_updateMenu = new DevExpress.XtraEditors.PanelControl();
      this.label_checkUpdates = new DevExpress.XtraEditors.LabelControl();
      this.hyp_browseUpdatesFolder = new DevExpress.XtraEditors.HyperLinkEdit();
      this.hyp_checkForUpdates = new DevExpress.XtraEditors.HyperLinkEdit();
      this.lbl_firmwareFilePath = new DevExpress.XtraEditors.LabelControl();
      this.hyp_removeCompletedUpdates = new DevExpress.XtraEditors.HyperLinkEdit();
      this.tabControl_firmwareUpdates = new DevExpress.XtraTab.XtraTabControl();
      this.tab_updateFirmware = new DevExpress.XtraTab.XtraTabPage();
      this.label_file = new DevExpress.XtraEditors.LabelControl();
      this.grp_notes = new DevExpress.XtraEditors.GroupControl();
      this.lbl_verifyPowerOnConnected = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.lbl_printersRestart = new DevExpress.XtraEditors.LabelControl();
      this.btn_applyFirmware = new DevExpress.XtraEditors.SimpleButton();
      this.chk_mostRecentUpdate = new DevExpress.XtraEditors.CheckEdit();
      this.lbox_printers = new DevExpress.XtraEditors.CheckedListBoxControl();
      this.lbl_firmwareUpdateInstructions = new DevExpress.XtraEditors.LabelControl();
      this.chk_manual = new DevExpress.XtraEditors.CheckEdit();
      this.hyp_browseForFirmware = new DevExpress.XtraEditors.HyperLinkEdit();
      this.tab_firmwareStatus = new DevExpress.XtraTab.XtraTabPage();
      this.grd_firmwareUpdateStatus = new DevExpress.XtraGrid.GridControl();
      this.gridView_firmwareUpdatesStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.grid_printerName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.grid_elapsed = new DevExpress.XtraGrid.Columns.GridColumn();
      this.grid_status = new DevExpress.XtraGrid.Columns.GridColumn();
      this.grid_progress = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.grd_downloads)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_viewChangeLog)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItem_update)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItem_updateBlank)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItem_fileLink)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnl_updateMenu)).BeginInit();
      this.pnl_updateMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_browseUpdatesFolder.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_checkForUpdates.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_removeCompletedUpdates.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl_firmwareUpdates)).BeginInit();
      this.tabControl_firmwareUpdates.SuspendLayout();
      this.tab_updateFirmware.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grp_notes)).BeginInit();
      this.grp_notes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chk_mostRecentUpdate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lbox_printers)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chk_manual.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_browseForFirmware.Properties)).BeginInit();
      this.tab_firmwareStatus.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grd_firmwareUpdateStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView_firmwareUpdatesStatus)).BeginInit();
      this.SuspendLayout();

      this.grd_downloads.AllowRestoreSelectionAndFocusedRow = DevExpress.Utils.DefaultBoolean.False;
      resources.ApplyResources(this.grd_downloads, "grd_downloads");
      this.grd_downloads.MainView = this.gridView1;
      this.grd_downloads.Name = "grd_downloads";
      this.grd_downloads.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.repositoryItemProgressBar1,
        this.repositoryItem_updateBlank,
        this.repositoryItem_update,
        this.repositoryItem_fileLink,
        this.hyp_viewChangeLog,
        this.repositoryItemProgressBar2});
      this.grd_downloads.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridView1});

      this.gridView1.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BackColor")));
      this.gridView1.Appearance.EvenRow.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.EvenRow.Font")));
      this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
      this.gridView1.Appearance.EvenRow.Options.UseFont = true;
      this.gridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor")));
      this.gridView1.Appearance.OddRow.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.OddRow.Font")));
      this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
      this.gridView1.Appearance.OddRow.Options.UseFont = true;
      this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.Product,
        this.Status,
        this.Version,
        this.ChangeLog,
        this.Progress,
        this.Execute});
      this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(689, 510, 216, 171);
      this.gridView1.GridControl = this.grd_downloads;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.AutoPopulateColumns = false;
      this.gridView1.OptionsBehavior.AutoSelectAllInEditor = false;
      this.gridView1.OptionsCustomization.AllowColumnMoving = false;
      this.gridView1.OptionsCustomization.AllowColumnResizing = false;
      this.gridView1.OptionsCustomization.AllowFilter = false;
      this.gridView1.OptionsCustomization.AllowGroup = false;
      this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView1.OptionsCustomization.AllowSort = false;
      this.gridView1.OptionsNavigation.AutoMoveRowFocus = false;
      this.gridView1.OptionsNavigation.UseOfficePageNavigation = false;
      this.gridView1.OptionsNavigation.UseTabKey = false;
      this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
      this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
      this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
      this.gridView1.OptionsView.EnableAppearanceOddRow = true;
      this.gridView1.OptionsView.ShowDetailButtons = false;
      this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowIndicator = false;
      this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
      this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
      this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);

      this.Product.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("Product.AppearanceHeader.Font")));
      this.Product.AppearanceHeader.Options.UseFont = true;
      resources.ApplyResources(this.Product, "Product");
      this.Product.FieldName = "Name";
      this.Product.Name = "Product";
      this.Product.OptionsColumn.AllowFocus = false;

      this.Status.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("Status.AppearanceHeader.Font")));
      this.Status.AppearanceHeader.Options.UseFont = true;
      resources.ApplyResources(this.Status, "Status");
      this.Status.FieldName = "Status";
      this.Status.Name = "Status";
      this.Status.OptionsColumn.AllowFocus = false;
      this.Status.UnboundType = DevExpress.Data.UnboundColumnType.String;

      this.Version.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("Version.AppearanceHeader.Font")));
      this.Version.AppearanceHeader.Options.UseFont = true;
      resources.ApplyResources(this.Version, "Version");
      this.Version.FieldName = "NewVersion";
      this.Version.Name = "Version";
      this.Version.OptionsColumn.AllowFocus = false;

      this.ChangeLog.AppearanceCell.Options.UseTextOptions = true;
      this.ChangeLog.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.ChangeLog.AppearanceHeader.Options.UseTextOptions = true;
      this.ChangeLog.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      resources.ApplyResources(this.ChangeLog, "ChangeLog");
      this.ChangeLog.ColumnEdit = this.hyp_viewChangeLog;
      this.ChangeLog.FieldName = "ChangeLogEntriesExist";
      this.ChangeLog.Name = "ChangeLog";
      this.ChangeLog.OptionsColumn.AllowEdit = false;
      this.ChangeLog.OptionsColumn.AllowFocus = false;
      this.ChangeLog.UnboundType = DevExpress.Data.UnboundColumnType.String;

      resources.ApplyResources(this.hyp_viewChangeLog, "hyp_viewChangeLog");
      this.hyp_viewChangeLog.Name = "hyp_viewChangeLog";
      this.hyp_viewChangeLog.SingleClick = true;
      this.hyp_viewChangeLog.StartLinkOnClickingEmptySpace = false;

      this.Progress.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("Progress.AppearanceHeader.Font")));
      this.Progress.AppearanceHeader.Options.UseFont = true;
      this.Progress.AppearanceHeader.Options.UseTextOptions = true;
      this.Progress.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      resources.ApplyResources(this.Progress, "Progress");
      this.Progress.ColumnEdit = this.repositoryItemProgressBar2;
      this.Progress.FieldName = "Progress";
      this.Progress.Name = "Progress";
      this.Progress.OptionsColumn.AllowEdit = false;
      this.Progress.OptionsColumn.AllowFocus = false;
      this.Progress.UnboundType = DevExpress.Data.UnboundColumnType.Object;

      this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
      this.repositoryItemProgressBar2.ShowTitle = true;

      this.Execute.AppearanceCell.Options.UseTextOptions = true;
      this.Execute.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      resources.ApplyResources(this.Execute, "Execute");
      this.Execute.ColumnEdit = this.repositoryItem_update;
      this.Execute.FieldName = "Execute";
      this.Execute.MinWidth = 120;
      this.Execute.Name = "Execute";
      this.Execute.OptionsColumn.AllowEdit = false;
      this.Execute.OptionsColumn.AllowFocus = false;
      this.Execute.UnboundType = DevExpress.Data.UnboundColumnType.String;

      resources.ApplyResources(this.repositoryItem_update, "repositoryItem_update");
      this.repositoryItem_update.Name = "repositoryItem_update";

      this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";

      resources.ApplyResources(this.repositoryItem_updateBlank, "repositoryItem_updateBlank");
      this.repositoryItem_updateBlank.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.repositoryItem_updateBlank.LinkColor = System.Drawing.Color.Transparent;
      this.repositoryItem_updateBlank.Name = "repositoryItem_updateBlank";

      resources.ApplyResources(this.repositoryItem_fileLink, "repositoryItem_fileLink");
      this.repositoryItem_fileLink.Name = "repositoryItem_fileLink";

      this.pnl_updateMenu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnl_updateMenu.Controls.Add(this.label_checkUpdates);
      this.pnl_updateMenu.Controls.Add(this.hyp_browseUpdatesFolder);
      this.pnl_updateMenu.Controls.Add(this.hyp_checkForUpdates);
      resources.ApplyResources(this.pnl_updateMenu, "pnl_updateMenu");
      this.pnl_updateMenu.Name = "pnl_updateMenu";

      this.label_checkUpdates.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_checkUpdates.Appearance.Font")));
      resources.ApplyResources(this.label_checkUpdates, "label_checkUpdates");
      this.label_checkUpdates.Name = "label_checkUpdates";

      resources.ApplyResources(this.hyp_browseUpdatesFolder, "hyp_browseUpdatesFolder");
      this.hyp_browseUpdatesFolder.Name = "hyp_browseUpdatesFolder";
      this.hyp_browseUpdatesFolder.Properties.AllowFocused = false;
      this.hyp_browseUpdatesFolder.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_browseUpdatesFolder.Properties.Appearance.BackColor")));
      this.hyp_browseUpdatesFolder.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyp_browseUpdatesFolder.Properties.Appearance.Font")));
      this.hyp_browseUpdatesFolder.Properties.Appearance.Options.UseBackColor = true;
      this.hyp_browseUpdatesFolder.Properties.Appearance.Options.UseFont = true;
      this.hyp_browseUpdatesFolder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hyp_browseUpdatesFolder.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_browseUpdatesFolder_OpenLink);

      resources.ApplyResources(this.hyp_checkForUpdates, "hyp_checkForUpdates");
      this.hyp_checkForUpdates.Name = "hyp_checkForUpdates";
      this.hyp_checkForUpdates.Properties.AllowFocused = false;
      this.hyp_checkForUpdates.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_checkForUpdates.Properties.Appearance.BackColor")));
      this.hyp_checkForUpdates.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyp_checkForUpdates.Properties.Appearance.Font")));
      this.hyp_checkForUpdates.Properties.Appearance.Options.UseBackColor = true;
      this.hyp_checkForUpdates.Properties.Appearance.Options.UseFont = true;
      this.hyp_checkForUpdates.Properties.Appearance.Options.UseImage = true;
      this.hyp_checkForUpdates.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hyp_checkForUpdates.Click += new System.EventHandler(this.hyp_checkForUpdates_Click);

      this.lbl_firmwareFilePath.AllowHtmlString = true;
      this.lbl_firmwareFilePath.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_firmwareFilePath.Appearance.Font")));
      this.lbl_firmwareFilePath.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
      this.lbl_firmwareFilePath.AutoEllipsis = true;
      resources.ApplyResources(this.lbl_firmwareFilePath, "lbl_firmwareFilePath");
      this.lbl_firmwareFilePath.Name = "lbl_firmwareFilePath";

      resources.ApplyResources(this.hyp_removeCompletedUpdates, "hyp_removeCompletedUpdates");
      this.hyp_removeCompletedUpdates.Name = "hyp_removeCompletedUpdates";
      this.hyp_removeCompletedUpdates.Properties.AllowFocused = false;
      this.hyp_removeCompletedUpdates.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_removeCompletedUpdates.Properties.Appearance.BackColor")));
      this.hyp_removeCompletedUpdates.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyp_removeCompletedUpdates.Properties.Appearance.Font")));
      this.hyp_removeCompletedUpdates.Properties.Appearance.Options.UseBackColor = true;
      this.hyp_removeCompletedUpdates.Properties.Appearance.Options.UseFont = true;
      this.hyp_removeCompletedUpdates.Properties.Appearance.Options.UseImage = true;
      this.hyp_removeCompletedUpdates.Properties.Appearance.Options.UseTextOptions = true;
      this.hyp_removeCompletedUpdates.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.hyp_removeCompletedUpdates.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

      this.tabControl_firmwareUpdates.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("tabControl_firmwareUpdates.Appearance.Font")));
      this.tabControl_firmwareUpdates.Appearance.Options.UseFont = true;
      this.tabControl_firmwareUpdates.AppearancePage.Header.Font = ((System.Drawing.Font)(resources.GetObject("tabControl_firmwareUpdates.AppearancePage.Header.Font")));
      this.tabControl_firmwareUpdates.AppearancePage.Header.Options.UseFont = true;
      resources.ApplyResources(this.tabControl_firmwareUpdates, "tabControl_firmwareUpdates");
      this.tabControl_firmwareUpdates.Name = "tabControl_firmwareUpdates";
      this.tabControl_firmwareUpdates.SelectedTabPage = this.tab_updateFirmware;
      this.tabControl_firmwareUpdates.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this.tab_updateFirmware,
        this.tab_firmwareStatus});

      this.tab_updateFirmware.Controls.Add(this.label_file);
      this.tab_updateFirmware.Controls.Add(this.grp_notes);
      this.tab_updateFirmware.Controls.Add(this.lbl_firmwareFilePath);
      this.tab_updateFirmware.Controls.Add(this.btn_applyFirmware);
      this.tab_updateFirmware.Controls.Add(this.chk_mostRecentUpdate);
      this.tab_updateFirmware.Controls.Add(this.lbox_printers);
      this.tab_updateFirmware.Controls.Add(this.lbl_firmwareUpdateInstructions);
      this.tab_updateFirmware.Controls.Add(this.chk_manual);
      this.tab_updateFirmware.Controls.Add(this.hyp_browseForFirmware);
      this.tab_updateFirmware.Name = "tab_updateFirmware";
      resources.ApplyResources(this.tab_updateFirmware, "tab_updateFirmware");

      this.label_file.AllowHtmlString = true;
      this.label_file.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_file.Appearance.Font")));
      this.label_file.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
      this.label_file.AutoEllipsis = true;
      resources.ApplyResources(this.label_file, "label_file");
      this.label_file.Name = "label_file";

      resources.ApplyResources(this.grp_notes, "grp_notes");
      this.grp_notes.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("grp_notes.AppearanceCaption.Font")));
      this.grp_notes.AppearanceCaption.Options.UseFont = true;
      this.grp_notes.Controls.Add(this.lbl_verifyPowerOnConnected);
      this.grp_notes.Controls.Add(this.labelControl2);
      this.grp_notes.Controls.Add(this.lbl_printersRestart);
      this.grp_notes.Name = "grp_notes";

      this.lbl_verifyPowerOnConnected.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_verifyPowerOnConnected.Appearance.Font")));
      this.lbl_verifyPowerOnConnected.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.lbl_verifyPowerOnConnected.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
      this.lbl_verifyPowerOnConnected.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.lbl_verifyPowerOnConnected.AutoEllipsis = true;
      resources.ApplyResources(this.lbl_verifyPowerOnConnected, "lbl_verifyPowerOnConnected");
      this.lbl_verifyPowerOnConnected.Name = "lbl_verifyPowerOnConnected";

      this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
      this.labelControl2.AutoEllipsis = true;
      resources.ApplyResources(this.labelControl2, "labelControl2");
      this.labelControl2.Name = "labelControl2";

      this.lbl_printersRestart.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_printersRestart.Appearance.Font")));
      this.lbl_printersRestart.AutoEllipsis = true;
      resources.ApplyResources(this.lbl_printersRestart, "lbl_printersRestart");
      this.lbl_printersRestart.Name = "lbl_printersRestart";

      this.btn_applyFirmware.AllowFocus = false;
      resources.ApplyResources(this.btn_applyFirmware, "btn_applyFirmware");
      this.btn_applyFirmware.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btn_applyFirmware.Appearance.Font")));
      this.btn_applyFirmware.Appearance.Options.UseFont = true;
      this.btn_applyFirmware.Appearance.Options.UseTextOptions = true;
      this.btn_applyFirmware.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
      this.btn_applyFirmware.Name = "btn_applyFirmware";
      this.btn_applyFirmware.Click += new System.EventHandler(this.btn_applyFirmware_Click);

      resources.ApplyResources(this.chk_mostRecentUpdate, "chk_mostRecentUpdate");
      this.chk_mostRecentUpdate.Name = "chk_mostRecentUpdate";
      this.chk_mostRecentUpdate.Properties.AllowFocused = false;
      this.chk_mostRecentUpdate.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chk_mostRecentUpdate.Properties.Appearance.Font")));
      this.chk_mostRecentUpdate.Properties.Appearance.Options.UseFont = true;
      this.chk_mostRecentUpdate.Properties.Caption = resources.GetString("chk_mostRecentUpdate.Properties.Caption");
      this.chk_mostRecentUpdate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chk_mostRecentUpdate.Properties.RadioGroupIndex = 1;
      this.chk_mostRecentUpdate.CheckedChanged += new System.EventHandler(this.chk_mostRecentUpdate_CheckedChanged);

      resources.ApplyResources(this.lbox_printers, "lbox_printers");
      this.lbox_printers.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbox_printers.Appearance.Font")));
      this.lbox_printers.Appearance.Options.UseFont = true;
      this.lbox_printers.CheckOnClick = true;
      this.lbox_printers.Name = "lbox_printers";
      this.lbox_printers.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.lbox_printers_ItemCheck);

      this.lbl_firmwareUpdateInstructions.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_firmwareUpdateInstructions.Appearance.Font")));
      resources.ApplyResources(this.lbl_firmwareUpdateInstructions, "lbl_firmwareUpdateInstructions");
      this.lbl_firmwareUpdateInstructions.Name = "lbl_firmwareUpdateInstructions";

      resources.ApplyResources(this.chk_manual, "chk_manual");
      this.chk_manual.Name = "chk_manual";
      this.chk_manual.Properties.AllowFocused = false;
      this.chk_manual.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chk_manual.Properties.Appearance.Font")));
      this.chk_manual.Properties.Appearance.Options.UseFont = true;
      this.chk_manual.Properties.Caption = resources.GetString("chk_manual.Properties.Caption");
      this.chk_manual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chk_manual.Properties.RadioGroupIndex = 1;
      this.chk_manual.TabStop = false;
      this.chk_manual.Click += new System.EventHandler(this.chk_manual_Click);

      resources.ApplyResources(this.hyp_browseForFirmware, "hyp_browseForFirmware");
      this.hyp_browseForFirmware.Name = "hyp_browseForFirmware";
      this.hyp_browseForFirmware.Properties.AllowFocused = false;
      this.hyp_browseForFirmware.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_browseForFirmware.Properties.Appearance.BackColor")));
      this.hyp_browseForFirmware.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyp_browseForFirmware.Properties.Appearance.Font")));
      this.hyp_browseForFirmware.Properties.Appearance.Options.UseBackColor = true;
      this.hyp_browseForFirmware.Properties.Appearance.Options.UseFont = true;
      this.hyp_browseForFirmware.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hyp_browseForFirmware.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_browseForFirmware_OpenLink);

      this.tab_firmwareStatus.Controls.Add(this.grd_firmwareUpdateStatus);
      this.tab_firmwareStatus.Name = "tab_firmwareStatus";
      this.tab_firmwareStatus.PageVisible = false;
      resources.ApplyResources(this.tab_firmwareStatus, "tab_firmwareStatus");

      resources.ApplyResources(this.grd_firmwareUpdateStatus, "grd_firmwareUpdateStatus");
      this.grd_firmwareUpdateStatus.MainView = this.gridView_firmwareUpdatesStatus;
      this.grd_firmwareUpdateStatus.Name = "grd_firmwareUpdateStatus";
      this.grd_firmwareUpdateStatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridView_firmwareUpdatesStatus});

      this.gridView_firmwareUpdatesStatus.ActiveFilterEnabled = false;
      this.gridView_firmwareUpdatesStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.gridView_firmwareUpdatesStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.grid_printerName,
        this.grid_elapsed,
        this.grid_status,
        this.grid_progress});
      this.gridView_firmwareUpdatesStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this.gridView_firmwareUpdatesStatus.GridControl = this.grd_firmwareUpdateStatus;
      this.gridView_firmwareUpdatesStatus.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
      this.gridView_firmwareUpdatesStatus.Name = "gridView_firmwareUpdatesStatus";
      this.gridView_firmwareUpdatesStatus.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView_firmwareUpdatesStatus.OptionsBehavior.Editable = false;
      this.gridView_firmwareUpdatesStatus.OptionsCustomization.AllowColumnMoving = false;
      this.gridView_firmwareUpdatesStatus.OptionsCustomization.AllowFilter = false;
      this.gridView_firmwareUpdatesStatus.OptionsCustomization.AllowGroup = false;
      this.gridView_firmwareUpdatesStatus.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView_firmwareUpdatesStatus.OptionsCustomization.AllowRowSizing = true;
      this.gridView_firmwareUpdatesStatus.OptionsDetail.AllowZoomDetail = false;
      this.gridView_firmwareUpdatesStatus.OptionsDetail.SmartDetailExpand = false;
      this.gridView_firmwareUpdatesStatus.OptionsFilter.AllowFilterEditor = false;
      this.gridView_firmwareUpdatesStatus.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
      this.gridView_firmwareUpdatesStatus.OptionsFind.AllowFindPanel = false;
      this.gridView_firmwareUpdatesStatus.OptionsFind.HighlightFindResults = false;
      this.gridView_firmwareUpdatesStatus.OptionsFind.ShowCloseButton = false;
      this.gridView_firmwareUpdatesStatus.OptionsMenu.EnableColumnMenu = false;
      this.gridView_firmwareUpdatesStatus.OptionsMenu.EnableFooterMenu = false;
      this.gridView_firmwareUpdatesStatus.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView_firmwareUpdatesStatus.OptionsMenu.ShowSplitItem = false;
      this.gridView_firmwareUpdatesStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView_firmwareUpdatesStatus.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.gridView_firmwareUpdatesStatus.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridView_firmwareUpdatesStatus.OptionsSelection.UseIndicatorForSelection = false;
      this.gridView_firmwareUpdatesStatus.OptionsView.EnableAppearanceEvenRow = true;
      this.gridView_firmwareUpdatesStatus.OptionsView.ShowGroupExpandCollapseButtons = false;
      this.gridView_firmwareUpdatesStatus.OptionsView.ShowGroupPanel = false;
      this.gridView_firmwareUpdatesStatus.OptionsView.ShowIndicator = false;
      this.gridView_firmwareUpdatesStatus.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;

      this.grid_printerName.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("grid_printerName.AppearanceHeader.Font")));
      this.grid_printerName.AppearanceHeader.Options.UseFont = true;
      resources.ApplyResources(this.grid_printerName, "grid_printerName");
      this.grid_printerName.FieldName = "PrinterName";
      this.grid_printerName.Name = "grid_printerName";

      this.grid_elapsed.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("grid_elapsed.AppearanceHeader.Font")));
      this.grid_elapsed.AppearanceHeader.Options.UseFont = true;
      resources.ApplyResources(this.grid_elapsed, "grid_elapsed");
      this.grid_elapsed.DisplayFormat.FormatString = "mm:ss";
      this.grid_elapsed.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.grid_elapsed.FieldName = "Elapsed";
      this.grid_elapsed.Name = "grid_elapsed";

      this.grid_status.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("grid_status.AppearanceHeader.Font")));
      this.grid_status.AppearanceHeader.Options.UseFont = true;
      resources.ApplyResources(this.grid_status, "grid_status");
      this.grid_status.FieldName = "FirmwareUpdateStageDisplay";
      this.grid_status.Name = "grid_status";

      resources.ApplyResources(this.grid_progress, "grid_progress");
      this.grid_progress.FieldName = "Progress";
      this.grid_progress.Name = "grid_progress";

      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.hyp_removeCompletedUpdates);
      this.Controls.Add(this.grd_downloads);
      this.Controls.Add(this.pnl_updateMenu);
      this.Controls.Add(this.tabControl_firmwareUpdates);
      this.Name = "UpdateManager";
      ((System.ComponentModel.ISupportInitialize)(this.grd_downloads)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_viewChangeLog)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItem_update)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItem_updateBlank)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItem_fileLink)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnl_updateMenu)).EndInit();
      this.pnl_updateMenu.ResumeLayout(false);
      this.pnl_updateMenu.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_browseUpdatesFolder.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_checkForUpdates.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_removeCompletedUpdates.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl_firmwareUpdates)).EndInit();
      this.tabControl_firmwareUpdates.ResumeLayout(false);
      this.tab_updateFirmware.ResumeLayout(false);
      this.tab_updateFirmware.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grp_notes)).EndInit();
      this.grp_notes.ResumeLayout(false);
      this.grp_notes.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chk_mostRecentUpdate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lbox_printers)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chk_manual.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.hyp_browseForFirmware.Properties)).EndInit();
      this.tab_firmwareStatus.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grd_firmwareUpdateStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView_firmwareUpdatesStatus)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

  }
}
