using System.Collections.Generic;
using System.Drawing;

namespace Common.Interfaces
{
    /// <summary>
    /// The Download bitmap manager interface.
    /// </summary>
    public interface IDownloadBitmapManager : IList<Bitmap>
    {
        /// <summary>
        /// Downloads the bitmaps.
        /// </summary>
        void DownloadBitmaps();
    }
}
