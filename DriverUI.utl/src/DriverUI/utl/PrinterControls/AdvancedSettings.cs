using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DriverUI.dvm;

namespace DriverUI.utl.PrinterControls
{
   /// <summary>
   /// Advanced Settings
   /// </summary>
   public partial class AdvancedSettings : DevExpress.XtraEditors.XtraUserControl, IPrinterControl
   {
      #region Constructor and Initialization
      /// <summary>
      /// Constructor
      /// </summary>
      public AdvancedSettings()
      {
         // Preload embedded DLLs so that they are not required external DLLs
         AppDomain.CurrentDomain.AssemblyResolve -= EmbeddedAssemblyLoader.FindAssembly;
         // Removing first keeps a single subscription of the static handler however many of these
         // controls are created.
         AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssemblyLoader.FindAssembly;

         InitializeComponent();
         // Keeps the designer text of the edit link so it can be restored after being switched to
         // the save label.
         _strEditSettings = hyp_editAdvancedSettings.Text;
      }

      /// <summary>
      /// Initialize view
      /// </summary>
      /// <param name="printerProps">printer settings object</param>
      /// <returns>true for success, else false</returns>
      public bool InitializeView(PrinterProperties printerProps)
      {
         _printerProps = printerProps;
         this.gridColumn_value.OptionsColumn.AllowEdit = false;
         hyp_editAdvancedSettings.Text = _strEditSettings;

         // The worker is created and started on the first call after construction or OnClose.
         // Later calls only reset the edit state; reloads go through the refresh link.
         if (_workerThread == null)
         {
            // Set state to not ready for settings.
            hyp_refresh.Enabled = false;
            hyp_editAdvancedSettings.Enabled = false;

            _workerThread = new BackgroundWorker();

            _workerThread.WorkerReportsProgress = true;
            _workerThread.WorkerSupportsCancellation = true;
            _workerThread.DoWork += new DoWorkEventHandler(workerThread_DoWork);
            _workerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerThread_RunWorkerCompleted);

            // Cleared here and set at the end of DoWork. It starts signalled so OnClose does not
            // wait when no load has run.
            _threadEnded.Reset();
            _workerThread.RunWorkerAsync(printerProps);
         }
         return true;
      }

      /// <summary>
      /// Handle closing this form
      /// </summary>
      /// <param name="sender">event sender</param>
      /// <param name="e">event parameters</param>
      public void OnClose(object sender, EventArgs e)
      {
         if (_workerThread != null)
         {
            // Detaching first keeps the completed handler from updating the controls after close.
            // Cancellation is checked only before the printer queries start, so a running load
            // continues, and the wait gives up after 5 seconds.
            _workerThread.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(workerThread_RunWorkerCompleted);
            _workerThread.CancelAsync();
            _threadEnded.WaitOne(5000);
            _workerThread = null;
         }
      }
      #endregion Constructor and Initialization

      #region Ancillary functions

