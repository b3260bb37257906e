/*
 * Turns a printer job file into a list of parsed job sections. DepacketizePrn strips the SPacket
 * framing and joins the payloads. ExtractFromXml reads the XML configuration into header fields
 * and template JobSection entries. CreateFromPrn then walks the joined bytes, matches each section
 * id to a template and appends a filled copy. LoadPRN runs these steps in that order, which
 * matters because CreateFromPrn finds templates only in _sections as the XML pass left it. The
 * sections, the running TotalSize and the LineInfo values shared between sections all live in the
 * instance, and the edit methods keep TotalSize in step with the list.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Driver.utl.PrnTools
{
    public class JobContainer
    {
        #region Members

        // static members

        private const ushort uiHC_MAX_PAYLOAD = 512;
        private const ushort uiHC_GARDERIO_START_PACKET_ID = 0x7346; //blitz start packet 
        private const ushort uiHC_GARDERIO_PACKET_ID = 0x6746;       // garderio packet ID
        private const ushort uiHC_END_OF_PACKET_ID = 0x5065; //end of a packet

        // 2 words for id, channel, and payload size; 1 for packet id
        private const ushort uiSPACKET_BYTE_OVERHEAD = 8;
        /// <summary>
        /// These section ids are matched in CreateFromPrn: the job info section sets line layout
        /// values and the panel header section sets per-panel values, both stored in _linevars.
        /// </summary>
        private const int uiHC_JOB_INFO_SECT = 1;
        private const int uiHC_PANEL_HDR_SECT = 15;

        // XML keyword to element type mapping
        private readonly int XML_BYTES_PER_LINE_TYPE = 4;
        private readonly int XML_LINE_COMPRESSION_TYPE = 5;
        private readonly int XML_LINE_COUNT_TYPE = 7;
        private readonly int XML_PANEL_SIDE_TYPE = 5;
        private readonly int XML_PANEL_COLOR_TYPE = 6;
        private readonly int XML_PANEL_FORMAT_TYPE = 10;

        // private members
        private uint totalsize;
        private string xmlversion;
        private string xmlplatform;
        private long  xmlspacket_max_length;

        private JobElement _msgtype = new JobElement();
        private JobElement _reserved = new JobElement();
        private List<JobSection> _sections = new List<JobSection>();
        /// <summary>
        /// Filled from job info and panel header sections and handed to each later section's
        /// byte-stream parse, so values from those sections reach only sections parsed after them.
        /// </summary>
        private LineInfo _linevars = new LineInfo();
        private bool hasrealsections = true;
        /// <summary>
        /// Set by CreateFromPrn once any parsed section's SectSize differs from its OrigSectSize;
        /// nothing in this class resets it.
        /// </summary>
        private bool modifiedjob;

        #endregion //Members


        #region Properties

        public bool HasRealSections
        {
            get { return this.hasrealsections; }
            set { this.hasrealsections = value; }
        }

        public UInt32 TotalSize
        {
            get { return this.totalsize; }
            set { this.totalsize = value; }
        }
        public bool ModifiedJob
        {
            get { return this.modifiedjob; }
            set { this.modifiedjob = value; }
        }

        #endregion //Properties

        #region Methods

        public JobContainer()
        {
            // Default payload limit until the XML header supplies spacket_max_length.
            this.xmlspacket_max_length = uiHC_MAX_PAYLOAD;
        }

        /*
         *  Load the PRN file using the given XML configuration
         */
        public bool LoadPRN(string strFilePathName, string strXmlConfig)
        {
            bool retStatus = false;
            // Any exception is swallowed and reported as false, including a missing file or a null
            // from DepacketizePrn reaching ba.Length.
            try
            {
                byte[] baOut = DepacketizePrn(strFilePathName);
                XmlTextReader xtr = new XmlTextReader(new StringReader(strXmlConfig));
                // The && keeps the order: the XML must load the templates before CreateFromPrn
                // looks sections up, and a failed XML parse skips the PRN pass.
                if ((true == ExtractFromXml(xtr)) &&
                    (true == CreateFromPrn(baOut)))
                {
                    retStatus = true;
                }
            }
            catch (Exception)
            {
            }
            return retStatus;
        }

        public List<PanelData> GetPanelList(int nSide)
        {
            List<PanelData> panelList = new List<PanelData>();

            foreach (JobSection s in _sections)
            {
                if (s.PanelData != null && s.PanelData.Side == nSide)
                {
                    panelList.Add(s.PanelData);
                }
            }

            return panelList;
        }


