/*
 * Checks that the custom controls draw their own colours and that SilentMessageBox stays silent or
 * shows a real dialog. The paint test places three controls on a form, copies each into a bitmap
 * once the form is shown, closes the form, then samples pixels for red. The dialog test first sees
 * quiet mode return false. It then lets a WinForms timer find the open dialog, read its caption
 * and press its accept button, so that ShowError can return.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Downloader.Controls;
using Downloader.Helpers;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// The controls paint their own look where visual styles are on (MONO_VISUAL_STYLES=gtkplus
    /// under Xvfb).
    /// </summary>
    public class ControlTests
    {
        /// <summary>
        /// Renders the control at its own size into a new bitmap, which the caller then owns.
        /// </summary>
        private static Bitmap Paint(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        /// <summary>
        /// Loose limits instead of an exact colour, so (255, 0, 0) and (220, 60, 60) count as red
        /// but (255, 100, 0) does not.
        /// </summary>
        private static bool IsRed(Color color) => color.R > 200 && color.G < 80 && color.B < 80;

        [Fact]
        public void ControlsPaintTheirOwnLookInAWindow()
        {
            // Has to run before the controls below are created.
            Application.EnableVisualStyles();
            var showHideButton = new ShowHideButton { Bounds = new Rectangle(10, 10, 100, 30), ForeColor = Color.Red, BackColor = Color.White, TabIndex = 0 };
            // The empty text leaves nothing drawn over the sampled point (50, 15), so only the
            // back colour from EnableColor shows there.
            var customButton = new CustomButton { Bounds = new Rectangle(10, 50, 100, 30), Text = "", EnableColor = Color.Red, TabIndex = 1 };
            // At Value 50 the test expects the bar red at x 50 and still white, its back colour,
            // at x 150.
            var progressBar = new CustomProgressBar { Bounds = new Rectangle(10, 90, 200, 20), Value = 50, BarColor = Color.Red, BackColor = Color.White };
            // A manual position at the screen origin keeps the whole form on screen.
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(220, 120) };
            form.Controls.AddRange(new Control[] { showHideButton, customButton, progressBar });
            Bitmap[] painted = null;
            // Painting waits for Shown so the controls have handles and a layout. Closing the form
            // ends Application.Run, after which the asserts run.
            form.Shown += (s, e) =>
            {
                painted = new Control[] { showHideButton, customButton, progressBar }.Select(Paint).ToArray();
                form.Close();
            };

            Application.Run(form);

            // The mark's exact position is not fixed, so the test looks for any red pixel in the
            // left 16 columns across all 30 rows.
            Assert.True(Enumerable.Range(0, 16).Any(x => Enumerable.Range(0, 30).Any(y => IsRed(painted[0].GetPixel(x, y)))), "the show/hide mark");
            Assert.True(IsRed(painted[1].GetPixel(50, 15)), "the button's back color");
            Assert.True(IsRed(painted[2].GetPixel(50, 10)), "the bar's filled part");
            // Compares ARGB values because Color equality also compares names, and the named
            // Color.White never equals a colour read from a pixel.
            Assert.Equal(Color.White.ToArgb(), painted[2].GetPixel(150, 10).ToArgb());
        }

        [Fact]
        public void MessageBoxIsQuietOrShown()
        {
            var log = log4net.LogManager.GetLogger(typeof(ControlTests));
            // In quiet mode ShowWarn returns false and no window opens.
            SilentMessageBox.Instance.IsQuietMode = true;
            Assert.False(SilentMessageBox.Instance.ShowWarn(log, "quiet"));
            SilentMessageBox.Instance.IsQuietMode = false;

            string caption = null;
            // A Windows Forms timer ticks on the UI thread, inside the message loop of the modal
            // dialog, so it fires while ShowError is still blocking.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Stopped first, so it acts only once.
                timer.Stop();
                // ActiveForm can be null when no window has focus, so this falls back to the last
                // opened form, which is the dialog.
                var box = Form.ActiveForm ?? Application.OpenForms[Application.OpenForms.Count - 1];
                caption = box.Text;
                // Clicking the accept button closes the dialog, after which ShowError is expected
                // to return true.
                box.AcceptButton.PerformClick();
            };
            timer.Start();

            Assert.True(SilentMessageBox.Instance.ShowError(log, "shown"));
            Assert.Equal("Error", caption);
        }
    }
}
