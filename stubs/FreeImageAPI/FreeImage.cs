/*
 * Stands in for the FreeImage.NET wrapper (the members OCREngineManager.SplitTiffFile calls). It hands
 * on to the native FreeImage library of Debian's libfreeimage3.
 */
using System;
using System.Runtime.InteropServices;

namespace FreeImageAPI
{
    public enum FREE_IMAGE_FORMAT
    {
        FIF_UNKNOWN = -1,
        FIF_BMP = 0,
        FIF_JPEG = 2,
        FIF_PNG = 13,
        FIF_TIFF = 18
    }

    /// <summary>
    /// Handle of an open multi-page image.
    /// </summary>
    public struct FIMULTIBITMAP
    {
        internal IntPtr data;

        public bool IsNull
        {
            get { return data == IntPtr.Zero; }
        }
    }

    /// <summary>
    /// Handle of one image (a locked page).
    /// </summary>
    public struct FIBITMAP
    {
        internal IntPtr data;

        public bool IsNull
        {
            get { return data == IntPtr.Zero; }
        }
    }

    public static class FreeImage
    {
        const string lib = "libfreeimage.so.3";

        [DllImport(lib, EntryPoint = "FreeImage_GetFileType")]
        static extern FREE_IMAGE_FORMAT GetFileType(string filename, int size);

        [DllImport(lib, EntryPoint = "FreeImage_OpenMultiBitmap")]
        static extern IntPtr OpenMultiBitmap(FREE_IMAGE_FORMAT fif, string filename, bool createNew, bool readOnly, bool keepCacheInMemory, int flags);

        [DllImport(lib, EntryPoint = "FreeImage_CloseMultiBitmap")]
        static extern bool CloseMultiBitmap(IntPtr bitmap, int flags);

        [DllImport(lib, EntryPoint = "FreeImage_GetPageCount")]
        static extern int GetPageCount(IntPtr bitmap);

        [DllImport(lib, EntryPoint = "FreeImage_LockPage")]
        static extern IntPtr LockPage(IntPtr bitmap, int page);

        [DllImport(lib, EntryPoint = "FreeImage_UnlockPage")]
        static extern void UnlockPage(IntPtr bitmap, IntPtr page, bool changed);

        [DllImport(lib, EntryPoint = "FreeImage_Save")]
        static extern bool Save(FREE_IMAGE_FORMAT fif, IntPtr dib, string filename, int flags);

        /// <summary>
        /// Opens a multi-page image read-only; the handle is null when it cannot be opened.
        /// </summary>
        public static FIMULTIBITMAP OpenMultiBitmapEx(string filename)
        {
            FIMULTIBITMAP ret = new FIMULTIBITMAP();
            FREE_IMAGE_FORMAT fif = GetFileType(filename, 0);
            if (fif != FREE_IMAGE_FORMAT.FIF_UNKNOWN)
                ret.data = OpenMultiBitmap(fif, filename, false, true, false, 0);
            return ret;
        }

        public static int GetPageCount(FIMULTIBITMAP bitmap)
        {
            return GetPageCount(bitmap.data);
        }

        public static FIBITMAP LockPage(FIMULTIBITMAP bitmap, int page)
        {
            FIBITMAP ret = new FIBITMAP();
            ret.data = LockPage(bitmap.data, page);
            return ret;
        }

        public static void UnlockPage(FIMULTIBITMAP bitmap, FIBITMAP page, bool changed)
        {
            UnlockPage(bitmap.data, page.data, changed);
        }

        public static bool SaveEx(FIBITMAP dib, string filename, FREE_IMAGE_FORMAT format)
        {
            return !dib.IsNull && Save(format, dib.data, filename, 0);
        }

        public static bool CloseMultiBitmapEx(ref FIMULTIBITMAP bitmap)
        {
            bool ret = bitmap.IsNull || CloseMultiBitmap(bitmap.data, 0);
            bitmap.data = IntPtr.Zero;
            return ret;
        }
    }
}
