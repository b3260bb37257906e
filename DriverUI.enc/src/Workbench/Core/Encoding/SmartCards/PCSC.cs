/*
 * Adapts one printer encoder, reached as a named PC/SC reader, to the SmartCard test list. The
 * constructor fixes the tests for the card type. Each test that talks to the encoder builds a
 * fresh PC_SC_Contact_Card for the printer and reader, forwards its step messages to
 * OnResponseReceived, and returns that call's result as the test's closing message. Reader
 * Information instead calls the static attribute readers once per attribute and joins the answers.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Workbench.Core.Encoding.SmartCards
{
    /// <summary>
    /// An encoder of the printer reached as a PC/SC reader. Its tests run through
    /// PC_SC_Contact_Card, which reports every step back through this card.
    /// </summary>
    public class PCSC : SmartCard
    {
        private readonly string printerName;
        private readonly string readerName;
        private readonly SmartCardType cardType;
        private readonly List<SmartCardTest> tests = new List<SmartCardTest>();

        public PCSC(string printerName, string readerName, SmartCardType cardType)
        {
            this.printerName = printerName;
            this.readerName = readerName;
            this.cardType = cardType;

            // SmartCardTests yields the tests in this order: a Contact card gets three, Read, SAM
            // Version and Reader Information, and every other type also gets SAM Reader Test
            // second.
            tests.Add(new SmartCardTest("Read Test", ReadTest));
            if (cardType != SmartCardType.Contact)
            {
                tests.Add(new SmartCardTest("SAM Reader Test", SamReaderTest));
            }
            tests.Add(new SmartCardTest("SAM Version", SamVersion));
            tests.Add(new SmartCardTest("Reader Information", ReaderInformation));
        }

        public override string CardTypeName
        {
            get
            {
                // Any type not listed, which here is only DesFire, falls to the default name.
                switch (cardType)
                {
                    case SmartCardType.iClass: return "iCLASS";
                    case SmartCardType.Contact: return "Contact Smart Card";
                    case SmartCardType.MIFARE: return "MIFARE";
                    case SmartCardType.PROX: return "Prox";
                    case SmartCardType.Seos: return "Seos";
                    default: return "DESFire";
                }
            }
        }

        public override IEnumerable<SmartCardTest> SmartCardTests
        {
            get { return tests; }
        }

        /// <summary>
        /// A new encoder per test means each instance carries exactly one forwarding handler, added
        /// here.
        /// </summary>
        private PC_SC_Contact_Card CreateEncoder()
        {
            PC_SC_Contact_Card encoder = new PC_SC_Contact_Card(printerName, this);
            encoder.ReaderName = readerName;
            encoder.ECardTestEvent += e => OnResponseReceived(e.Message);
            return encoder;
        }

        private string ReadTest()
        {
            return CreateEncoder().PerformReadTest(readerName);
        }

        private string SamReaderTest()
        {
            return CreateEncoder().PerformSAMReaderTest(readerName, cardType);
        }

        private string SamVersion()
        {
            return CreateEncoder().GetSamSIOVersion(readerName);
        }

        /// <summary>
        /// Each reader attribute on its own line; one the reader does not report says so.
        /// </summary>
        private string ReaderInformation()
        {
            StringBuilder info = new StringBuilder();
            AppendAttribute(info, "Vendor", PC_SC_Contact_Card.GetReaderVendorName);
            AppendAttribute(info, "Type", PC_SC_Contact_Card.GetReaderIFDType);
            AppendAttribute(info, "Version", PC_SC_Contact_Card.GetReaderIFDVersion);
            AppendAttribute(info, "Serial number", PC_SC_Contact_Card.GetReaderIFDSerialNo);
            AppendAttribute(info, "System name", PC_SC_Contact_Card.GetReaderSystemName);
            AppendAttribute(info, "Friendly name", PC_SC_Contact_Card.GetReaderFriendlyName);
            AppendAttribute(info, "Maximum data rate", PC_SC_Contact_Card.GetReaderMaxDataRate);
            // TrimEnd drops the newline the last AppendLine adds.
            return info.ToString().TrimEnd();
        }

        /// <summary>
        /// Any exception from one read is replaced by a placeholder, so the other attributes are
        /// still listed.
        /// </summary>
        private void AppendAttribute(StringBuilder info, string name, Func<string, string> read)
        {
            string value;
            try
            {
                value = read(readerName);
            }
            catch (Exception)
            {
                value = "not reported by the reader";
            }
            info.AppendLine(String.Format("{0}: {1}", name, value));
        }
    }
}
