namespace RalreRio
{
    partial class CaptureImageEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CaptureImageEdit
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CaptureImageEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CaptureImageEdit";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CaptureImageEdit_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CaptureImageEdit_KeyDown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CaptureImageEdit_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CaptureImageEdit_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CaptureImageEdit_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CaptureImageEdit_MouseUp);
            this.ResumeLayout(false);

        }
    }
}
