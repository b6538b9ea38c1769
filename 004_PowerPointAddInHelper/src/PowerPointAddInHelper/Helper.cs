using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace PowerPointAddInHelper
{
    public static class Helper
    {
        const int WM_CLOSE = 0x10;

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Only the first other process with this name is checked. Without a main window nothing is
        /// closed, and each outcome is only written to the console.
        /// </summary>
        public static void CloseHelper()
        {
            var processes = Process.GetProcessesByName("PowerPointAddInHelper").Where(p => p.Id != Process.GetCurrentProcess().Id).ToArray();
            if (processes.Length > 0)
            {
                var hWnd = processes[0].MainWindowHandle;
                if (hWnd != IntPtr.Zero)
                {
                    // SendMessage waits until the target window has handled WM_CLOSE.
                    SendMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                    Console.WriteLine("Form이 닫혔습니다.");
                }
                else
                {
                    Console.WriteLine("메인 윈도우 핸들을 찾을 수 없습니다.");
                }
            }
            else
            {
                Console.WriteLine("지정한 프로세스가 실행 중이 아닙니다.");
            }
        }
    }
}
