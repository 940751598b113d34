/*
 * Makes a form draggable from anywhere in its client area: a left-button press is passed on to
 * Windows as a press on the title bar, so the system moves the window.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AnsyUpdate
{
    /// <summary>
    /// 通用窗体类
    /// </summary>
    public class FormBase : Form
    {
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wparam, int lparam);
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Mouse capture is released first so the simulated title-bar press can take over
                // the drag.
                this.Capture = false;
                SendMessage(this.Handle, 0x00A1 /*WM_NCLBUTTONDOWN*/, 2 /*HTCAPTION 拖动窗体*/, 0 /*鼠标坐标*/);
            }
        }
    }
}
