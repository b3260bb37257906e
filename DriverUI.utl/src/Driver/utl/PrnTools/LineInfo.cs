/*
 * Plain holder for panel line parameters (bytes per line, line count, compression flag, color,
 * side and format), which PanelData copies and uses to decode and draw a panel.
 */
namespace Driver.utl.PrnTools
{
    public class LineInfo
    {
        private int bytesperline = 0;
        private bool compressed = false;
        private int panelcolor = 0;
        private int linecount = 0;
        private int panelformat = 0;
        private int panelSide = 0;

        public LineInfo()
        { }

        /// <summary>
        /// Copy constructor; PanelData keeps its own copy, so later changes to the caller's
        /// instance do not affect an existing panel.
        /// </summary>
        public LineInfo(LineInfo li)
        {
            this.bytesperline = li.bytesperline;
            this.compressed = li.compressed;
            this.panelcolor = li.panelcolor;
            this.linecount = li.linecount;
            this.panelformat = li.panelformat;
            this.panelSide = li.panelSide;
        }

        /// <summary>
        /// The decoded length of one line, which is also the bitmap width in pixels.
        /// </summary>
        public int BytesPerLine
        {
            get { return this.bytesperline; }
            set { this.bytesperline = value; }
        }

        public bool Compressed
        {
            get { return this.compressed; }
            set { this.compressed = value; }
        }

        public int PanelColor
        {
            get { return this.panelcolor; }
            set { this.panelcolor = value; }
        }

        public int PanelSide
        {
            get { return this.panelSide; }
            set { this.panelSide = value; }
        }

        public int LineCount
        {
            get { return this.linecount; }
            set { this.linecount = value; }
        }

        /// <summary>
        /// A value of 1 makes PanelData skip two header bytes at the start of each encoded line.
        /// </summary>
        public int PanelFormat
        {
            get { return this.panelformat; }
            set { this.panelformat = value; }
        }

    }
}
