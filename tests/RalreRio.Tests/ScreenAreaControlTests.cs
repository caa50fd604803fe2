/*
 * Tests the pinned window end to end: each test rewrites config.xml, opens a real window, drives
 * it by key events, context menu clicks or xdotool mouse input, then reads the clipboard image
 * with xclip and checks its size, the window's place or whether it closed. The clipboard, config
 * file and open forms are shared, so tests run one at a time and Dispose disposes every open form
 * after each test.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalreRio.Tests
{
    // The pinned window as the program makes it, with a way to press its keys.
    class Pinned : ScreenAreaControl
    {
        public Pinned(int x, int y, int w, int h)
        {
            // Mirrors what the editor's Pin sets up; Show and one pump give the window a handle
            // and a screen position before any input.
            BackgroundImage = new Bitmap(w, h);
            CWidth = w;
            CHeight = h;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x, y);
            Show();
            Application.DoEvents();
        }

        public void Press(Keys keys)
        {
            // Calls the key handler directly, so the window needs no keyboard focus.
            OnKeyDown(new KeyEventArgs(keys));
        }

        public void Choose(string text)
        {
            // Matches the item text exactly; First throws if no such item is in the context menu.
            ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }
    }

    public class ScreenAreaControlTests : IDisposable
    {
        static void Config(string header, string footer, string need, string path = "")
        {
            // Values are concatenated without escaping, so they must not contain markup
            // characters.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"),
                "<root><HeaderandFooter><Header>" + header + "</Header><Footer>" + footer + "</Footer></HeaderandFooter>" +
                "<UserSignature><Need>" + need + "</Need></UserSignature><WordPath><Path>" + path + "</Path></WordPath></root>");
        }

        // Runs an X tool while this thread pumps the messages of its windows, which own the clipboard.
        static byte[] Run(string file, string args)
        {
            Application.DoEvents();
            Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            MemoryStream output = new MemoryStream();
            var read = p.StandardOutput.BaseStream.CopyToAsync(output);
            // Waits for both the drained output and the exit, then pumps twenty more times so
            // input the tool sent is handled before the test checks state.
            while (!read.IsCompleted || !p.HasExited)
            {
                Application.DoEvents();
            }
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
            }
            return output.ToArray();
        }

        static Size ClipboardImageSize()
        {
            return ((Bitmap)new BinaryFormatter().Deserialize(new MemoryStream(Run("xclip", "-selection clipboard -t BITMAP -o")))).Size;
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Dispose();
            }
        }

        [Fact]
        public void CtrlC_copies_the_picture_with_header_and_footer_and_leaves_the_window_open()
        {
            Config("header", "footer", "false", Path.GetTempPath());
            Pinned f = new Pinned(10, 10, 640, 480);
            f.Press(Keys.Control | Keys.C);
            // Header and footer each add 18 pixels of height here: 480 plus 36 is 516.
            Assert.Equal(new Size(640, 516), ClipboardImageSize());
            Assert.False(f.IsDisposed);
        }

        [Theory]
        [InlineData("", "", "false", 641, 480, 641, 480)]
        [InlineData("", "", "False", 642, 480, 642, 498)]
        [InlineData("twenty characters..", "", "false", 150, 100, 400, 118)]
        [InlineData("", "ten chars.", "false", 150, 100, 200, 118)]
        [InlineData("a header of forty characters ...........", "a footer of twenty..", "false", 300, 100, 700, 136)]
        public void Copy_item_builds_the_picture_from_config(string header, string footer, string need, int w, int h, int expectedW, int expectedH)
        {
            // In these rows "false" adds nothing while "False" adds 18 pixels of height; a header
            // or a footer adds 18, both add 36, and their text widens the picture beyond a narrow
            // window.
            Config(header, footer, need);
            Pinned f = new Pinned(10, 10, w, h);
            f.Choose("复制到剪贴板");
            Assert.Equal(new Size(expectedW, expectedH), ClipboardImageSize());
        }

        [Fact]
        public void Cut_copies_and_closes()
        {
            Config("", "", "false");
            Pinned f = new Pinned(10, 10, 321, 123);
            f.Choose("剪切");
            Assert.Equal(new Size(321, 123), ClipboardImageSize());
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void Esc_closes()
        {
            Pinned f = new Pinned(10, 10, 100, 100);
            f.Press(Keys.Escape);
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void Double_click_copies_without_moving()
        {
            Config("", "", "false");
            Pinned f = new Pinned(300, 300, 111, 77);
            // (350,330) is 50,30 inside the window at (300,300), so both clicks land on it.
            Run("xdotool", "mousemove 350 330 click --repeat 2 --delay 80 1");
            Assert.Equal(new Size(111, 77), ClipboardImageSize());
            Assert.Equal(new Point(300, 300), f.Location);
        }

        [Fact]
        public void Drag_moves_the_window()
        {
            Pinned f = new Pinned(200, 200, 100, 80);
            // The press at (240,240) is inside the 100 by 80 window; moving 100 right and 50 down
            // should move it to (300,250).
            Run("xdotool", "mousemove 240 240 mousedown 1 sleep 0.5 mousemove_relative 100 50 sleep 0.3 mouseup 1 sleep 0.2");
            Assert.Equal(new Point(300, 250), f.Location);
        }

        [Fact]
        public void Save_to_Word_writes_a_document_with_the_picture_and_closes()
        {
            // A fresh directory lets the test find the single file written, named by fourteen
            // digits.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Config("", "", "false", dir);
            Pinned f = new Pinned(10, 10, 130, 90);
            f.Choose("保存到word并关闭");
            string doc = Directory.GetFiles(dir).Single();
            Assert.Matches(@"^\d{14}\.doc$", Path.GetFileName(doc));
            Assert.Contains(@"{\pict\pngblip\picw130\pich90", File.ReadAllText(doc));
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void Header_set_in_its_window_adds_a_strip_to_the_picture()
        {
            Config("", "", "false");
            Pinned f = new Pinned(10, 10, 210, 60);
            f.Choose("页眉页脚设置");
            Form settings = Application.OpenForms.OfType<HeaderandFooter>().Single();
            // Typing into the settings form and clicking its confirm button writes config.xml, so
            // the next copy gains an 18-pixel strip: 60 becomes 78.
            settings.Controls["textBox1"].Text = "页眉";
            ((Button)settings.Controls["button1"]).PerformClick();
            f.Choose("复制到剪贴板");
            Assert.Equal(new Size(210, 78), ClipboardImageSize());
        }

        [Fact]
        public void Edit_opens_the_editor_and_closes_the_pinned_window()
        {
            Pinned f = new Pinned(100, 100, 200, 100);
            f.Choose("编辑");
            Assert.Single(Application.OpenForms.OfType<CaptureImageEdit>());
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void Editor_selects_an_area_draws_a_line_and_pins_it()
        {
            new CaptureImageEdit(Rectangle.Empty).Show();
            // Selects (100,100) to (300,250), then drags a line at y 150 from x 120 to 250 inside
            // it, then double clicks inside to pin.
            Run("xdotool", "mousemove 100 100 mousedown 1 mousemove 200 200 mousemove 300 250 mouseup 1 sleep 0.2 " +
                "mousemove 120 150 mousedown 1 mousemove 200 150 mousemove 250 150 mouseup 1 sleep 0.2 " +
                "mousemove 150 200 click --repeat 2 --delay 80 1 sleep 0.2");
            ScreenAreaControl pinned = Application.OpenForms.OfType<ScreenAreaControl>().Single();
            Assert.Equal(new Rectangle(100, 100, 200, 150), pinned.Bounds);
            // Relative to the area's corner the line runs at y 50 from x 20 to 150, so pixel
            // (85,50) is red.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)pinned.BackgroundImage).GetPixel(85, 50).ToArgb());
            Assert.Empty(Application.OpenForms.OfType<CaptureImageEdit>());
        }
    }
}
