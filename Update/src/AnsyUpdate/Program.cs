/*
 * Entry point of the updater. It reads an optional restart file from the third argument and opens
 * FrmMain with the first two arguments.
 */
using System;
using System.Windows.Forms;

namespace AnsyUpdate
{
    static class Program
    {
        /// <summary>
        /// 升级完成或取消后要重新启动的程序，相对于升级程序所在目录；为 null 时不启动
        /// </summary>
        public static string ReStartfile;

        /// <summary>
        /// IMUpdate.exe 升级列表地址 进程ID [重启文件]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The restart file is taken only when a third argument is present; otherwise it stays
            // null.
            if (args.Length > 2)
            {
                ReStartfile = args[2];
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // With fewer than two arguments, args[0] or args[1] throws before any window opens.
            Application.Run(new FrmMain(args[0], args[1]));
        }
    }
}
