/*
 * A WinForms user control for testing a printer's card encoders. The user picks a card technology
 * and a PC/SC reader, runs one of that encoder's tests, or sends dock and eject moves to the
 * printer, and the results are appended to a memo. InitializeView must be called after the public
 * constructor. It enables the technology radios from the device config, creates scCard, fills the
 * reader list, and only then clears loadingControl. Each radio or port change rebuilds the encoder
 * through GetEncoder, which also replaces scCard. The SAM links check or upgrade firmware and load
 * technologies, but only for readers whose names mark a SAM encoder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using HDP6600.DriverUI.dvm;
using HDP6600.DriverUI.enc.Properties;
using Workbench.Core.Encoding;
using Workbench.Core.Encoding.SAMEncoder;
using Workbench.Core.Encoding.SmartCards;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors;
using System.Windows.Forms.Layout;
namespace HDP6600.DriverUI.enc.PrinterControls
{
	public class ChipTest : DevExpress.XtraEditors.XtraUserControl, IPrinterControl
	{
		List<SmartCard> SmartCards = new List<SmartCard>();
		/// <summary>
		/// Created in InitializeView from the printer name alone, then replaced on every GetEncoder
		/// call that has a port selected. GetPCSCReaders reads the reader list from whichever
		/// instance is current.
		/// </summary>
		private PC_SC_Contact_Card scCard;

		/// <summary>
		/// Stays true until InitializeView has finished its first setup. While it is true, the
		/// SelectedIndexChanged raised by GetPCSCReaders setting index 0 does not build an encoder.
		/// </summary>
		private bool loadingControl = true;
		private System.Windows.Forms.Form _mainForm;
		#region Constructor
		public ChipTest(System.Windows.Forms.Form mainForm)
		{

			// Removing the handler before adding it keeps it registered once, even when several
			// instances are constructed, because removing an absent delegate does nothing.
			System.AppDomain.CurrentDomain.AssemblyResolve -= EmbeddedAssemblyLoader.FindAssembly;
			System.AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssemblyLoader.FindAssembly;
			_mainForm = mainForm;
			InitializeComponent();
		}
		/// <summary>
		/// Does not call InitializeComponent, so every control field stays null in an instance
		/// built this way.
		/// </summary>
		private ChipTest()
		{
		}
		#endregion
		#region Initialization
		PrinterProperties _printerProps;
		/// <summary>
		/// Full setup runs only while scCard is still null. Later calls just store the new
		/// properties and skip the reader refresh. It returns true on every path.
		/// </summary>
		public bool InitializeView(PrinterProperties printerProps)
		{
			_printerProps = printerProps;
			if (SmartCards == null)
			{
				SmartCards = new List<SmartCard>();
			}
			if (scCard == null)
			{
				DisableEncoders();
				scCard = new PC_SC_Contact_Card(_printerProps.PrinterName);
				PopulateConnection();
				loadingControl = false;
			}
			return true;
		}

		
		#endregion
		#region Close
		public void OnClose(object sender, EventArgs e)
		{ 
		}
		#endregion
		#region Encoding
		private void PopulateConnection()
		{
			GetPCSCReaders();           
		}
		private void DisableEncoders()
		{
			// Only four radios follow config flags. rad_Seos and rad_DesFire keep whatever Enabled
			// state the designer gave them.
			rad_prox.Enabled = _printerProps.DeviceConfig.ProximityEncoder;
			rad_iClass.Enabled = _printerProps.DeviceConfig.iClassEncoder;
			rad_mifare.Enabled = _printerProps.DeviceConfig.MifareEncoder;
			rad_contactSmartCard.Enabled = _printerProps.DeviceConfig.ContactEncoder;
		}
		private void GetPCSCReaders()
		{
			cmb_ports.Properties.Items.Clear();
			// When the smart card service is not running, the reader list stays empty and the SAM
			// links keep their previous Enabled state.
			if (!DoesSCServiceExist())
				return;
			ArrayList readers = scCard.getReaderList();
			if (readers.Count >= 1)
			{
				for (int i = 0; i < readers.Count; i++)
				{
					cmb_ports.Properties.Items.Add(readers[i].ToString());
				}
				// Selecting the first reader raises cmb_ports_SelectedIndexChanged, which acts
				// only after loading has finished.
				cmb_ports.SelectedIndex = 0;
			}

			hyp_SAMVersion.Enabled = chkViewIntalledTech.Enabled = IsEncoderContainsSAM();

		}
		/// <summary>
		/// The &amp;&amp; short-circuits, so the reader list is queried only when the service is
		/// running.
		/// </summary>
		private bool IsPCSCReaderPresent()
		{
			bool isPCSCReaderPresent = false;
			if (DoesSCServiceExist() && scCard.getReaderList().Count > 0)
			{
				isPCSCReaderPresent = true;
			}
			return isPCSCReaderPresent;
		}
		private bool DoesSCServiceExist()
		{
			// ServiceController.Status throws InvalidOperationException when no service with this
			// name is installed, instead of returning false.
			using (var scService = new ServiceController("SCardSvr"))
			{
				var scStatus = scService.Status;
				if (scStatus == ServiceControllerStatus.Running)
				{
					return true;
				}
			}
			return false;
		}
		private void chk_pcscEncoderConnection_CheckedChanged(object sender, EventArgs e)
		{
			PopulateConnection();
			GetEncoder();
		}

		/// <summary>
		/// Radios are tested in a fixed order. With none checked the result is Station.Eject. The
		/// radio handlers that call this discard the value.
		/// </summary>
		private Station GetCurrentStation()
		{
			if (rad_iClass.Checked)
			{
				return Station.iCLASS;
			}
			else if (rad_contactSmartCard.Checked)
			{
				return Station.ContactCard;
			}
			else if (rad_mifare.Checked)
			{
				return Station.MIFARE;
			}
			else if (rad_prox.Checked)
			{				
				return Station.Proximity;
			}
			else if (rad_Seos.Checked)
			{
				return Station.Seos;	
			}
			else if (rad_DesFire.Checked)
			{
				return Station.DesFire;
			}
			else
			{
				return Station.Eject;
			}
		}
		private bool EncoderSelected()
		{
			return rad_iClass.Checked || rad_mifare.Checked ||
				   rad_contactSmartCard.Checked || rad_prox.Checked || rad_Seos.Checked || rad_DesFire.Checked;
		}
		/// <summary>
		/// Only four config flags are checked. Seos and DesFire have no flag here, so a printer
		/// with only those would count as having no encoders.
		/// </summary>
		private bool HasEncoders()
		{
			return _printerProps.DeviceConfig.ContactEncoder
				   || _printerProps.DeviceConfig.iClassEncoder
				   || _printerProps.DeviceConfig.MifareEncoder
				   || _printerProps.DeviceConfig.ProximityEncoder;
		}
		/// <summary>
		/// Returns null when no technology is checked, first hiding the wait form if the printer
		/// reports any encoder. It returns a bare object when no port is selected, otherwise a new
		/// PCSC for the checked type. Each call builds new objects and, when a port exists, swaps
		/// scCard.
		/// </summary>
		private object GetEncoder()
		{
			if (!EncoderSelected())
			{
				if (HasEncoders())
				{
					HideWaitForm();
				}
				return null;
			}

			// Callers reject this bare object with their is SmartCard check, so no port means no
			// tests and no run.
			var encoder = new object();
			if (cmb_ports.EditValue != null)
			{
				string port = cmb_ports.EditValue.ToString();


				// These ifs are independent, but all six radios share one radio group, so at most
				// one assignment happens.
				if (rad_iClass.Checked)
				{
					encoder = new PCSC(_printerProps.PrinterName, port, SmartCardType.iClass);
				}
				if (rad_contactSmartCard.Checked)
				{
					encoder = new PCSC(_printerProps.PrinterName, port, SmartCardType.Contact);
				}
				if (rad_mifare.Checked)
				{
					encoder = new PCSC(_printerProps.PrinterName, port, SmartCardType.MIFARE);
				}
				if (rad_prox.Checked)
				{
					encoder = new PCSC(_printerProps.PrinterName, port, SmartCardType.PROX);
				}
				if (rad_Seos.Checked)
				{
					encoder = new PCSC(_printerProps.PrinterName, port, SmartCardType.Seos);
				}
				if (rad_DesFire.Checked)
				{
					encoder = new PCSC(_printerProps.PrinterName, port, SmartCardType.DesFire);
				}
				// The as cast yields null when encoder is not a SmartCard, for example a bare
				// object left because no radio matched.
				scCard = new PC_SC_Contact_Card(_printerProps.PrinterName, encoder as SmartCard);

			}
			return encoder;
		}
		#endregion
		#region Events
		/// <summary>
		/// Builds a fresh encoder for each run and looks up the test by the exact name shown in
		/// cmb_commands. The response handler is attached to this new instance before RunTestAsync,
		/// so responses from this run are appended to the memo.
		/// </summary>
		private void hyp_execute_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			var encoder = GetEncoder();
			if (!(encoder is SmartCard))
			{
				return;
			}
			SmartCard scard = encoder as SmartCard;
			var test = scard.SmartCardTests.FirstOrDefault(t => t.TestName == cmb_commands.EditValue.ToString());
			if (test != null)
			{
				scard.SmartCardResponseReceived += Encoding_SmartCardResponseReceived;
				scard.RunTestAsync(test);
				AddToResults($"\r\n{string.Format(Resources.RunningTest, scard.CardTypeName, test.TestName)}");
			}
			else
			{
				AddToResults(Resources.SelectATestToExecute);
			}
		}

		/// <summary>
		/// Appends without a separator, so callers prefix "\r\n" themselves. Off the UI thread the
		/// append is queued through BeginInvoke.
		/// </summary>
		private void AddToResults(string message)
		{
			InvokeOnUIThread(() =>
			{
				mem_results.Text = mem_results.Text + message;
			});
		}
		private void Encoding_SmartCardResponseReceived(object sender, SmartCardResponseEventArgs e)
		{
			AddToResults($"\r\n{e.Message}");
		}
		/// <summary>
		/// The list is cleared before the encoder check, so it is left empty when no usable encoder
		/// exists. Otherwise the first test is selected.
		/// </summary>
		private void PopulateEncoderTests()
		{
			cmb_commands.Properties.Items.Clear();
			var encoder = GetEncoder();
			if (!(encoder is SmartCard))
			{
				return;
			}
			SmartCard scard = encoder as SmartCard;
			foreach (var test in scard.SmartCardTests)
			{
				cmb_commands.Properties.Items.Add(test.TestName);
			}
			if (cmb_commands.Properties.Items.Count > 0)
			{
				cmb_commands.SelectedItem = cmb_commands.Properties.Items[0];
			}

		}
		/// <summary>
		/// The station value is unused. The reader list is refreshed before the tests, so
		/// GetEncoder sees the current port.
		/// </summary>
		private void rad_prox_CheckedChanged(object sender, EventArgs e)
		{
			var station = GetCurrentStation();
			PopulateConnection();
			PopulateEncoderTests();
			hyp_execute.Enabled = true;
		}

		private void hyp_dock_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			hyp_dock.Enabled = false;
			// data stays null when no technology is checked, and then no command is sent. Seos and
			// DesFire both use the same contactless move command.
			byte[] data = null;
			if (rad_iClass.Checked)
			{
				data = Resources.MoveCardiClass_cmd;
			}
			else if (rad_contactSmartCard.Checked)
			{
				data = Resources.MoveCardSmartCard_cmd;
			}
			else if (rad_mifare.Checked)
			{
				data = Resources.MoveCardMifare_cmd;
			}
			else if (rad_prox.Checked)
			{
				data = Resources.MoveCardProx_cmd;
			}
			else if (rad_Seos.Checked)
			{
				data = Resources.MoveCardContactless_cmd;
			}
			else if (rad_DesFire.Checked)
			{
				data = Resources.MoveCardContactless_cmd;
			}

			if (data != null)
			{
				// QueryPrinter runs synchronously on the UI thread. The link stays disabled and
				// the wait cursor shows until it returns.
				Cursor.Current = Cursors.WaitCursor;
				BidiPrinter.QueryPrinter(_printerProps.PrinterName, data);
				Cursor.Current = Cursors.Default;
			}
			hyp_dock.Enabled = true;
		}

		private void hyp_eject_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			hyp_eject.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.MoveCardEject_cmd);
			Cursor.Current = Cursors.Default;

			hyp_eject.Enabled = true;
		}

		private void rad_iClass_CheckedChanged(object sender, EventArgs e)
		{
			var station = GetCurrentStation();
			PopulateConnection();
			PopulateEncoderTests();
			hyp_execute.Enabled = true;
		}

		private void rad_mifare_CheckedChanged(object sender, EventArgs e)
		{
			var station = GetCurrentStation();
			PopulateConnection();
			PopulateEncoderTests();
			hyp_execute.Enabled = true;
		}

		private void rad_contactSmartCard_CheckedChanged(object sender, EventArgs e)
		{
			var station = GetCurrentStation();
			PopulateConnection();
			PopulateEncoderTests();
			hyp_execute.Enabled = true;
		}

		private void rad_Seos_CheckedChanged(object sender, EventArgs e)
		{
			var station = GetCurrentStation();
			PopulateConnection();
			PopulateEncoderTests();
			hyp_execute.Enabled = true;
		}
		private void rad_DesFire_CheckedChanged(object sender, EventArgs e)
		{
			var station = GetCurrentStation();
			PopulateConnection();
			PopulateEncoderTests();
			hyp_execute.Enabled = true;
		}

		private void hyp_clear_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			mem_results.Text = string.Empty;
		}

		/// <summary>
		/// With auto-scroll on, every text change moves the caret to the end so the newest result
		/// stays visible.
		/// </summary>
		private void mem_results_TextChanged(object sender, EventArgs e)
		{
			if (chk_autoScroll.Checked)
			{
				SetSelection();
			}
		}

		private void SetSelection()
		{
			mem_results.SelectionStart = mem_results.Text.Length;
			mem_results.ScrollToCaret();
		}
		private void cmb_ports_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignored during the initial load. After that, a port change rebuilds the encoder and
			// tests and re-evaluates the SAM links for the new reader name.
			if (!loadingControl)
			{
				GetEncoder();
				PopulateEncoderTests();
				hyp_SAMVersion.Enabled = chkViewIntalledTech.Enabled = IsEncoderContainsSAM();
			}
		}
		/// <summary>
		/// Reports the SAM firmware status in the results. For UpgradeRequired, the user confirms,
		/// the firmware is upgraded, and the user is then offered the technology selector to load.
		/// Each long call is wrapped in Show/HideWaitForm. The catch hides the wait form and logs
		/// both the generic error and the exception message.
		/// </summary>
		private void hyp_SAMVersion_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			try
			{
				ShowWaitForm();
				// The encoder is identified by the selected reader name string, the same text that
				// IsEncoderContainsSAM inspects.
				var samManager = new SamManager()
				{
					selectedEncoder = cmb_ports.SelectedItem.ToString()
				};
				FirmwareStatus firmwareVersionResult = samManager.GetFirmwareStatus();
				HideWaitForm();
				switch (firmwareVersionResult)
				{
					case FirmwareStatus.Current:
						AddToResults(Resources.FirmwareStatus_Current);
						break;

					case FirmwareStatus.DowngradeNotPossible:
						AddToResults(Resources.FirmwareStatus_DowngradeNotPossible);
						break;

					case FirmwareStatus.Error:
						AddToResults(Resources.FirmwareStatus_Error);
						break;

					case FirmwareStatus.MissingCoreLibs:
						AddToResults(Resources.FirmwareStatus_MissingCoreLibs);
						break;

					case FirmwareStatus.UpgradeRequired:
						using (var f = new SamFirmwareUpgradeForm())
						{
							if (f.ShowDialog() == DialogResult.OK)
							{
								ShowWaitForm();
								samManager.UpgradeFirmwareToCurrentVersion(firmwareVersionResult);
								HideWaitForm();

								using (var TechnologySelector = new SelectTechnology())
								{
									if (TechnologySelector.ShowDialog() == DialogResult.OK)
									{
										ShowWaitForm();
										samManager.LoadTechnologyToSAM(TechnologySelector.GetSelectedTechnology);
											HideWaitForm();

									}

								}
							}
						}

						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				HideWaitForm();
				AddToResults(Resources.FirmwareStatus_Error);
				AddToResults($"\r\n{ex.Message}");
			}

			
		}
		/// <summary>
		/// Proceeds only when the firmware version allows it. The selector is pre-filled with the
		/// technologies already loaded, and the user's choice is written back to the SAM. Errors
		/// here go to a message box rather than to the results memo.
		/// </summary>
		private void chkViewIntalledTech_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			try
			{
				var GetSelectedTechnology = new List<object>();
				var samManager = new SamManager()
				{
					selectedEncoder = cmb_ports.SelectedItem.ToString()
				};						
					if (samManager.GetFirmwareVersionToEnableControl())
					{
						GetSelectedTechnology = samManager.CheckLoadedTechnology();
						using (var TechnologySelector = new SelectTechnology() { GetSelectedTechnology = GetSelectedTechnology })
						{
							if (TechnologySelector.ShowDialog() == DialogResult.OK)
							{
								ShowWaitForm();
								samManager.LoadTechnologyToSAM(TechnologySelector.GetSelectedTechnology);
								HideWaitForm();
							}
						}
					}
					else
					{
						DevExpress.XtraEditors.XtraMessageBox.Show(global::HDP6600.DriverUI.enc.Properties.Resources.SamVersionIsnotCompatibleToEnableControl, global::HDP6600.DriverUI.enc.Properties.Resources.MessageAlert, MessageBoxButtons.OK);
					}
				
			}
			catch (Exception ex)
			{
				HideWaitForm();
				DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, global::HDP6600.DriverUI.enc.Properties.Resources.MessageAlert, MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// Returns false when no reader is selected; otherwise the name test below decides.
		/// </summary>
		private bool IsEncoderContainsSAM()
		{
			if (cmb_ports.EditValue != null)
			{
				if (IsEncoderContainsSAM(cmb_ports.EditValue.ToString()))
					return true;
				else return false;

			}
			else
			{
				return false;
			}


		}
		/// <summary>
		/// An ordinal, case-sensitive substring test. Any reader name containing either marker
		/// counts as a SAM encoder.
		/// </summary>
		public static bool IsEncoderContainsSAM(string strPortName)
		{
			if (strPortName.Contains("5127 CK SC") || strPortName.Contains("5427"))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// When called off the UI thread, BeginInvoke queues the action and returns at once, so the
		/// caller cannot assume it has run.
		/// </summary>
		private void InvokeOnUIThread(Action a)
		{
			if (InvokeRequired)
			{
				BeginInvoke(a);
				return;
			}
			a();
		}
		/// <summary>
		/// The wait form is parented to the main form passed to the constructor.
		/// </summary>
		public void ShowWaitForm()
		{
			InvokeOnUIThread(() =>
			{
				DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(_mainForm, typeof(WaitForm), true, true, false);
			});
		}
		/// <summary>
		/// Called directly without marshalling. Any exception from closing is discarded, so the
		/// catch blocks that call it cannot throw a second time.
		/// </summary>
		public void HideWaitForm()
		{
			try
			{
				DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Windows Form Desinger Code
		private System.ComponentModel.IContainer components = null;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created non-control components. Child controls are
			// disposed by base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChipTest));
			this.grp_middle = new DevExpress.XtraEditors.GroupControl();
			this.mem_results = new DevExpress.XtraEditors.MemoEdit();
			this.chkViewIntalledTech = new DevExpress.XtraEditors.HyperLinkEdit();
			this.hyp_SAMVersion = new DevExpress.XtraEditors.HyperLinkEdit();
			this.rad_DesFire = new DevExpress.XtraEditors.CheckEdit();
			this.rad_Seos = new DevExpress.XtraEditors.CheckEdit();
			this.cmb_ports = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmb_commands = new DevExpress.XtraEditors.ComboBoxEdit();
			this.hyp_execute = new DevExpress.XtraEditors.HyperLinkEdit();
			this.grp_top = new DevExpress.XtraEditors.GroupControl();
			this.lbl_test = new DevExpress.XtraEditors.LabelControl();
			this.lbl_connection = new DevExpress.XtraEditors.LabelControl();
			this.hyp_eject = new DevExpress.XtraEditors.HyperLinkEdit();
			this.hyp_dock = new DevExpress.XtraEditors.HyperLinkEdit();
			this.rad_prox = new DevExpress.XtraEditors.CheckEdit();
			this.rad_iClass = new DevExpress.XtraEditors.CheckEdit();
			this.rad_mifare = new DevExpress.XtraEditors.CheckEdit();
			this.rad_contactSmartCard = new DevExpress.XtraEditors.CheckEdit();
			this.grp_bottom = new DevExpress.XtraEditors.GroupControl();
			this.hyp_clear = new DevExpress.XtraEditors.HyperLinkEdit();
			this.chk_autoScroll = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.grp_middle)).BeginInit();
			this.grp_middle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mem_results.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkViewIntalledTech.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyp_SAMVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_DesFire.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_Seos.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmb_ports.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmb_commands.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyp_execute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grp_top)).BeginInit();
			this.grp_top.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hyp_eject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyp_dock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_prox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_iClass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_mifare.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_contactSmartCard.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grp_bottom)).BeginInit();
			this.grp_bottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hyp_clear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chk_autoScroll.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// grp_middle
			// 
			this.grp_middle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.grp_middle.Controls.Add(this.mem_results);
			resources.ApplyResources(this.grp_middle, "grp_middle");
			this.grp_middle.Name = "grp_middle";
			this.grp_middle.ShowCaption = false;
			// 
			// mem_results
			// 
			resources.ApplyResources(this.mem_results, "mem_results");
			this.mem_results.Name = "mem_results";
			this.mem_results.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mem_results.Properties.Appearance.Font")));
			this.mem_results.Properties.Appearance.Options.UseFont = true;
			this.mem_results.TextChanged += new System.EventHandler(this.mem_results_TextChanged);
			// 
			// chkViewIntalledTech
			// 
			resources.ApplyResources(this.chkViewIntalledTech, "chkViewIntalledTech");
			this.chkViewIntalledTech.Name = "chkViewIntalledTech";
			this.chkViewIntalledTech.Properties.AllowFocused = false;
			this.chkViewIntalledTech.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkViewIntalledTech.Properties.Appearance.BackColor")));
			this.chkViewIntalledTech.Properties.Appearance.Options.UseBackColor = true;
			this.chkViewIntalledTech.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.chkViewIntalledTech.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.chkViewIntalledTech_OpenLink);
			// 
			// hyp_SAMVersion
			// 
			resources.ApplyResources(this.hyp_SAMVersion, "hyp_SAMVersion");
			this.hyp_SAMVersion.Name = "hyp_SAMVersion";
			this.hyp_SAMVersion.Properties.AllowFocused = false;
			this.hyp_SAMVersion.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_SAMVersion.Properties.Appearance.BackColor")));
			this.hyp_SAMVersion.Properties.Appearance.Options.UseBackColor = true;
			this.hyp_SAMVersion.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyp_SAMVersion.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_SAMVersion_OpenLink);
			// 
			// rad_DesFire
			// 
			resources.ApplyResources(this.rad_DesFire, "rad_DesFire");
			this.rad_DesFire.Name = "rad_DesFire";
			this.rad_DesFire.Properties.AllowFocused = false;
			this.rad_DesFire.Properties.Caption = resources.GetString("rad_DesFire.Properties.Caption");
			this.rad_DesFire.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Default | (DevExpress.XtraEditors.Controls.CheckStyles.Style01 | DevExpress.XtraEditors.Controls.CheckStyles.Style02))));
			this.rad_DesFire.Properties.RadioGroupIndex = 1;
			this.rad_DesFire.TabStop = false;
			this.rad_DesFire.CheckedChanged += new System.EventHandler(this.rad_DesFire_CheckedChanged);
			// 
			// rad_Seos
			// 
			resources.ApplyResources(this.rad_Seos, "rad_Seos");
			this.rad_Seos.Name = "rad_Seos";
			this.rad_Seos.Properties.AllowFocused = false;
			this.rad_Seos.Properties.Caption = resources.GetString("rad_Seos.Properties.Caption");
			this.rad_Seos.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Default | (DevExpress.XtraEditors.Controls.CheckStyles.Style01 | DevExpress.XtraEditors.Controls.CheckStyles.Style02))));
			this.rad_Seos.Properties.RadioGroupIndex = 1;
			this.rad_Seos.TabStop = false;
			this.rad_Seos.CheckedChanged += new System.EventHandler(this.rad_Seos_CheckedChanged);
			// 
			// cmb_ports
			// 
			resources.ApplyResources(this.cmb_ports, "cmb_ports");
			this.cmb_ports.Name = "cmb_ports";
			this.cmb_ports.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cmb_ports.Properties.Appearance.Font")));
			this.cmb_ports.Properties.Appearance.Options.UseFont = true;
			this.cmb_ports.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmb_ports.Properties.Buttons"))))});
			this.cmb_ports.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmb_ports.SelectedIndexChanged += new System.EventHandler(this.cmb_ports_SelectedIndexChanged);
			// 
			// cmb_commands
			// 
			resources.ApplyResources(this.cmb_commands, "cmb_commands");
			this.cmb_commands.Name = "cmb_commands";
			this.cmb_commands.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cmb_commands.Properties.Appearance.Font")));
			this.cmb_commands.Properties.Appearance.Options.UseFont = true;
			this.cmb_commands.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmb_commands.Properties.Buttons"))))});
			this.cmb_commands.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// hyp_execute
			// 
			resources.ApplyResources(this.hyp_execute, "hyp_execute");
			this.hyp_execute.Name = "hyp_execute";
			this.hyp_execute.Properties.AllowFocused = false;
			this.hyp_execute.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_execute.Properties.Appearance.BackColor")));
			this.hyp_execute.Properties.Appearance.Options.UseBackColor = true;
			this.hyp_execute.Properties.Appearance.Options.UseTextOptions = true;
			this.hyp_execute.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.hyp_execute.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyp_execute.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_execute_OpenLink);
			// 
			// grp_top
			// 
			this.grp_top.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.grp_top.Controls.Add(this.chkViewIntalledTech);
			this.grp_top.Controls.Add(this.hyp_SAMVersion);
			this.grp_top.Controls.Add(this.rad_DesFire);
			this.grp_top.Controls.Add(this.rad_Seos);
			this.grp_top.Controls.Add(this.lbl_test);
			this.grp_top.Controls.Add(this.cmb_ports);
			this.grp_top.Controls.Add(this.lbl_connection);
			this.grp_top.Controls.Add(this.cmb_commands);
			this.grp_top.Controls.Add(this.hyp_eject);
			this.grp_top.Controls.Add(this.hyp_execute);
			this.grp_top.Controls.Add(this.hyp_dock);
			this.grp_top.Controls.Add(this.rad_prox);
			this.grp_top.Controls.Add(this.rad_iClass);
			this.grp_top.Controls.Add(this.rad_mifare);
			this.grp_top.Controls.Add(this.rad_contactSmartCard);
			resources.ApplyResources(this.grp_top, "grp_top");
			this.grp_top.Name = "grp_top";
			this.grp_top.ShowCaption = false;
			// 
			// lbl_test
			// 
			resources.ApplyResources(this.lbl_test, "lbl_test");
			this.lbl_test.Name = "lbl_test";
			// 
			// lbl_connection
			// 
			resources.ApplyResources(this.lbl_connection, "lbl_connection");
			this.lbl_connection.Name = "lbl_connection";
			// 
			// hyp_eject
			// 
			resources.ApplyResources(this.hyp_eject, "hyp_eject");
			this.hyp_eject.Name = "hyp_eject";
			this.hyp_eject.Properties.AllowFocused = false;
			this.hyp_eject.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_eject.Properties.Appearance.BackColor")));
			this.hyp_eject.Properties.Appearance.Options.UseBackColor = true;
			this.hyp_eject.Properties.Appearance.Options.UseTextOptions = true;
			this.hyp_eject.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.hyp_eject.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyp_eject.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_eject_OpenLink);
			// 
			// hyp_dock
			// 
			resources.ApplyResources(this.hyp_dock, "hyp_dock");
			this.hyp_dock.Name = "hyp_dock";
			this.hyp_dock.Properties.AllowFocused = false;
			this.hyp_dock.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_dock.Properties.Appearance.BackColor")));
			this.hyp_dock.Properties.Appearance.Options.UseBackColor = true;
			this.hyp_dock.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyp_dock.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_dock_OpenLink);
			// 
			// rad_prox
			// 
			resources.ApplyResources(this.rad_prox, "rad_prox");
			this.rad_prox.Name = "rad_prox";
			this.rad_prox.Properties.AllowFocused = false;
			this.rad_prox.Properties.Caption = resources.GetString("rad_prox.Properties.Caption");
			this.rad_prox.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Default | (DevExpress.XtraEditors.Controls.CheckStyles.Style01 | DevExpress.XtraEditors.Controls.CheckStyles.Style02))));
			this.rad_prox.Properties.RadioGroupIndex = 1;
			this.rad_prox.TabStop = false;
			this.rad_prox.CheckedChanged += new System.EventHandler(this.rad_prox_CheckedChanged);
			// 
			// rad_iClass
			// 
			resources.ApplyResources(this.rad_iClass, "rad_iClass");
			this.rad_iClass.Name = "rad_iClass";
			this.rad_iClass.Properties.AllowFocused = false;
			this.rad_iClass.Properties.Caption = resources.GetString("rad_iClass.Properties.Caption");
			this.rad_iClass.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Default | (DevExpress.XtraEditors.Controls.CheckStyles.Style01 | DevExpress.XtraEditors.Controls.CheckStyles.Style02))));
			this.rad_iClass.Properties.RadioGroupIndex = 1;
			this.rad_iClass.TabStop = false;
			this.rad_iClass.CheckedChanged += new System.EventHandler(this.rad_iClass_CheckedChanged);
			// 
			// rad_mifare
			// 
			resources.ApplyResources(this.rad_mifare, "rad_mifare");
			this.rad_mifare.Name = "rad_mifare";
			this.rad_mifare.Properties.AllowFocused = false;
			this.rad_mifare.Properties.Caption = resources.GetString("rad_mifare.Properties.Caption");
			this.rad_mifare.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Default | (DevExpress.XtraEditors.Controls.CheckStyles.Style01 | DevExpress.XtraEditors.Controls.CheckStyles.Style02))));
			this.rad_mifare.Properties.RadioGroupIndex = 1;
			this.rad_mifare.TabStop = false;
			this.rad_mifare.CheckedChanged += new System.EventHandler(this.rad_mifare_CheckedChanged);
			// 
			// rad_contactSmartCard
			// 
			resources.ApplyResources(this.rad_contactSmartCard, "rad_contactSmartCard");
			this.rad_contactSmartCard.Name = "rad_contactSmartCard";
			this.rad_contactSmartCard.Properties.AllowFocused = false;
			this.rad_contactSmartCard.Properties.Appearance.Options.UseTextOptions = true;
			this.rad_contactSmartCard.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
			this.rad_contactSmartCard.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.rad_contactSmartCard.Properties.Caption = resources.GetString("rad_contactSmartCard.Properties.Caption");
			this.rad_contactSmartCard.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Default | (DevExpress.XtraEditors.Controls.CheckStyles.Style01 | DevExpress.XtraEditors.Controls.CheckStyles.Style02))));
			this.rad_contactSmartCard.Properties.RadioGroupIndex = 1;
			this.rad_contactSmartCard.TabStop = false;
			this.rad_contactSmartCard.CheckedChanged += new System.EventHandler(this.rad_contactSmartCard_CheckedChanged);
			// 
			// grp_bottom
			// 
			this.grp_bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.grp_bottom.Controls.Add(this.hyp_clear);
			this.grp_bottom.Controls.Add(this.chk_autoScroll);
			resources.ApplyResources(this.grp_bottom, "grp_bottom");
			this.grp_bottom.Name = "grp_bottom";
			this.grp_bottom.ShowCaption = false;
			// 
			// hyp_clear
			// 
			resources.ApplyResources(this.hyp_clear, "hyp_clear");
			this.hyp_clear.Name = "hyp_clear";
			this.hyp_clear.Properties.AllowFocused = false;
			this.hyp_clear.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_clear.Properties.Appearance.BackColor")));
			this.hyp_clear.Properties.Appearance.Options.UseBackColor = true;
			this.hyp_clear.Properties.Appearance.Options.UseTextOptions = true;
			this.hyp_clear.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.hyp_clear.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyp_clear.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_clear_OpenLink);
			// 
			// chk_autoScroll
			// 
			resources.ApplyResources(this.chk_autoScroll, "chk_autoScroll");
			this.chk_autoScroll.Name = "chk_autoScroll";
			this.chk_autoScroll.Properties.Caption = resources.GetString("chk_autoScroll.Properties.Caption");
			// 
			// ChipTest
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grp_middle);
			this.Controls.Add(this.grp_top);
			this.Controls.Add(this.grp_bottom);
			this.Name = "ChipTest";
			((System.ComponentModel.ISupportInitialize)(this.grp_middle)).EndInit();
			this.grp_middle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mem_results.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkViewIntalledTech.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyp_SAMVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_DesFire.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_Seos.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmb_ports.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmb_commands.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyp_execute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grp_top)).EndInit();
			this.grp_top.ResumeLayout(false);
			this.grp_top.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hyp_eject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyp_dock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_prox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_iClass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_mifare.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rad_contactSmartCard.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grp_bottom)).EndInit();
			this.grp_bottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hyp_clear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chk_autoScroll.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region Variables
		private DevExpress.XtraEditors.GroupControl grp_middle;
		private DevExpress.XtraEditors.MemoEdit mem_results;
		private DevExpress.XtraEditors.HyperLinkEdit chkViewIntalledTech;
		private HyperLinkEdit hyp_SAMVersion;
		/// <summary>
		/// Every rad_ CheckEdit is set to RadioGroupIndex 1 in InitializeComponent, so checking one
		/// unchecks the others. GetEncoder and GetCurrentStation rely on at most one being checked.
		/// </summary>
		private CheckEdit rad_DesFire;
		private CheckEdit rad_Seos;
		/// <summary>
		/// Text editing is disabled, so EditValue is either null or one of the reader names added
		/// by GetPCSCReaders.
		/// </summary>
		private ComboBoxEdit cmb_ports;
		private ComboBoxEdit cmb_commands;
		private HyperLinkEdit hyp_execute;
		private GroupControl grp_top;
		private LabelControl lbl_test;
		private LabelControl lbl_connection;
		private HyperLinkEdit hyp_eject;
		private HyperLinkEdit hyp_dock;
		private CheckEdit rad_prox;
		private CheckEdit rad_iClass;
		private CheckEdit rad_mifare;
		private CheckEdit rad_contactSmartCard;
		private GroupControl grp_bottom;
		private HyperLinkEdit hyp_clear;
		private CheckEdit chk_autoScroll;

		#endregion
	}
}
