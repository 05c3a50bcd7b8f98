/*
 * Holds the PDF export options and a list of image export modes offered for PDF. PDFExport reads
 * its fields from an XmlElement and writes them back under the "PdfExport" element name with the
 * same keys. Picture formats are kept as ints cast from FREngineLib.FileFormat, so they line up
 * with the Value fields of ImageExportFmt. PDFImageExportMode pairs display names with
 * FREngineLib.PDFImageExportMode values for selection lists.
 */
using System.Xml;
using NETCommon;

namespace OCR.Engines.FR10
{
    /// <summary>
    /// Several properties are named differently from their XML keys: KeepTextAndBackgroundColor
    /// uses "KeepTextBackColor", PdfColorPictureFormat uses "ColorPictureFormat", and
    /// ReplaceUncertainWordsWithImages uses "ReplaceWordsWithImages". The read and write order
    /// differs from the field order.
    /// </summary>
    class PDFExport : XmlDataObject
    {
        private bool embedFonts = true;
        private int pdfExportMode = 2;
        private bool keepTextBackColor = true;
        private int pictureResolution = 300;
        private int jpegQuality = 50;
        private bool replaceUncertainWordsWithImages = true;
        private bool writeLinks = true;
        private bool pdfA = false;
        /// <summary>
        /// The three picture-format fields start at the first entry of ImageExportFmt.GetBw,
        /// GetGray and GetColor respectively, each stored as the int value of its FileFormat
        /// member.
        /// </summary>
        private int bwPictureFormat = (int)FREngineLib.FileFormat.FF_TIFF_CCITT_IV;
        private int grayPictureFormat = (int)FREngineLib.FileFormat.FF_TIFF_JPEG_Gray;
        private int colorPictureFormat = (int)FREngineLib.FileFormat.FF_TIFF_JPEG;
        private int scenario = 1;
        private int colority = 0;
        private bool writeXmp = false;
        private bool writeTagged = false;
        private bool keepOrigRes = false;
        /// <summary>
        /// mcr, colority and scenario are each an int read with a second argument equal to the
        /// initializer.
        /// </summary>
        private int mcr = 2;
        /// <summary>
        /// Assigns every field. The reads for EmbedFonts, PdfExportMode, KeepTextBackColor,
        /// ReplaceWordsWithImages and WriteLinks pass no second argument, so for those the
        /// initializers are replaced by whatever the one-argument reader call returns. All other
        /// reads pass a value equal to the initializer.
        /// </summary>
        public override void ReadFromXml(XmlElement el)
        {
            ElementRW reader = new ElementRW(el);

            this.embedFonts = reader.GetBool("EmbedFonts");
            this.pdfExportMode = reader.GetInt32("PdfExportMode");
            this.keepTextBackColor = reader.GetBool("KeepTextBackColor");

            this.colorPictureFormat = reader.GetInt32("ColorPictureFormat", (int)FREngineLib.FileFormat.FF_TIFF_JPEG);
            this.grayPictureFormat = reader.GetInt32("GrayPictureFormat", (int)FREngineLib.FileFormat.FF_TIFF_JPEG_Gray);
            this.bwPictureFormat = reader.GetInt32("BwPictureFormat", (int)FREngineLib.FileFormat.FF_TIFF_CCITT_IV);

            // The key is "PdfPictureResolution" while the field is pictureResolution; 300 is
            // repeated here and in the initializer.
            this.pictureResolution = reader.GetInt32("PdfPictureResolution", 300);
            this.keepOrigRes = reader.GetBool("KeepOrigRes", false);
            this.jpegQuality = reader.GetInt32("JpegQuality", 50);
            this.replaceUncertainWordsWithImages = reader.GetBool("ReplaceWordsWithImages");
            this.writeLinks = reader.GetBool("WriteLinks");
            this.pdfA = reader.GetBool("PDFA", false);
            this.scenario = reader.GetInt32("PdfScenario", 1);
            this.colority = reader.GetInt32("Colority", 0);
            this.writeXmp = reader.GetBool("WriteXmp", false);
            this.writeTagged = reader.GetBool("WriteTagged", false);
            this.mcr = reader.GetInt32("MCR", 2);
        }

        /// <summary>
        /// writeElement decides whether "PdfExport" is given to ElementRW. Keys are written in the
        /// same order they are read, and each must keep the exact spelling ReadFromXml looks for.
        /// </summary>
        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            using (ElementRW elementWriter = new ElementRW(
                writer, writeElement ? "PdfExport" : ""))
            {
                elementWriter.WriteBool("EmbedFonts", this.embedFonts);
                elementWriter.WriteInt32("PdfExportMode", this.pdfExportMode);
                elementWriter.WriteBool("KeepTextBackColor", this.keepTextBackColor);
                elementWriter.WriteInt32("ColorPictureFormat", this.colorPictureFormat);
                elementWriter.WriteInt32("GrayPictureFormat", this.grayPictureFormat);
                elementWriter.WriteInt32("BwPictureFormat", this.bwPictureFormat);
                elementWriter.WriteInt32("PdfPictureResolution", this.pictureResolution);
                elementWriter.WriteBool("KeepOrigRes", this.keepOrigRes);
                elementWriter.WriteInt32("JpegQuality", this.jpegQuality);
                elementWriter.WriteBool("ReplaceWordsWithImages", this.replaceUncertainWordsWithImages);
                elementWriter.WriteBool("WriteLinks", this.writeLinks);
                elementWriter.WriteBool("PDFA", this.pdfA);
                elementWriter.WriteInt32("PdfScenario", this.scenario);
                elementWriter.WriteInt32("Colority", this.colority);
                elementWriter.WriteBool("WriteXmp", this.writeXmp);
                elementWriter.WriteBool("WriteTagged", this.writeTagged);
                elementWriter.WriteInt32("MCR", this.mcr);
            }
        }

