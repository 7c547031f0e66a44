/*
 * Sets up a stub "Sound" window and asks HandleAcquirer to close the applet by that title. It then
 * prints whether FindWindowA still finds the window and shows an error through ErrorMessageBox.
 */
#:project ../src/AudioConfigManager.csproj
#:property AllowUnsafeBlocks=true
using System.Runtime.InteropServices;
using AudioConfigManager;

unsafe
{
    SByte* title = (SByte*)Marshal.StringToHGlobalAnsi("Sound");
    Module1.windows[1] = ("#32770", "Sound");
    ErrorMessageBox errorBox = new ErrorMessageBox(42);
    AudioDeviceSwitcher switcher = new AudioDeviceSwitcher(errorBox);
    new HandleAcquirer().ifAppletRunningKillIt(title);
    Console.WriteLine(Module1.FindWindowA(null, title) == null ? "applet window closed" : "applet window still open");
    errorBox.showMessage((SByte*)Marshal.StringToHGlobalAnsi("No audio device to switch to"));
}