#region XML

        /// <summary>
        /// Walks the XML in three phases chosen by the flags. First it finds the fargoprn root and
        /// its optional header elements, then it finds smsg and reads its first two fields into
        /// _msgtype and _reserved, then it builds one template JobSection per section element. Only
        /// the closing fargoprn tag yields true; reaching EOF first yields false.
        /// </summary>
        private bool ExtractFromXml(XmlTextReader xtr)
        {
            bool bReadHeader = true;
            bool bReadJobVariables = false;
            bool bReadJobData = false;

            xtr.WhitespaceHandling = WhitespaceHandling.None;
            // Moves onto the first node so the name checks below have something to test.
            xtr.Read();// prime the pump

            while (!xtr.EOF)
            {
                if (bReadHeader)
                {
                    while (!xtr.EOF && "fargoprn" != xtr.Name)
                    {
                        xtr.Read();
                    }
                    if (xtr.Name == "fargoprn")
                    {
                        bReadHeader = false;
                        bReadJobVariables = true;
                        xtr.Read();
                        if (xtr.NodeType == XmlNodeType.Comment)        // This check added for G5 support see G5 config file
                            xtr.Read();

                        if (xtr.Name == "version")
                        {
                            this.xmlversion = xtr.ReadElementString();
                        }
                        if (xtr.Name == "platform")
                        {
                            this.xmlplatform = xtr.ReadElementString();
                        }
                        if (xtr.Name == "spacket_max_length")
                        {
                            this.xmlspacket_max_length = xtr.ReadElementContentAsLong();
                        }
                        if (xtr.Name == "nosections")
                        {
                            xtr.ReadElementString();
                            this.hasrealsections = false;
                        }
                    }
                }
                else if (bReadJobVariables)
                {
                    while (!xtr.EOF && "smsg" != xtr.Name)
                    {
                        xtr.Read();
                    }
                    if (xtr.Name == "smsg")
                    {
                        bReadJobVariables = false;
                        bReadJobData = true;
                        while (xtr.Name != "field") xtr.Read();
                        // The loop above stopped on the first field element; these two calls take
                        // the message type field and then the reserved field.
                        this._msgtype.ExtractFromXmlRef(ref xtr);
                        this._reserved.ExtractFromXmlRef(ref xtr);
                    }
                }
                else if (bReadJobData)
                {
                    switch (xtr.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xtr.Name)
                            {
                                case "section":
                                    _sections.Add(new JobSection());
                                    // A section that fails to parse aborts the whole load with
                                    // false, and the entry just added stays in the list.
                                    if (true != _sections[_sections.Count - 1].ExtractFromXmlRef(ref xtr))
                                        return false;
                                    break;

                                // other options here...
                                default:
                                    xtr.Read();
                                    break;
                            }
                            break;
                        case XmlNodeType.Text:
                            xtr.Read();
                            break;
                        // Only the root's end tag ends parsing; end tags of other elements are
                        // stepped over.
                        case XmlNodeType.EndElement:
                            if (xtr.Name == "fargoprn")
                            {
                                //success
                                xtr.Close();
                                return true;
                            }
                            else
                            {
                                xtr.Read();
                            }
                            break;
                        default:
                            xtr.Read();
                            break;
                    }
                }
            }

            //error
            xtr.Close();
            return false;
        }

#endregion //XML

