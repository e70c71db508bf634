using System.Runtime.InteropServices;

namespace Downloader.Helpers
{
    public partial class TbUtil
    {
        /// <summary>
        /// The shell's TaskbarList COM class.
        /// </summary>
        [ComImport]
        [Guid("56fdf344-fd6d-11d0-958a-006097c9a090")]
        [ClassInterface(ClassInterfaceType.None)]
        private class TaskbarList
        {
        }

        /// <summary>
        /// The window attributes of dwmapi.h that are set here.
        /// </summary>
        private enum DWMWINDOWATTRIBUTE : uint
        {
            DWMWA_FORCE_ICONIC_REPRESENTATION = 7,
            DWMWA_HAS_ICONIC_BITMAP = 10
        }
    }
}
