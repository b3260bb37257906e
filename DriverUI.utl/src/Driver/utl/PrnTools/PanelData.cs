/*
 * Keeps one image panel of a print job as its run-length-encoded bytes and turns them into a
 * Bitmap on demand. InitPanel walks the encoded lines in the job stream to measure the panel,
 * copies exactly those bytes, and returns the count so the caller can advance. Reading Bmp decodes
 * the saved copy once and caches the result. Both passes use DecodeRleLine and the copied
 * LineInfo.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Driver.utl.PrnTools
{
    public class PanelData
    {
        private JobElement _je;
        private LineInfo _linevars;
        private byte[] _imageRLE;
        private Bitmap _bmp = null;

        public Bitmap Bmp
        {
            get { return GetImage(); }
            set { this._bmp = value; }
        }
        public int Side
        {
            get { return this._linevars.PanelSide; }
        }
        public int Color
        {
            get { return this._linevars.PanelColor; }
        }
        /// <summary>
        /// OR-ed into each pixel's color channels and used as its alpha; left unset, it is all
        /// zero, so every pixel gets alpha 0.
        /// </summary>
        public Color ImageMask { get; set; }


        public PanelData(JobElement JeStub, LineInfo Li)
        {
            this._je = JeStub;
            this._linevars = new LineInfo(Li);
        }
        /// <summary>
        /// Each record is 8 skipped bytes, a 16-bit repeat count, then one encoded line that stands
        /// for that many image lines. With a LineCount of 5 and counts 3 and 2, two records are
        /// read. On an exception, the size measured so far is returned and no copy is saved.
        /// </summary>
        public int InitPanel(byte[] arPrn, int loc)
        {
            int TotalSize = 0;

            try
            {

                // Declare buffer for decompressed data line: _expandedline
                byte[] _expandedline = new byte[_linevars.BytesPerLine];

                // Build the image data from the panel info...
                int PrnCountLineCount = _linevars.LineCount;
                while (PrnCountLineCount > 0)
                {
                    TotalSize += 8;

                    int iJustRLELCount = BitConverter.ToInt16(arPrn, (TotalSize + loc));
                    PrnCountLineCount -= iJustRLELCount;
                    TotalSize += 2;

                    TotalSize += this.DecodeRleLine(arPrn, loc + TotalSize, ref _expandedline);
                }
                _imageRLE = new byte[TotalSize];
                System.Array.Copy(arPrn, loc, _imageRLE, 0, TotalSize);
            }
            catch (Exception)
            {
            }

            return TotalSize;
        }

        /// <summary>
        /// Makes a bitmap BytesPerLine pixels wide, where each decoded byte becomes one 32-bit
        /// pixel. Each decoded line is repeated RLEcount times, one row per repeat. On failure, the
        /// bitmap is unlocked and disposed, and null is returned.
        /// </summary>
        private Bitmap GetImage()
        {
            //If we already made the image return it.
            if (this._bmp != null)
                return this._bmp;

            BitmapData bmpData = null;
            try
            {
                int TotalSize = 0;
                this._bmp = new Bitmap(_linevars.BytesPerLine, _linevars.LineCount);

                //Get at the backing data
                bmpData = this._bmp.LockBits(new Rectangle(0, 0,
                                      this._bmp.Width, this._bmp.Height),
                                      ImageLockMode.ReadWrite,
                                      PixelFormat.Format32bppArgb);

                //Used to slurp an RLE
                byte[] expandedline = new byte[_linevars.BytesPerLine];

                // Bytes per row in the locked buffer; bitPos advances by this amount for each
                // output row.
                int bytesInLine = bmpData.Stride;

                //The final output RGB array
                byte[] redArray = new Byte[bytesInLine * bmpData.Height];

                //Slurp all
                int i = 0;
                int bitPos = 0;
                while (i < this._linevars.LineCount)
                {
                    //BEGIN RLE

                    TotalSize += 8;

                    int RLEcount = BitConverter.ToInt16(this._imageRLE, TotalSize);
                    TotalSize += 2;

                    TotalSize += this.DecodeRleLine(this._imageRLE, TotalSize, ref expandedline);
                    
                    //END RLE

                    while (RLEcount-- > 0)
                    {
                        int j = 0;
                        foreach (Byte leByte in expandedline)
                        {
                            if (j + 4 < redArray.Length)
                            {
                                // Blue, green, red, alpha is the in-memory byte order of
                                // Format32bppArgb on little-endian machines.
                                redArray[bitPos + j + 0] = (byte)(leByte | ImageMask.B);
                                redArray[bitPos + j + 1] = (byte)(leByte | ImageMask.G);
                                redArray[bitPos + j + 2] = (byte)(leByte | ImageMask.R);
                                redArray[bitPos + j + 3] = (byte)(ImageMask.A); // Alpha

                                j += 4;
                            }
                        }
                        i++;

                        bitPos += bmpData.Stride;
                    }
                }

                //Copy the backing bitmap back to the Bitmap .NET object
                Marshal.Copy(redArray, 0, bmpData.Scan0, redArray.Length);
                this._bmp.UnlockBits(bmpData);
            }
            catch (Exception)
            {
                if (this._bmp != null)
                {
                    if (bmpData != null)
                        this._bmp.UnlockBits(bmpData);
                    this._bmp.Dispose();
                    this._bmp = null;
                }
            }

            return this._bmp;
        }

        /// <summary>
        /// Decodes one line until BytesPerLine bytes are written and returns the number of input
        /// bytes consumed. Every output byte is bit-inverted. A control byte below 0x80 repeats the
        /// next byte control+1 times, so 02 F0 gives three 0x0F bytes. A control byte of 0x80 or
        /// above is followed by control-0x7F literals, so 81 F0 0F gives 0F F0 and consumes 3
        /// bytes. Exceptions are swallowed.
        /// </summary>
        private Int32 DecodeRleLine(Byte[] arComp, Int32 Loc, ref Byte[] arDecomp)
        {
            Byte iCount = 0x00;
            Byte ucData = 0x00;
            Int32 idx = 0x00;
            Int32 count = 0x00;

            try
            {
                // Format 1 lines begin with two header bytes, which are skipped and counted in the
                // return value.
                if (this._linevars.PanelFormat == 1)          // Pearl Check
                {
                    idx += 2;   // Skip header. So far this has been the same for all lines.
                }
                while (this._linevars.BytesPerLine > count)
                {
                    iCount = (byte)arComp[Loc + idx];
                    idx += 1;
                    ucData = (byte)~arComp[Loc + idx];
                    idx += 1;
                    if (iCount < 0x80)
                    {
                        iCount++; // Increment run length count

                        for (Int32 i = 0; i < iCount; i++)
                        {
                            arDecomp[count++] = ucData;
                        }
                    }
                    else
                    {
                        iCount -= 0x7F;   // Adjust for non-RLE multiple Byte count, N literals following, MSB set.
                        for (Int32 i = 0; i < iCount; i++)
                        {
                            ucData = (byte)~arComp[Loc + idx + i - 1];
                            arDecomp[count++] = ucData;
                        }
                        idx += (iCount) - 1;
                    }
                }
            }
            catch (Exception)
            {
            }

            return idx;
        }
    }
}
