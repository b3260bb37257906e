using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DriverUI.dvm;
using DriverUI.frm;
using DriverUI.net;
using DriverUI.tst.PrinterControls;
using Xunit;
using static Tests.PrinterHost;

namespace Tests
{
    /// <summary>
    /// Test Print (DriverUI.tst) as the window's "Test Print" button opens it, on a DEVMODE made as
    /// the driver host makes it. With the other window tests, one at a time.
    /// </summary>
    [Collection("Spooler")]
    public class TstTests : IDisposable
    {
        MainForm _window;

        public void Dispose()
        {
            if (_window != null)
                _window.Dispose();
        }

        static PrinterProperties Props()
        {
            PrinterProperties props = NewProperties("NorviTst");
            // What the Printer page reads from the printer: it has a flipper, so both sides can be set.
            props.DeviceConfig.FlipperModule = true;
            return props;
        }

        // The window on the printer's settings, with Test Print opened from its ribbon.
        TestPrint Open()
        {
            _window = new MainForm(Props());
            _window.Show();
            Click(_window, "barButtonItem_testPrint");
            return Field<TestPrint>(_window, "_currentPage");
        }

        static GalleryItem[] Cards(TestPrint page)
        {
            return Field<GalleryControl>(page, "gallery_sampleCards").Gallery.Groups.SelectMany(g => g.Items).ToArray();
        }

        // A gallery card dropped on a side, as the drag from the gallery ends.
        static void Drop(TestPrint page, string side)
        {
            PictureEdit picture = Field<PictureEdit>(page, side);
            DragEventArgs e = new DragEventArgs(new DataObject(Cards(page)[0]), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            Raise(picture, "OnDragDrop", e);
        }

        [Fact]
        public void TestPrintFollowsTheWindowsOrientationAndSides()
        {
            TestPrint page = Open();
            Assert.NotEmpty(Cards(page));
            Assert.All(Cards(page), card => Assert.True(card.Image.Height > card.Image.Width));
            Assert.False(Field<PictureEdit>(page, "pictureEdit_back").Visible);
            Drop(page, "pictureEdit_front");
            Assert.NotNull(Field<PictureEdit>(page, "pictureEdit_front").Image);

            Click(_window, "barCheckItem_landscape");
            Assert.NotEmpty(Cards(page));
            Assert.All(Cards(page), card => Assert.True(card.Image.Width > card.Image.Height));
            Assert.Null(Field<PictureEdit>(page, "pictureEdit_front").Image);

            Click(_window, "barCheckItem_duplexDualSided");
            Assert.True(Field<PictureEdit>(page, "pictureEdit_back").Visible);
            Click(_window, "barCheckItem_duplexSingleSided");
            Assert.False(Field<PictureEdit>(page, "pictureEdit_back").Visible);
        }

        // The pages of one job as PrintDocument asks for them after Print restarts the count:
        // whether a card was drawn on each, and whether another page followed.
        static string PrintPages(TestPrint page)
        {
            MethodInfo printPage = typeof(TestPrint).GetMethod("printDocument_PrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
            typeof(TestPrint).GetField("_pageCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, 1);
            PageSettings settings = new PageSettings() { PaperSize = new PaperSize("CR80", 213, 337), Landscape = false };
            string pages = "";
            bool more = true;
            while (more)
            {
                using (Bitmap paper = new Bitmap(213, 337))
                using (Graphics g = Graphics.FromImage(paper))
                {
                    PrintPageEventArgs e = new PrintPageEventArgs(g, Rectangle.Empty, new Rectangle(0, 0, 213, 337), settings);
                    printPage.Invoke(page, new object[] { null, e });
                    pages += paper.GetPixel(100, 150).A == 0 ? "blank " : "card ";
                    more = e.HasMorePages;
                }
            }
            return pages.Trim();
        }

        [Fact]
        public void FrontPrintsFirstAndBackSecond()
        {
            TestPrint page = Open();
            Click(_window, "barCheckItem_duplexDualSided");
            Drop(page, "pictureEdit_back");
            Assert.Equal("blank card", PrintPages(page));
            Drop(page, "pictureEdit_front");
            Assert.Equal("card card", PrintPages(page));

            Click(_window, "barCheckItem_duplexSingleSided");
            Assert.Equal("card", PrintPages(page));
        }
    }
}