#region PRN

        /// <summary>
        /// Precondition: ExtractFromXml has run, so _msgtype and _reserved have sizes and _sections
        /// holds templates. Parsed sections are appended after the templates, so HasSection keeps
        /// returning the template, which has the lower index.
        /// </summary>
        public bool CreateFromPrn(byte[] ba)
        {
            int loc = 0;
            int end = ba.Length;
            int InitCount = 0;

            if (end < uiSPACKET_BYTE_OVERHEAD)
            {
                return false; // no data
            }

            // get job type (checking it right away will cause faster failure if wrong type)
            _msgtype.Data = new byte[_msgtype.Size];
            // The buffer starts with the message type and then the reserved field; for example,
            // sizes of 4 and 4 leave loc at 8 and totalsize at 8 before any section is read.
            Array.Copy(ba, loc, _msgtype.Data, 0, _msgtype.Size);
            loc += (int)_msgtype.Size;
            _reserved.Data = new byte[_reserved.Size];
            Array.Copy(ba, loc, _reserved.Data, 0, _reserved.Size);
            loc += (int)_reserved.Size;

            totalsize = _msgtype.Size + _reserved.Size;

            // Only message type 96 carries sections; any other type is accepted once the header is
            // read.
            if (_msgtype.InterpretedValue != 96)
            {
                return true;    // this is internal data being sent.
            }

            // The walk ends with success when fewer than 8 bytes remain.
            while(loc < end)
            {
                // advance to next section

                // grab id & check for proper sync bytes if needed
                if (loc + uiSPACKET_BYTE_OVERHEAD > end)
                {
                    break;
                }
                UInt32 CurrentSectionId = 0;
                if(this.HasRealSections == true)
                {
                    CurrentSectionId = BitConverter.ToUInt32(ba, loc);
                    // An id of 96 or 0 here is taken as a repeated header: 8 bytes are skipped and
                    // the id is read again at the new position.
                    if (CurrentSectionId == 96 || CurrentSectionId == 0)
                    {
                        loc += uiSPACKET_BYTE_OVERHEAD;
                        CurrentSectionId = BitConverter.ToUInt32(ba, loc);
                    }
                }

                // An id with no template fails the whole parse, while sections already appended
                // stay in the list.
                int templ = this.HasSection((int)CurrentSectionId);
                if (templ != -1)
                {
                    _sections.Add(new JobSection());
                    int il = _sections.Count - 1;
                    // The new section takes its layout from the template and its values from the
                    // bytes at loc, and the extract call advances loc past the section.
                    _sections[il].CopyDefinitionFrom(_sections[templ]);
                    if (HasRealSections == true)
                    {
                        _sections[il].ExtractDataFromByteStream(ba, ref loc, _linevars);
                    }
                    else
                    {
                        _sections[il].ExtractDataFromSectionlessByteStream(ba, ref loc);
                    }
                    if (ModifiedJob == false)
                    {
                        if (_sections[il].SectSize != _sections[il].OrigSectSize)
                        {
                            ModifiedJob = true;
                        }
                    }

                    totalsize += _sections[il].MaxSize;

                    switch (_sections[il].Id)
                    {
                        case uiHC_JOB_INFO_SECT:
                            // The first job info section passes with InitCount 0; a second one
                            // ends parsing with true and leaves any bytes after it unread.
                            if (InitCount++ > 0)
                            {
                                return true; // don't support more than one info section
                            }
                            // These values land in _linevars, which the extract calls for later
                            // sections receive.
                            _linevars.BytesPerLine = _sections[il].GetDataOfType( XML_BYTES_PER_LINE_TYPE );
                            _linevars.Compressed = 0 != _sections[il].GetDataOfType( XML_LINE_COMPRESSION_TYPE );
                            _linevars.PanelFormat = _sections[il].GetDataOfType( XML_PANEL_FORMAT_TYPE );
                            break;

 
                        case uiHC_PANEL_HDR_SECT:
                            _linevars.PanelColor = _sections[il].GetDataOfType( XML_PANEL_COLOR_TYPE );
                            _linevars.LineCount = _sections[il].GetDataOfType( XML_LINE_COUNT_TYPE );
                            _linevars.PanelSide = _sections[il].GetDataOfType( XML_PANEL_SIDE_TYPE );
                            break;

                        default:
                            break;
                    }

                }
                else
                {
                    // the section id is not defined in the XML
                    return false;
                }
            }

            return true;
        }

        /*
         *	Determin if the job contains specific sections
         */
        public int HasSection( int SectId )
        {
            // A linear search that returns the first index whose Id equals SectId, or -1 when none
            // matches or the list is empty.
            int nTrue = -1;
            if ( _sections.Count > 0 )
            {
	            for( int i = 0; i < _sections.Count; i++ )
	            {
		            if( (UInt32)SectId == _sections[i].Id )
		            {
			            nTrue = i;
                        break;
		            }
	            }
            }
            return nTrue;
        }
        /*
         *	Remove a section from the job list.
         */
        public bool RemoveSection( int SectId )
        {
            try
            {
                // SectId is used as a list index, not a section id. An out-of-range index throws
                // at the indexer before totalsize changes, so the catch returns false with the
                // state untouched.
                totalsize -= _sections[SectId].MaxSize;
                _sections.RemoveAt( SectId );
                return true;
            }
            catch ( Exception )
            {
                // Ignore.  SectId does not exist
                return false;
            }
        }
        /*
         *	Reorder sections in the job list
         */
        public void ReorderSection( int CurIndex, int DesiredIndex )
        {
            // Only DesiredIndex is checked. After the removal the list is one shorter, yet any
            // DesiredIndex below the old count is still a valid insert position. Example: [A,B,C]
            // with CurIndex 0 and DesiredIndex 2 becomes [B,C,A].
            if ( DesiredIndex < _sections.Count )
            {
                JobSection MoveSect = new JobSection();
                MoveSect = _sections[CurIndex];

                _sections.RemoveAt( CurIndex );
                _sections.Insert( DesiredIndex, MoveSect );
            }

        }
        /*
         *	Copy a section in the job list.  Index corresponds to the positon of
         *  the section to copy in the list.
         */
        public void CopySection( int Index )
        {
            // The copy holds what CopyDefinitionFrom carries. It is inserted at Index, which
            // pushes the source section to Index + 1, and TotalSize grows by the copy's MaxSize.
            JobSection NewSect = new JobSection();
            NewSect.CopyDefinitionFrom(_sections[Index]);

            _sections.Insert( Index, NewSect );
            totalsize += _sections[Index].MaxSize;
        }
        
        /*
	     *	Strip off SPackets and return data stream in a byte array
	     */
        public byte[]  DepacketizePrn(string PrnPath)
        {
            bool bBadJob = false;
            int iDatalen = 0;
            ArrayList DataList = new ArrayList();

            BinaryReader br = new BinaryReader(File.Open(PrnPath, System.IO.FileMode.Open));
			SPacket pkt = new SPacket();
            int iCurrOffset = 0;
            int iCurrID = 0;
            // iCurrOffset counts the framed bytes consumed, so the loop stops once it reaches the
            // file length.
            int iSize = (int)br.BaseStream.Length;

            while(iCurrOffset < iSize)
            {
                    // read in the packet
                    int iLen = ReadSPacket( ref pkt, ref br);
                    // ReadSPacket returns -1 for a bad packet id or end marker, while a read past
                    // the end of the file throws rather than returning.
                    if( -1 == iLen )
                    {
                        bBadJob = true;
                        Console.WriteLine( "BAD SPacket #" + ( iCurrID + 1 ) );
                        break;
                    }
                    else
                    {
                        iDatalen += iLen;
                    }

                    // The first packet must carry one of the two accepted packet ids.
                    if((iCurrOffset == 0) && 
                        (pkt.hdr.uiPacketId != uiHC_GARDERIO_START_PACKET_ID) &&
                        (pkt.hdr.uiPacketId != uiHC_GARDERIO_PACKET_ID))
                    {
                        bBadJob = true;
                        break;
                    }

                    // Zero-length payloads add nothing to the joined data.
                    if(pkt.hdr.uiPayloadSize > 0)
                    {
                        DataList.Add(pkt.payload);
                    }
                    
                    iCurrID++;
                    // Each packet spans 8 framing bytes plus its payload; a 512-byte payload moves
                    // the offset by 520.
                    iCurrOffset += uiSPACKET_BYTE_OVERHEAD + pkt.hdr.uiPayloadSize;
            }

            br.Close();

            // Any bad packet discards the whole job and yields null.
            if (true == bBadJob)
		    {
				return null;
            }
            
            // allocate space for data
            byte[] baData = new byte[iDatalen];
            int IndexCnt = 0;

            foreach(byte[] p in DataList)
            {
                p.CopyTo(baData, IndexCnt);
                IndexCnt = IndexCnt + p.Length;
            }

            return baData;
        }

        // Read in an SPacket from a stream
        int ReadSPacket( ref SPacket Pkt, ref BinaryReader b )
        {
            // Reads one packet as little-endian 16-bit packet id, channel and payload size, then
            // the payload bytes, then a 16-bit end marker. It returns the payload size, or -1 when
            // the id or the end marker does not match.
            int payLoadReadSize = 0;

            // Get Packet ID
            Pkt.hdr.uiPacketId = b.ReadUInt16();
            if ((Pkt.hdr.uiPacketId != Driver.utl.PrnTools.JobContainer.uiHC_GARDERIO_START_PACKET_ID) && 
                (Pkt.hdr.uiPacketId != Driver.utl.PrnTools.JobContainer.uiHC_GARDERIO_PACKET_ID))
            {
                Console.WriteLine( "Bad Packet ID" );
                return -1;
            }

            // Get channel
            Pkt.hdr.uiChannel = b.ReadUInt16();

            // Get payload size
            Pkt.hdr.uiPayloadSize = b.ReadUInt16();

            // Get payload (if we need to, otherwise defaults to zero bytes of data)
            Pkt.payload = new byte[Pkt.hdr.uiPayloadSize];

            if (Pkt.hdr.uiPayloadSize > 0)
            {
                Pkt.payload = b.ReadBytes((int)(Pkt.hdr.uiPayloadSize));
                payLoadReadSize = (int)(Pkt.hdr.uiPayloadSize);
            }

            // Get end of packet marker
            if (Driver.utl.PrnTools.JobContainer.uiHC_END_OF_PACKET_ID != b.ReadUInt16())
            {
                Console.WriteLine( "Bad End of Packet" );
                return -1;
            }

            return( payLoadReadSize );
        }
#endregion //PRN
        #endregion //Methods
    }
}
