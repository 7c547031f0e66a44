// Stand-in for Windows' user32 and the C runtime, which these machines lack: windows live in a table in memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace AudioConfigManager
{
    public struct HWND__
    {
    }

    public static unsafe class Module1
    {
        public static Dictionary<long, (string className, string title)> windows = new Dictionary<long, (string className, string title)>();

        /// <summary>
        /// className is ignored here; Windows also matches the class when it is not null.
        /// </summary>
        public static HWND__* FindWindowA(SByte* className, SByte* title)
        {
            foreach (var window in windows)
                if (window.Value.title == new string(title))
                    return (HWND__*)window.Key;
            return null;
        }

        public static long SendMessage(HWND__* hwnd, uint msg, long wParam, long lParam)
        {
            if (msg == 0x0010)
                windows.Remove((long)hwnd);
            return 0;
        }

        /// <summary>
        /// Writes only the text to standard error and returns 1 at once; Windows shows a dialog and
        /// waits for the user.
        /// </summary>
        public static int MessageBox(HWND__* owner, SByte* text, SByte* caption, uint type)
        {
            Console.Error.WriteLine(new string(text));
            return 1;
        }

        public static int GetClassNameA(HWND__* hwnd, SByte* buffer, int size)
        {
            return copy(windows[(long)hwnd].className, buffer, size);
        }

        public static int GetWindowTextA(HWND__* hwnd, SByte* buffer, int size)
        {
            return copy(windows[(long)hwnd].title, buffer, size);
        }

        private static int copy(string text, SByte* buffer, int size)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            int count = Math.Min(bytes.Length, size - 1);
            Marshal.Copy(bytes, 0, (IntPtr)buffer, count);
            buffer[count] = 0;
            return count;
        }

        [DllImport("libc", EntryPoint = "strnlen")]
        public static extern nuint _tcscnlen(SByte* text, nuint max);

        [DllImport("libc", EntryPoint = "malloc")]
        public static extern void* @new(nuint size);

        public static int _tcsncpy_s(SByte* dest, nuint size, SByte* src, nuint count)
        {
            dest[0] = 0;
            if (count >= size)
                return 34;
            for (nuint i = 0; i < count; i++)
                dest[i] = src[i];
            dest[count] = 0;
            return 0;
        }
    }
}
