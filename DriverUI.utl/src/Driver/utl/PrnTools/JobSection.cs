/*
 * Describes one section of a print job as an ordered list of JobElement fields loaded from a
 * "section" XML element, then fills those fields from a raw byte stream. ExtractFromXmlRef builds
 * the layout and records the section length (a type 2 field) and up to two data-section lengths
 * (type 8 fields). CopyDefinitionFrom clones that layout into a fresh section, and one of the two
 * byte-stream extractors then copies bytes into each element's Data in order, advancing the
 * caller's offset. Problems are reported with message boxes and a false return.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace Driver.utl.PrnTools
{
    public class JobSection
    {
        #region Members

        // XML keyword to element type mapping
        private readonly int XML_PANEL_DATA_TYPE = 3;
        /// <summary>
        /// Element type codes handled specially: 2 carries the section length and 8 the length of
        /// the data section that follows it. These two are constants because they serve as case
        /// labels.
        /// </summary>
        private const int XML_SECT_LENGTH_TYPE = 2;
        private const int XML_DATA_LENGTH_TYPE = 8;
        /// <summary>
        /// Marks a field whose size is taken from the preceding data-length field; only the
        /// sectionless extractor uses it.
        /// </summary>
        private readonly int XML_VARIABLE_LENGTH_TYPE = 9;

        private UInt32 _id = new uint();
        private UInt32 _maxsize = new uint();
        /// <summary>
        /// Sum of the declared sizes of all fields, used as the starting byte budget for
        /// extraction.
        /// </summary>
        private UInt32 _size = new uint();
        /// <summary>
        /// Section length from the definition. _origsectsize holds the value actually found in the
        /// byte stream.
        /// </summary>
        private int _sectsize = new int();
        private int _origsectsize = new int();
        /// <summary>
        /// Data-section lengths from the definition, one slot for each type 8 field, in order.
        /// _origdatasize holds the matching lengths read from the stream.
        /// </summary>
        private int[] _datasize = new int[2];
        private int[] _origdatasize = new int[2];

        private string _description = "Description Not Set";
        private List<JobElement> _elements = new List<JobElement>();
        private PanelData _pnldata = null;

        #endregion //Members

        #region Properties

        public UInt32 Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public UInt32 MaxSize
        {
            get { return this._maxsize; }
            set { this._maxsize = value; }
        }

        public int SectSize
        {
            get { return this._sectsize; }
            set { this._sectsize = value; }
        }

        public int OrigSectSize
        {
            get { return this._origsectsize; }
            set { this._origsectsize = value; }
        }

        public PanelData PanelData
        {
            get { return this._pnldata; }
            set { this._pnldata = value; }
        }


        #endregion //Properties

        #region Methods

        /// <summary>
        /// The reader must be on a "section" element. Each field is parsed by JobElement, appended,
        /// and its size added to _size and, inside a datasect, to DatasectLen. A type 2 field's
        /// value becomes _sectsize, and each type 8 field's value fills the next _datasize slot.
        /// Processing stops at the closing section tag (true) or at end of input (false).
        /// </summary>
        public bool ExtractFromXmlRef(ref XmlTextReader xtr)
        {
            int nDatasectCount = 0;
            bool bExpectSect = false;
            UInt32 DatasectLen = 0;

            if (xtr.Name != "section")
            {
                return false;
            }

            bool bGetSect = true;

            xtr.Read();

            while (true == bGetSect)
            {
                switch (xtr.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (xtr.Name)
                        {
                            case "name":
                                _description = xtr.ReadElementContentAsString();
                                break;
                            case "id":
                                this._id = (UInt32)xtr.ReadElementContentAsInt();
                                break;
                            case "datasect":
                                // A datasect is accepted only after at least one type 8 field has
                                // been seen, and never inside another datasect.
                                if ((true == bExpectSect) || (0 == nDatasectCount))
                                {
                                    MessageBox.Show("Missing or nested <datasect>", "XML Parse Failed");

                                    return false;
                                }
                                else
                                {
                                    bExpectSect = true;
                                    xtr.Read();
                                }
                                break;
                            case "field":
                                this._elements.Add(new JobElement());
                                // Leaves the reader past the closing field tag, so the loop
                                // continues with the next sibling.
                                this._elements[this._elements.Count - 1].ExtractFromXmlRef(ref xtr);
                                this._size += this._elements[this._elements.Count - 1].Size;

                                if (true == bExpectSect)
                                {
                                    DatasectLen = DatasectLen + _elements[_elements.Count - 1].Size;
                                }
                                switch (this._elements[this._elements.Count - 1].Type)
                                {
                                    case XML_SECT_LENGTH_TYPE:
                                        // InterpretedValue depends on the field's size, so only 2-
                                        // and 4-byte length fields yield a value.
                                        this._sectsize = this._elements[this._elements.Count - 1].InterpretedValue;
                                        break;
                                    case XML_DATA_LENGTH_TYPE:
                                        this._datasize[nDatasectCount] = this._elements[this._elements.Count - 1].InterpretedValue;
                                        nDatasectCount++;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                // Steps into unknown elements rather than skipping them, so fields
                                // nested inside them are still collected.
                                xtr.Read();
                                break;
                        }
                        break;
                    case XmlNodeType.Text:
                        xtr.Read();
                        break;
                    case XmlNodeType.EndElement:
                        if (xtr.Name == "section")
                        {
                            bGetSect = false;
                        }
                        else if (xtr.Name == "datasect")
                        {
                            if (true == bExpectSect)
                            {
                                bExpectSect = false;
                                // The summed field sizes win over the declared length. For
                                // example, a type 8 value of 6 followed by two 2-byte fields gives
                                // DatasectLen 4, shows the warning, and stores 4.
                                if (DatasectLen != _datasize[nDatasectCount-1])
                                {
                                    MessageBox.Show("Incorrect Data Section length detected.  XML claims: " + _datasize[nDatasectCount - 1].ToString() + 
                                                    "But actual data section is: " + DatasectLen.ToString(),"XML Parse Warning");
                                    _datasize[nDatasectCount - 1] = (int)DatasectLen;
                                }
                                DatasectLen = 0;
                            }
                            else
                            {
                                MessageBox.Show("Missing start tag <datasect>", "XML Parse Failed");
                                return false;
                            }

                        }
                        xtr.Read();
                        break;
                    default:
                        if (!xtr.Read())
                        {
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the layout but not the data: each new element gets a zeroed buffer of the
        /// source's length, or none. Only type 2 and 8 elements carry their value over. The
        /// stream-derived sizes and PanelData are not copied. Always returns true.
        /// </summary>
        public bool CopyDefinitionFrom(JobSection js)
        {
            this._id = js._id;
            this._size = js._size;
            this._maxsize = js._maxsize;
            this._sectsize = js._sectsize;
            this._datasize[0] = js._datasize[0];
            this._datasize[1] = js._datasize[1];
            this._description = js._description;
            this._elements = new List<JobElement>();

            foreach (JobElement je in js._elements)
            {
                JobElement newje;
                if (je.Data != null)
                {
                    newje = new JobElement(je.Data.Length);
                }
                else
                {
                    newje = new JobElement();
                }

                newje.Type = je.Type;
                newje.Size = je.Size;
                newje.Description = je.Description;

                if (je.Type == XML_SECT_LENGTH_TYPE || je.Type == XML_DATA_LENGTH_TYPE)
                {
                    // Goes through the setter, which replaces the buffer and works only for 2- or
                    // 4-byte fields.
                    newje.InterpretedValue = je.InterpretedValue;
                }
                this._elements.Add(newje);
            }
            return true;
        }

        /// <summary>
        /// Returns the value of the first element with that type, or -1 if there is none; a stored
        /// -1 looks the same.
        /// </summary>
        public Int32 GetDataOfType(int ElementType)
        {
            foreach (JobElement je in this._elements)
            {
                if (je.Type == ElementType)
                {
                    return je.InterpretedValue;
                }
            }
            return -1;
        }

        /// <summary>
        /// Copies each element's Size bytes from ba starting at loc, advancing loc, until the byte
        /// budget datacount is used up. Once the stream's section-length field is read, the budget
        /// becomes that length plus the bytes already read. Exceptions, such as reading past the
        /// end of ba, are shown in a message box and return false.
        /// </summary>
        public bool ExtractDataFromByteStream(byte[] ba, ref int loc, LineInfo li)
        {
            try
            {
                int bytes = 0;
                int datacount = (int)this._size;
                bool bExpectDataSect = false;
                int DataSectLen = 0;
                int tmploc = 0;
                int ArrIndex = 0;

                foreach (JobElement je in _elements)
                {
                    if (je.Type == XML_PANEL_DATA_TYPE)
                    {
                        // The first panel-data element ends the walk: PanelData decodes the rest
                        // from the stream, and loc skips past everything it consumed.
                        _pnldata = new PanelData(je, li);
                        loc += _pnldata.InitPanel(ba, loc);
                        return true;
                    }

                    if (true == bExpectDataSect)
                    {
                        // Inside a data section, tmploc counts definition bytes passed and
                        // DataSectLen counts bytes actually read. The section ends when tmploc
                        // reaches the definition length. If the stream's own length is used up
                        // first, the remaining definition fields are skipped unread. For example,
                        // with a definition length 6 (three 2-byte fields) and a stream length 4,
                        // the third field is skipped and tmploc reaches 6.
                        if (tmploc == _datasize[ArrIndex - 1])
                            bExpectDataSect = false;
                        if ((true == bExpectDataSect) && (DataSectLen == _origdatasize[ArrIndex - 1]))
                        {
                            //extract data sect because it appears to be being resized
                            tmploc += (int)je.Size;
                            je.SetByPrn = false;
                            continue;
                        }
                    }

                    for (int i = 0; i < je.Size; i++)
                    {
                        // Stops mid-element once the budget is reached; the check below then
                        // leaves all later elements untouched.
                        if (bytes == datacount)
                        {
                            break;
                        }
                        je.Data[i] = ba[loc];
                        if (true == bExpectDataSect)
                        {
                            DataSectLen++;
                            tmploc++;
                        }
                        loc++;
                        bytes++;
                    }

                    if (bytes >= datacount)
                    {
                        break;
                    }

                    // Co-op ops on this job and get the data before continuing
                    switch (je.Type)
                    {
                        // The stream's section length counts the bytes after this field. Read
                        // after 4 bytes with a value of 100, the budget becomes 104. A definition
                        // length of 0 adopts the stream's value, a larger stream value is
                        // rejected, and a smaller one is rewritten into the element as the
                        // definition's length.
                        case XML_SECT_LENGTH_TYPE:
                            //sect length
                            _origsectsize = je.InterpretedValue;
                            datacount = _origsectsize + bytes;
                            // Resize the section length if it doesn't match
                            // the input needed
                            if (_sectsize == 0)
                            {
                                _sectsize = _origsectsize;
                            }
                            else
                            {
                                if (_origsectsize > _sectsize)
                                {
                                    MessageBox.Show("Section " + _id + " is too big, update your XML definition for this PRN");
                                    return false;
                                }
                                else if (_origsectsize != _sectsize)
                                {
                                    je.InterpretedValue = _sectsize;
                                }
                            }
                            break;
                        // Saves the stream's data length, rewrites the element to the definition's
                        // length, and resets the counters for the section that follows.
                        case XML_DATA_LENGTH_TYPE:
                            //data length
                            bExpectDataSect = true;
                            tmploc = 0;
                            DataSectLen = 0;
                            _origdatasize[ArrIndex] = je.InterpretedValue;
                            je.InterpretedValue = _datasize[ArrIndex];
                            ArrIndex++;
                            break;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception" + ex);
            }
            return false;
        }

        /// <summary>
        /// Same sequential copy, without panel data or length rewriting. Each type 8 value grows
        /// _size, and with it the budget and every size field. It also sizes the next type 9
        /// element: a 4-byte type 8 field holding 10 raises _size from 4 to 14 and gives the type 9
        /// element a 10-byte buffer. A zero length skips that element.
        /// </summary>
        public bool ExtractDataFromSectionlessByteStream(byte[] ba, ref int loc)
        {
            try
            {
                int bytes = 0;
                int datacount = (int)this._size;
                bool bExpectDataSect = false;
                int DataSectLen = 0;

                foreach (JobElement je in _elements)
                {
                    if (je.Type == XML_VARIABLE_LENGTH_TYPE)
                    {
                        if (true == bExpectDataSect)
                        {
                            //Superfluously adding the data for this case, it should be adequately initialized and will
                            //be copied into the '8' case str below on the first pass.
                            bExpectDataSect = false;
                            je.Size = (UInt32)DataSectLen;
                            je.Data = new byte[DataSectLen];

                            //If there is no data to put then nothing will happen, go to the next element.
                            if (0 == je.Size)
                                continue;
                        }
                    }


                    for (int i = 0; i < je.Size; i++)
                    {
                        if (bytes == datacount)
                        {
                            break;
                        }
                        je.Data[i] = ba[loc];
                        loc++;
                        bytes++;
                    }

                    // Co-op ops on this job and get the data before continuing
                    switch (je.Type)
                    {
                        case XML_DATA_LENGTH_TYPE:
                            DataSectLen = je.InterpretedValue;
                            bExpectDataSect = true;
                            //incremennt section length et al by the size of the very dynamic data sect.
                            _size = _size + (UInt32)DataSectLen;
                            _origsectsize = (int)_size;
                            datacount = (int)_size;
                            _maxsize = _size;
                            _sectsize = (int)_size;
                            break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Exception" + ex);
            }
            return false;
        }


        #endregion //Methods
    }
}
