/*
 * Finds and closes windows through Win32 calls. Two 128-byte native buffers hold a class name and
 * an optional title, which getChildWindow checks against each handle it receives.
 * ifAppletRunningKillIt works by title alone.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioConfigManager
{
    public unsafe delegate int Callback(HWND__* hwnd, long lParam);

    public unsafe partial class HandleAcquirer
    {
        private const uint WM_CLOSE = 0x0010;

        private SByte* TargetType; //dimensione messa a 128 byte come nello unix. Alternativamente si potrebbe mettere lunghezza variabile con malloc (e in quel caso free)
        private SByte* TargetLabel;

        Callback callbackSearch;

        /// <summary>
        /// Returns true only when _tcsncpy_s reports 0. A 128-character name leaves no room for the
        /// terminator, so the copy fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool setTargetType(SByte* type)
        {
            if (Module1._tcsncpy_s(TargetType, 128, type, Module1._tcscnlen(type, 128)) == 0)
                return true;
            else
                return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool setTargetLabel(SByte* label)
        {
            if (Module1._tcsncpy_s(TargetLabel, 128, label, Module1._tcscnlen(label, 128)) == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// With an empty label, getChildWindow matches on the class name alone.
        /// </summary>
        private void setNullLabel()
        {
            TargetLabel[0] = 0;
        }

        /// <summary>
        /// Returns 1 to continue the search and 0 to stop once the class and, if a label is set,
        /// the title match.
        /// </summary>
        private int getChildWindow(HWND__* hwnd, long lParam)
        {
            SByte* buffer = stackalloc SByte[128];
            Module1.GetClassNameA(hwnd, buffer, 128);
            if (new string(buffer) != new string(TargetType))
                return 1;
            Module1.GetWindowTextA(hwnd, buffer, 128);
            if (TargetLabel[0] != 0 && new string(buffer) != new string(TargetLabel))
                return 1;
            *(HWND__**)lParam = hwnd;
            return 0;
        }

        public HandleAcquirer()
        {

            TargetType = (SByte*)Module1.@new(128);
            TargetLabel = (SByte*)Module1.@new(128);
            callbackSearch = new Callback(getChildWindow);

        }

        /// <summary>
        /// SendMessage returns once WM_CLOSE is handled. The loop then polls until no window has
        /// this title, and it never ends if one stays.
        /// </summary>
        public void ifAppletRunningKillIt(SByte* appletWindowTitle)
        {
            HWND__* HandleWindow = Module1.FindWindowA(null, appletWindowTitle);
            if (HandleWindow != null)
            {
                Module1.SendMessage(HandleWindow, WM_CLOSE, 0, 0);
                do
                {
                    HandleWindow = Module1.FindWindowA(null, appletWindowTitle);
                } while (HandleWindow != null);
            }
        }

    }
}