      /// <summary>
      /// This background process processes queries to the printer
      /// </summary>
      private void workerThread_DoWork(object sender, DoWorkEventArgs e)
      {
         BackgroundWorker worker = sender as BackgroundWorker;
         PrinterProperties printerProps = e.Argument as PrinterProperties;

         if (printerProps != null &&
             !e.Cancel &&
             !worker.CancellationPending)
         {
            Dictionary<int,string> stringMap = null;
            Dictionary<int, int> dctInitialValues = GetCurrentValues();
            // An empty result means no response or no success marker. The load is reported as
            // cancelled, and the no-connection label shows.
            if (dctInitialValues.Count == 0)
            {
               e.Cancel = true;
            }
            else
            {
               SettingAttributes attribs = GetAttributes(out stringMap);
               // Cached attributes are used only if names were found, the name and range counts
               // match the printer's value count, and the firmware version is unchanged.
               if(stringMap == null ||
                  attribs._params.Count != dctInitialValues.Count ||
                  attribs._params.Count != stringMap.Count ||
                  attribs._firmwareVersion != printerProps.DeviceConfig.FirmwareVersion)
               {
                  // A forced read starts from an empty object, so names cached for other languages
                  // are dropped when this result is stored.
                  attribs = GetAttributes(out stringMap, true);
               }

               // Verify that all required information is available
               if(stringMap == null)
               {
                  e.Cancel = true;
               }
               else
               {
                  var settingsList = new List<EESetting>() { };

                  // A missing name or range still adds the row. Setting e.Cancel makes the whole
                  // load report as cancelled, so the grid keeps its old data and the no-connection
                  // label shows.
                  foreach (int index in dctInitialValues.Keys)
                  {
                     EESetting setting = new EESetting();
                     setting.Index = index;
                     setting.PrevValue = dctInitialValues[index];
                     setting.Value = dctInitialValues[index];
                     string strName = "";
                     if (!stringMap.TryGetValue(index, out strName))
                     {
                        e.Cancel = true;
                     }
                     setting.Name = strName;
                     SettingAttributes.Parameters param = null;
                     if (!attribs._params.TryGetValue(index, out param))
                     {
                        e.Cancel = true;
                     }
                     else
                     {
                        setting.Default = param.Default;
                        setting.Maximum = param.Maximum;
                        setting.Minimum = param.Minimum;
                     }
                     settingsList.Add(setting);
                  }
                  e.Result = settingsList;
               }
            }
         }
         _threadEnded.Set();
      }

      /// <summary>
      /// Process the query results from printer and display in form
      /// </summary>
      private void workerThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
      {
         if (e.Cancelled || e.Error != null)
         {
            label_noConnection.Visible = true;
         }
         else
         {
            List<EESetting> settingsList = e.Result as List<EESetting>;
            if (settingsList != null)
            {
               // An empty list still binds, shows the no-connection label and leaves editing
               // disabled.
               label_noConnection.Visible = (settingsList.Count > 0 ? false : true);

               gridControl_advancedSettings.DataSource = settingsList;
               if (settingsList.Count > 0)
               {
                  hyp_editAdvancedSettings.Enabled = true;
               }
            }
         }
         // Set state ready for new settings update.
         hyp_refresh.Enabled = true;
      }

