// Stands in for the third-party MdiClientController component: it finds the MdiClient of
// ParentForm and, while AutoScroll is false, keeps that client's scroll bars hidden. Hiding them
// uses the Win32 scroll-bar call, so on other systems (Mono on Linux) AutoScroll has no effect.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Slusser.Components
{
    public class MdiClientController : Component
    {
        private readonly ClientWindow window = new ClientWindow();
        private Form parentForm;

        public bool AutoScroll
        {
            get { return window.AutoScroll; }
            set { window.AutoScroll = value; }
        }

        public Form ParentForm
        {
            get { return parentForm; }
            set
            {
                if (parentForm != null)
                {
                    parentForm.HandleCreated -= ParentForm_HandleCreated;
                }
                parentForm = value;
                if (parentForm != null)
                {
                    parentForm.HandleCreated += ParentForm_HandleCreated;
                    if (parentForm.IsHandleCreated)
                    {
                        ParentForm_HandleCreated(parentForm, EventArgs.Empty);
                    }
                }
            }
        }

        private void ParentForm_HandleCreated(object sender, EventArgs e)
        {
            MdiClient client = parentForm.Controls.OfType<MdiClient>().FirstOrDefault();
            if (client != null && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                window.ReleaseHandle();
                window.AssignHandle(client.Handle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            window.ReleaseHandle();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Listens to the MdiClient's window: whenever Windows recomputes its frame (which is when
        /// it would show scroll bars), the bars are hidden again unless AutoScroll is on.
        /// </summary>
        private class ClientWindow : NativeWindow
        {
            private const int WM_NCCALCSIZE = 0x0083;
            private const int SB_BOTH = 3;

            public bool AutoScroll = true;

            [DllImport("user32.dll")]
            private static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_NCCALCSIZE && !AutoScroll)
                {
                    ShowScrollBar(m.HWnd, SB_BOTH, false);
                }
                base.WndProc(ref m);
            }
        }
    }
}
