using System;

namespace Workbench.Core.Encoding
{
    /// <summary>
    /// Base of the encoders: the printer whose encoder station holds the card.
    /// </summary>
    public abstract class EncodingBase
    {
        public string CurrentPrinter { get; set; }
    }

    public delegate void ECardTestEventHandler(ECardTestEventArgs e);

    public class ECardTestEventArgs : EventArgs
    {
        public ECardTestEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// The printer's card stations: one per encoder, and the exit.
    /// </summary>
    public enum Station
    {
        iCLASS,
        ContactCard,
        MIFARE,
        Proximity,
        Seos,
        DesFire,
        Eject
    }
}