      /// <summary>
      /// Get the current values from the printer
      /// </summary>
      /// <returns>set of values and setting indices</returns>
      private Dictionary<int, int> GetCurrentValues()
      {
         Dictionary<int, int> dctInitialValues = new Dictionary<int, int>();

         // Refresh the settings based on the printer's current state
         byte[] reply = BidiPrinter.QueryPrinter(_printerProps.PrinterName, Properties.Resources.EEGetSettings_cmd);

         if (reply.Length != 0)
         {
            // Find the string pattern
            byte[] startBytes = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int i = 0; i < reply.Length; i++)
            {
               if (reply.Skip(i).Take(startBytes.Length).SequenceEqual(startBytes))
               {
                  // The payload starts 6 bytes past the end of the success marker, and its last 3
                  // bytes are dropped. With the 18-byte marker at i = 10 in a 100-byte response,
                  // text is read from 34, and 100 - 37 = 63 bytes are decoded.
                  int nStartIndex = i + 3 + 3 + startBytes.Length;
                  string result = Encoding.ASCII.GetString(reply, nStartIndex, reply.Length - (nStartIndex + 3));

                  // Each line is a name/value pair separated by a comma
                  string[] lines = result.Split(new Char[] { '\n' });
                  foreach (string line in lines)
                  {
                     string[] values = line.Split(new Char[] { ',' });
                     // Each line must hold an integer index and value. A malformed line or a
                     // repeated index throws rather than being skipped.
                     dctInitialValues.Add(Convert.ToInt32(values[0]), Convert.ToInt32(values[1]));
                  }
                  // Only the first success marker in the response is parsed.
                  break;
               }
            }
         }
         return dctInitialValues;
      }

      /// <summary>
      /// Per-printer cache of setting names for each two-letter language, value ranges by index,
      /// and the firmware version they were read under.
      /// </summary>
      public class SettingAttributes
      {
         public class Parameters
         {
            public int Default { get; set; }
            public int Maximum { get; set; }
            public int Minimum { get; set; }
            public Parameters() { }
            public Parameters(int min, int max, int def) 
            {
               this.Default = def;
               this.Maximum = max;
               this.Minimum = min;
            }
         }

         public Dictionary<string, Dictionary<int, string>> _languageMap = new Dictionary<string,Dictionary<int,string>>();
         public Dictionary<int, Parameters> _params = new Dictionary<int, Parameters>();
         public string _firmwareVersion = "";
      }

      /// <summary>
      /// Query the printer for the range of values for the settings
      /// </summary>
      /// <param name="stringMap">array translating indices to names</param>
      /// <param name="bForceUpdate">if true, always update the settings from printer</param>
      /// <returns>setting attributes</returns>
      private SettingAttributes GetAttributes(out Dictionary<int, string> stringMap, bool bForceUpdate = false)
      {
         SettingAttributes attribs = null;
         // A forced update skips the registry cache and builds a fresh object with no languages or
         // ranges.
         if (!bForceUpdate)
         {
            object objAtrribs = PrinterProperties.RestoreCachedObject(_printerProps.PrinterName, _RegValueAdvSettings, typeof(SettingAttributes));
            attribs = objAtrribs as SettingAttributes;
         }
         if (attribs == null)
         {
            attribs = new SettingAttributes();
         }

         // Perform language qualified or default (English) query
         if (!attribs._languageMap.TryGetValue(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, out stringMap))
         {
            byte[] rawCmdBytes = null;
            string strCurrentLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName)
            {
               case "de":
                  // German
                  rawCmdBytes = Properties.Resources.EEStrings_de_cmd;
                  break;
               case "es":
                  // Spanish
                  rawCmdBytes = Properties.Resources.EEStrings_es_cmd;
                  break;
               case "fr":
                  // French
                  rawCmdBytes = Properties.Resources.EEStrings_fr_cmd;
                  break;
               case "ja":
                  // Japanese
                  rawCmdBytes = Properties.Resources.EEStrings_ja_cmd;
                  break;
               case "ko":
                  // Korean
                  rawCmdBytes = Properties.Resources.EEStrings_ko_cmd;
                  break;
               case "pt":
                  // Portuguese
                  rawCmdBytes = Properties.Resources.EEStrings_pt_cmd;
                  break;
               case "zh":
                  // Chinese
                  rawCmdBytes = Properties.Resources.EEStrings_zh_cmd;
                  break;
               case "it":
                  // Italian
                  rawCmdBytes = Properties.Resources.EEStrings_it_cmd;
                  break;
               default:
                  // English
                  strCurrentLanguage = "en";
                  if (!attribs._languageMap.TryGetValue(strCurrentLanguage, out stringMap))
                  {
                     rawCmdBytes = Properties.Resources.EEStrings_en_cmd;
                  }
                  break;
            }

            // Was an update required
            if (rawCmdBytes != null)
            {
               // Query the printer
               byte[] resp = BidiPrinter.QueryPrinter(_printerProps.PrinterName, rawCmdBytes);

               if (resp.Length != 0)
               {
                  stringMap = new Dictionary<int, string>();

                  // Find the string pattern
                  byte[] startBytes = Encoding.ASCII.GetBytes(_cmdSuccess);
                  for (int i = 0; i < resp.Length; i++)
                  {
                     if (resp.Skip(i).Take(startBytes.Length).SequenceEqual(startBytes))
                     {
                        int nStartIndex = i + 3 + 3 + startBytes.Length;
                        // Names are decoded as UTF-8 because localized text such as Japanese or
                        // Korean falls outside ASCII. The numeric responses use ASCII.
                        string result = Encoding.UTF8.GetString(resp, nStartIndex, resp.Length - (nStartIndex + 3));

                        // Each line is a name/value pair separated by a comma
                        string[] lines = result.Split(new Char[] { '\n' });
                        foreach (string line in lines)
                        {
                           string[] values = line.Split(new Char[] { ',' });
                           // Quotes are stripped, and only the text up to the next comma after the
                           // index becomes the name.
                           stringMap.Add(Convert.ToInt32(values[0]), values[1].Replace("\"", ""));
                        }
                        attribs._languageMap.Add(strCurrentLanguage, stringMap);
                        attribs._firmwareVersion = _printerProps.DeviceConfig.FirmwareVersion;
                        // The new map is kept and returned even if the registry write fails.
                        if(!PrinterProperties.CacheObjectInRegistry(_printerProps.PrinterName, _RegValueAdvSettings, attribs))
                        {
                           break;
                        }
                        break;
                     }
                  }
               }
            }
         }
         // Get any updates needed for default value, min, max
         PopulateDefaults(attribs, bForceUpdate);

         return attribs;
      }

      private void PopulateDefaults(SettingAttributes attribs, bool bForceUpdate)
      {
         // Ranges are queried only when forced or when none are cached. A forced call always
         // starts with empty ranges.
         if (bForceUpdate || attribs._params.Count == 0)
         {
            byte[] resp = BidiPrinter.QueryPrinter(_printerProps.PrinterName, Properties.Resources.EEGetDefaults_cmd);
            if (resp.Length != 0)
            {
               // Find the string pattern
               byte[] startBytes = Encoding.ASCII.GetBytes(_cmdSuccess);
               for (int i = 0; i < resp.Length; i++)
               {
                  if (resp.Skip(i).Take(startBytes.Length).SequenceEqual(startBytes))
                  {
                     int nStartIndex = i + 3 + 3 + startBytes.Length;
                     string result = Encoding.ASCII.GetString(resp, nStartIndex, resp.Length - (nStartIndex + 3));

                     // Each line is an index followed by minimum, maximum and default values, separated by commas
                     string[] lines = result.Split(new Char[] { '\n' });
                     foreach (string line in lines)
                     {
                        string[] values = line.Split(new Char[] { ',' });
                        // Fields are read as index, minimum, maximum, default, matching the
                        // Parameters constructor order (min, max, def).
                        attribs._params.Add(Convert.ToInt32(values[0]), new SettingAttributes.Parameters(Convert.ToInt32(values[1]), Convert.ToInt32(values[2]), Convert.ToInt32(values[3])));
                     }
                     if (!PrinterProperties.CacheObjectInRegistry(_printerProps.PrinterName, _RegValueAdvSettings, attribs))
                     {
                        break;
                     }
                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// One grid row. PrevValue keeps the value read from the printer, so only rows the user
      /// changed are written back.
      /// </summary>
      public class EESetting
      {
         public int Index { get; set; }
         public int PrevValue { get; set; }
         public string Name { get; set; }
         public int Value { get; set; }
         public int Default { get; set; }
         public int Maximum { get; set; }
         public int Minimum { get; set; }
         public EESetting() { }
      };

      /// <summary>
      /// Set the EE value for the specified setting
      /// </summary>
      /// <param name="strPrinterName">printer name</param>
      /// <param name="nID">EE setting index</param>
      /// <param name="strValue">new value</param>
      /// <returns>true for success, else false</returns>
      private bool SetEEValue(string strPrinterName, int nID, string strValue)
      {
         bool bSuccess = false;
         const string strBegString = "beg";
         const string strEndString = "end";
         byte[] beg = Encoding.ASCII.GetBytes(strBegString);
         byte[] end = Encoding.ASCII.GetBytes(strEndString);
         byte[] rawCmdBytes = Properties.Resources.EESetValue_cmd;

         // Find the set cmd pattern
         for (int i = 0; i < rawCmdBytes.Length; i++)
         {
            if (rawCmdBytes.Skip(i).Take(beg.Length).SequenceEqual(beg))
            {
               // Insert the Id and value
               byte[] id = Encoding.ASCII.GetBytes(nID.ToString());
               // The ID and value overwrite the template in place from the start of "beg"; for
               // example, ID 12 and value 300 become "12,300". The template must hold enough bytes
               // for them.
               id.CopyTo(rawCmdBytes, i);
               i += id.Length;
               rawCmdBytes[i++] = (byte)',';
               byte[] val = Encoding.ASCII.GetBytes(strValue);
               val.CopyTo(rawCmdBytes, i);
               i += val.Length;

               // Find the end of the message and insert zeros
               for (; i < rawCmdBytes.Length; i++)
               {
                  // Only the first "end" after the written value is zeroed. If none is found,
                  // nothing is sent and false is returned.
                  if (rawCmdBytes.Skip(i).Take(end.Length).SequenceEqual(end))
                  {
                     for (int z = 0; z < end.Length; z++)
                     {
                        rawCmdBytes[i++] = 0;
                     }
                     bSuccess = true;
                     break;
                  }
               }
               break;
            }
         }

         // Now update the printer
         if (bSuccess)
         {
            byte[] resp = BidiPrinter.QueryPrinter(strPrinterName, rawCmdBytes);
            if (resp.Length == 0)
            {
               bSuccess = false;
            }
         }

         return bSuccess;
      }
      #endregion Ancillary functions

      #region Event Handlers
      /// <summary>
      /// Refresh the Advanced Settings by querying the printer
      /// </summary>
      /// <param name="sender">The event source</param>
      /// <param name="e">Event parameters</param>
      private void hyp_refresh_OpenLink(object sender, OpenLinkEventArgs e)
      {
         // Set state to not ready.
         hyp_refresh.Enabled = false;
         hyp_editAdvancedSettings.Enabled = false;
         label_noConnection.Visible = false;
         this.gridColumn_value.OptionsColumn.AllowEdit = false;

         hyp_editAdvancedSettings.Text = _strEditSettings;

         if (_workerThread == null)
         {
            InitializeView(_printerProps);
         }
         else
         {
            _threadEnded.Reset();
            _workerThread.RunWorkerAsync(_printerProps);
         }
      }

      /// <summary>
      /// Select an advanced option.
      /// </summary>
      /// <param name="sender">The event source</param>
      /// <param name="e">Event parameters</param>
      private void hyp_editAdvancedSettings_OpenLink(object sender, OpenLinkEventArgs e)
      {
         // Set state to not ready. re-enabled when request is complete
         hyp_editAdvancedSettings.Enabled = false;
         // The first click only unlocks the value column and relabels the link as save. The second
         // click writes changes, then the refresh makes the column read-only again and restores
         // the link text.
         if (!this.gridColumn_value.OptionsColumn.AllowEdit)
         {
            this.gridColumn_value.OptionsColumn.AllowEdit = true;
            hyp_editAdvancedSettings.Text = Properties.Resources.SaveSettings;
         }
         else
         {
            // Update any changed setting values
            for(int r = 0; r < gridView_advancedSettings.RowCount; r++)
            {
               EESetting row = (EESetting)gridView_advancedSettings.GetRow(r);
               // Out-of-range values get a warning and are not sent, while the other rows are
               // still processed.
               if (row.Value >= row.Minimum && row.Value <= row.Maximum)
               {
                  if ((row.PrevValue != row.Value) && !SetEEValue(_printerProps.PrinterName, row.Index, row.Value.ToString()))
                  {
                     // A failed write stops the remaining writes. The refresh below reloads the
                     // printer's values, so unsent edits are lost.
                     break;
                  }
               }
               else
               {
                  MessageBox.Show(this, "\"" + row.Name + "\" " + Properties.Resources.OutsideMinMax, _printerProps.PrinterName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               }
            }

            // After the writes are performed, update the data to that reflected by the printer
            hyp_refresh_OpenLink(sender, e);
         }

         // Set state to ready, unless the refresh above is still loading: its completion
         // enables the link again.
         hyp_editAdvancedSettings.Enabled = hyp_refresh.Enabled;
      }
      #endregion Event Handlers
   }
}
