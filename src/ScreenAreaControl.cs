/*
 * Shows a captured screen region as the borderless, topmost form's background image and animates a
 * dashed border around it. getImage builds the output by stacking an optional header strip, the
 * background image, an optional footer strip and an optional user-and-time strip, with header and
 * footer text and the signature flag read from config.xml in the application's base directory. The
 * copy, cut, double-click and Ctrl+C paths put that composite on the clipboard, and the Word item
 * pastes it into a document opened through WordTool and saves it to the path WDPath reads. The
 * caller sets CWidth and CHeight before the form loads, and Load creates the pens and path that
 * Paint and the timer draw with.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace RalreRio
{
    public partial class ScreenAreaControl : Form
    {
        /// <summary>
        /// Win32 message and command values; WM_SYSCOMMAND, SC_MOVE and HTCAPTION are combined in
        /// the mouse-down handler to start a drag.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;
        private const int HTCAPTION = 0x0002;
        private const int WM_NCHITTEST = 0x84;//鼠标动作  
        private const int HTCLIENT = 0x1;//表示在窗口客户区 
        private const int SC_MAXIMIZE = 0xF030;   //双击最大化消息 
        private const int SC_MINIMIZE = 0XF020;

        /// <summary>
        /// Window position stored when a left-button drag starts.
        /// </summary>
        private int _top;
        private int _left;
        /// <summary>
        /// Public size that the caller sets before the form loads; Load sizes the window and the
        /// border path from these values.
        /// </summary>
        public int CHeight;
        public int CWidth;
        /// <summary>
        /// pen draws the black dashes and mypen the solid white line under them, both along GPath,
        /// so the dashes stay visible over any captured content.
        /// </summary>
        private Pen pen;
        private Pen mypen;
        /// <summary>
        /// Stays empty until Load adds the border rectangle to it.
        /// </summary>
        private GraphicsPath GPath = new GraphicsPath();
        /// <summary>
        /// Decremented by one at each paint and tick, which shifts where the dash pattern starts
        /// and makes the border appear to crawl.
        /// </summary>
        private float offset;
        /// <summary>
        /// Dash and gap lengths are multiples of the pen width, so with the 1-pixel pen this gives
        /// 4 pixels drawn and 4 skipped.
        /// </summary>
        private float[] Dpattern = { 4, 4 };//控制虚实线及距离参数

        /// <summary>
        /// Frees the mouse capture the form took on mouse-down, so the system move loop started by
        /// SendMessage can track the mouse.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Sends synchronously; here it carries the system move command, and the call returns when
        /// the drag ends.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(
            IntPtr hwnd,
            int wMsg,
            int wParam,
            int lParam);

        public ScreenAreaControl()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;        
            // Save to Word: builds the composite, pastes it over the new document's whole content,
            // saves it and then disposes this form.
            this.toolStripMenuItem1.Click += delegate
            {
                try
                {
                    // The image reaches Word through the clipboard, so the user's clipboard
                    // content is replaced. Any exception here leaves this window open.
                    Microsoft.Office.Interop.Word._Document doc = WordTool.CreateWord();
                    System.Drawing.Image img = getImage();
                    Clipboard.SetImage(img);
                    doc.Content.Select();
                    doc.ActiveWindow.Selection.Paste();
                    string path = WDPath();
                    WordTool.SaveWordAs(doc, path);
                    WordTool.CloseWord(doc);
                    // Reached only after the save and close succeeded; on any exception the window
                    // stays open.
                    Dispose(true);
                }
                catch (Exception ex)
                {
                    // Without a document Word could not be started. A later error, such as a
                    // missing config.xml or a bad save path, closes the document and is shown.
                    if (WordTool.doc == null)
                    {
                        MessageBox.Show("抱歉您未安装Word，请选择复制操作保存截图！");
                    }
                    else
                    {
                        WordTool.CloseWord(WordTool.doc);
                        MessageBox.Show(ex.Message);
                    }
                }
                
            };
            // Copy keeps the window open, so the same capture can be copied again.
            this.toolStripMenuItem3.Click += delegate
            {
                System.Drawing.Image img = getImage();
                Clipboard.SetImage(img);
            };
            // Cut copies the same composite as Copy and then disposes the form.
            this.toolStripMenuItem6.Click += delegate
            {
                System.Drawing.Image img = getImage();
                Clipboard.SetImage(img);
                Dispose(true);
            };
            this.toolStripMenuItem2.Click += delegate
            {
                Dispose(true);
            };
            // Opens the header and footer settings window; its changes reach the output because
            // getImage rereads config.xml on every call.
            this.toolStripMenuItem5.Click += delegate
            {
                ShowHandF();
            };
            // Edit moves the form so the image can sit in the working area, then hands a rectangle
            // of the image's size to a CaptureImageEdit window and closes this one.
            this.toolStripMenuItem4.Click += delegate
            {
                int ih = this.BackgroundImage.Height;
                int iw = this.BackgroundImage.Width;
                int left, top;
                left = Location.X;
                top = Location.Y;
                Rectangle r = Screen.GetWorkingArea(this);
                // If the image fills or exceeds the working area in either direction, it is
                // centred only along the direction that still fits and set to the area's edge on
                // the other. If neither fits, the position is kept. Example: area 1920x1040 at the
                // origin, image 800x1100 gives left 560, top 0.
                if ((iw > r.Width || iw == r.Width) || (ih > r.Height || ih == r.Height))
                {
                    if (iw < r.Width)
                    {
                        top = r.Y;
                        left = r.X + (r.Width - iw) / 2; //水平位置居中         
                    }
                    if (ih < r.Height)
                    {
                        left = r.X;
                        top = r.Y + (r.Height - ih) / 2; //垂直位置居中
                    }
                }
                else
                {
                    // The image fits, so the window is recentred only if some edge lies outside
                    // the working area. Example: area 1920x1040 at the origin, image 400x300 at
                    // (1700, 100): 1700 + 400 = 2100 > 1920, so left = (1920 - 400) / 2 = 760 and
                    // top = (1040 - 300) / 2 = 370.
                    if ((this.Location.X + iw > r.Right) || (this.Location.X < r.X) || ((this.Location.Y + ih > r.Bottom) || (this.Location.Y < r.Y)))
                    {
                        left = r.X + (r.Width - iw) / 2; //水平位置居中
                        top = r.Y + (r.Height - ih) / 2; //垂直位置居中
                    }
                }
                this.Location = new Point(left, top);
                // The rectangle's corner is one pixel right of and below the window's new corner,
                // and its size is the background image's, not the window's.
                CaptureImageEdit f = new CaptureImageEdit(new Rectangle(new Point(Location.X + 1, Location.Y + 1), new Size(iw, ih)));
                f.SelectedImage = true;
                // This form is closed before the editor is shown; f is a local, so the editor
                // still opens.
                this.Close();
                f.Show();
            };
        }

        /// <summary>
        /// Each call creates a new settings window, so repeated clicks open several.
        /// </summary>
        private void ShowHandF()
        {
            HeaderandFooter f = new HeaderandFooter();
            f.Activate();
            f.Show();
        }

        /// <summary>
        /// Only the left button acts; a press reporting two clicks copies the composite, and any
        /// other press starts dragging the window.
        /// </summary>
        private void ScreenAreaControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks == 2)
                {
                    System.Drawing.Image img = getImage();
                    Clipboard.SetImage(img);
                }
                else
                {
                    this._top = this.Top;
                    this._left = this.Left;
                    ReleaseCapture();
                    // SC_MOVE combined with HTCAPTION starts the system move loop, so the
                    // borderless window can be dragged by its client area.
                    SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                }                
            }
        }

        /// <summary>
        /// Both keys go through PerformClick so they run the same handlers as the menu items;
        /// e.Control is true with Shift too, so Ctrl+Shift+C also copies.
        /// </summary>
        private void ScreenAreaControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && (e.Control))
            {
                this.toolStripMenuItem3.PerformClick();
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.toolStripMenuItem2.PerformClick();
            }
        }

        /// <summary>
        /// Must run before the first Paint or Tick, since those use pen, mypen and GPath.
        /// </summary>
        private void ScreenAreaControl_Load(object sender, EventArgs e)
        {
            this.Width = CWidth;
            this.Height = CHeight;
            // Width and height are one less than the form's, so the right and bottom edges of the
            // rectangle land on the last visible pixel row and column.
            GPath.AddRectangle(new Rectangle(0, 0, CWidth - 1, CHeight - 1));
            pen = new Pen(Color.Black, 1);
            pen.DashPattern = Dpattern;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            mypen = new Pen(Color.White);
            mypen.DashStyle = DashStyle.Solid;

        }

        /// <summary>
        /// Draws white first, then the dashes over it, so the gaps show white.
        /// </summary>
        private void ScreenAreaControl_Paint(object sender, PaintEventArgs e)
        {
            pen.DashOffset = offset;
            e.Graphics.DrawPath(mypen, GPath);//画白色底图，使截图更清晰
            e.Graphics.DrawPath(pen, GPath);//画点划线
            offset += -1;//参数改变形成滚动效果
        }

        /// <summary>
        /// Every 200 ms the border is drawn straight onto the window, without invalidating, so the
        /// dashes move one pixel per tick, five pixels a second.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            pen.DashOffset = offset;
            using (Graphics g = CreateGraphics()) g.DrawPath(mypen, GPath);//画白色
            using (Graphics g = CreateGraphics()) g.DrawPath(pen, GPath);//利用Graphics对象画出一个虚线边框
            offset += -1;
        }

        /// <summary>
        /// Each text strip is HFlay = 18 pixels high. Without a header or footer, and with the
        /// signature off, the result is a same-size copy of the background. config.xml is loaded on
        /// every call, so a missing or malformed file throws to the caller.
        /// </summary>
        private System.Drawing.Image getImage()
        {
            int HFlay =18;
            int Wlay=200;
            //读取配置文件，判断是否需要页眉页脚和姓名时间戳
            string file = AppDomain.CurrentDomain.BaseDirectory + "\\config.xml";
            string Hstr = "";
            string Fstr = "";
            bool sign = true;
            Bitmap newHeadImage;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(file);
            // The document's top element must be named root; its children are scanned by name, and
            // a later Header, Footer or Path node overrides an earlier one.
            XmlNode root = xmlDoc.SelectSingleNode("root");
            XmlNodeList xns = root.ChildNodes;//根子节点 
            foreach (XmlNode xn1 in xns)
            {
                if (xn1.Name == "HeaderandFooter")//HeaderandFooter
                {
                    foreach (XmlNode xn2 in xn1.ChildNodes)
                    {
                        XmlElement xe2 = (XmlElement)xn2;
                        if (xn2.Name == "Header")//Header
                        {
                            Hstr = xn2.InnerText;
                        }
                        if (xn2.Name == "Footer")//Footer
                        {
                            Fstr = xn2.InnerText;
                        }
                    }
                }
                if (xn1.Name == "UserSignature")
                {
                    foreach (XmlNode xn2 in xn1.ChildNodes)
                    {
                        // The signature stays on unless some Need child has the exact text false.
                        if (xn2.Name == "Need" && xn2.InnerText == "false")
                        {
                            sign = false;
                        }
                    }
                }
            }
            //输出图片
            if (Hstr.Length > 0)//添加页眉
            {
                //调整整体宽度
                if (Hstr.Length > 15 && Hstr.Length < 30)
                {
                    Wlay = 400;
                }
                if (Hstr.Length >= 30 && Hstr.Length < 35)
                {
                    Wlay = 500;
                }
                if (Hstr.Length >= 35)
                {
                    Wlay = 700;
                }
                // New bitmaps start fully transparent, so the strip and any padding beside a
                // narrower part stay transparent, not white.
                Bitmap HBitmap = new Bitmap(Wlay, HFlay);
                using (Graphics g = Graphics.FromImage(HBitmap))
                {
                    g.DrawString(Hstr, new Font("宋体", 10),
                        System.Drawing.Brushes.Black, //注意命名空间named
                     new PointF(1, 1));
                }
                if (Fstr.Length > 0)
                {
                    Wlay = 200;//调整整体宽度
                    if (Fstr.Length < 1)
                    {
                        Wlay = 0; HFlay = 0;
                    }
                    if (Fstr.Length > 15 && Fstr.Length < 30)
                    {
                        Wlay = 400;
                    }
                    if (Fstr.Length >= 30 && Fstr.Length < 35)
                    {
                        Wlay = 500;
                    }
                    if (Fstr.Length >= 35)
                    {
                        Wlay = 700;
                    }
                    // The footer strip is widened to the widest of the header strip and the image,
                    // so its right-aligned text ends at the composite's right edge. Example:
                    // 10-character footer (200), 400-pixel header, 640-pixel image gives 640.
                    Wlay = Math.Max(Wlay, Math.Max(HBitmap.Width, this.BackgroundImage.Width));
                    Bitmap FBitmap = new Bitmap(Wlay, HFlay);
                    using (Graphics g = Graphics.FromImage(FBitmap))
                    {
                        StringFormat format = new StringFormat();
                        format.Alignment = StringAlignment.Far/*靠右对齐*/;
                        format.LineAlignment = StringAlignment.Center;
                        g.DrawString(Fstr, new Font("宋体", 10), Brushes.Black, new Rectangle(0, 0, Wlay, HFlay), format);
                        g.Flush();
                    }
                    Bitmap BITMAP = new Bitmap(this.BackgroundImage); //将BackgroundImage(即原始图像CaptureImageTool作成BITMAP
                    //截图
                    newHeadImage = new Bitmap(Math.Max(Math.Max(FBitmap.Width, HBitmap.Width), BITMAP.Width), BITMAP.Height + HBitmap.Height + FBitmap.Height);//生成一个跟原图大小一样大小的图(加高加宽)
                    using (Graphics g = Graphics.FromImage(newHeadImage))
                    {
                        g.DrawImage(HBitmap, 0, 0);
                        g.DrawImage(BITMAP, 0, HBitmap.Height);
                        g.DrawImage(FBitmap, 0, BITMAP.Height + HBitmap.Height);
                        g.Flush();
                    }
                }
                else//单页眉
                {
                    Bitmap BITMAP = new Bitmap(this.BackgroundImage); //将BackgroundImage(即原始图像CaptureImageTool作成BITMAP
                    // Header only: the composite is as wide as the wider of the header strip and
                    // the image.
                    newHeadImage = new Bitmap(Math.Max(HBitmap.Width, BITMAP.Width), BITMAP.Height + HBitmap.Height);//生成一个跟原图大小一样大小的图(加高加宽)
                    using (Graphics g = Graphics.FromImage(newHeadImage))
                    {
                        g.DrawImage(HBitmap, 0, 0);
                        g.DrawImage(BITMAP, 0, HBitmap.Height);
                        g.Flush();
                    }
                }
            }
            else if (Fstr.Length > 0)
            {
                Wlay = 200;//调整整体宽度
                if (Fstr.Length < 1)
                {
                    Wlay = 0; HFlay = 0;
                }
                if (Fstr.Length > 15 && Fstr.Length < 30)
                {
                    Wlay = 400;
                }
                if (Fstr.Length >= 30 && Fstr.Length < 35)
                {
                    Wlay = 500;
                }
                if (Fstr.Length >= 35)
                {
                    Wlay = 700;
                }
                // Footer only: the strip is at least as wide as the image, so its text is
                // right-aligned to the image's edge.
                Wlay = Math.Max(Wlay, this.BackgroundImage.Width);
                Bitmap FBitmap = new Bitmap(Wlay, HFlay);
                using (Graphics g = Graphics.FromImage(FBitmap))
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Far/*靠右对齐*/;
                    format.LineAlignment = StringAlignment.Center;
                    g.DrawString(Fstr, new Font("宋体", 10), Brushes.Black, new Rectangle(0, 0, Wlay, HFlay), format);
                    g.Flush();
                }
                Bitmap BITMAP = new Bitmap(this.BackgroundImage); //将BackgroundImage(即原始图像CaptureImageTool作成BITMAP
                //截图
                newHeadImage = new Bitmap(Math.Max(FBitmap.Width, BITMAP.Width), BITMAP.Height + FBitmap.Height);//生成一个跟原图大小一样大小的图(加高加宽)
                using (Graphics g = Graphics.FromImage(newHeadImage))
                {
                    g.DrawImage(BITMAP, 0, 0);
                    g.DrawImage(FBitmap, 0, BITMAP.Height);
                    g.Flush();
                }
            }
            else
            {
                Bitmap BITMAP = new Bitmap(this.BackgroundImage);
                newHeadImage = new Bitmap(BITMAP.Width, BITMAP.Height);
                using (Graphics g = Graphics.FromImage(newHeadImage))
                {
                    g.DrawImage(BITMAP, 0, 0);
                    g.Flush();
                }
            }
            /*签名*/
            if (sign)
            {
                // The signature strip is at least 200 pixels wide. Example: no header or footer
                // and a 150x100 image give a 200x18 strip and a 200x118 result.
                Wlay = 200;
                // The time text follows the current culture's default date and time format.
                string Sign = System.Environment.UserName + "  " + DateTime.Now.ToString();
                Wlay = Math.Max(Wlay, newHeadImage.Width);
                Bitmap SignBitmap = new Bitmap(Wlay, HFlay);
                using (Graphics g = Graphics.FromImage(SignBitmap))
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Far/*靠右对齐*/;
                    format.LineAlignment = StringAlignment.Center;
                    g.DrawString(Sign, new Font("Cambria", 10), Brushes.Black, new Rectangle(0, 0, Wlay, HFlay), format);
                    g.Flush();
                }
                Bitmap NewBITMAP = new Bitmap(Math.Max(newHeadImage.Width, SignBitmap.Width), newHeadImage.Height + SignBitmap.Height);//生成一个跟原图大小一样大小的图(加高加宽)
                using (Graphics g = Graphics.FromImage(NewBITMAP))
                {
                    g.DrawImage(newHeadImage, 0, 0);
                    g.DrawImage(SignBitmap, 0, newHeadImage.Height);
                    g.Flush();
                }
                return NewBITMAP;
            }
            return newHeadImage;
        }

        /// <summary>
        /// Returns the text of the last Path child under a WordPath node, or an empty string if
        /// there is none; the file is read again on every call.
        /// </summary>
        private string WDPath()
        {
            string WDPath = "";
            //读取配置文件，获取Word保存路径
            string file = AppDomain.CurrentDomain.BaseDirectory + "\\config.xml";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(file);
            XmlNode root = xmlDoc.SelectSingleNode("root");
            XmlNodeList xns = root.ChildNodes;//根子节点 
            foreach (XmlNode xn1 in xns)
            {
                if (xn1.Name == "WordPath")
                {
                    foreach (XmlNode xn2 in xn1.ChildNodes)
                    {
                        XmlElement xe2 = (XmlElement)xn2;
                        if (xn2.Name == "Path")
                        {
                            WDPath = xn2.InnerText;
                        }                     
                    }
                }
            }
            return WDPath;
        }

        /// <summary>
        /// Builds the same composite as Copy and puts it on the clipboard.
        /// </summary>
        private void ScreenAreaControl_DoubleClick(object sender, EventArgs e)
        {
            System.Drawing.Image img = getImage();
            Clipboard.SetImage(img);
        }
    }
}
