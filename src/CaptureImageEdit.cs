/*
 * Freezes the primary screen into a full-screen background bitmap, lets a first left drag choose a
 * rectangle, and turns each later left drag that starts inside it into a red line painted into
 * that bitmap. The mouse handlers share dragging, start, end and SelectedImage, while Paint draws
 * only the outline and the live line. A double click inside the area or Enter crops the bitmap
 * into a ScreenAreaControl and closes this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    public partial class CaptureImageEdit : Form
    {
        private Bitmap screen;
        private Rectangle area;
        private Point start;
        private Point end;
        private bool dragging;
        private Pen linePen = new Pen(Color.Red, 2);

        /// <summary>
        /// True once an area is selected: a left drag then draws a line in it instead of selecting.
        /// </summary>
        public bool SelectedImage { get; set; }

        public CaptureImageEdit(Rectangle r)
        {
            InitializeComponent();
            // The picture is taken before this form shows, so it holds what is on the screen now.
            Rectangle b = Screen.PrimaryScreen.Bounds;
            screen = new Bitmap(b.Width, b.Height);
            using (Graphics g = Graphics.FromImage(screen))
            {
                g.CopyFromScreen(b.Location, Point.Empty, b.Size);
            }
            this.BackgroundImage = screen;
            this.Bounds = b;
            // The area comes in screen coordinates and is kept in this form's, within the screen.
            area = Rectangle.Intersect(new Rectangle(r.X - b.X, r.Y - b.Y, r.Width, r.Height), new Rectangle(Point.Empty, b.Size));
        }

        private void Pin()
        {
            ScreenAreaControl f = new ScreenAreaControl();
            // Clone copies only the area's pixels, lines included; Left plus area.X turns form
            // coordinates back into screen ones, so the pinned window sits over the same spot.
            f.BackgroundImage = screen.Clone(area, screen.PixelFormat);
            f.CWidth = area.Width;
            f.CHeight = area.Height;
            f.StartPosition = FormStartPosition.Manual;
            f.Location = new Point(Left + area.X, Top + area.Y);
            f.Show();
            this.Close();
        }

        private void CaptureImageEdit_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Once an area is selected, a press outside it starts nothing; before that, any
                // left press restarts the selection.
                dragging = !SelectedImage || area.Contains(e.Location);
                start = end = e.Location;
            }
        }

        private void CaptureImageEdit_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                end = e.Location;
                if (!SelectedImage)
                {
                    // Min and max let the drag go in any direction: from (300,250) to (100,100)
                    // gives X 100, Y 100, width 200, height 150.
                    area = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
                }
                Invalidate();
            }
        }

        private void CaptureImageEdit_MouseUp(object sender, MouseEventArgs e)
        {
            if (!dragging || e.Button != MouseButtons.Left)
            {
                return;
            }
            // Replays the release point so the area or line ends where the button came up.
            CaptureImageEdit_MouseMove(sender, e);
            dragging = false;
            if (!SelectedImage)
            {
                // A press with no drag selects nothing.
                SelectedImage = area.Width > 0 && area.Height > 0;
            }
            else if (end != start)
            {
                // A click or double click inside the area leaves end equal to start, so no dot is
                // drawn; a real drag is painted into screen for good, and its end may lie outside
                // the area, where the crop drops it.
                using (Graphics g = Graphics.FromImage(screen))
                {
                    g.DrawLine(linePen, start, end);
                }
            }
            Invalidate();
        }

        private void CaptureImageEdit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (SelectedImage && area.Contains(e.Location))
            {
                Pin();
            }
        }

        private void CaptureImageEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && SelectedImage)
            {
                Pin();
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void CaptureImageEdit_Paint(object sender, PaintEventArgs e)
        {
            if (SelectedImage || dragging)
            {
                e.Graphics.DrawRectangle(Pens.DodgerBlue, area);
            }
            // The line is only previewed here while dragging; MouseUp draws it into the background
            // bitmap.
            if (SelectedImage && dragging)
            {
                e.Graphics.DrawLine(linePen, start, end);
            }
        }
    }
}
