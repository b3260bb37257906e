/*
 * Checks JobContainer against a .prn file built byte by byte. Job() lays out a print job message
 * with job info, a panel header and two run-length panel records. Packets() cuts that into framed
 * packets, and each test writes the result to a temp file and loads it with the Xml description.
 * The tests then check which side the panel belongs to, the decoded bitmap, that a copied section
 * is a separate object, and that a wrong closing word makes the load fail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using Driver.utl.PrnTools;
using Xunit;

namespace Tests
{
    /// <summary>The .prn reader (Driver.utl.PrnTools): packets, job sections and RLE panel images.</summary>
    public class PrnReaderTests : IDisposable
    {
        // Job description: message header, job info (section 1), panel header (15), panel lines (16).
        static readonly string Xml =
            "<fargoprn><version>1</version><platform>test</platform><spacket_max_length>16</spacket_max_length>" +
            "<smsg>" + F("msgtype", 4, 0, "00000000") + F("reserved", 4, 0, "00000000") + "</smsg>" +
            "<section><name>job info</name><id>1</id>" + F("id", 4, 1, "01000000") + F("length", 4, 2, "00000000") +
                F("bytes per line", 4, 4, "00000000") + F("compression", 4, 5, "00000000") + "</section>" +
            "<section><name>panel header</name><id>15</id>" + F("id", 4, 1, "0F000000") + F("length", 4, 2, "00000000") +
                F("side", 4, 5, "00000000") + F("color", 4, 6, "00000000") + F("lines", 4, 7, "00000000") + "</section>" +
            "<section><name>panel</name><id>16</id><field><desc>lines</desc><size>0</size><type>3</type></field></section>" +
            "</fargoprn>";

        /// <summary>
        /// Builds one field of the description with a fixed value. For example, F("id", 4, 1,
        /// "01000000") describes the section id that Job() writes as u32(1).
        /// </summary>
        static string F(string desc, int size, int type, string val)
        {
            return "<field><desc>" + desc + "</desc><size>" + size + "</size><type>" + type + "</type><val>" + val + "</val></field>";
        }

        /// <summary>
        /// Each test gets its own temp file, because xUnit creates one instance per test and
        /// Dispose deletes the file.
        /// </summary>
        readonly string _file = Path.GetTempFileName();

        public void Dispose() { File.Delete(_file); }

        static byte[] Job()
        {
            var s = new List<byte>();
            Action<int> u32 = v => s.AddRange(BitConverter.GetBytes(v));
            u32(96); u32(0);                                // print job message
            u32(1); u32(8); u32(4); u32(1);                 // job info: 4 bytes per line, compressed
            u32(15); u32(12); u32(1); u32(2); u32(3);       // panel header: side 1, colour 2, 3 lines
            u32(16); u32(4); s.AddRange(BitConverter.GetBytes((short)2)); s.AddRange(new byte[] { 0x03, 0x00 });   // 2 lines of 4 x ~0x00
            u32(16); u32(6); s.AddRange(BitConverter.GetBytes((short)1)); s.AddRange(new byte[] { 0x83, 0x00, 0x0F, 0xF0, 0xFF });   // 4 literals
            return s.ToArray();
        }

        /// <summary>
        /// Splits data into packets of at most 16 bytes, the spacket_max_length of Xml. Each packet
        /// has a start or continuation word, a zero word, the payload length, the payload and a
        /// closing word. Only the last packet gets endMarker. Job() is 71 bytes, so it becomes four
        /// full packets and one of 7.
        /// </summary>
        internal static byte[] Packets(byte[] data, ushort endMarker = 0x5065)
        {
            var f = new List<byte>();
            for (int at = 0; at < data.Length; at += 16)
            {
                int n = Math.Min(16, data.Length - at);
                f.AddRange(BitConverter.GetBytes((ushort)(at == 0 ? 0x7346 : 0x6746)));
                f.AddRange(BitConverter.GetBytes((ushort)0));
                f.AddRange(BitConverter.GetBytes((ushort)n));
                for (int i = 0; i < n; i++) f.Add(data[at + i]);
                f.AddRange(BitConverter.GetBytes(at + n < data.Length ? (ushort)0x5065 : endMarker));
            }
            return f.ToArray();
        }

        [Fact]
        public void LoadsPanelImageOfSide()
        {
            File.WriteAllBytes(_file, Packets(Job()));
            var job = new JobContainer();

            Assert.True(job.LoadPRN(_file, Xml));
            // The only panel header says side 1, so side 2 has no panels.
            Assert.Empty(job.GetPanelList(2));
            PanelData panel = Assert.Single(job.GetPanelList(1));
            Assert.Equal(2, panel.Color);
            panel.ImageMask = Color.Black;
            // The width comes from the job info's 4 bytes per line, and the height from the
            // header's 3 lines.
            Bitmap bmp = panel.Bmp;
            Assert.Equal(new Size(4, 3), bmp.Size);
            // Row 1 is the second row of the first record, which is repeated twice, and its 0x00
            // bytes read as white. Row 2's literals 0x00, 0x0F, 0xF0, 0xFF are also expected
            // complemented, as FF, F0, 0F, 00.
            Assert.Equal(Color.FromArgb(255, 255, 255, 255), bmp.GetPixel(0, 1));
            Assert.Equal(new byte[] { 0xFF, 0xF0, 0x0F, 0x00 }, new[] { bmp.GetPixel(0, 2).R, bmp.GetPixel(1, 2).R, bmp.GetPixel(2, 2).R, bmp.GetPixel(3, 2).R });
        }

        [Fact]
        public void CopiedSectionIsASectionOfItsOwn()
        {
            File.WriteAllBytes(_file, Packets(Job()));
            var job = new JobContainer();
            Assert.True(job.LoadPRN(_file, Xml));
            // _sections is private, and it is read here so the original and the copy can be
            // compared by reference.
            var sections = (List<JobSection>)typeof(JobContainer).GetField("_sections", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(job);
            int header = job.HasSection(15);

            // The copy is expected right after the original, at header + 1.
            job.CopySection(header);
            Assert.NotSame(sections[header], sections[header + 1]);
            Assert.Equal(sections[header + 1].Id, sections[header].Id);
        }

        [Fact]
        public void RefusesBrokenPacket()
        {
            // Only the last packet's closing word is wrong.
            File.WriteAllBytes(_file, Packets(Job(), endMarker: 0x1234));

            Assert.False(new JobContainer().LoadPRN(_file, Xml));
        }
    }
}
