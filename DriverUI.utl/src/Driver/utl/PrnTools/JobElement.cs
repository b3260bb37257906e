/*
 * Holds one field of a print job: a numeric type code, a declared byte size, a description and a
 * raw byte buffer. The field is filled either from an XML "field" element by ExtractFromXmlRef or
 * by a caller writing into Data. InterpretedValue and HexString then read and rewrite that same
 * buffer as an integer or as space-separated hex. Size decides how InterpretedValue treats the
 * buffer, so it has to be set before the value is read or written.
 */
using System;
using System.Xml;
using System.Text;

namespace Driver.utl.PrnTools
{
    public class JobElement
    {
        #region Members

        // private members
	    private UInt16 type = new ushort();
	    private UInt32 size = new uint();
	    private string description = "Description Not Set";
	    private byte[] data = null;
        /// <summary>
        /// Starts true; JobSection clears it on elements whose bytes it skips instead of copying
        /// them from the stream.
        /// </summary>
        private bool setbyprn = true;

        #endregion //Members

        #region Properties

        public UInt16 Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public UInt32 Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public override string ToString()
        {
	        return this.description;
        }

        public byte[] Data 
        {
            get { return this.data; }
		    set { this.data = value; }
        }

        public bool SetByPrn 
        {
            get { return this.setbyprn; }
		    set { this.setbyprn = value; }
        }

        /// <summary>
        /// Only sizes 2 and 4 are interpreted, in the machine's byte order. For example, Size 2
        /// with Data {0x10, 0x00} on a little-endian machine reads 16, and {0xFF, 0xFF} reads -1
        /// because Int16 is sign-extended. Any other size reads 0, and writing to it leaves Data
        /// alone.
        /// </summary>
        public Int32 InterpretedValue
        {
            get
            {
                switch(size)
                {
                    case 2:
                        return BitConverter.ToInt16(this.data, 0);
                    case 4:
                        return BitConverter.ToInt32(this.data, 0);
                    default:
                        break;
                }
                return 0; // default, return zero
            }
            set
            {
                switch(size)
                {
                    case 2:
                        // Replaces Data with a new 2-byte array holding the low 16 bits, so
                        // writing 70000 stores 4464.
                        data = BitConverter.GetBytes((Int16)value);
                        break;
                    case 4:
                        data = BitConverter.GetBytes((Int32)value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Getter renders each byte as two lowercase hex digits separated by spaces, so {0x0A,
        /// 0xFF} gives "0a ff". After 1001 bytes it appends "..." and stops.
        /// </summary>
        public string HexString
        {
            get
            {
                string sTemp = "";
                int j = 0;
                foreach(byte i in data)
                {
                    sTemp += string.Format("{0:x2} ", i);
                    if(1000 < ++j)
                    {
                        sTemp += "...";
                        break; // don't show everything, just a bit
                    }
                }
                return sTemp.Trim();
            }

            // Splits on single spaces and parses each token as a base-16 byte. The buffer is
            // reallocated only when the token count differs from its length; otherwise it is
            // overwritten in place. Size is not changed here.
            set
            {
                string[] tempStr = value.Split(' ');
                if(data.Length != tempStr.Length)
                {
                    data = new byte[tempStr.Length];
                }

                int j = 0;

                foreach(string i in tempStr)
                {
                    this.data[j] = Convert.ToByte(i, 16);
                    j++;
                }
            }

        }



        #endregion //Properties

        #region Methods

        public JobElement()
        {
        }

        /// <summary>
        /// Preallocates a zeroed Data buffer of the given length; the parameterless constructor
        /// leaves Data null.
        /// </summary>
        public JobElement(Int32 BytesToAlloc)
        {
            this.data = new byte[BytesToAlloc];
        }

        /// <summary>
        /// The reader must be positioned on a "field" element, or false is returned without moving
        /// it. Child desc, size and type elements set their properties, and unknown children are
        /// skipped. The loop ends after the closing field tag or at end of input, and both cases
        /// return true.
        /// </summary>
        public bool ExtractFromXmlRef(ref XmlTextReader xtr)
        {
            if(xtr.Name != "field")
            {
                return false;
            }

            bool bGetFields = true;
            bool bExpectData = false;

            xtr.Read();

            while(true == bGetFields)
            {
                switch(xtr.NodeType)
                {
                    case XmlNodeType.Element:
                        switch(xtr.Name)
                        {
                            case "desc":
                                this.Description = xtr.ReadElementContentAsString();
                                break;
                            case "size":
                                this.Size = (UInt32)xtr.ReadElementContentAsInt();
                                break;
                            case "val":
                                // Steps into the val element so its text node is handled by the
                                // Text case below.
                                xtr.Read();
                                bExpectData = true;
                                break;
                            case "type":
                                this.Type = (UInt16)xtr.ReadElementContentAsInt();
                                break;
                            default:
                                xtr.Skip();
                                break;
                        }
                        break;
                    case XmlNodeType.Text:
                        if(true == bExpectData)
                        {
                            bExpectData = false;
                            // The binhex value is decoded only if a size element came before val,
                            // because the buffer is allocated from Size at this point.
                            if(this.Size > 0)
                            {
                                this.data = new byte[this.Size];
                                xtr.ReadContentAsBinHex(this.data, 0, (int)this.Size);
                            }
                        }
                        xtr.Read();
                        break;
                    case XmlNodeType.EndElement:
                        if(xtr.Name == "field")
                        {
                            bGetFields = false;
                        }
                        xtr.Read();
                        break;
                    default:
                        if(false == xtr.Read())
                        {
                            bGetFields = false;
                        }
                        break;
                }
            }
            return true;
        }

        #endregion //Methods
    }
}
