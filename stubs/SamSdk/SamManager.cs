// Stand-in for the SAM manager of the encoder reader's SAM SDK: the SAM's firmware status against
// the firmware this SDK carries, the firmware upgrade, and the card technologies loaded in the SAM.
using System;
using System.Collections.Generic;
using System.Linq;
using HidGlobal.UniversalEncoder;
using HidGlobal.Smartcard.CardEdge.Artemis;

namespace Workbench.Core.Encoding.SAMEncoder
{
    public enum FirmwareStatus
    {
        Current,
        DowngradeNotPossible,
        Error,
        MissingCoreLibs,
        UpgradeRequired
    }

    public class SamManager
    {
        /// <summary>The SAM firmware this SDK carries and upgrades to.</summary>
        public static readonly Version CurrentFirmwareVersion = new Version(2, 1);

        /// <summary>The reader whose SAM is managed.</summary>
        public string selectedEncoder { get; set; }

        public FirmwareStatus GetFirmwareStatus()
        {
            try
            {
                using (var dispatcher = new GPDispatcher(selectedEncoder))
                using (var sam = dispatcher.GetArtemisSam())
                {
                    int order = sam.FirmwareVersion.CompareTo(CurrentFirmwareVersion);
                    if (order == 0)
                        return FirmwareStatus.Current;
                    return order < 0 ? FirmwareStatus.UpgradeRequired : FirmwareStatus.DowngradeNotPossible;
                }
            }
            catch (DllNotFoundException)
            {
                return FirmwareStatus.MissingCoreLibs;
            }
            catch (Exception)
            {
                return FirmwareStatus.Error;
            }
        }

        public void UpgradeFirmwareToCurrentVersion(FirmwareStatus status)
        {
            if (status != FirmwareStatus.UpgradeRequired)
                return;
            using (var dispatcher = new GPDispatcher(selectedEncoder))
            using (var sam = dispatcher.GetArtemisSam())
            {
                sam.FirmwareVersion = CurrentFirmwareVersion;
            }
        }

        /// <summary>Technologies can be viewed and loaded from the current firmware on.</summary>
        public bool GetFirmwareVersionToEnableControl()
        {
            using (var dispatcher = new GPDispatcher(selectedEncoder))
            using (var sam = dispatcher.GetArtemisSam())
            {
                return sam.FirmwareVersion >= CurrentFirmwareVersion;
            }
        }

        public List<object> CheckLoadedTechnology()
        {
            using (var dispatcher = new GPDispatcher(selectedEncoder))
            using (var sam = dispatcher.GetArtemisSam())
            {
                return sam.Technologies.Cast<object>().ToList();
            }
        }

        public void LoadTechnologyToSAM(List<object> technologies)
        {
            using (var dispatcher = new GPDispatcher(selectedEncoder))
            using (var sam = dispatcher.GetArtemisSam())
            {
                sam.Technologies = technologies.Select(t => t.ToString()).ToList();
            }
        }
    }
}
