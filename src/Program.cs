using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new CaptureImageEdit(Rectangle.Empty).Show();
            // Pinned windows dispose themselves and 编辑 swaps one form for another, so the program
            // ends when its last window is gone, not with any one form.
            Application.Idle += delegate
            {
                if (Application.OpenForms.Count == 0)
                {
                    Application.ExitThread();
                }
            };
            Application.Run();
        }
    }
}
