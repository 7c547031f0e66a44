/*
 * Pairs a newly built HandleAcquirer with the caller's ErrorMessageBox, keeping both in private
 * fields.
 */
namespace AudioConfigManager
{
    public unsafe class AudioDeviceSwitcher
    {
        private HandleAcquirer handAcq;

        private ErrorMessageBox errorBox;

        public AudioDeviceSwitcher(ErrorMessageBox errorMessageBox)
        {
            handAcq = new HandleAcquirer();
            errorBox = errorMessageBox;

        }

    }
}
