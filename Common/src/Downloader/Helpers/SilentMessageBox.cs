/*
 * Shows warning and error dialogs through one shared Instance and always logs the text first. When
 * IsQuietMode is set, the dialog is skipped and false is returned; otherwise the result is true
 * when the dialog returns OK.
 */
using System.Windows.Forms;

using log4net;

namespace Downloader.Helpers
{
    public class SilentMessageBox
    {
        public static readonly SilentMessageBox Instance = new SilentMessageBox();

        public bool IsQuietMode { get; set; }

        public bool ShowWarn(ILog log, string text)
        {
            log.Warn(text);
            if (IsQuietMode)
            {
                return false;
            }

            return MessageBox.Show(text,
                       "Warning",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Exclamation) == DialogResult.OK;
        }

        public bool ShowError(ILog log, string text)
        {
            log.Error(text);
            if (IsQuietMode)
            {
                return false;
            }

            return MessageBox.Show(text,
                       "Error",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Hand) == DialogResult.OK;
        }
    }
}
