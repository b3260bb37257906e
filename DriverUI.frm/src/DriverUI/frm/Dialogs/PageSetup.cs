using System;
using System.Collections.Generic;
using DriverUI.dvm;
using DriverUI.frm.Properties;

namespace DriverUI.frm.Dialogs
{
    /// <summary>
    /// Card-size units and the card types of the model. Card sizes are kept in microns (thousandths
    /// of a millimetre, as in the forms of the config), image offsets in printer pixels.
    /// </summary>
    public static class PageSetup
    {
        public static decimal PixelsToMillimeters(int nPixels, int nDpi)
        {
            return (decimal)nPixels * 25.4m / nDpi;
        }

        public static decimal PixelsToInches(int nPixels, int nDpi)
        {
            return (decimal)nPixels / nDpi;
        }

        public static decimal MiconsToMillimeters(int nMicrons)
        {
            return nMicrons / 1000m;
        }

        public static decimal MiconsToInches(int nMicrons)
        {
            return nMicrons / 25400m;
        }

        /// <summary>
        /// One item per card type of the model: the localized name, and the config's name as the
        /// value that is written back to CardType.
        /// </summary>
        public static List<MediaItem> GetCardTypes(PrinterProperties printerProps)
        {
            List<MediaItem> lstMedia = new List<MediaItem>();
            foreach (RipConfigCardType cardType in printerProps.RipConfig.GetCardTypes())
            {
                string strDescription = Resources.ResourceManager.GetString("Card" + cardType.Value);
                lstMedia.Add(new MediaItem(strDescription ?? cardType.Value, cardType.Value));
            }
            return lstMedia;
        }
    }

    /// <summary>A media choice: the text shown and the config value behind it.</summary>
    public class MediaItem
    {
        public MediaItem(string strDescription, string strValue)
        {
            Description = strDescription;
            Value = strValue;
        }

        public string Description { get; set; }
        public string Value { get; set; }
    }
}
