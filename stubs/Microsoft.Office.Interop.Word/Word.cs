// Stand-in for Microsoft Word's interop assembly, which no registry here serves and which needs
// Word itself over COM. It holds only the members that WordTool and ScreenAreaControl call: a
// document takes the picture on the system clipboard and is saved as an RTF file with it embedded.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public class ApplicationClass
    {
        public Documents Documents = new Documents();

        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }

    public class Documents
    {
        public _Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            return new _Document();
        }
    }

    public class _Document
    {
        internal Bitmap Picture;
        public Range Content = new Range();
        public Window ActiveWindow;

        public _Document()
        {
            ActiveWindow = new Window(this);
        }

        public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
        {
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi");
            if (Picture != null)
            {
                MemoryStream png = new MemoryStream();
                Picture.Save(png, ImageFormat.Png);
                rtf.AppendFormat("{{\\pict\\pngblip\\picw{0}\\pich{1}\\picwgoal{2}\\pichgoal{3}\n", Picture.Width, Picture.Height, Picture.Width * 15, Picture.Height * 15);
                rtf.Append(BitConverter.ToString(png.ToArray()).Replace("-", "")).Append("}");
            }
            File.WriteAllText((string)fileName, rtf.Append("}").ToString());
        }

        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            Picture = null;
        }
    }

    public class Range
    {
        public void Select()
        {
        }
    }

    public class Window
    {
        public Selection Selection;

        internal Window(_Document doc)
        {
            Selection = new Selection(doc);
        }
    }

    public class Selection
    {
        private readonly _Document doc;

        internal Selection(_Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Reads the clipboard's BITMAP target with xclip, as another X program would. The clipboard's
        /// owner is this program's own UI thread, so it pumps messages until xclip is done.
        /// </summary>
        public void Paste()
        {
            Application.DoEvents();
            Process xclip = Process.Start(new ProcessStartInfo("xclip", "-selection clipboard -t BITMAP -o")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            MemoryStream data = new MemoryStream();
            var read = xclip.StandardOutput.BaseStream.CopyToAsync(data);
            while (!read.IsCompleted)
            {
                Application.DoEvents();
            }
            xclip.WaitForExit();
            data.Position = 0;
            doc.Picture = (Bitmap)new BinaryFormatter().Deserialize(data);
        }
    }
}
