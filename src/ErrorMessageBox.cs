/*
 * Wraps a native window handle, stored from a long and read back as one, and shows message boxes.
 */
using System;

namespace AudioConfigManager
{
    public unsafe class ErrorMessageBox
    {
        private HWND__* windowHandle;

        public ErrorMessageBox(long windowHandle)
        {
            this.windowHandle = (HWND__*)(int)windowHandle;
        }

        public void showMessage(SByte* message)
        {
            // Passes null for owner and caption, so the stored handle plays no part here.
            Module1.MessageBox(null, message, null, 0);
        }

        public long getWindowHandle()
        {
            return (long)windowHandle;
        }


    }
}
