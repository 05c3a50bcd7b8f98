/*
 * Supplies display-name and value pairs for image compression formats, split into black-and-white,
 * color and grayscale lists. Each Value is an FREngineLib.FileFormat member cast to int. Each
 * static getter builds a new array on every call, so callers may change the returned items without
 * affecting later calls.
 */
using FREngineLib;

namespace OCR.Engines.FR10
{
    class ImageExportFmt
    {
        /// <summary>
        /// Integer form of an FREngineLib.FileFormat member; PDFExport keeps its picture-format
        /// fields in the same int form.
        /// </summary>
        public int Value { get; set; }
        public string Name { get; set; }

        public ImageExportFmt()
        {
            Value = 0;
            Name = "";
        }

        /// <summary>
        /// The first entry, CCITT4, is the format PDFExport starts with for black-and-white
        /// pictures. GetColor and GetGray likewise begin with PDFExport's starting color and gray
        /// formats.
        /// </summary>
        public static ImageExportFmt[] GetBw()
        {
            return new ImageExportFmt[]{
                new ImageExportFmt(){Name="CCITT4", Value = (int)FREngineLib.FileFormat.FF_TIFF_CCITT_IV},
                new ImageExportFmt(){Name="JBIG2", Value = (int)FREngineLib.FileFormat.FF_TIFF_JBIG2}
            };
        }

        public static ImageExportFmt[] GetColor()
        {
            return new ImageExportFmt[]{
                new ImageExportFmt(){Name="JPEG Color", Value = (int)FREngineLib.FileFormat.FF_TIFF_JPEG},
                new ImageExportFmt(){Name="JPEG 2000 Color", Value = (int)FREngineLib.FileFormat.FF_TIFF_JPEG2000_YCC},
                new ImageExportFmt(){Name="ZIP Color", Value = (int)FREngineLib.FileFormat.FF_TIFF_Flate},
                new ImageExportFmt(){Name="LZW Color", Value = (int)FREngineLib.FileFormat.FF_TIFF_LZW}
            };
        }

        public static ImageExportFmt[] GetGray()
        {
            return new ImageExportFmt[]{
                new ImageExportFmt(){Name="JPEG Gray", Value = (int)FREngineLib.FileFormat.FF_TIFF_JPEG_Gray},
                new ImageExportFmt(){Name="JPEG 2000 Gray", Value = (int)FREngineLib.FileFormat.FF_TIFF_JPEG2000_Gray},
                new ImageExportFmt(){Name="ZIP Gray", Value = (int)FREngineLib.FileFormat.FF_TIFF_Flate_Gray},
                new ImageExportFmt(){Name="LZW Gray", Value = (int)FREngineLib.FileFormat.FF_TIFF_LZW_Gray}
            };
        }
    }
}