        #region Properties
        public bool EmbedFonts
        {
            get
            {
                return this.embedFonts;
            }
            set
            {
                this.embedFonts = value;
            }
        }

        /// <summary>
        /// Raw int with no mapping to names; the starting value is 2.
        /// </summary>
        public int PdfExportMode
        {
            get
            {
                return this.pdfExportMode;
            }
            set
            {
                this.pdfExportMode = value;
            }
        }

        public bool KeepTextAndBackgroundColor
        {
            get
            {
                return this.keepTextBackColor;
            }
            set
            {
                this.keepTextBackColor = value;
            }
        }

        /// <summary>
        /// Holds the int form of an FREngineLib.FileFormat member, the same form as
        /// ImageExportFmt.Value. Any int is accepted and written unchanged.
        /// </summary>
        public int PdfColorPictureFormat
        {
            get
            {
                return this.colorPictureFormat;
            }
            set
            {
                this.colorPictureFormat = value;
            }
        }

        public int PdfGrayPictureFormat
        {
            get
            {
                return this.grayPictureFormat;
            }
            set
            {
                this.grayPictureFormat = value;
            }
        }

        public int PdfBWPictureFormat
        {
            get
            {
                return this.bwPictureFormat;
            }
            set
            {
                this.bwPictureFormat = value;
            }
        }

        public int PdfScenario
        {
            get
            {
                return scenario;
            }
            set
            {
                scenario = value;
            }
        }

        public int Colority
        {
            get
            {
                return this.colority;
            }
            set
            {
                this.colority = value;
            }
        }

        public bool WriteXmp
        {
            get
            {
                return this.writeXmp;
            }
            set
            {
                this.writeXmp = value;
            }
        }
        public bool WriteTagged
        {
            get
            {
                return this.writeTagged;
            }
            set
            {
                this.writeTagged = value;
            }
        }

        public bool KeepOrigRes
        {
            get
            {
                return keepOrigRes;
            }
            set
            {
                keepOrigRes = value;
            }
        }

        /// <summary>
        /// Any int is accepted. KeepOrigRes is a separate flag stored under its own key, and
        /// nothing in this class links the two.
        /// </summary>
        public int PdfPictureResolution
        {
            get
            {
                return this.pictureResolution;
            }
            set
            {
                this.pictureResolution = value;
            }
        }

        /// <summary>
        /// Any int is stored and written as is; no clamping to a quality range happens here.
        /// </summary>
        public int JpegQuality
        {
            get
            {
                return this.jpegQuality;
            }
            set
            {
                this.jpegQuality = value;
            }
        }

        public bool ReplaceUncertainWordsWithImages
        {
            get
            {
                return this.replaceUncertainWordsWithImages;
            }
            set
            {
                this.replaceUncertainWordsWithImages = value;
            }
        }

        public bool WriteLinks
        {
            get
            {
                return this.writeLinks;
            }
            set
            {
                this.writeLinks = value;
            }
        }

        public bool PdfA
        {
            get
            {
                return this.pdfA;
            }
            set
            {
                this.pdfA = value;
            }
        }

        public int MCR
        {
            get
            {
                return mcr;
            }
            set
            {
                mcr = value;
            }
        }
        #endregion Properties
    }

    /// <summary>
    /// Pairs display names with FREngineLib.PDFImageExportMode values. The engine enum is written
    /// fully qualified because, inside this class, the simple name refers to the class itself.
    /// </summary>
    public class PDFImageExportMode
    {
        public string Name { get; set; }
        public int Value { get; set; }

        /// <summary>
        /// Returns a new ten-entry array on each call, in the listed order with the no-images mode
        /// first; Value holds the enum member cast to int.
        /// </summary>
        public static PDFImageExportMode[] GetAll()
        {
            return new PDFImageExportMode[]{
                new PDFImageExportMode(){Name = "Do not save images", Value = (int)FREngineLib.PDFImageExportMode.PIXM_None},
                new PDFImageExportMode(){Name = "Automatic", Value = (int)FREngineLib.PDFImageExportMode.PIXM_Auto},
                new PDFImageExportMode(){Name = "JPEG color", Value = (int)FREngineLib.PDFImageExportMode.PIXM_JPEG},
                new PDFImageExportMode(){Name = "JPEG grayscale", Value = (int)FREngineLib.PDFImageExportMode.PIXM_JPEG_Gray},
                new PDFImageExportMode(){Name = "ZIP color", Value =  (int)FREngineLib.PDFImageExportMode.PIXM_Flate},
                new PDFImageExportMode(){Name = "ZIP grayscale", Value =  (int)FREngineLib.PDFImageExportMode.PIXM_Flate_Gray}, 
                new PDFImageExportMode(){Name = "LZW color", Value = (int)FREngineLib.PDFImageExportMode.PIXM_LZW},
                new PDFImageExportMode(){Name = "LZW grayscale", Value = (int)FREngineLib.PDFImageExportMode.PIXM_LZW_Gray},
                new PDFImageExportMode(){Name = "JBIG2", Value = (int)FREngineLib.PDFImageExportMode.PIXM_JBIG2},
                new PDFImageExportMode(){Name = "CCITT4", Value = (int)FREngineLib.PDFImageExportMode.PIXM_CCITT_IV}
            };

        }
    }

}
