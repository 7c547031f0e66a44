/*
 * Checks that ErrorMessageBox text reaches standard error, where the stub MessageBox writes it.
 * Also checks that HandleAcquirer closes only the window whose title matches, leaving the others
 * in the shared stub window table.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace AudioConfigManager
{
    public unsafe class JobTests
    {
        private static SByte* text(string value)
        {
            return (SByte*)Marshal.StringToHGlobalAnsi(value);
        }

        [Fact]
        public void showMessageShowsItsText()
        {
            StringWriter shown = new StringWriter();
            Console.SetError(shown);
            new ErrorMessageBox(7).showMessage(text("Device not found"));
            Assert.Contains("Device not found", shown.ToString());
        }

        [Fact]
        public void ifAppletRunningKillItClosesOnlyThatTitle()
        {
            Module1.windows[1] = ("#32770", "Sound");
            Module1.windows[2] = ("#32770", "Other");
            HandleAcquirer acquirer = new HandleAcquirer();
            acquirer.ifAppletRunningKillIt(text("Sound"));
            Assert.False(Module1.windows.ContainsKey(1));
            Assert.True(Module1.windows.ContainsKey(2));
            // A second call finds no "Sound" window, so it runs the path where FindWindowA returns
            // null; the test passes if that path does not throw.
            acquirer.ifAppletRunningKillIt(text("Sound"));
        }
    }
}
