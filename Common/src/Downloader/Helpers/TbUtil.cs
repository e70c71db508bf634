using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using log4net;

namespace Downloader.Helpers
{
    /// <summary>
    ///     Provides utilities for setting custom window previews and
    ///     displaying overlay icons in the Windows 7 taskbar.
    /// </summary>
    public partial class TbUtil
    {
        #region Private Types

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
            .DeclaringType);

        /// <summary>
        /// Simple ComObject COM coclass to query for TaskbarList3 iface.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("c43dc798-95d1-4bea-9030-bb99e2983a1a")]
        [CoClass(typeof(TaskbarList))]
        private interface ITaskbarList3
        {
            /// <summary>
            /// Method order must match the COM vtable; adding, removing or reordering entries would
            /// make calls land on the wrong method.
            /// </summary>
            void HrInit();

            void AddTab(IntPtr hwnd);

            void DeleteTab(IntPtr hwnd);

            void ActivateTab(IntPtr hwnd);

            void SetActiveAlt(IntPtr hwnd);

            void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fullscreen);

            void SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
        }

        #endregion

        private readonly IntPtr hwnd;
        private readonly ITaskbarList3 taskbarList;

        #region Interop

        [DllImport("gdi32.dll", SetLastError=false)]
        private static extern bool DeleteObject(IntPtr hObject);

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetIconicLivePreviewBitmap(IntPtr hwnd,
            IntPtr hbmp,
            [Optional] IntPtr pptClient,
            int dwSITFlags);

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetIconicThumbnail(IntPtr hwnd, IntPtr hbmp, int dwSITFlags);

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd,
            uint dwAttribute,
            IntPtr pvAttribute,
            uint cbAttribute);

        #endregion

        /// <summary>
        ///     Creates a new <see cref="TbUtil"/> for the given widnow.
        /// </summary>
        /// <param name="handle"></param>
        public TbUtil(IntPtr handle)
        {
            hwnd = handle;
            taskbarList = new TaskbarList() as ITaskbarList3;
            // HrInit has to be called before any other method of the taskbar object is used.
            taskbarList.HrInit();
        }

        /// <summary>
        ///     Sets a preview custom thumbnail and preview bitmap for a window.
        /// </summary>
        /// <param name="initScreen">
        ///     Bitmap image of the window that gets set as a thumbnailPreview and a livePreview.
        /// </param>
        public void SetCustomPreview(Bitmap initScreen)
        {
            // A zero handle means there is no window, so every public method becomes a no-op.
            if (hwnd == IntPtr.Zero) return;

            // Both attributes must be set before the DWM will use the bitmaps supplied below.
            SetWindowAttribute((uint)DWMWINDOWATTRIBUTE.DWMWA_FORCE_ICONIC_REPRESENTATION, true);
            SetWindowAttribute((uint)DWMWINDOWATTRIBUTE.DWMWA_HAS_ICONIC_BITMAP, true);

            //Set custom preview
            var size = new Size(200, 81);
            UpdatePreview(initScreen);
            UpdateThumbnail(initScreen, size);
        }

        public void UnforceRepresentation()
        {
            if (hwnd == IntPtr.Zero) return;

            SetWindowAttribute((uint)DWMWINDOWATTRIBUTE.DWMWA_FORCE_ICONIC_REPRESENTATION, false);
        }

        /// <summary>
        ///     Updates the specified window's custom preview image.
        /// </summary>
        /// <param name="screen">A screen image of the window's client area.</param>
        public void UpdatePreview(Bitmap screen)
        {
            /*Set preview*/
            if (hwnd == IntPtr.Zero || screen == null) return;

            var hbitmap = IntPtr.Zero;

            try
            {
                // GetHbitmap creates a GDI object that the finally block must delete, or GDI
                // handles leak on every update.
                hbitmap = screen.GetHbitmap();
                DwmSetIconicLivePreviewBitmap(hwnd, hbitmap, IntPtr.Zero, 0);
            }
            catch (Exception exc)
            {
                log.Warn("UpdatePreview error", exc);
            }
            finally
            {
                if (hbitmap != IntPtr.Zero)
                {
                    DeleteObject(hbitmap);
                }
            }
        }

        public void UpdateProgress(int progress)
        {
            // Values outside 0 to 100 are ignored rather than clamped, because the total is fixed
            // at 100.
            if (hwnd == IntPtr.Zero || progress < 0 || progress > 100) return;

            try
            {
                taskbarList.SetProgressValue(hwnd, (ulong)progress, 100);
            }
            catch (Exception e)
            {
                log.Warn($"{nameof(UpdateProgress)} error. Progress: {progress}", e);
            }
        }

        /// <summary>
        ///     Updates the specified window's custom icon preview image.
        /// </summary>
        /// <param name="screen">A screen image of the window's client area.</param>
        /// <param name="size">The size of the custom tooltip to display over the icon preview.</param>
        public void UpdateThumbnail(Bitmap screen, Size size)
        {
            /*Set thumbnail*/
            if (hwnd == IntPtr.Zero || screen == null || size == Size.Empty) return;

            var hbitmap = IntPtr.Zero;

            try
            {
                // Passing a size with a zero width or height gives a division by zero here, which
                // the catch logs.
                var resized = Fit(screen.Size, size);
                using (var resizedScreen =
                    screen.GetThumbnailImage(resized.Width, resized.Height, null, IntPtr.Zero) as
                        Bitmap)
                {
                    hbitmap = resizedScreen.GetHbitmap();
                    DwmSetIconicThumbnail(hwnd, hbitmap, 0);
                }
            }
            catch (Exception exc)
            {
                log.Warn($"{nameof(UpdateThumbnail)} error. Size: {size}", exc);
            }
            finally
            {
                if (hbitmap != IntPtr.Zero)
                {
                    DeleteObject(hbitmap);
                }
            }
        }

        private Size Fit(Size from, Size to)
        {
            // The larger ratio decides the scale, so both sides fit; for example, 400x100 into
            // 200x81 gives ratio 2 and a size of 200x50.
            var ratio = Math.Max(from.Width * 1.0 / to.Width, from.Height * 1.0 / to.Height);
            return new Size((int)(from.Width / ratio), (int)(from.Height / ratio));
        }

        private void SetWindowAttribute(uint attribute, bool value)
        {
            var attrValue = IntPtr.Zero;
            try
            {
                // DwmSetWindowAttribute takes a pointer to a 4-byte BOOL, so the value is written
                // into unmanaged memory and freed afterwards.
                attrValue = Marshal.AllocHGlobal(sizeof(int));
                Marshal.WriteInt32(attrValue, value ? 1 : 0);
                DwmSetWindowAttribute(hwnd, attribute, attrValue, sizeof(int));
            }
            catch(Exception e)
            {
                log.Warn($"{nameof(SetWindowAttribute)} error. Attribute: {attribute}, value: {value}", e);
            }
            finally
            {
                if (attrValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(attrValue);
                }
            }
        }
    }
}
