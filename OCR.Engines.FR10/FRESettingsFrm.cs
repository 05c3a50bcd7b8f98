/*
 * A dialog that edits one FRSettings instance in place. The constructor first runs the enable and
 * disable handlers against the designer defaults, then stores the settings and loads them into the
 * controls, and last queries the engine for the available-page count or offers a button that
 * queries it later. Most CheckedChanged handlers only set the Enabled state of dependent controls.
 * The shared radio-button handler also takes out or restores the recognition tab and picks which
 * profile combo is active. The performance combo writes to the recognizer as soon as it changes,
 * so that change reaches frSettings even if OK is never pressed. OnOK validates, then runs four
 * save methods, and each one overwrites its own settings from the current control state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NETCommon.UI.Controls;
using NETCommon.UI.Utils;
using OCR.Engines.FR10.Properties;

namespace OCR.Engines.FR10
{
    /// <summary>
    /// Settings dialog for the recognition engine. It binds most controls directly to the
    /// FRSettings sections. The values that do not map one-to-one, such as skew flags, rotation,
    /// languages, performance, processes and profiles, are converted in the constructor and saved
    /// in OnOK.
    /// </summary>
    internal class FRESettingsFrm : NETCommon.UI.Forms.BaseDialogForm
    {
        /// <summary>
        /// Disposes the designer container only on explicit disposal, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null))
                components.Dispose();

            // The base call runs whether or not disposing is true, so the form's own teardown is
            // never skipped.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRESettingsFrm));
            this.customTabControl1 = new CustomTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.chkCorrect3Dperspective = new System.Windows.Forms.CheckBox();
            this.chkCorrectMotionBlur = new System.Windows.Forms.CheckBox();
            this.chkRemoveISONoise = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkSinglePageProcessing = new System.Windows.Forms.CheckBox();
            this.chkConvert2PdfImageIfError = new System.Windows.Forms.CheckBox();
            this.chkDeleteBlankPages = new System.Windows.Forms.CheckBox();
            this.updBlankPageSize = new System.Windows.Forms.NumericUpDown();
            this.labelBlankPage = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbGarbageSize = new System.Windows.Forms.ComboBox();
            this.chkEvenBrightness = new System.Windows.Forms.CheckBox();
            this.chkDescreen = new System.Windows.Forms.CheckBox();
            this.cmbDither = new System.Windows.Forms.ComboBox();
            this.chkConvertToBW = new System.Windows.Forms.CheckBox();
            this.chkRemoveTexture = new System.Windows.Forms.CheckBox();
            this.cmbColorObjType = new System.Windows.Forms.ComboBox();
            this.cmbObjColor = new System.Windows.Forms.ComboBox();
            this.chkRemoveGarbage = new System.Windows.Forms.CheckBox();
            this.chkRemoveColorObj = new System.Windows.Forms.CheckBox();
            this.labelBoundary = new System.Windows.Forms.Label();
            this.updBoundary = new System.Windows.Forms.NumericUpDown();
            this.labelHue = new System.Windows.Forms.Label();
            this.updHue = new System.Windows.Forms.NumericUpDown();
            this.chkSubstractColor = new System.Windows.Forms.CheckBox();
            this.updResolution = new System.Windows.Forms.NumericUpDown();
            this.chkCorrectRes = new System.Windows.Forms.CheckBox();
            this.chkDetectOrientation = new System.Windows.Forms.CheckBox();
            this.chkDiscardColorImage = new System.Windows.Forms.CheckBox();
            this.labelRotation = new System.Windows.Forms.Label();
            this.chkInvert = new System.Windows.Forms.CheckBox();
            this.cmbIPRotation = new System.Windows.Forms.ComboBox();
            this.chkMirror = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkSkewTextVert = new System.Windows.Forms.CheckBox();
            this.chkSkewTextHorz = new System.Windows.Forms.CheckBox();
            this.chkSkewLinesVert = new System.Windows.Forms.CheckBox();
            this.chkSkewLinesHorz = new System.Windows.Forms.CheckBox();
            this.chkSkewBlackSquaresVert = new System.Windows.Forms.CheckBox();
            this.chkSkewBlackSquaresHorz = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkDetectCellsInversion = new System.Windows.Forms.CheckBox();
            this.chkSplitOnlyBySep = new System.Windows.Forms.CheckBox();
            this.chkSingleLinePerCell = new System.Windows.Forms.CheckBox();
            this.chkDetectCellsOrient = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkProhibitModelAnalysis = new System.Windows.Forms.CheckBox();
            this.chkProhibitDoublePage = new System.Windows.Forms.CheckBox();
            this.chkNoShadow = new System.Windows.Forms.CheckBox();
            this.chkDetectVectorGraphics = new System.Windows.Forms.CheckBox();
            this.chkDetectSeparators = new System.Windows.Forms.CheckBox();
            this.chkSingleColumnMode = new System.Windows.Forms.CheckBox();
            this.chkDetectPictures = new System.Windows.Forms.CheckBox();
            this.chkDetectTables = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chkDetectTOC = new System.Windows.Forms.CheckBox();
            this.chkDetectRunningTitles = new System.Windows.Forms.CheckBox();
            this.chkDetectOverflowingPars = new System.Windows.Forms.CheckBox();
            this.chkDetectLists = new System.Windows.Forms.CheckBox();
            this.chkDetectHeadlines = new System.Windows.Forms.CheckBox();
            this.chkDetectFootnotes = new System.Windows.Forms.CheckBox();
            this.chkDetectColumns = new System.Windows.Forms.CheckBox();
            this.chkDetectCaptions = new System.Windows.Forms.CheckBox();
            this.chkClassifySeparators = new System.Windows.Forms.CheckBox();
            this.chkDetectFontFormatting = new System.Windows.Forms.CheckBox();
            this.chkDetectDocStructure = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbParagraphExtrMode = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkInsertEmptyParagraphsForBigInterlines = new System.Windows.Forms.CheckBox();
            this.chkDetectHyperlinks = new System.Windows.Forms.CheckBox();
            this.chkDetectDocumentLinks = new System.Windows.Forms.CheckBox();
            this.chkAllowTextBackgroundColor = new System.Windows.Forms.CheckBox();
            this.chkAllowGrayBackgroundColor = new System.Windows.Forms.CheckBox();
            this.chkDetectTextColor = new System.Windows.Forms.CheckBox();
            this.chkDetectBackColor = new System.Windows.Forms.CheckBox();
            this.chkCorrectDynamicRange = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbMonospace = new System.Windows.Forms.ComboBox();
            this.chkDetectSpacing = new System.Windows.Forms.CheckBox();
            this.chkDetectScaling = new System.Windows.Forms.CheckBox();
            this.chkDetectMonospace = new System.Windows.Forms.CheckBox();
            this.chkDetectFontFamily = new System.Windows.Forms.CheckBox();
            this.chkDetectFontsAtPageLevel = new System.Windows.Forms.CheckBox();
            this.chkDetectFontSize = new System.Windows.Forms.CheckBox();
            this.chkDetectBold = new System.Windows.Forms.CheckBox();
            this.chkDetectItalic = new System.Windows.Forms.CheckBox();
            this.chkDetectSerifs = new System.Windows.Forms.CheckBox();
            this.chkDetectSmallCaps = new System.Windows.Forms.CheckBox();
            this.chkDetectUnderlineStrikeout = new System.Windows.Forms.CheckBox();
            this.chkDetectDropCaps = new System.Windows.Forms.CheckBox();
            this.chkDetectSubSuperScripts = new System.Windows.Forms.CheckBox();
            this.cmbPerformance = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTextType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkProhibitSuperscript = new System.Windows.Forms.CheckBox();
            this.chkProhibitSubscript = new System.Windows.Forms.CheckBox();
            this.chkProhibitItalic = new System.Windows.Forms.CheckBox();
            this.chkProhibitInterblockHypenation = new System.Windows.Forms.CheckBox();
            this.chkProhibitHypenation = new System.Windows.Forms.CheckBox();
            this.chkOneWordPerLine = new System.Windows.Forms.CheckBox();
            this.chkOneLinePerBlock = new System.Windows.Forms.CheckBox();
            this.chkListLanguages = new System.Windows.Forms.CheckedListBox();
            this.updRecCount = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbRecProcesses = new System.Windows.Forms.ComboBox();
            this.chkUsePhysicalCPUs = new System.Windows.Forms.CheckBox();
            this.mainTab = new NETCommon.UI.Controls.CustomTabControl();
            this.pageProfiles = new System.Windows.Forms.TabPage();
            this.cmbProfTextTextraction = new System.Windows.Forms.ComboBox();
            this.cmbProfBookArchiving = new System.Windows.Forms.ComboBox();
            this.cmbProfDocArchiving = new System.Windows.Forms.ComboBox();
            this.cmbProfDocConversion = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.rTextAccuracy = new System.Windows.Forms.RadioButton();
            this.label22 = new System.Windows.Forms.Label();
            this.rBookAccuracy = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.rProfArchivingAccuracy = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.rProfConversionAccuracy = new System.Windows.Forms.RadioButton();
            this.rProfNotUsed = new System.Windows.Forms.RadioButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.chkIntelligentOCR = new System.Windows.Forms.CheckBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.pageRecognition = new System.Windows.Forms.TabPage();
            this.pageExport = new System.Windows.Forms.TabPage();
            this.tabExport = new NETCommon.UI.Controls.CustomTabControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.chkKeepOrigRes = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbMCR = new System.Windows.Forms.ComboBox();
            this.cmbExportMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPdfScenario = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chkTagged = new System.Windows.Forms.CheckBox();
            this.chkXmp = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cmbColorImageExport = new System.Windows.Forms.ComboBox();
            this.cmbBWImageExport = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbGrayImageExport = new System.Windows.Forms.ComboBox();
            this.updwonQuality = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.updownRes = new System.Windows.Forms.NumericUpDown();
            this.labelOrigRes = new System.Windows.Forms.Label();
            this.chkWriteLinks = new System.Windows.Forms.CheckBox();
            this.chkReplaceUncertainWords = new System.Windows.Forms.CheckBox();
            this.chkKeepTextBackColor = new System.Windows.Forms.CheckBox();
            this.chkEmbedFonts = new System.Windows.Forms.CheckBox();
            this.pageXmlExport = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbCharAttr = new System.Windows.Forms.ComboBox();
            this.chkOriginalCoord = new System.Windows.Forms.CheckBox();
            this.chkWriteWordVariants = new System.Windows.Forms.CheckBox();
            this.chkWriteCharVariants = new System.Windows.Forms.CheckBox();
            this.chkWriteCharFormats = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTextEncoding = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.labelAvailablePages = new System.Windows.Forms.Label();
            this.customTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updBlankPageSize)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updBoundary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updHue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updResolution)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updRecCount)).BeginInit();
            this.mainTab.SuspendLayout();
            this.pageProfiles.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.pageRecognition.SuspendLayout();
            this.pageExport.SuspendLayout();
            this.tabExport.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwonQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updownRes)).BeginInit();
            this.pageXmlExport.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            // 
            // customTabControl1
            // 
            this.customTabControl1.AccessibleDescription = null;
            this.customTabControl1.AccessibleName = null;
            resources.ApplyResources(this.customTabControl1, "customTabControl1");
            this.customTabControl1.BackgroundImage = null;
            this.customTabControl1.Controls.Add(this.tabPage1);
            this.customTabControl1.Controls.Add(this.tabPage2);
            this.customTabControl1.Controls.Add(this.tabPage3);
            this.customTabControl1.Font = null;
            this.customTabControl1.Name = "customTabControl1";
            this.customTabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.groupBox10);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.AccessibleDescription = null;
            this.groupBox10.AccessibleName = null;
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.BackgroundImage = null;
            this.groupBox10.Controls.Add(this.chkCorrect3Dperspective);
            this.groupBox10.Controls.Add(this.chkCorrectMotionBlur);
            this.groupBox10.Controls.Add(this.chkRemoveISONoise);
            this.groupBox10.Font = null;
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // chkCorrect3Dperspective
            // 
            this.chkCorrect3Dperspective.AccessibleDescription = null;
            this.chkCorrect3Dperspective.AccessibleName = null;
            resources.ApplyResources(this.chkCorrect3Dperspective, "chkCorrect3Dperspective");
            this.chkCorrect3Dperspective.BackgroundImage = null;
            this.chkCorrect3Dperspective.Font = null;
            this.chkCorrect3Dperspective.Name = "chkCorrect3Dperspective";
            this.chkCorrect3Dperspective.UseVisualStyleBackColor = true;
            // 
            // chkCorrectMotionBlur
            // 
            this.chkCorrectMotionBlur.AccessibleDescription = null;
            this.chkCorrectMotionBlur.AccessibleName = null;
            resources.ApplyResources(this.chkCorrectMotionBlur, "chkCorrectMotionBlur");
            this.chkCorrectMotionBlur.BackgroundImage = null;
            this.chkCorrectMotionBlur.Font = null;
            this.chkCorrectMotionBlur.Name = "chkCorrectMotionBlur";
            this.chkCorrectMotionBlur.UseVisualStyleBackColor = true;
            // 
            // chkRemoveISONoise
            // 
            this.chkRemoveISONoise.AccessibleDescription = null;
            this.chkRemoveISONoise.AccessibleName = null;
            resources.ApplyResources(this.chkRemoveISONoise, "chkRemoveISONoise");
            this.chkRemoveISONoise.BackgroundImage = null;
            this.chkRemoveISONoise.Font = null;
            this.chkRemoveISONoise.Name = "chkRemoveISONoise";
            this.chkRemoveISONoise.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.AccessibleDescription = null;
            this.groupBox7.AccessibleName = null;
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.BackgroundImage = null;
            this.groupBox7.Controls.Add(this.chkSinglePageProcessing);
            this.groupBox7.Controls.Add(this.chkConvert2PdfImageIfError);
            this.groupBox7.Controls.Add(this.chkDeleteBlankPages);
            this.groupBox7.Controls.Add(this.updBlankPageSize);
            this.groupBox7.Controls.Add(this.labelBlankPage);
            this.groupBox7.Font = null;
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // chkSinglePageProcessing
            // 
            this.chkSinglePageProcessing.AccessibleDescription = null;
            this.chkSinglePageProcessing.AccessibleName = null;
            resources.ApplyResources(this.chkSinglePageProcessing, "chkSinglePageProcessing");
            this.chkSinglePageProcessing.BackgroundImage = null;
            this.chkSinglePageProcessing.Font = null;
            this.chkSinglePageProcessing.Name = "chkSinglePageProcessing";
            this.chkSinglePageProcessing.UseVisualStyleBackColor = true;
            this.chkSinglePageProcessing.CheckedChanged += new System.EventHandler(this.chkSinglePageProcessing_CheckedChanged);
            // 
            // chkConvert2PdfImageIfError
            // 
            this.chkConvert2PdfImageIfError.AccessibleDescription = null;
            this.chkConvert2PdfImageIfError.AccessibleName = null;
            resources.ApplyResources(this.chkConvert2PdfImageIfError, "chkConvert2PdfImageIfError");
            this.chkConvert2PdfImageIfError.BackgroundImage = null;
            this.chkConvert2PdfImageIfError.Font = null;
            this.chkConvert2PdfImageIfError.Name = "chkConvert2PdfImageIfError";
            this.chkConvert2PdfImageIfError.UseVisualStyleBackColor = true;
            // 
            // chkDeleteBlankPages
            // 
            this.chkDeleteBlankPages.AccessibleDescription = null;
            this.chkDeleteBlankPages.AccessibleName = null;
            resources.ApplyResources(this.chkDeleteBlankPages, "chkDeleteBlankPages");
            this.chkDeleteBlankPages.BackgroundImage = null;
            this.chkDeleteBlankPages.Font = null;
            this.chkDeleteBlankPages.Name = "chkDeleteBlankPages";
            this.chkDeleteBlankPages.UseVisualStyleBackColor = true;
            this.chkDeleteBlankPages.CheckedChanged += new System.EventHandler(this.chkDeleteBlankPages_CheckedChanged);
            // 
            // updBlankPageSize
            // 
            this.updBlankPageSize.AccessibleDescription = null;
            this.updBlankPageSize.AccessibleName = null;
            resources.ApplyResources(this.updBlankPageSize, "updBlankPageSize");
            this.updBlankPageSize.Font = null;
            this.updBlankPageSize.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.updBlankPageSize.Name = "updBlankPageSize";
            this.updBlankPageSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelBlankPage
            // 
            this.labelBlankPage.AccessibleDescription = null;
            this.labelBlankPage.AccessibleName = null;
            resources.ApplyResources(this.labelBlankPage, "labelBlankPage");
            this.labelBlankPage.Font = null;
            this.labelBlankPage.Name = "labelBlankPage";
            // 
            // groupBox6
            // 
            this.groupBox6.AccessibleDescription = null;
            this.groupBox6.AccessibleName = null;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BackgroundImage = null;
            this.groupBox6.Controls.Add(this.cmbGarbageSize);
            this.groupBox6.Controls.Add(this.chkEvenBrightness);
            this.groupBox6.Controls.Add(this.chkDescreen);
            this.groupBox6.Controls.Add(this.cmbDither);
            this.groupBox6.Controls.Add(this.chkConvertToBW);
            this.groupBox6.Controls.Add(this.chkRemoveTexture);
            this.groupBox6.Controls.Add(this.cmbColorObjType);
            this.groupBox6.Controls.Add(this.cmbObjColor);
            this.groupBox6.Controls.Add(this.chkRemoveGarbage);
            this.groupBox6.Controls.Add(this.chkRemoveColorObj);
            this.groupBox6.Controls.Add(this.labelBoundary);
            this.groupBox6.Controls.Add(this.updBoundary);
            this.groupBox6.Controls.Add(this.labelHue);
            this.groupBox6.Controls.Add(this.updHue);
            this.groupBox6.Controls.Add(this.chkSubstractColor);
            this.groupBox6.Controls.Add(this.updResolution);
            this.groupBox6.Controls.Add(this.chkCorrectRes);
            this.groupBox6.Controls.Add(this.chkDetectOrientation);
            this.groupBox6.Controls.Add(this.chkDiscardColorImage);
            this.groupBox6.Controls.Add(this.labelRotation);
            this.groupBox6.Controls.Add(this.chkInvert);
            this.groupBox6.Controls.Add(this.cmbIPRotation);
            this.groupBox6.Controls.Add(this.chkMirror);
            this.groupBox6.Font = null;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // cmbGarbageSize
            // 
            this.cmbGarbageSize.AccessibleDescription = null;
            this.cmbGarbageSize.AccessibleName = null;
            resources.ApplyResources(this.cmbGarbageSize, "cmbGarbageSize");
            this.cmbGarbageSize.BackgroundImage = null;
            this.cmbGarbageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGarbageSize.Font = null;
            this.cmbGarbageSize.FormattingEnabled = true;
            this.cmbGarbageSize.Items.AddRange(new object[] {
            resources.GetString("cmbGarbageSize.Items"),
            resources.GetString("cmbGarbageSize.Items1"),
            resources.GetString("cmbGarbageSize.Items2"),
            resources.GetString("cmbGarbageSize.Items3"),
            resources.GetString("cmbGarbageSize.Items4"),
            resources.GetString("cmbGarbageSize.Items5"),
            resources.GetString("cmbGarbageSize.Items6"),
            resources.GetString("cmbGarbageSize.Items7"),
            resources.GetString("cmbGarbageSize.Items8"),
            resources.GetString("cmbGarbageSize.Items9"),
            resources.GetString("cmbGarbageSize.Items10")});
            this.cmbGarbageSize.Name = "cmbGarbageSize";
            // 
            // chkEvenBrightness
            // 
            this.chkEvenBrightness.AccessibleDescription = null;
            this.chkEvenBrightness.AccessibleName = null;
            resources.ApplyResources(this.chkEvenBrightness, "chkEvenBrightness");
            this.chkEvenBrightness.BackgroundImage = null;
            this.chkEvenBrightness.Font = null;
            this.chkEvenBrightness.Name = "chkEvenBrightness";
            this.chkEvenBrightness.UseVisualStyleBackColor = true;
            // 
            // chkDescreen
            // 
            this.chkDescreen.AccessibleDescription = null;
            this.chkDescreen.AccessibleName = null;
            resources.ApplyResources(this.chkDescreen, "chkDescreen");
            this.chkDescreen.BackgroundImage = null;
            this.chkDescreen.Font = null;
            this.chkDescreen.Name = "chkDescreen";
            this.chkDescreen.UseVisualStyleBackColor = true;
            // 
            // cmbDither
            // 
            this.cmbDither.AccessibleDescription = null;
            this.cmbDither.AccessibleName = null;
            resources.ApplyResources(this.cmbDither, "cmbDither");
            this.cmbDither.BackgroundImage = null;
            this.cmbDither.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDither.Font = null;
            this.cmbDither.FormattingEnabled = true;
            this.cmbDither.Items.AddRange(new object[] {
            resources.GetString("cmbDither.Items"),
            resources.GetString("cmbDither.Items1")});
            this.cmbDither.Name = "cmbDither";
            // 
            // chkConvertToBW
            // 
            this.chkConvertToBW.AccessibleDescription = null;
            this.chkConvertToBW.AccessibleName = null;
            resources.ApplyResources(this.chkConvertToBW, "chkConvertToBW");
            this.chkConvertToBW.BackgroundImage = null;
            this.chkConvertToBW.Font = null;
            this.chkConvertToBW.Name = "chkConvertToBW";
            this.chkConvertToBW.UseVisualStyleBackColor = true;
            this.chkConvertToBW.CheckedChanged += new System.EventHandler(this.chkConvertToBW_CheckedChanged);
            // 
            // chkRemoveTexture
            // 
            this.chkRemoveTexture.AccessibleDescription = null;
            this.chkRemoveTexture.AccessibleName = null;
            resources.ApplyResources(this.chkRemoveTexture, "chkRemoveTexture");
            this.chkRemoveTexture.BackgroundImage = null;
            this.chkRemoveTexture.Font = null;
            this.chkRemoveTexture.Name = "chkRemoveTexture";
            this.chkRemoveTexture.UseVisualStyleBackColor = true;
            // 
            // cmbColorObjType
            // 
            this.cmbColorObjType.AccessibleDescription = null;
            this.cmbColorObjType.AccessibleName = null;
            resources.ApplyResources(this.cmbColorObjType, "cmbColorObjType");
            this.cmbColorObjType.BackgroundImage = null;
            this.cmbColorObjType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColorObjType.Font = null;
            this.cmbColorObjType.FormattingEnabled = true;
            this.cmbColorObjType.Items.AddRange(new object[] {
            resources.GetString("cmbColorObjType.Items"),
            resources.GetString("cmbColorObjType.Items1"),
            resources.GetString("cmbColorObjType.Items2")});
            this.cmbColorObjType.Name = "cmbColorObjType";
            // 
            // cmbObjColor
            // 
            this.cmbObjColor.AccessibleDescription = null;
            this.cmbObjColor.AccessibleName = null;
            resources.ApplyResources(this.cmbObjColor, "cmbObjColor");
            this.cmbObjColor.BackgroundImage = null;
            this.cmbObjColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbObjColor.Font = null;
            this.cmbObjColor.FormattingEnabled = true;
            this.cmbObjColor.Items.AddRange(new object[] {
            resources.GetString("cmbObjColor.Items"),
            resources.GetString("cmbObjColor.Items1"),
            resources.GetString("cmbObjColor.Items2"),
            resources.GetString("cmbObjColor.Items3")});
            this.cmbObjColor.Name = "cmbObjColor";
            // 
            // chkRemoveGarbage
            // 
            this.chkRemoveGarbage.AccessibleDescription = null;
            this.chkRemoveGarbage.AccessibleName = null;
            resources.ApplyResources(this.chkRemoveGarbage, "chkRemoveGarbage");
            this.chkRemoveGarbage.BackgroundImage = null;
            this.chkRemoveGarbage.Font = null;
            this.chkRemoveGarbage.Name = "chkRemoveGarbage";
            this.chkRemoveGarbage.UseVisualStyleBackColor = true;
            this.chkRemoveGarbage.CheckedChanged += new System.EventHandler(this.chkRemoveGarbage_CheckedChanged);
            // 
            // chkRemoveColorObj
            // 
            this.chkRemoveColorObj.AccessibleDescription = null;
            this.chkRemoveColorObj.AccessibleName = null;
            resources.ApplyResources(this.chkRemoveColorObj, "chkRemoveColorObj");
            this.chkRemoveColorObj.BackgroundImage = null;
            this.chkRemoveColorObj.Font = null;
            this.chkRemoveColorObj.Name = "chkRemoveColorObj";
            this.chkRemoveColorObj.UseVisualStyleBackColor = true;
            this.chkRemoveColorObj.CheckedChanged += new System.EventHandler(this.chkRemoveColorObj_CheckedChanged);
            // 
            // labelBoundary
            // 
            this.labelBoundary.AccessibleDescription = null;
            this.labelBoundary.AccessibleName = null;
            resources.ApplyResources(this.labelBoundary, "labelBoundary");
            this.labelBoundary.Font = null;
            this.labelBoundary.Name = "labelBoundary";
            // 
            // updBoundary
            // 
            this.updBoundary.AccessibleDescription = null;
            this.updBoundary.AccessibleName = null;
            resources.ApplyResources(this.updBoundary, "updBoundary");
            this.updBoundary.Font = null;
            this.updBoundary.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.updBoundary.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updBoundary.Name = "updBoundary";
            this.updBoundary.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
            // 
            // labelHue
            // 
            this.labelHue.AccessibleDescription = null;
            this.labelHue.AccessibleName = null;
            resources.ApplyResources(this.labelHue, "labelHue");
            this.labelHue.Font = null;
            this.labelHue.Name = "labelHue";
            // 
            // updHue
            // 
            this.updHue.AccessibleDescription = null;
            this.updHue.AccessibleName = null;
            resources.ApplyResources(this.updHue, "updHue");
            this.updHue.Font = null;
            this.updHue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.updHue.Name = "updHue";
            this.updHue.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
            // 
            // chkSubstractColor
            // 
            this.chkSubstractColor.AccessibleDescription = null;
            this.chkSubstractColor.AccessibleName = null;
            resources.ApplyResources(this.chkSubstractColor, "chkSubstractColor");
            this.chkSubstractColor.BackgroundImage = null;
            this.chkSubstractColor.Font = null;
            this.chkSubstractColor.Name = "chkSubstractColor";
            this.chkSubstractColor.UseVisualStyleBackColor = true;
            this.chkSubstractColor.CheckedChanged += new System.EventHandler(this.chkSubstractColor_CheckedChanged);
            // 
            // updResolution
            // 
            this.updResolution.AccessibleDescription = null;
            this.updResolution.AccessibleName = null;
            resources.ApplyResources(this.updResolution, "updResolution");
            this.updResolution.Font = null;
            this.updResolution.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.updResolution.Minimum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.updResolution.Name = "updResolution";
            this.updResolution.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
            // 
            // chkCorrectRes
            // 
            this.chkCorrectRes.AccessibleDescription = null;
            this.chkCorrectRes.AccessibleName = null;
            resources.ApplyResources(this.chkCorrectRes, "chkCorrectRes");
            this.chkCorrectRes.BackgroundImage = null;
            this.chkCorrectRes.Font = null;
            this.chkCorrectRes.Name = "chkCorrectRes";
            this.chkCorrectRes.UseVisualStyleBackColor = true;
            this.chkCorrectRes.CheckedChanged += new System.EventHandler(this.chkCorrectRes_CheckedChanged);
            // 
            // chkDetectOrientation
            // 
            this.chkDetectOrientation.AccessibleDescription = null;
            this.chkDetectOrientation.AccessibleName = null;
            resources.ApplyResources(this.chkDetectOrientation, "chkDetectOrientation");
            this.chkDetectOrientation.BackgroundImage = null;
            this.chkDetectOrientation.Font = null;
            this.chkDetectOrientation.Name = "chkDetectOrientation";
            this.chkDetectOrientation.UseVisualStyleBackColor = true;
            this.chkDetectOrientation.CheckedChanged += new System.EventHandler(this.chkDetectOrientation_CheckedChanged);
            // 
            // chkDiscardColorImage
            // 
            this.chkDiscardColorImage.AccessibleDescription = null;
            this.chkDiscardColorImage.AccessibleName = null;
            resources.ApplyResources(this.chkDiscardColorImage, "chkDiscardColorImage");
            this.chkDiscardColorImage.BackgroundImage = null;
            this.chkDiscardColorImage.Font = null;
            this.chkDiscardColorImage.Name = "chkDiscardColorImage";
            this.chkDiscardColorImage.UseVisualStyleBackColor = true;
            // 
            // labelRotation
            // 
            this.labelRotation.AccessibleDescription = null;
            this.labelRotation.AccessibleName = null;
            resources.ApplyResources(this.labelRotation, "labelRotation");
            this.labelRotation.Font = null;
            this.labelRotation.Name = "labelRotation";
            // 
            // chkInvert
            // 
            this.chkInvert.AccessibleDescription = null;
            this.chkInvert.AccessibleName = null;
            resources.ApplyResources(this.chkInvert, "chkInvert");
            this.chkInvert.BackgroundImage = null;
            this.chkInvert.Font = null;
            this.chkInvert.Name = "chkInvert";
            this.chkInvert.UseVisualStyleBackColor = true;
            // 
            // cmbIPRotation
            // 
            this.cmbIPRotation.AccessibleDescription = null;
            this.cmbIPRotation.AccessibleName = null;
            resources.ApplyResources(this.cmbIPRotation, "cmbIPRotation");
            this.cmbIPRotation.BackgroundImage = null;
            this.cmbIPRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIPRotation.Font = null;
            this.cmbIPRotation.FormattingEnabled = true;
            this.cmbIPRotation.Items.AddRange(new object[] {
            resources.GetString("cmbIPRotation.Items"),
            resources.GetString("cmbIPRotation.Items1"),
            resources.GetString("cmbIPRotation.Items2"),
            resources.GetString("cmbIPRotation.Items3"),
            resources.GetString("cmbIPRotation.Items4")});
            this.cmbIPRotation.Name = "cmbIPRotation";
            // 
            // chkMirror
            // 
            this.chkMirror.AccessibleDescription = null;
            this.chkMirror.AccessibleName = null;
            resources.ApplyResources(this.chkMirror, "chkMirror");
            this.chkMirror.BackgroundImage = null;
            this.chkMirror.Font = null;
            this.chkMirror.Name = "chkMirror";
            this.chkMirror.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.chkSkewTextVert);
            this.groupBox3.Controls.Add(this.chkSkewTextHorz);
            this.groupBox3.Controls.Add(this.chkSkewLinesVert);
            this.groupBox3.Controls.Add(this.chkSkewLinesHorz);
            this.groupBox3.Controls.Add(this.chkSkewBlackSquaresVert);
            this.groupBox3.Controls.Add(this.chkSkewBlackSquaresHorz);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // chkSkewTextVert
            // 
            this.chkSkewTextVert.AccessibleDescription = null;
            this.chkSkewTextVert.AccessibleName = null;
            resources.ApplyResources(this.chkSkewTextVert, "chkSkewTextVert");
            this.chkSkewTextVert.BackgroundImage = null;
            this.chkSkewTextVert.Font = null;
            this.chkSkewTextVert.Name = "chkSkewTextVert";
            this.chkSkewTextVert.UseVisualStyleBackColor = true;
            // 
            // chkSkewTextHorz
            // 
            this.chkSkewTextHorz.AccessibleDescription = null;
            this.chkSkewTextHorz.AccessibleName = null;
            resources.ApplyResources(this.chkSkewTextHorz, "chkSkewTextHorz");
            this.chkSkewTextHorz.BackgroundImage = null;
            this.chkSkewTextHorz.Font = null;
            this.chkSkewTextHorz.Name = "chkSkewTextHorz";
            this.chkSkewTextHorz.UseVisualStyleBackColor = true;
            // 
            // chkSkewLinesVert
            // 
            this.chkSkewLinesVert.AccessibleDescription = null;
            this.chkSkewLinesVert.AccessibleName = null;
            resources.ApplyResources(this.chkSkewLinesVert, "chkSkewLinesVert");
            this.chkSkewLinesVert.BackgroundImage = null;
            this.chkSkewLinesVert.Font = null;
            this.chkSkewLinesVert.Name = "chkSkewLinesVert";
            this.chkSkewLinesVert.UseVisualStyleBackColor = true;
            // 
            // chkSkewLinesHorz
            // 
            this.chkSkewLinesHorz.AccessibleDescription = null;
            this.chkSkewLinesHorz.AccessibleName = null;
            resources.ApplyResources(this.chkSkewLinesHorz, "chkSkewLinesHorz");
            this.chkSkewLinesHorz.BackgroundImage = null;
            this.chkSkewLinesHorz.Font = null;
            this.chkSkewLinesHorz.Name = "chkSkewLinesHorz";
            this.chkSkewLinesHorz.UseVisualStyleBackColor = true;
            // 
            // chkSkewBlackSquaresVert
            // 
            this.chkSkewBlackSquaresVert.AccessibleDescription = null;
            this.chkSkewBlackSquaresVert.AccessibleName = null;
            resources.ApplyResources(this.chkSkewBlackSquaresVert, "chkSkewBlackSquaresVert");
            this.chkSkewBlackSquaresVert.BackgroundImage = null;
            this.chkSkewBlackSquaresVert.Font = null;
            this.chkSkewBlackSquaresVert.Name = "chkSkewBlackSquaresVert";
            this.chkSkewBlackSquaresVert.UseVisualStyleBackColor = true;
            // 
            // chkSkewBlackSquaresHorz
            // 
            this.chkSkewBlackSquaresHorz.AccessibleDescription = null;
            this.chkSkewBlackSquaresHorz.AccessibleName = null;
            resources.ApplyResources(this.chkSkewBlackSquaresHorz, "chkSkewBlackSquaresHorz");
            this.chkSkewBlackSquaresHorz.BackgroundImage = null;
            this.chkSkewBlackSquaresHorz.Font = null;
            this.chkSkewBlackSquaresHorz.Name = "chkSkewBlackSquaresHorz";
            this.chkSkewBlackSquaresHorz.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = null;
            this.groupBox5.AccessibleName = null;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BackgroundImage = null;
            this.groupBox5.Controls.Add(this.chkDetectCellsInversion);
            this.groupBox5.Controls.Add(this.chkSplitOnlyBySep);
            this.groupBox5.Controls.Add(this.chkSingleLinePerCell);
            this.groupBox5.Controls.Add(this.chkDetectCellsOrient);
            this.groupBox5.Font = null;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // chkDetectCellsInversion
            // 
            this.chkDetectCellsInversion.AccessibleDescription = null;
            this.chkDetectCellsInversion.AccessibleName = null;
            resources.ApplyResources(this.chkDetectCellsInversion, "chkDetectCellsInversion");
            this.chkDetectCellsInversion.BackgroundImage = null;
            this.chkDetectCellsInversion.Font = null;
            this.chkDetectCellsInversion.Name = "chkDetectCellsInversion";
            this.chkDetectCellsInversion.UseVisualStyleBackColor = true;
            // 
            // chkSplitOnlyBySep
            // 
            this.chkSplitOnlyBySep.AccessibleDescription = null;
            this.chkSplitOnlyBySep.AccessibleName = null;
            resources.ApplyResources(this.chkSplitOnlyBySep, "chkSplitOnlyBySep");
            this.chkSplitOnlyBySep.BackgroundImage = null;
            this.chkSplitOnlyBySep.Font = null;
            this.chkSplitOnlyBySep.Name = "chkSplitOnlyBySep";
            this.chkSplitOnlyBySep.UseVisualStyleBackColor = true;
            // 
            // chkSingleLinePerCell
            // 
            this.chkSingleLinePerCell.AccessibleDescription = null;
            this.chkSingleLinePerCell.AccessibleName = null;
            resources.ApplyResources(this.chkSingleLinePerCell, "chkSingleLinePerCell");
            this.chkSingleLinePerCell.BackgroundImage = null;
            this.chkSingleLinePerCell.Font = null;
            this.chkSingleLinePerCell.Name = "chkSingleLinePerCell";
            this.chkSingleLinePerCell.UseVisualStyleBackColor = true;
            // 
            // chkDetectCellsOrient
            // 
            this.chkDetectCellsOrient.AccessibleDescription = null;
            this.chkDetectCellsOrient.AccessibleName = null;
            resources.ApplyResources(this.chkDetectCellsOrient, "chkDetectCellsOrient");
            this.chkDetectCellsOrient.BackgroundImage = null;
            this.chkDetectCellsOrient.Font = null;
            this.chkDetectCellsOrient.Name = "chkDetectCellsOrient";
            this.chkDetectCellsOrient.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.chkProhibitModelAnalysis);
            this.groupBox4.Controls.Add(this.chkProhibitDoublePage);
            this.groupBox4.Controls.Add(this.chkNoShadow);
            this.groupBox4.Controls.Add(this.chkDetectVectorGraphics);
            this.groupBox4.Controls.Add(this.chkDetectSeparators);
            this.groupBox4.Controls.Add(this.chkSingleColumnMode);
            this.groupBox4.Controls.Add(this.chkDetectPictures);
            this.groupBox4.Controls.Add(this.chkDetectTables);
            this.groupBox4.Font = null;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // chkProhibitModelAnalysis
            // 
            this.chkProhibitModelAnalysis.AccessibleDescription = null;
            this.chkProhibitModelAnalysis.AccessibleName = null;
            resources.ApplyResources(this.chkProhibitModelAnalysis, "chkProhibitModelAnalysis");
            this.chkProhibitModelAnalysis.BackgroundImage = null;
            this.chkProhibitModelAnalysis.Font = null;
            this.chkProhibitModelAnalysis.Name = "chkProhibitModelAnalysis";
            this.chkProhibitModelAnalysis.UseVisualStyleBackColor = true;
            // 
            // chkProhibitDoublePage
            // 
            this.chkProhibitDoublePage.AccessibleDescription = null;
            this.chkProhibitDoublePage.AccessibleName = null;
            resources.ApplyResources(this.chkProhibitDoublePage, "chkProhibitDoublePage");
            this.chkProhibitDoublePage.BackgroundImage = null;
            this.chkProhibitDoublePage.Font = null;
            this.chkProhibitDoublePage.Name = "chkProhibitDoublePage";
            this.chkProhibitDoublePage.UseVisualStyleBackColor = true;
            // 
            // chkNoShadow
            // 
            this.chkNoShadow.AccessibleDescription = null;
            this.chkNoShadow.AccessibleName = null;
            resources.ApplyResources(this.chkNoShadow, "chkNoShadow");
            this.chkNoShadow.BackgroundImage = null;
            this.chkNoShadow.Font = null;
            this.chkNoShadow.Name = "chkNoShadow";
            this.chkNoShadow.UseVisualStyleBackColor = true;
            // 
            // chkDetectVectorGraphics
            // 
            this.chkDetectVectorGraphics.AccessibleDescription = null;
            this.chkDetectVectorGraphics.AccessibleName = null;
            resources.ApplyResources(this.chkDetectVectorGraphics, "chkDetectVectorGraphics");
            this.chkDetectVectorGraphics.BackgroundImage = null;
            this.chkDetectVectorGraphics.Font = null;
            this.chkDetectVectorGraphics.Name = "chkDetectVectorGraphics";
            this.chkDetectVectorGraphics.UseVisualStyleBackColor = true;
            // 
            // chkDetectSeparators
            // 
            this.chkDetectSeparators.AccessibleDescription = null;
            this.chkDetectSeparators.AccessibleName = null;
            resources.ApplyResources(this.chkDetectSeparators, "chkDetectSeparators");
            this.chkDetectSeparators.BackgroundImage = null;
            this.chkDetectSeparators.Font = null;
            this.chkDetectSeparators.Name = "chkDetectSeparators";
            this.chkDetectSeparators.UseVisualStyleBackColor = true;
            // 
            // chkSingleColumnMode
            // 
            this.chkSingleColumnMode.AccessibleDescription = null;
            this.chkSingleColumnMode.AccessibleName = null;
            resources.ApplyResources(this.chkSingleColumnMode, "chkSingleColumnMode");
            this.chkSingleColumnMode.BackgroundImage = null;
            this.chkSingleColumnMode.Font = null;
            this.chkSingleColumnMode.Name = "chkSingleColumnMode";
            this.chkSingleColumnMode.UseVisualStyleBackColor = true;
            // 
            // chkDetectPictures
            // 
            this.chkDetectPictures.AccessibleDescription = null;
            this.chkDetectPictures.AccessibleName = null;
            resources.ApplyResources(this.chkDetectPictures, "chkDetectPictures");
            this.chkDetectPictures.BackgroundImage = null;
            this.chkDetectPictures.Font = null;
            this.chkDetectPictures.Name = "chkDetectPictures";
            this.chkDetectPictures.UseVisualStyleBackColor = true;
            // 
            // chkDetectTables
            // 
            this.chkDetectTables.AccessibleDescription = null;
            this.chkDetectTables.AccessibleName = null;
            resources.ApplyResources(this.chkDetectTables, "chkDetectTables");
            this.chkDetectTables.BackgroundImage = null;
            this.chkDetectTables.Font = null;
            this.chkDetectTables.Name = "chkDetectTables";
            this.chkDetectTables.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.AccessibleDescription = null;
            this.tabPage3.AccessibleName = null;
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackgroundImage = null;
            this.tabPage3.Controls.Add(this.chkDetectTOC);
            this.tabPage3.Controls.Add(this.chkDetectRunningTitles);
            this.tabPage3.Controls.Add(this.chkDetectOverflowingPars);
            this.tabPage3.Controls.Add(this.chkDetectLists);
            this.tabPage3.Controls.Add(this.chkDetectHeadlines);
            this.tabPage3.Controls.Add(this.chkDetectFootnotes);
            this.tabPage3.Controls.Add(this.chkDetectColumns);
            this.tabPage3.Controls.Add(this.chkDetectCaptions);
            this.tabPage3.Controls.Add(this.chkClassifySeparators);
            this.tabPage3.Controls.Add(this.chkDetectFontFormatting);
            this.tabPage3.Controls.Add(this.chkDetectDocStructure);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Font = null;
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // chkDetectTOC
            // 
            this.chkDetectTOC.AccessibleDescription = null;
            this.chkDetectTOC.AccessibleName = null;
            resources.ApplyResources(this.chkDetectTOC, "chkDetectTOC");
            this.chkDetectTOC.BackgroundImage = null;
            this.chkDetectTOC.Font = null;
            this.chkDetectTOC.Name = "chkDetectTOC";
            this.chkDetectTOC.UseVisualStyleBackColor = true;
            // 
            // chkDetectRunningTitles
            // 
            this.chkDetectRunningTitles.AccessibleDescription = null;
            this.chkDetectRunningTitles.AccessibleName = null;
            resources.ApplyResources(this.chkDetectRunningTitles, "chkDetectRunningTitles");
            this.chkDetectRunningTitles.BackgroundImage = null;
            this.chkDetectRunningTitles.Font = null;
            this.chkDetectRunningTitles.Name = "chkDetectRunningTitles";
            this.chkDetectRunningTitles.UseVisualStyleBackColor = true;
            // 
            // chkDetectOverflowingPars
            // 
            this.chkDetectOverflowingPars.AccessibleDescription = null;
            this.chkDetectOverflowingPars.AccessibleName = null;
            resources.ApplyResources(this.chkDetectOverflowingPars, "chkDetectOverflowingPars");
            this.chkDetectOverflowingPars.BackgroundImage = null;
            this.chkDetectOverflowingPars.Font = null;
            this.chkDetectOverflowingPars.Name = "chkDetectOverflowingPars";
            this.chkDetectOverflowingPars.UseVisualStyleBackColor = true;
            // 
            // chkDetectLists
            // 
            this.chkDetectLists.AccessibleDescription = null;
            this.chkDetectLists.AccessibleName = null;
            resources.ApplyResources(this.chkDetectLists, "chkDetectLists");
            this.chkDetectLists.BackgroundImage = null;
            this.chkDetectLists.Font = null;
            this.chkDetectLists.Name = "chkDetectLists";
            this.chkDetectLists.UseVisualStyleBackColor = true;
            // 
            // chkDetectHeadlines
            // 
            this.chkDetectHeadlines.AccessibleDescription = null;
            this.chkDetectHeadlines.AccessibleName = null;
            resources.ApplyResources(this.chkDetectHeadlines, "chkDetectHeadlines");
            this.chkDetectHeadlines.BackgroundImage = null;
            this.chkDetectHeadlines.Font = null;
            this.chkDetectHeadlines.Name = "chkDetectHeadlines";
            this.chkDetectHeadlines.UseVisualStyleBackColor = true;
            // 
            // chkDetectFootnotes
            // 
            this.chkDetectFootnotes.AccessibleDescription = null;
            this.chkDetectFootnotes.AccessibleName = null;
            resources.ApplyResources(this.chkDetectFootnotes, "chkDetectFootnotes");
            this.chkDetectFootnotes.BackgroundImage = null;
            this.chkDetectFootnotes.Font = null;
            this.chkDetectFootnotes.Name = "chkDetectFootnotes";
            this.chkDetectFootnotes.UseVisualStyleBackColor = true;
            // 
            // chkDetectColumns
            // 
            this.chkDetectColumns.AccessibleDescription = null;
            this.chkDetectColumns.AccessibleName = null;
            resources.ApplyResources(this.chkDetectColumns, "chkDetectColumns");
            this.chkDetectColumns.BackgroundImage = null;
            this.chkDetectColumns.Font = null;
            this.chkDetectColumns.Name = "chkDetectColumns";
            this.chkDetectColumns.UseVisualStyleBackColor = true;
            // 
            // chkDetectCaptions
            // 
            this.chkDetectCaptions.AccessibleDescription = null;
            this.chkDetectCaptions.AccessibleName = null;
            resources.ApplyResources(this.chkDetectCaptions, "chkDetectCaptions");
            this.chkDetectCaptions.BackgroundImage = null;
            this.chkDetectCaptions.Font = null;
            this.chkDetectCaptions.Name = "chkDetectCaptions";
            this.chkDetectCaptions.UseVisualStyleBackColor = true;
            // 
            // chkClassifySeparators
            // 
            this.chkClassifySeparators.AccessibleDescription = null;
            this.chkClassifySeparators.AccessibleName = null;
            resources.ApplyResources(this.chkClassifySeparators, "chkClassifySeparators");
            this.chkClassifySeparators.BackgroundImage = null;
            this.chkClassifySeparators.Font = null;
            this.chkClassifySeparators.Name = "chkClassifySeparators";
            this.chkClassifySeparators.UseVisualStyleBackColor = true;
            // 
            // chkDetectFontFormatting
            // 
            this.chkDetectFontFormatting.AccessibleDescription = null;
            this.chkDetectFontFormatting.AccessibleName = null;
            resources.ApplyResources(this.chkDetectFontFormatting, "chkDetectFontFormatting");
            this.chkDetectFontFormatting.BackgroundImage = null;
            this.chkDetectFontFormatting.Font = null;
            this.chkDetectFontFormatting.Name = "chkDetectFontFormatting";
            this.chkDetectFontFormatting.UseVisualStyleBackColor = true;
            // 
            // chkDetectDocStructure
            // 
            this.chkDetectDocStructure.AccessibleDescription = null;
            this.chkDetectDocStructure.AccessibleName = null;
            resources.ApplyResources(this.chkDetectDocStructure, "chkDetectDocStructure");
            this.chkDetectDocStructure.BackgroundImage = null;
            this.chkDetectDocStructure.Font = null;
            this.chkDetectDocStructure.Name = "chkDetectDocStructure";
            this.chkDetectDocStructure.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.cmbParagraphExtrMode);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.chkInsertEmptyParagraphsForBigInterlines);
            this.groupBox2.Controls.Add(this.chkDetectHyperlinks);
            this.groupBox2.Controls.Add(this.chkDetectDocumentLinks);
            this.groupBox2.Controls.Add(this.chkAllowTextBackgroundColor);
            this.groupBox2.Controls.Add(this.chkAllowGrayBackgroundColor);
            this.groupBox2.Controls.Add(this.chkDetectTextColor);
            this.groupBox2.Controls.Add(this.chkDetectBackColor);
            this.groupBox2.Controls.Add(this.chkCorrectDynamicRange);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cmbParagraphExtrMode
            // 
            this.cmbParagraphExtrMode.AccessibleDescription = null;
            this.cmbParagraphExtrMode.AccessibleName = null;
            resources.ApplyResources(this.cmbParagraphExtrMode, "cmbParagraphExtrMode");
            this.cmbParagraphExtrMode.BackgroundImage = null;
            this.cmbParagraphExtrMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParagraphExtrMode.Font = null;
            this.cmbParagraphExtrMode.FormattingEnabled = true;
            this.cmbParagraphExtrMode.Items.AddRange(new object[] {
            resources.GetString("cmbParagraphExtrMode.Items"),
            resources.GetString("cmbParagraphExtrMode.Items1"),
            resources.GetString("cmbParagraphExtrMode.Items2"),
            resources.GetString("cmbParagraphExtrMode.Items3")});
            this.cmbParagraphExtrMode.Name = "cmbParagraphExtrMode";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            // 
            // chkInsertEmptyParagraphsForBigInterlines
            // 
            this.chkInsertEmptyParagraphsForBigInterlines.AccessibleDescription = null;
            this.chkInsertEmptyParagraphsForBigInterlines.AccessibleName = null;
            resources.ApplyResources(this.chkInsertEmptyParagraphsForBigInterlines, "chkInsertEmptyParagraphsForBigInterlines");
            this.chkInsertEmptyParagraphsForBigInterlines.BackgroundImage = null;
            this.chkInsertEmptyParagraphsForBigInterlines.Font = null;
            this.chkInsertEmptyParagraphsForBigInterlines.Name = "chkInsertEmptyParagraphsForBigInterlines";
            this.chkInsertEmptyParagraphsForBigInterlines.UseVisualStyleBackColor = true;
            // 
            // chkDetectHyperlinks
            // 
            this.chkDetectHyperlinks.AccessibleDescription = null;
            this.chkDetectHyperlinks.AccessibleName = null;
            resources.ApplyResources(this.chkDetectHyperlinks, "chkDetectHyperlinks");
            this.chkDetectHyperlinks.BackgroundImage = null;
            this.chkDetectHyperlinks.Font = null;
            this.chkDetectHyperlinks.Name = "chkDetectHyperlinks";
            this.chkDetectHyperlinks.UseVisualStyleBackColor = true;
            // 
            // chkDetectDocumentLinks
            // 
            this.chkDetectDocumentLinks.AccessibleDescription = null;
            this.chkDetectDocumentLinks.AccessibleName = null;
            resources.ApplyResources(this.chkDetectDocumentLinks, "chkDetectDocumentLinks");
            this.chkDetectDocumentLinks.BackgroundImage = null;
            this.chkDetectDocumentLinks.Font = null;
            this.chkDetectDocumentLinks.Name = "chkDetectDocumentLinks";
            this.chkDetectDocumentLinks.UseVisualStyleBackColor = true;
            // 
            // chkAllowTextBackgroundColor
            // 
            this.chkAllowTextBackgroundColor.AccessibleDescription = null;
            this.chkAllowTextBackgroundColor.AccessibleName = null;
            resources.ApplyResources(this.chkAllowTextBackgroundColor, "chkAllowTextBackgroundColor");
            this.chkAllowTextBackgroundColor.BackgroundImage = null;
            this.chkAllowTextBackgroundColor.Font = null;
            this.chkAllowTextBackgroundColor.Name = "chkAllowTextBackgroundColor";
            this.chkAllowTextBackgroundColor.UseVisualStyleBackColor = true;
            // 
            // chkAllowGrayBackgroundColor
            // 
            this.chkAllowGrayBackgroundColor.AccessibleDescription = null;
            this.chkAllowGrayBackgroundColor.AccessibleName = null;
            resources.ApplyResources(this.chkAllowGrayBackgroundColor, "chkAllowGrayBackgroundColor");
            this.chkAllowGrayBackgroundColor.BackgroundImage = null;
            this.chkAllowGrayBackgroundColor.Font = null;
            this.chkAllowGrayBackgroundColor.Name = "chkAllowGrayBackgroundColor";
            this.chkAllowGrayBackgroundColor.UseVisualStyleBackColor = true;
            // 
            // chkDetectTextColor
            // 
            this.chkDetectTextColor.AccessibleDescription = null;
            this.chkDetectTextColor.AccessibleName = null;
            resources.ApplyResources(this.chkDetectTextColor, "chkDetectTextColor");
            this.chkDetectTextColor.BackgroundImage = null;
            this.chkDetectTextColor.Font = null;
            this.chkDetectTextColor.Name = "chkDetectTextColor";
            this.chkDetectTextColor.UseVisualStyleBackColor = true;
            // 
            // chkDetectBackColor
            // 
            this.chkDetectBackColor.AccessibleDescription = null;
            this.chkDetectBackColor.AccessibleName = null;
            resources.ApplyResources(this.chkDetectBackColor, "chkDetectBackColor");
            this.chkDetectBackColor.BackgroundImage = null;
            this.chkDetectBackColor.Font = null;
            this.chkDetectBackColor.Name = "chkDetectBackColor";
            this.chkDetectBackColor.UseVisualStyleBackColor = true;
            // 
            // chkCorrectDynamicRange
            // 
            this.chkCorrectDynamicRange.AccessibleDescription = null;
            this.chkCorrectDynamicRange.AccessibleName = null;
            resources.ApplyResources(this.chkCorrectDynamicRange, "chkCorrectDynamicRange");
            this.chkCorrectDynamicRange.BackgroundImage = null;
            this.chkCorrectDynamicRange.Font = null;
            this.chkCorrectDynamicRange.Name = "chkCorrectDynamicRange";
            this.chkCorrectDynamicRange.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.cmbMonospace);
            this.groupBox1.Controls.Add(this.chkDetectSpacing);
            this.groupBox1.Controls.Add(this.chkDetectScaling);
            this.groupBox1.Controls.Add(this.chkDetectMonospace);
            this.groupBox1.Controls.Add(this.chkDetectFontFamily);
            this.groupBox1.Controls.Add(this.chkDetectFontsAtPageLevel);
            this.groupBox1.Controls.Add(this.chkDetectFontSize);
            this.groupBox1.Controls.Add(this.chkDetectBold);
            this.groupBox1.Controls.Add(this.chkDetectItalic);
            this.groupBox1.Controls.Add(this.chkDetectSerifs);
            this.groupBox1.Controls.Add(this.chkDetectSmallCaps);
            this.groupBox1.Controls.Add(this.chkDetectUnderlineStrikeout);
            this.groupBox1.Controls.Add(this.chkDetectDropCaps);
            this.groupBox1.Controls.Add(this.chkDetectSubSuperScripts);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbMonospace
            // 
            this.cmbMonospace.AccessibleDescription = null;
            this.cmbMonospace.AccessibleName = null;
            resources.ApplyResources(this.cmbMonospace, "cmbMonospace");
            this.cmbMonospace.BackgroundImage = null;
            this.cmbMonospace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonospace.Font = null;
            this.cmbMonospace.FormattingEnabled = true;
            this.cmbMonospace.Items.AddRange(new object[] {
            resources.GetString("cmbMonospace.Items"),
            resources.GetString("cmbMonospace.Items1"),
            resources.GetString("cmbMonospace.Items2")});
            this.cmbMonospace.Name = "cmbMonospace";
            // 
            // chkDetectSpacing
            // 
            this.chkDetectSpacing.AccessibleDescription = null;
            this.chkDetectSpacing.AccessibleName = null;
            resources.ApplyResources(this.chkDetectSpacing, "chkDetectSpacing");
            this.chkDetectSpacing.BackgroundImage = null;
            this.chkDetectSpacing.Font = null;
            this.chkDetectSpacing.Name = "chkDetectSpacing";
            this.chkDetectSpacing.UseVisualStyleBackColor = true;
            // 
            // chkDetectScaling
            // 
            this.chkDetectScaling.AccessibleDescription = null;
            this.chkDetectScaling.AccessibleName = null;
            resources.ApplyResources(this.chkDetectScaling, "chkDetectScaling");
            this.chkDetectScaling.BackgroundImage = null;
            this.chkDetectScaling.Font = null;
            this.chkDetectScaling.Name = "chkDetectScaling";
            this.chkDetectScaling.UseVisualStyleBackColor = true;
            // 
            // chkDetectMonospace
            // 
            this.chkDetectMonospace.AccessibleDescription = null;
            this.chkDetectMonospace.AccessibleName = null;
            resources.ApplyResources(this.chkDetectMonospace, "chkDetectMonospace");
            this.chkDetectMonospace.BackgroundImage = null;
            this.chkDetectMonospace.Font = null;
            this.chkDetectMonospace.Name = "chkDetectMonospace";
            this.chkDetectMonospace.UseVisualStyleBackColor = true;
            this.chkDetectMonospace.CheckedChanged += new System.EventHandler(this.chkDetectMonospace_CheckedChanged);
            // 
            // chkDetectFontFamily
            // 
            this.chkDetectFontFamily.AccessibleDescription = null;
            this.chkDetectFontFamily.AccessibleName = null;
            resources.ApplyResources(this.chkDetectFontFamily, "chkDetectFontFamily");
            this.chkDetectFontFamily.BackgroundImage = null;
            this.chkDetectFontFamily.Font = null;
            this.chkDetectFontFamily.Name = "chkDetectFontFamily";
            this.chkDetectFontFamily.UseVisualStyleBackColor = true;
            // 
            // chkDetectFontsAtPageLevel
            // 
            this.chkDetectFontsAtPageLevel.AccessibleDescription = null;
            this.chkDetectFontsAtPageLevel.AccessibleName = null;
            resources.ApplyResources(this.chkDetectFontsAtPageLevel, "chkDetectFontsAtPageLevel");
            this.chkDetectFontsAtPageLevel.BackgroundImage = null;
            this.chkDetectFontsAtPageLevel.Font = null;
            this.chkDetectFontsAtPageLevel.Name = "chkDetectFontsAtPageLevel";
            this.chkDetectFontsAtPageLevel.UseVisualStyleBackColor = true;
            // 
            // chkDetectFontSize
            // 
            this.chkDetectFontSize.AccessibleDescription = null;
            this.chkDetectFontSize.AccessibleName = null;
            resources.ApplyResources(this.chkDetectFontSize, "chkDetectFontSize");
            this.chkDetectFontSize.BackgroundImage = null;
            this.chkDetectFontSize.Font = null;
            this.chkDetectFontSize.Name = "chkDetectFontSize";
            this.chkDetectFontSize.UseVisualStyleBackColor = true;
            // 
            // chkDetectBold
            // 
            this.chkDetectBold.AccessibleDescription = null;
            this.chkDetectBold.AccessibleName = null;
            resources.ApplyResources(this.chkDetectBold, "chkDetectBold");
            this.chkDetectBold.BackgroundImage = null;
            this.chkDetectBold.Font = null;
            this.chkDetectBold.Name = "chkDetectBold";
            this.chkDetectBold.UseVisualStyleBackColor = true;
            // 
            // chkDetectItalic
            // 
            this.chkDetectItalic.AccessibleDescription = null;
            this.chkDetectItalic.AccessibleName = null;
            resources.ApplyResources(this.chkDetectItalic, "chkDetectItalic");
            this.chkDetectItalic.BackgroundImage = null;
            this.chkDetectItalic.Font = null;
            this.chkDetectItalic.Name = "chkDetectItalic";
            this.chkDetectItalic.UseVisualStyleBackColor = true;
            // 
            // chkDetectSerifs
            // 
            this.chkDetectSerifs.AccessibleDescription = null;
            this.chkDetectSerifs.AccessibleName = null;
            resources.ApplyResources(this.chkDetectSerifs, "chkDetectSerifs");
            this.chkDetectSerifs.BackgroundImage = null;
            this.chkDetectSerifs.Font = null;
            this.chkDetectSerifs.Name = "chkDetectSerifs";
            this.chkDetectSerifs.UseVisualStyleBackColor = true;
            // 
            // chkDetectSmallCaps
            // 
            this.chkDetectSmallCaps.AccessibleDescription = null;
            this.chkDetectSmallCaps.AccessibleName = null;
            resources.ApplyResources(this.chkDetectSmallCaps, "chkDetectSmallCaps");
            this.chkDetectSmallCaps.BackgroundImage = null;
            this.chkDetectSmallCaps.Font = null;
            this.chkDetectSmallCaps.Name = "chkDetectSmallCaps";
            this.chkDetectSmallCaps.UseVisualStyleBackColor = true;
            // 
            // chkDetectUnderlineStrikeout
            // 
            this.chkDetectUnderlineStrikeout.AccessibleDescription = null;
            this.chkDetectUnderlineStrikeout.AccessibleName = null;
            resources.ApplyResources(this.chkDetectUnderlineStrikeout, "chkDetectUnderlineStrikeout");
            this.chkDetectUnderlineStrikeout.BackgroundImage = null;
            this.chkDetectUnderlineStrikeout.Font = null;
            this.chkDetectUnderlineStrikeout.Name = "chkDetectUnderlineStrikeout";
            this.chkDetectUnderlineStrikeout.UseVisualStyleBackColor = true;
            // 
            // chkDetectDropCaps
            // 
            this.chkDetectDropCaps.AccessibleDescription = null;
            this.chkDetectDropCaps.AccessibleName = null;
            resources.ApplyResources(this.chkDetectDropCaps, "chkDetectDropCaps");
            this.chkDetectDropCaps.BackgroundImage = null;
            this.chkDetectDropCaps.Font = null;
            this.chkDetectDropCaps.Name = "chkDetectDropCaps";
            this.chkDetectDropCaps.UseVisualStyleBackColor = true;
            // 
            // chkDetectSubSuperScripts
            // 
            this.chkDetectSubSuperScripts.AccessibleDescription = null;
            this.chkDetectSubSuperScripts.AccessibleName = null;
            resources.ApplyResources(this.chkDetectSubSuperScripts, "chkDetectSubSuperScripts");
            this.chkDetectSubSuperScripts.BackgroundImage = null;
            this.chkDetectSubSuperScripts.Font = null;
            this.chkDetectSubSuperScripts.Name = "chkDetectSubSuperScripts";
            this.chkDetectSubSuperScripts.UseVisualStyleBackColor = true;
            this.chkDetectSubSuperScripts.CheckedChanged += new System.EventHandler(this.chkDetectSubSuperScripts_CheckedChanged);
            // 
            // cmbPerformance
            // 
            this.cmbPerformance.AccessibleDescription = null;
            this.cmbPerformance.AccessibleName = null;
            resources.ApplyResources(this.cmbPerformance, "cmbPerformance");
            this.cmbPerformance.BackgroundImage = null;
            this.cmbPerformance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPerformance.Font = null;
            this.cmbPerformance.FormattingEnabled = true;
            this.cmbPerformance.Items.AddRange(new object[] {
            resources.GetString("cmbPerformance.Items"),
            resources.GetString("cmbPerformance.Items1"),
            resources.GetString("cmbPerformance.Items2")});
            this.cmbPerformance.Name = "cmbPerformance";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // cmbTextType
            // 
            this.cmbTextType.AccessibleDescription = null;
            this.cmbTextType.AccessibleName = null;
            resources.ApplyResources(this.cmbTextType, "cmbTextType");
            this.cmbTextType.BackgroundImage = null;
            this.cmbTextType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextType.Font = null;
            this.cmbTextType.FormattingEnabled = true;
            this.cmbTextType.Items.AddRange(new object[] {
            resources.GetString("cmbTextType.Items"),
            resources.GetString("cmbTextType.Items1"),
            resources.GetString("cmbTextType.Items2"),
            resources.GetString("cmbTextType.Items3"),
            resources.GetString("cmbTextType.Items4"),
            resources.GetString("cmbTextType.Items5"),
            resources.GetString("cmbTextType.Items6"),
            resources.GetString("cmbTextType.Items7"),
            resources.GetString("cmbTextType.Items8"),
            resources.GetString("cmbTextType.Items9")});
            this.cmbTextType.Name = "cmbTextType";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // chkProhibitSuperscript
            // 
            this.chkProhibitSuperscript.AccessibleDescription = null;
            this.chkProhibitSuperscript.AccessibleName = null;
            resources.ApplyResources(this.chkProhibitSuperscript, "chkProhibitSuperscript");
            this.chkProhibitSuperscript.BackgroundImage = null;
            this.chkProhibitSuperscript.Font = null;
            this.chkProhibitSuperscript.Name = "chkProhibitSuperscript";
            this.chkProhibitSuperscript.UseVisualStyleBackColor = true;
            // 
            // chkProhibitSubscript
            // 
            this.chkProhibitSubscript.AccessibleDescription = null;
            this.chkProhibitSubscript.AccessibleName = null;
            resources.ApplyResources(this.chkProhibitSubscript, "chkProhibitSubscript");
            this.chkProhibitSubscript.BackgroundImage = null;
            this.chkProhibitSubscript.Font = null;
            this.chkProhibitSubscript.Name = "chkProhibitSubscript";
            this.chkProhibitSubscript.UseVisualStyleBackColor = true;
            // 
            // chkProhibitItalic
            // 
            this.chkProhibitItalic.AccessibleDescription = null;
            this.chkProhibitItalic.AccessibleName = null;
            resources.ApplyResources(this.chkProhibitItalic, "chkProhibitItalic");
            this.chkProhibitItalic.BackgroundImage = null;
            this.chkProhibitItalic.Font = null;
            this.chkProhibitItalic.Name = "chkProhibitItalic";
            this.chkProhibitItalic.UseVisualStyleBackColor = true;
            // 
            // chkProhibitInterblockHypenation
            // 
            this.chkProhibitInterblockHypenation.AccessibleDescription = null;
            this.chkProhibitInterblockHypenation.AccessibleName = null;
            resources.ApplyResources(this.chkProhibitInterblockHypenation, "chkProhibitInterblockHypenation");
            this.chkProhibitInterblockHypenation.BackgroundImage = null;
            this.chkProhibitInterblockHypenation.Font = null;
            this.chkProhibitInterblockHypenation.Name = "chkProhibitInterblockHypenation";
            this.chkProhibitInterblockHypenation.UseVisualStyleBackColor = true;
            // 
            // chkProhibitHypenation
            // 
            this.chkProhibitHypenation.AccessibleDescription = null;
            this.chkProhibitHypenation.AccessibleName = null;
            resources.ApplyResources(this.chkProhibitHypenation, "chkProhibitHypenation");
            this.chkProhibitHypenation.BackgroundImage = null;
            this.chkProhibitHypenation.Font = null;
            this.chkProhibitHypenation.Name = "chkProhibitHypenation";
            this.chkProhibitHypenation.UseVisualStyleBackColor = true;
            // 
            // chkOneWordPerLine
            // 
            this.chkOneWordPerLine.AccessibleDescription = null;
            this.chkOneWordPerLine.AccessibleName = null;
            resources.ApplyResources(this.chkOneWordPerLine, "chkOneWordPerLine");
            this.chkOneWordPerLine.BackgroundImage = null;
            this.chkOneWordPerLine.Font = null;
            this.chkOneWordPerLine.Name = "chkOneWordPerLine";
            this.chkOneWordPerLine.UseVisualStyleBackColor = true;
            // 
            // chkOneLinePerBlock
            // 
            this.chkOneLinePerBlock.AccessibleDescription = null;
            this.chkOneLinePerBlock.AccessibleName = null;
            resources.ApplyResources(this.chkOneLinePerBlock, "chkOneLinePerBlock");
            this.chkOneLinePerBlock.BackgroundImage = null;
            this.chkOneLinePerBlock.Font = null;
            this.chkOneLinePerBlock.Name = "chkOneLinePerBlock";
            this.chkOneLinePerBlock.UseVisualStyleBackColor = true;
            // 
            // chkListLanguages
            // 
            this.chkListLanguages.AccessibleDescription = null;
            this.chkListLanguages.AccessibleName = null;
            resources.ApplyResources(this.chkListLanguages, "chkListLanguages");
            this.chkListLanguages.BackgroundImage = null;
            this.chkListLanguages.Font = null;
            this.chkListLanguages.FormattingEnabled = true;
            this.chkListLanguages.Items.AddRange(new object[] {
            resources.GetString("chkListLanguages.Items"),
            resources.GetString("chkListLanguages.Items1"),
            resources.GetString("chkListLanguages.Items2"),
            resources.GetString("chkListLanguages.Items3"),
            resources.GetString("chkListLanguages.Items4"),
            resources.GetString("chkListLanguages.Items5"),
            resources.GetString("chkListLanguages.Items6"),
            resources.GetString("chkListLanguages.Items7"),
            resources.GetString("chkListLanguages.Items8"),
            resources.GetString("chkListLanguages.Items9"),
            resources.GetString("chkListLanguages.Items10"),
            resources.GetString("chkListLanguages.Items11"),
            resources.GetString("chkListLanguages.Items12"),
            resources.GetString("chkListLanguages.Items13"),
            resources.GetString("chkListLanguages.Items14"),
            resources.GetString("chkListLanguages.Items15"),
            resources.GetString("chkListLanguages.Items16"),
            resources.GetString("chkListLanguages.Items17"),
            resources.GetString("chkListLanguages.Items18"),
            resources.GetString("chkListLanguages.Items19"),
            resources.GetString("chkListLanguages.Items20"),
            resources.GetString("chkListLanguages.Items21"),
            resources.GetString("chkListLanguages.Items22"),
            resources.GetString("chkListLanguages.Items23"),
            resources.GetString("chkListLanguages.Items24"),
            resources.GetString("chkListLanguages.Items25"),
            resources.GetString("chkListLanguages.Items26"),
            resources.GetString("chkListLanguages.Items27"),
            resources.GetString("chkListLanguages.Items28"),
            resources.GetString("chkListLanguages.Items29"),
            resources.GetString("chkListLanguages.Items30"),
            resources.GetString("chkListLanguages.Items31"),
            resources.GetString("chkListLanguages.Items32"),
            resources.GetString("chkListLanguages.Items33"),
            resources.GetString("chkListLanguages.Items34"),
            resources.GetString("chkListLanguages.Items35"),
            resources.GetString("chkListLanguages.Items36"),
            resources.GetString("chkListLanguages.Items37"),
            resources.GetString("chkListLanguages.Items38"),
            resources.GetString("chkListLanguages.Items39"),
            resources.GetString("chkListLanguages.Items40"),
            resources.GetString("chkListLanguages.Items41"),
            resources.GetString("chkListLanguages.Items42"),
            resources.GetString("chkListLanguages.Items43"),
            resources.GetString("chkListLanguages.Items44"),
            resources.GetString("chkListLanguages.Items45"),
            resources.GetString("chkListLanguages.Items46"),
            resources.GetString("chkListLanguages.Items47"),
            resources.GetString("chkListLanguages.Items48"),
            resources.GetString("chkListLanguages.Items49"),
            resources.GetString("chkListLanguages.Items50"),
            resources.GetString("chkListLanguages.Items51"),
            resources.GetString("chkListLanguages.Items52"),
            resources.GetString("chkListLanguages.Items53"),
            resources.GetString("chkListLanguages.Items54"),
            resources.GetString("chkListLanguages.Items55"),
            resources.GetString("chkListLanguages.Items56"),
            resources.GetString("chkListLanguages.Items57"),
            resources.GetString("chkListLanguages.Items58"),
            resources.GetString("chkListLanguages.Items59"),
            resources.GetString("chkListLanguages.Items60"),
            resources.GetString("chkListLanguages.Items61"),
            resources.GetString("chkListLanguages.Items62"),
            resources.GetString("chkListLanguages.Items63"),
            resources.GetString("chkListLanguages.Items64"),
            resources.GetString("chkListLanguages.Items65"),
            resources.GetString("chkListLanguages.Items66"),
            resources.GetString("chkListLanguages.Items67"),
            resources.GetString("chkListLanguages.Items68"),
            resources.GetString("chkListLanguages.Items69"),
            resources.GetString("chkListLanguages.Items70"),
            resources.GetString("chkListLanguages.Items71"),
            resources.GetString("chkListLanguages.Items72"),
            resources.GetString("chkListLanguages.Items73"),
            resources.GetString("chkListLanguages.Items74"),
            resources.GetString("chkListLanguages.Items75"),
            resources.GetString("chkListLanguages.Items76"),
            resources.GetString("chkListLanguages.Items77"),
            resources.GetString("chkListLanguages.Items78"),
            resources.GetString("chkListLanguages.Items79"),
            resources.GetString("chkListLanguages.Items80"),
            resources.GetString("chkListLanguages.Items81"),
            resources.GetString("chkListLanguages.Items82"),
            resources.GetString("chkListLanguages.Items83"),
            resources.GetString("chkListLanguages.Items84"),
            resources.GetString("chkListLanguages.Items85"),
            resources.GetString("chkListLanguages.Items86"),
            resources.GetString("chkListLanguages.Items87"),
            resources.GetString("chkListLanguages.Items88"),
            resources.GetString("chkListLanguages.Items89"),
            resources.GetString("chkListLanguages.Items90"),
            resources.GetString("chkListLanguages.Items91"),
            resources.GetString("chkListLanguages.Items92"),
            resources.GetString("chkListLanguages.Items93"),
            resources.GetString("chkListLanguages.Items94"),
            resources.GetString("chkListLanguages.Items95"),
            resources.GetString("chkListLanguages.Items96"),
            resources.GetString("chkListLanguages.Items97"),
            resources.GetString("chkListLanguages.Items98"),
            resources.GetString("chkListLanguages.Items99"),
            resources.GetString("chkListLanguages.Items100"),
            resources.GetString("chkListLanguages.Items101"),
            resources.GetString("chkListLanguages.Items102"),
            resources.GetString("chkListLanguages.Items103"),
            resources.GetString("chkListLanguages.Items104"),
            resources.GetString("chkListLanguages.Items105"),
            resources.GetString("chkListLanguages.Items106"),
            resources.GetString("chkListLanguages.Items107"),
            resources.GetString("chkListLanguages.Items108"),
            resources.GetString("chkListLanguages.Items109"),
            resources.GetString("chkListLanguages.Items110"),
            resources.GetString("chkListLanguages.Items111"),
            resources.GetString("chkListLanguages.Items112"),
            resources.GetString("chkListLanguages.Items113"),
            resources.GetString("chkListLanguages.Items114"),
            resources.GetString("chkListLanguages.Items115"),
            resources.GetString("chkListLanguages.Items116"),
            resources.GetString("chkListLanguages.Items117"),
            resources.GetString("chkListLanguages.Items118"),
            resources.GetString("chkListLanguages.Items119"),
            resources.GetString("chkListLanguages.Items120"),
            resources.GetString("chkListLanguages.Items121"),
            resources.GetString("chkListLanguages.Items122"),
            resources.GetString("chkListLanguages.Items123"),
            resources.GetString("chkListLanguages.Items124"),
            resources.GetString("chkListLanguages.Items125"),
            resources.GetString("chkListLanguages.Items126"),
            resources.GetString("chkListLanguages.Items127"),
            resources.GetString("chkListLanguages.Items128"),
            resources.GetString("chkListLanguages.Items129"),
            resources.GetString("chkListLanguages.Items130"),
            resources.GetString("chkListLanguages.Items131"),
            resources.GetString("chkListLanguages.Items132"),
            resources.GetString("chkListLanguages.Items133"),
            resources.GetString("chkListLanguages.Items134"),
            resources.GetString("chkListLanguages.Items135"),
            resources.GetString("chkListLanguages.Items136"),
            resources.GetString("chkListLanguages.Items137"),
            resources.GetString("chkListLanguages.Items138"),
            resources.GetString("chkListLanguages.Items139"),
            resources.GetString("chkListLanguages.Items140"),
            resources.GetString("chkListLanguages.Items141"),
            resources.GetString("chkListLanguages.Items142"),
            resources.GetString("chkListLanguages.Items143"),
            resources.GetString("chkListLanguages.Items144"),
            resources.GetString("chkListLanguages.Items145"),
            resources.GetString("chkListLanguages.Items146"),
            resources.GetString("chkListLanguages.Items147"),
            resources.GetString("chkListLanguages.Items148"),
            resources.GetString("chkListLanguages.Items149"),
            resources.GetString("chkListLanguages.Items150"),
            resources.GetString("chkListLanguages.Items151"),
            resources.GetString("chkListLanguages.Items152"),
            resources.GetString("chkListLanguages.Items153"),
            resources.GetString("chkListLanguages.Items154"),
            resources.GetString("chkListLanguages.Items155"),
            resources.GetString("chkListLanguages.Items156"),
            resources.GetString("chkListLanguages.Items157"),
            resources.GetString("chkListLanguages.Items158"),
            resources.GetString("chkListLanguages.Items159"),
            resources.GetString("chkListLanguages.Items160"),
            resources.GetString("chkListLanguages.Items161"),
            resources.GetString("chkListLanguages.Items162"),
            resources.GetString("chkListLanguages.Items163"),
            resources.GetString("chkListLanguages.Items164"),
            resources.GetString("chkListLanguages.Items165"),
            resources.GetString("chkListLanguages.Items166"),
            resources.GetString("chkListLanguages.Items167"),
            resources.GetString("chkListLanguages.Items168"),
            resources.GetString("chkListLanguages.Items169"),
            resources.GetString("chkListLanguages.Items170"),
            resources.GetString("chkListLanguages.Items171"),
            resources.GetString("chkListLanguages.Items172"),
            resources.GetString("chkListLanguages.Items173"),
            resources.GetString("chkListLanguages.Items174"),
            resources.GetString("chkListLanguages.Items175"),
            resources.GetString("chkListLanguages.Items176"),
            resources.GetString("chkListLanguages.Items177"),
            resources.GetString("chkListLanguages.Items178"),
            resources.GetString("chkListLanguages.Items179"),
            resources.GetString("chkListLanguages.Items180"),
            resources.GetString("chkListLanguages.Items181"),
            resources.GetString("chkListLanguages.Items182"),
            resources.GetString("chkListLanguages.Items183"),
            resources.GetString("chkListLanguages.Items184"),
            resources.GetString("chkListLanguages.Items185"),
            resources.GetString("chkListLanguages.Items186"),
            resources.GetString("chkListLanguages.Items187"),
            resources.GetString("chkListLanguages.Items188"),
            resources.GetString("chkListLanguages.Items189"),
            resources.GetString("chkListLanguages.Items190"),
            resources.GetString("chkListLanguages.Items191"),
            resources.GetString("chkListLanguages.Items192"),
            resources.GetString("chkListLanguages.Items193"),
            resources.GetString("chkListLanguages.Items194")});
            this.chkListLanguages.MultiColumn = true;
            this.chkListLanguages.Name = "chkListLanguages";
            // 
            // updRecCount
            // 
            this.updRecCount.AccessibleDescription = null;
            this.updRecCount.AccessibleName = null;
            resources.ApplyResources(this.updRecCount, "updRecCount");
            this.updRecCount.Font = null;
            this.updRecCount.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.updRecCount.Name = "updRecCount";
            this.updRecCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Font = null;
            this.label15.Name = "label15";
            // 
            // cmbRecProcesses
            // 
            this.cmbRecProcesses.AccessibleDescription = null;
            this.cmbRecProcesses.AccessibleName = null;
            resources.ApplyResources(this.cmbRecProcesses, "cmbRecProcesses");
            this.cmbRecProcesses.BackgroundImage = null;
            this.cmbRecProcesses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecProcesses.Font = null;
            this.cmbRecProcesses.FormattingEnabled = true;
            this.cmbRecProcesses.Items.AddRange(new object[] {
            resources.GetString("cmbRecProcesses.Items"),
            resources.GetString("cmbRecProcesses.Items1")});
            this.cmbRecProcesses.Name = "cmbRecProcesses";
            this.cmbRecProcesses.SelectedIndexChanged += new System.EventHandler(this.cmbRecProcesses_SelectedIndexChanged);
            // 
            // chkUsePhysicalCPUs
            // 
            this.chkUsePhysicalCPUs.AccessibleDescription = null;
            this.chkUsePhysicalCPUs.AccessibleName = null;
            resources.ApplyResources(this.chkUsePhysicalCPUs, "chkUsePhysicalCPUs");
            this.chkUsePhysicalCPUs.BackgroundImage = null;
            this.chkUsePhysicalCPUs.Font = null;
            this.chkUsePhysicalCPUs.Name = "chkUsePhysicalCPUs";
            this.chkUsePhysicalCPUs.UseVisualStyleBackColor = true;
            // 
            // mainTab
            // 
            this.mainTab.AccessibleDescription = null;
            this.mainTab.AccessibleName = null;
            resources.ApplyResources(this.mainTab, "mainTab");
            this.mainTab.BackgroundImage = null;
            this.mainTab.Controls.Add(this.pageProfiles);
            this.mainTab.Controls.Add(this.tabPage5);
            this.mainTab.Controls.Add(this.pageRecognition);
            this.mainTab.Controls.Add(this.pageExport);
            this.mainTab.Font = null;
            this.mainTab.Name = "mainTab";
            this.mainTab.SelectedIndex = 0;
            // 
            // pageProfiles
            // 
            this.pageProfiles.AccessibleDescription = null;
            this.pageProfiles.AccessibleName = null;
            resources.ApplyResources(this.pageProfiles, "pageProfiles");
            this.pageProfiles.BackgroundImage = null;
            this.pageProfiles.Controls.Add(this.cmbProfTextTextraction);
            this.pageProfiles.Controls.Add(this.cmbProfBookArchiving);
            this.pageProfiles.Controls.Add(this.cmbProfDocArchiving);
            this.pageProfiles.Controls.Add(this.cmbProfDocConversion);
            this.pageProfiles.Controls.Add(this.label23);
            this.pageProfiles.Controls.Add(this.rTextAccuracy);
            this.pageProfiles.Controls.Add(this.label22);
            this.pageProfiles.Controls.Add(this.rBookAccuracy);
            this.pageProfiles.Controls.Add(this.label19);
            this.pageProfiles.Controls.Add(this.rProfArchivingAccuracy);
            this.pageProfiles.Controls.Add(this.label17);
            this.pageProfiles.Controls.Add(this.rProfConversionAccuracy);
            this.pageProfiles.Controls.Add(this.rProfNotUsed);
            this.pageProfiles.Font = null;
            this.pageProfiles.Name = "pageProfiles";
            this.pageProfiles.UseVisualStyleBackColor = true;
            // 
            // cmbProfTextTextraction
            // 
            this.cmbProfTextTextraction.AccessibleDescription = null;
            this.cmbProfTextTextraction.AccessibleName = null;
            resources.ApplyResources(this.cmbProfTextTextraction, "cmbProfTextTextraction");
            this.cmbProfTextTextraction.BackgroundImage = null;
            this.cmbProfTextTextraction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProfTextTextraction.Font = null;
            this.cmbProfTextTextraction.FormattingEnabled = true;
            this.cmbProfTextTextraction.Items.AddRange(new object[] {
            resources.GetString("cmbProfTextTextraction.Items"),
            resources.GetString("cmbProfTextTextraction.Items1")});
            this.cmbProfTextTextraction.Name = "cmbProfTextTextraction";
            // 
            // cmbProfBookArchiving
            // 
            this.cmbProfBookArchiving.AccessibleDescription = null;
            this.cmbProfBookArchiving.AccessibleName = null;
            resources.ApplyResources(this.cmbProfBookArchiving, "cmbProfBookArchiving");
            this.cmbProfBookArchiving.BackgroundImage = null;
            this.cmbProfBookArchiving.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProfBookArchiving.Font = null;
            this.cmbProfBookArchiving.FormattingEnabled = true;
            this.cmbProfBookArchiving.Items.AddRange(new object[] {
            resources.GetString("cmbProfBookArchiving.Items"),
            resources.GetString("cmbProfBookArchiving.Items1")});
            this.cmbProfBookArchiving.Name = "cmbProfBookArchiving";
            // 
            // cmbProfDocArchiving
            // 
            this.cmbProfDocArchiving.AccessibleDescription = null;
            this.cmbProfDocArchiving.AccessibleName = null;
            resources.ApplyResources(this.cmbProfDocArchiving, "cmbProfDocArchiving");
            this.cmbProfDocArchiving.BackgroundImage = null;
            this.cmbProfDocArchiving.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProfDocArchiving.Font = null;
            this.cmbProfDocArchiving.FormattingEnabled = true;
            this.cmbProfDocArchiving.Items.AddRange(new object[] {
            resources.GetString("cmbProfDocArchiving.Items"),
            resources.GetString("cmbProfDocArchiving.Items1")});
            this.cmbProfDocArchiving.Name = "cmbProfDocArchiving";
            // 
            // cmbProfDocConversion
            // 
            this.cmbProfDocConversion.AccessibleDescription = null;
            this.cmbProfDocConversion.AccessibleName = null;
            resources.ApplyResources(this.cmbProfDocConversion, "cmbProfDocConversion");
            this.cmbProfDocConversion.BackgroundImage = null;
            this.cmbProfDocConversion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProfDocConversion.Font = null;
            this.cmbProfDocConversion.FormattingEnabled = true;
            this.cmbProfDocConversion.Items.AddRange(new object[] {
            resources.GetString("cmbProfDocConversion.Items"),
            resources.GetString("cmbProfDocConversion.Items1")});
            this.cmbProfDocConversion.Name = "cmbProfDocConversion";
            // 
            // label23
            // 
            this.label23.AccessibleDescription = null;
            this.label23.AccessibleName = null;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Font = null;
            this.label23.Name = "label23";
            // 
            // rTextAccuracy
            // 
            this.rTextAccuracy.AccessibleDescription = null;
            this.rTextAccuracy.AccessibleName = null;
            resources.ApplyResources(this.rTextAccuracy, "rTextAccuracy");
            this.rTextAccuracy.BackgroundImage = null;
            this.rTextAccuracy.Font = null;
            this.rTextAccuracy.Name = "rTextAccuracy";
            this.rTextAccuracy.UseVisualStyleBackColor = true;
            this.rTextAccuracy.CheckedChanged += new System.EventHandler(this.rProfNotUsed_CheckedChanged);
            // 
            // label22
            // 
            this.label22.AccessibleDescription = null;
            this.label22.AccessibleName = null;
            resources.ApplyResources(this.label22, "label22");
            this.label22.Font = null;
            this.label22.Name = "label22";
            // 
            // rBookAccuracy
            // 
            this.rBookAccuracy.AccessibleDescription = null;
            this.rBookAccuracy.AccessibleName = null;
            resources.ApplyResources(this.rBookAccuracy, "rBookAccuracy");
            this.rBookAccuracy.BackgroundImage = null;
            this.rBookAccuracy.Font = null;
            this.rBookAccuracy.Name = "rBookAccuracy";
            this.rBookAccuracy.UseVisualStyleBackColor = true;
            this.rBookAccuracy.CheckedChanged += new System.EventHandler(this.rProfNotUsed_CheckedChanged);
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Font = null;
            this.label19.Name = "label19";
            // 
            // rProfArchivingAccuracy
            // 
            this.rProfArchivingAccuracy.AccessibleDescription = null;
            this.rProfArchivingAccuracy.AccessibleName = null;
            resources.ApplyResources(this.rProfArchivingAccuracy, "rProfArchivingAccuracy");
            this.rProfArchivingAccuracy.BackgroundImage = null;
            this.rProfArchivingAccuracy.Font = null;
            this.rProfArchivingAccuracy.Name = "rProfArchivingAccuracy";
            this.rProfArchivingAccuracy.UseVisualStyleBackColor = true;
            this.rProfArchivingAccuracy.CheckedChanged += new System.EventHandler(this.rProfNotUsed_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AccessibleDescription = null;
            this.label17.AccessibleName = null;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Font = null;
            this.label17.Name = "label17";
            // 
            // rProfConversionAccuracy
            // 
            this.rProfConversionAccuracy.AccessibleDescription = null;
            this.rProfConversionAccuracy.AccessibleName = null;
            resources.ApplyResources(this.rProfConversionAccuracy, "rProfConversionAccuracy");
            this.rProfConversionAccuracy.BackgroundImage = null;
            this.rProfConversionAccuracy.Font = null;
            this.rProfConversionAccuracy.Name = "rProfConversionAccuracy";
            this.rProfConversionAccuracy.UseVisualStyleBackColor = true;
            this.rProfConversionAccuracy.CheckedChanged += new System.EventHandler(this.rProfNotUsed_CheckedChanged);
            // 
            // rProfNotUsed
            // 
            this.rProfNotUsed.AccessibleDescription = null;
            this.rProfNotUsed.AccessibleName = null;
            resources.ApplyResources(this.rProfNotUsed, "rProfNotUsed");
            this.rProfNotUsed.BackgroundImage = null;
            this.rProfNotUsed.Checked = true;
            this.rProfNotUsed.Font = null;
            this.rProfNotUsed.Name = "rProfNotUsed";
            this.rProfNotUsed.TabStop = true;
            this.rProfNotUsed.UseVisualStyleBackColor = true;
            this.rProfNotUsed.CheckedChanged += new System.EventHandler(this.rProfNotUsed_CheckedChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.AccessibleDescription = null;
            this.tabPage5.AccessibleName = null;
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.BackgroundImage = null;
            this.tabPage5.Controls.Add(this.groupBox14);
            this.tabPage5.Controls.Add(this.groupBox13);
            this.tabPage5.Controls.Add(this.groupBox12);
            this.tabPage5.Controls.Add(this.groupBox11);
            this.tabPage5.Font = null;
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.AccessibleDescription = null;
            this.groupBox14.AccessibleName = null;
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.BackgroundImage = null;
            this.groupBox14.Controls.Add(this.chkIntelligentOCR);
            this.groupBox14.Font = null;
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // chkIntelligentOCR
            // 
            this.chkIntelligentOCR.AccessibleDescription = null;
            this.chkIntelligentOCR.AccessibleName = null;
            resources.ApplyResources(this.chkIntelligentOCR, "chkIntelligentOCR");
            this.chkIntelligentOCR.BackgroundImage = null;
            this.chkIntelligentOCR.Font = null;
            this.chkIntelligentOCR.Name = "chkIntelligentOCR";
            this.chkIntelligentOCR.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.AccessibleDescription = null;
            this.groupBox13.AccessibleName = null;
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.BackgroundImage = null;
            this.groupBox13.Controls.Add(this.cmbPerformance);
            this.groupBox13.Controls.Add(this.chkOneLinePerBlock);
            this.groupBox13.Controls.Add(this.chkProhibitHypenation);
            this.groupBox13.Controls.Add(this.label2);
            this.groupBox13.Controls.Add(this.chkProhibitInterblockHypenation);
            this.groupBox13.Controls.Add(this.chkOneWordPerLine);
            this.groupBox13.Controls.Add(this.cmbTextType);
            this.groupBox13.Controls.Add(this.chkProhibitItalic);
            this.groupBox13.Controls.Add(this.chkProhibitSubscript);
            this.groupBox13.Controls.Add(this.label1);
            this.groupBox13.Controls.Add(this.chkProhibitSuperscript);
            this.groupBox13.Font = null;
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // groupBox12
            // 
            this.groupBox12.AccessibleDescription = null;
            this.groupBox12.AccessibleName = null;
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.BackgroundImage = null;
            this.groupBox12.Controls.Add(this.chkListLanguages);
            this.groupBox12.Font = null;
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // groupBox11
            // 
            this.groupBox11.AccessibleDescription = null;
            this.groupBox11.AccessibleName = null;
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.BackgroundImage = null;
            this.groupBox11.Controls.Add(this.updRecCount);
            this.groupBox11.Controls.Add(this.label15);
            this.groupBox11.Controls.Add(this.chkUsePhysicalCPUs);
            this.groupBox11.Controls.Add(this.cmbRecProcesses);
            this.groupBox11.Font = null;
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // pageRecognition
            // 
            this.pageRecognition.AccessibleDescription = null;
            this.pageRecognition.AccessibleName = null;
            resources.ApplyResources(this.pageRecognition, "pageRecognition");
            this.pageRecognition.BackgroundImage = null;
            this.pageRecognition.Controls.Add(this.customTabControl1);
            this.pageRecognition.Font = null;
            this.pageRecognition.Name = "pageRecognition";
            this.pageRecognition.UseVisualStyleBackColor = true;
            // 
            // pageExport
            // 
            this.pageExport.AccessibleDescription = null;
            this.pageExport.AccessibleName = null;
            resources.ApplyResources(this.pageExport, "pageExport");
            this.pageExport.BackgroundImage = null;
            this.pageExport.Controls.Add(this.tabExport);
            this.pageExport.Font = null;
            this.pageExport.Name = "pageExport";
            this.pageExport.UseVisualStyleBackColor = true;
            // 
            // tabExport
            // 
            this.tabExport.AccessibleDescription = null;
            this.tabExport.AccessibleName = null;
            resources.ApplyResources(this.tabExport, "tabExport");
            this.tabExport.BackgroundImage = null;
            this.tabExport.Controls.Add(this.tabPage7);
            this.tabExport.Controls.Add(this.pageXmlExport);
            this.tabExport.Controls.Add(this.tabPage4);
            this.tabExport.Font = null;
            this.tabExport.Name = "tabExport";
            this.tabExport.SelectedIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.AccessibleDescription = null;
            this.tabPage7.AccessibleName = null;
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.BackgroundImage = null;
            this.tabPage7.Controls.Add(this.chkKeepOrigRes);
            this.tabPage7.Controls.Add(this.groupBox9);
            this.tabPage7.Controls.Add(this.chkTagged);
            this.tabPage7.Controls.Add(this.chkXmp);
            this.tabPage7.Controls.Add(this.groupBox8);
            this.tabPage7.Controls.Add(this.updwonQuality);
            this.tabPage7.Controls.Add(this.label6);
            this.tabPage7.Controls.Add(this.updownRes);
            this.tabPage7.Controls.Add(this.labelOrigRes);
            this.tabPage7.Controls.Add(this.chkWriteLinks);
            this.tabPage7.Controls.Add(this.chkReplaceUncertainWords);
            this.tabPage7.Controls.Add(this.chkKeepTextBackColor);
            this.tabPage7.Controls.Add(this.chkEmbedFonts);
            this.tabPage7.Font = null;
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // chkKeepOrigRes
            // 
            this.chkKeepOrigRes.AccessibleDescription = null;
            this.chkKeepOrigRes.AccessibleName = null;
            resources.ApplyResources(this.chkKeepOrigRes, "chkKeepOrigRes");
            this.chkKeepOrigRes.BackgroundImage = null;
            this.chkKeepOrigRes.Font = null;
            this.chkKeepOrigRes.Name = "chkKeepOrigRes";
            this.chkKeepOrigRes.UseVisualStyleBackColor = true;
            this.chkKeepOrigRes.CheckedChanged += new System.EventHandler(this.chkKeepOrigRes_CheckedChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.AccessibleDescription = null;
            this.groupBox9.AccessibleName = null;
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.BackgroundImage = null;
            this.groupBox9.Controls.Add(this.label16);
            this.groupBox9.Controls.Add(this.cmbMCR);
            this.groupBox9.Controls.Add(this.cmbExportMode);
            this.groupBox9.Controls.Add(this.label3);
            this.groupBox9.Controls.Add(this.cmbPdfScenario);
            this.groupBox9.Controls.Add(this.label13);
            this.groupBox9.Font = null;
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.Name = "label16";
            // 
            // cmbMCR
            // 
            this.cmbMCR.AccessibleDescription = null;
            this.cmbMCR.AccessibleName = null;
            resources.ApplyResources(this.cmbMCR, "cmbMCR");
            this.cmbMCR.BackgroundImage = null;
            this.cmbMCR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMCR.Font = null;
            this.cmbMCR.FormattingEnabled = true;
            this.cmbMCR.Items.AddRange(new object[] {
            resources.GetString("cmbMCR.Items"),
            resources.GetString("cmbMCR.Items1"),
            resources.GetString("cmbMCR.Items2")});
            this.cmbMCR.Name = "cmbMCR";
            // 
            // cmbExportMode
            // 
            this.cmbExportMode.AccessibleDescription = null;
            this.cmbExportMode.AccessibleName = null;
            resources.ApplyResources(this.cmbExportMode, "cmbExportMode");
            this.cmbExportMode.BackgroundImage = null;
            this.cmbExportMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExportMode.Font = null;
            this.cmbExportMode.FormattingEnabled = true;
            this.cmbExportMode.Items.AddRange(new object[] {
            resources.GetString("cmbExportMode.Items"),
            resources.GetString("cmbExportMode.Items1"),
            resources.GetString("cmbExportMode.Items2"),
            resources.GetString("cmbExportMode.Items3")});
            this.cmbExportMode.Name = "cmbExportMode";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // cmbPdfScenario
            // 
            this.cmbPdfScenario.AccessibleDescription = null;
            this.cmbPdfScenario.AccessibleName = null;
            resources.ApplyResources(this.cmbPdfScenario, "cmbPdfScenario");
            this.cmbPdfScenario.BackgroundImage = null;
            this.cmbPdfScenario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPdfScenario.Font = null;
            this.cmbPdfScenario.FormattingEnabled = true;
            this.cmbPdfScenario.Items.AddRange(new object[] {
            resources.GetString("cmbPdfScenario.Items"),
            resources.GetString("cmbPdfScenario.Items1"),
            resources.GetString("cmbPdfScenario.Items2"),
            resources.GetString("cmbPdfScenario.Items3")});
            this.cmbPdfScenario.Name = "cmbPdfScenario";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            // 
            // chkTagged
            // 
            this.chkTagged.AccessibleDescription = null;
            this.chkTagged.AccessibleName = null;
            resources.ApplyResources(this.chkTagged, "chkTagged");
            this.chkTagged.BackgroundImage = null;
            this.chkTagged.Font = null;
            this.chkTagged.Name = "chkTagged";
            this.chkTagged.UseVisualStyleBackColor = true;
            // 
            // chkXmp
            // 
            this.chkXmp.AccessibleDescription = null;
            this.chkXmp.AccessibleName = null;
            resources.ApplyResources(this.chkXmp, "chkXmp");
            this.chkXmp.BackgroundImage = null;
            this.chkXmp.Font = null;
            this.chkXmp.Name = "chkXmp";
            this.chkXmp.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.AccessibleDescription = null;
            this.groupBox8.AccessibleName = null;
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.BackgroundImage = null;
            this.groupBox8.Controls.Add(this.cmbColorImageExport);
            this.groupBox8.Controls.Add(this.cmbBWImageExport);
            this.groupBox8.Controls.Add(this.label4);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.cmbGrayImageExport);
            this.groupBox8.Font = null;
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // cmbColorImageExport
            // 
            this.cmbColorImageExport.AccessibleDescription = null;
            this.cmbColorImageExport.AccessibleName = null;
            resources.ApplyResources(this.cmbColorImageExport, "cmbColorImageExport");
            this.cmbColorImageExport.BackgroundImage = null;
            this.cmbColorImageExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColorImageExport.Font = null;
            this.cmbColorImageExport.FormattingEnabled = true;
            this.cmbColorImageExport.Items.AddRange(new object[] {
            resources.GetString("cmbColorImageExport.Items"),
            resources.GetString("cmbColorImageExport.Items1"),
            resources.GetString("cmbColorImageExport.Items2"),
            resources.GetString("cmbColorImageExport.Items3"),
            resources.GetString("cmbColorImageExport.Items4"),
            resources.GetString("cmbColorImageExport.Items5"),
            resources.GetString("cmbColorImageExport.Items6"),
            resources.GetString("cmbColorImageExport.Items7"),
            resources.GetString("cmbColorImageExport.Items8"),
            resources.GetString("cmbColorImageExport.Items9"),
            resources.GetString("cmbColorImageExport.Items10"),
            resources.GetString("cmbColorImageExport.Items11"),
            resources.GetString("cmbColorImageExport.Items12"),
            resources.GetString("cmbColorImageExport.Items13"),
            resources.GetString("cmbColorImageExport.Items14")});
            this.cmbColorImageExport.Name = "cmbColorImageExport";
            // 
            // cmbBWImageExport
            // 
            this.cmbBWImageExport.AccessibleDescription = null;
            this.cmbBWImageExport.AccessibleName = null;
            resources.ApplyResources(this.cmbBWImageExport, "cmbBWImageExport");
            this.cmbBWImageExport.BackgroundImage = null;
            this.cmbBWImageExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBWImageExport.Font = null;
            this.cmbBWImageExport.FormattingEnabled = true;
            this.cmbBWImageExport.Items.AddRange(new object[] {
            resources.GetString("cmbBWImageExport.Items"),
            resources.GetString("cmbBWImageExport.Items1"),
            resources.GetString("cmbBWImageExport.Items2"),
            resources.GetString("cmbBWImageExport.Items3"),
            resources.GetString("cmbBWImageExport.Items4"),
            resources.GetString("cmbBWImageExport.Items5"),
            resources.GetString("cmbBWImageExport.Items6"),
            resources.GetString("cmbBWImageExport.Items7"),
            resources.GetString("cmbBWImageExport.Items8"),
            resources.GetString("cmbBWImageExport.Items9"),
            resources.GetString("cmbBWImageExport.Items10"),
            resources.GetString("cmbBWImageExport.Items11"),
            resources.GetString("cmbBWImageExport.Items12"),
            resources.GetString("cmbBWImageExport.Items13"),
            resources.GetString("cmbBWImageExport.Items14")});
            this.cmbBWImageExport.Name = "cmbBWImageExport";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.label12.Name = "label12";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            // 
            // cmbGrayImageExport
            // 
            this.cmbGrayImageExport.AccessibleDescription = null;
            this.cmbGrayImageExport.AccessibleName = null;
            resources.ApplyResources(this.cmbGrayImageExport, "cmbGrayImageExport");
            this.cmbGrayImageExport.BackgroundImage = null;
            this.cmbGrayImageExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrayImageExport.Font = null;
            this.cmbGrayImageExport.FormattingEnabled = true;
            this.cmbGrayImageExport.Items.AddRange(new object[] {
            resources.GetString("cmbGrayImageExport.Items"),
            resources.GetString("cmbGrayImageExport.Items1"),
            resources.GetString("cmbGrayImageExport.Items2"),
            resources.GetString("cmbGrayImageExport.Items3"),
            resources.GetString("cmbGrayImageExport.Items4"),
            resources.GetString("cmbGrayImageExport.Items5"),
            resources.GetString("cmbGrayImageExport.Items6"),
            resources.GetString("cmbGrayImageExport.Items7"),
            resources.GetString("cmbGrayImageExport.Items8"),
            resources.GetString("cmbGrayImageExport.Items9"),
            resources.GetString("cmbGrayImageExport.Items10"),
            resources.GetString("cmbGrayImageExport.Items11"),
            resources.GetString("cmbGrayImageExport.Items12"),
            resources.GetString("cmbGrayImageExport.Items13"),
            resources.GetString("cmbGrayImageExport.Items14")});
            this.cmbGrayImageExport.Name = "cmbGrayImageExport";
            // 
            // updwonQuality
            // 
            this.updwonQuality.AccessibleDescription = null;
            this.updwonQuality.AccessibleName = null;
            resources.ApplyResources(this.updwonQuality, "updwonQuality");
            this.updwonQuality.Font = null;
            this.updwonQuality.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updwonQuality.Name = "updwonQuality";
            this.updwonQuality.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // updownRes
            // 
            this.updownRes.AccessibleDescription = null;
            this.updownRes.AccessibleName = null;
            resources.ApplyResources(this.updownRes, "updownRes");
            this.updownRes.Font = null;
            this.updownRes.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.updownRes.Minimum = new decimal(new int[] {
            72,
            0,
            0,
            0});
            this.updownRes.Name = "updownRes";
            this.updownRes.Value = new decimal(new int[] {
            72,
            0,
            0,
            0});
            // 
            // labelOrigRes
            // 
            this.labelOrigRes.AccessibleDescription = null;
            this.labelOrigRes.AccessibleName = null;
            resources.ApplyResources(this.labelOrigRes, "labelOrigRes");
            this.labelOrigRes.Font = null;
            this.labelOrigRes.Name = "labelOrigRes";
            // 
            // chkWriteLinks
            // 
            this.chkWriteLinks.AccessibleDescription = null;
            this.chkWriteLinks.AccessibleName = null;
            resources.ApplyResources(this.chkWriteLinks, "chkWriteLinks");
            this.chkWriteLinks.BackgroundImage = null;
            this.chkWriteLinks.Font = null;
            this.chkWriteLinks.Name = "chkWriteLinks";
            this.chkWriteLinks.UseVisualStyleBackColor = true;
            // 
            // chkReplaceUncertainWords
            // 
            this.chkReplaceUncertainWords.AccessibleDescription = null;
            this.chkReplaceUncertainWords.AccessibleName = null;
            resources.ApplyResources(this.chkReplaceUncertainWords, "chkReplaceUncertainWords");
            this.chkReplaceUncertainWords.BackgroundImage = null;
            this.chkReplaceUncertainWords.Font = null;
            this.chkReplaceUncertainWords.Name = "chkReplaceUncertainWords";
            this.chkReplaceUncertainWords.UseVisualStyleBackColor = true;
            // 
            // chkKeepTextBackColor
            // 
            this.chkKeepTextBackColor.AccessibleDescription = null;
            this.chkKeepTextBackColor.AccessibleName = null;
            resources.ApplyResources(this.chkKeepTextBackColor, "chkKeepTextBackColor");
            this.chkKeepTextBackColor.BackgroundImage = null;
            this.chkKeepTextBackColor.Font = null;
            this.chkKeepTextBackColor.Name = "chkKeepTextBackColor";
            this.chkKeepTextBackColor.UseVisualStyleBackColor = true;
            // 
            // chkEmbedFonts
            // 
            this.chkEmbedFonts.AccessibleDescription = null;
            this.chkEmbedFonts.AccessibleName = null;
            resources.ApplyResources(this.chkEmbedFonts, "chkEmbedFonts");
            this.chkEmbedFonts.BackgroundImage = null;
            this.chkEmbedFonts.Font = null;
            this.chkEmbedFonts.Name = "chkEmbedFonts";
            this.chkEmbedFonts.UseVisualStyleBackColor = true;
            // 
            // pageXmlExport
            // 
            this.pageXmlExport.AccessibleDescription = null;
            this.pageXmlExport.AccessibleName = null;
            resources.ApplyResources(this.pageXmlExport, "pageXmlExport");
            this.pageXmlExport.BackgroundImage = null;
            this.pageXmlExport.Controls.Add(this.label14);
            this.pageXmlExport.Controls.Add(this.cmbCharAttr);
            this.pageXmlExport.Controls.Add(this.chkOriginalCoord);
            this.pageXmlExport.Controls.Add(this.chkWriteWordVariants);
            this.pageXmlExport.Controls.Add(this.chkWriteCharVariants);
            this.pageXmlExport.Controls.Add(this.chkWriteCharFormats);
            this.pageXmlExport.Font = null;
            this.pageXmlExport.Name = "pageXmlExport";
            this.pageXmlExport.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.label14.Name = "label14";
            // 
            // cmbCharAttr
            // 
            this.cmbCharAttr.AccessibleDescription = null;
            this.cmbCharAttr.AccessibleName = null;
            resources.ApplyResources(this.cmbCharAttr, "cmbCharAttr");
            this.cmbCharAttr.BackgroundImage = null;
            this.cmbCharAttr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCharAttr.Font = null;
            this.cmbCharAttr.FormattingEnabled = true;
            this.cmbCharAttr.Items.AddRange(new object[] {
            resources.GetString("cmbCharAttr.Items"),
            resources.GetString("cmbCharAttr.Items1"),
            resources.GetString("cmbCharAttr.Items2"),
            resources.GetString("cmbCharAttr.Items3")});
            this.cmbCharAttr.Name = "cmbCharAttr";
            // 
            // chkOriginalCoord
            // 
            this.chkOriginalCoord.AccessibleDescription = null;
            this.chkOriginalCoord.AccessibleName = null;
            resources.ApplyResources(this.chkOriginalCoord, "chkOriginalCoord");
            this.chkOriginalCoord.BackgroundImage = null;
            this.chkOriginalCoord.Font = null;
            this.chkOriginalCoord.Name = "chkOriginalCoord";
            this.chkOriginalCoord.UseVisualStyleBackColor = true;
            // 
            // chkWriteWordVariants
            // 
            this.chkWriteWordVariants.AccessibleDescription = null;
            this.chkWriteWordVariants.AccessibleName = null;
            resources.ApplyResources(this.chkWriteWordVariants, "chkWriteWordVariants");
            this.chkWriteWordVariants.BackgroundImage = null;
            this.chkWriteWordVariants.Font = null;
            this.chkWriteWordVariants.Name = "chkWriteWordVariants";
            this.chkWriteWordVariants.UseVisualStyleBackColor = true;
            // 
            // chkWriteCharVariants
            // 
            this.chkWriteCharVariants.AccessibleDescription = null;
            this.chkWriteCharVariants.AccessibleName = null;
            resources.ApplyResources(this.chkWriteCharVariants, "chkWriteCharVariants");
            this.chkWriteCharVariants.BackgroundImage = null;
            this.chkWriteCharVariants.Font = null;
            this.chkWriteCharVariants.Name = "chkWriteCharVariants";
            this.chkWriteCharVariants.UseVisualStyleBackColor = true;
            // 
            // chkWriteCharFormats
            // 
            this.chkWriteCharFormats.AccessibleDescription = null;
            this.chkWriteCharFormats.AccessibleName = null;
            resources.ApplyResources(this.chkWriteCharFormats, "chkWriteCharFormats");
            this.chkWriteCharFormats.BackgroundImage = null;
            this.chkWriteCharFormats.Font = null;
            this.chkWriteCharFormats.Name = "chkWriteCharFormats";
            this.chkWriteCharFormats.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.AccessibleDescription = null;
            this.tabPage4.AccessibleName = null;
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackgroundImage = null;
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.cmbTextEncoding);
            this.tabPage4.Font = null;
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // cmbTextEncoding
            // 
            this.cmbTextEncoding.AccessibleDescription = null;
            this.cmbTextEncoding.AccessibleName = null;
            resources.ApplyResources(this.cmbTextEncoding, "cmbTextEncoding");
            this.cmbTextEncoding.BackgroundImage = null;
            this.cmbTextEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextEncoding.Font = null;
            this.cmbTextEncoding.FormattingEnabled = true;
            this.cmbTextEncoding.Items.AddRange(new object[] {
            resources.GetString("cmbTextEncoding.Items"),
            resources.GetString("cmbTextEncoding.Items1"),
            resources.GetString("cmbTextEncoding.Items2"),
            resources.GetString("cmbTextEncoding.Items3")});
            this.cmbTextEncoding.Name = "cmbTextEncoding";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // labelAvailablePages
            // 
            this.labelAvailablePages.AccessibleDescription = null;
            this.labelAvailablePages.AccessibleName = null;
            resources.ApplyResources(this.labelAvailablePages, "labelAvailablePages");
            this.labelAvailablePages.BackColor = System.Drawing.Color.Transparent;
            this.labelAvailablePages.Font = null;
            this.labelAvailablePages.Name = "labelAvailablePages";
            // 
            // FRESettingsFrm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.labelAvailablePages);
            this.Controls.Add(this.mainTab);
            this.Controls.Add(this.label8);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "FRESettingsFrm";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.mainTab, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.labelAvailablePages, 0);
            this.customTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updBlankPageSize)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updBoundary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updHue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updResolution)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updRecCount)).EndInit();
            this.mainTab.ResumeLayout(false);
            this.pageProfiles.ResumeLayout(false);
            this.pageProfiles.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.pageRecognition.ResumeLayout(false);
            this.pageExport.ResumeLayout(false);
            this.tabExport.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwonQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updownRes)).EndInit();
            this.pageXmlExport.ResumeLayout(false);
            this.pageXmlExport.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private CustomTabControl customTabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CheckBox chkMirror;
        private CheckBox chkInvert;
        private CheckBox chkDiscardColorImage;
        private TabPage tabPage3;
        /// <summary>
        /// Top-level tab control. rProfNotUsed_CheckedChanged takes pageRecognition out and puts it
        /// back, so the number of pages here switches between three and four.
        /// </summary>
        private CustomTabControl mainTab;
        /// <summary>
        /// Holds customTabControl1 and its three sub-pages. Removing this page only hides it, and
        /// the controls on it stay bound to frSettings.
        /// </summary>
        private TabPage pageRecognition;
        private TabPage pageExport;
        private CustomTabControl tabExport;
        private TabPage tabPage7;
        /// <summary>
        /// The designer range is 72..600, with 72 as the initial value.
        /// </summary>
        private NumericUpDown updownRes;
        private Label labelOrigRes;
        private CheckBox chkWriteLinks;
        private CheckBox chkReplaceUncertainWords;
        private CheckBox chkKeepTextBackColor;
        /// <summary>
        /// Minimum is 1 and Maximum is left at the NumericUpDown default of 100, so quality values
        /// range over 1..100.
        /// </summary>
        private NumericUpDown updwonQuality;
        private Label label6;
        private CheckBox chkSingleColumnMode;
        /// <summary>
        /// The designer range is 96..1200, with 96 as the initial value. The spinner is enabled
        /// only while chkCorrectRes is ticked.
        /// </summary>
        private NumericUpDown updResolution;
        private CheckBox chkCorrectRes;
        private CheckBox chkDetectTables;
        private CheckBox chkDetectPictures;
        private CheckBox chkDetectTextColor;
        private CheckBox chkDetectUnderlineStrikeout;
        private CheckBox chkDetectSubSuperScripts;
        private CheckBox chkDetectSmallCaps;
        private CheckBox chkDetectSerifs;
        private CheckBox chkDetectFontSize;
        private CheckBox chkDetectDropCaps;
        private CheckBox chkDetectBold;
        private GroupBox groupBox1;
        private CheckBox chkCorrectDynamicRange;
        private CheckBox chkDetectBackColor;
        private GroupBox groupBox2;
        private ComboBox cmbTextType;
        private Label label1;
        private CheckBox chkProhibitSuperscript;
        private CheckBox chkProhibitSubscript;
        private CheckBox chkProhibitItalic;
        private CheckBox chkProhibitInterblockHypenation;
        private CheckBox chkProhibitHypenation;
        private CheckBox chkOneWordPerLine;
        private CheckBox chkOneLinePerBlock;
        private ComboBox cmbPerformance;
        private Label label2;
        private Label labelRotation;
        /// <summary>
        /// Five fixed items. Item 0 stands for a Rotation of -1, and items 1..4 stand for Rotation
        /// 0..3.
        /// </summary>
        private ComboBox cmbIPRotation;
        private CheckBox chkEmbedFonts;
        private ComboBox cmbColorImageExport;
        private Label label4;
        private ComboBox cmbExportMode;
        private Label label3;
        private ComboBox cmbBWImageExport;
        private Label label12;
        private Label label11;
        private ComboBox cmbGrayImageExport;
        /// <summary>
        /// Holds 195 resource strings. The constructor matches stored language names against these
        /// strings exactly, and SaveLanguages stores the ticked strings unchanged.
        /// </summary>
        private CheckedListBox chkListLanguages;
        private Label label8;
        /// <summary>
        /// Receives the page count from the engine. It is hidden together with label8 when page
        /// checking is turned off.
        /// </summary>
        private Label labelAvailablePages;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private CheckBox chkSplitOnlyBySep;
        private CheckBox chkSingleLinePerCell;
        private CheckBox chkDetectCellsOrient;
        private TabPage pageXmlExport;
        private CheckBox chkWriteCharFormats;
        private CheckBox chkConvert2PdfImageIfError;
        private CheckBox chkSinglePageProcessing;
        /// <summary>
        /// The range is 0..4096, from the default Minimum and the designer Maximum.
        /// </summary>
        private NumericUpDown updBlankPageSize;
        private Label labelBlankPage;
        private CheckBox chkDeleteBlankPages;
        private GroupBox groupBox3;
        private CheckBox chkSkewBlackSquaresHorz;
        private CheckBox chkSkewTextVert;
        private CheckBox chkSkewTextHorz;
        private CheckBox chkSkewLinesVert;
        private CheckBox chkSkewLinesHorz;
        private CheckBox chkSkewBlackSquaresVert;
        private CheckBox chkDetectOrientation;
        private GroupBox groupBox7;
        private GroupBox groupBox6;
        private CheckBox chkProhibitModelAnalysis;
        private CheckBox chkProhibitDoublePage;
        private CheckBox chkNoShadow;
        private CheckBox chkDetectVectorGraphics;
        private CheckBox chkDetectSeparators;
        private CheckBox chkDetectCellsInversion;
        private CheckBox chkDetectItalic;
        private CheckBox chkInsertEmptyParagraphsForBigInterlines;
        private CheckBox chkDetectHyperlinks;
        private CheckBox chkDetectDocumentLinks;
        private CheckBox chkAllowTextBackgroundColor;
        private CheckBox chkAllowGrayBackgroundColor;
        private CheckBox chkDetectFontFamily;
        private CheckBox chkDetectFontsAtPageLevel;
        private ComboBox cmbParagraphExtrMode;
        private Label label10;
        private CheckBox chkDetectSpacing;
        private CheckBox chkDetectScaling;
        private CheckBox chkDetectMonospace;
        private ComboBox cmbMonospace;
        private CheckBox chkDetectFontFormatting;
        private CheckBox chkDetectDocStructure;
        private CheckBox chkDetectFootnotes;
        private CheckBox chkDetectColumns;
        private CheckBox chkDetectCaptions;
        private CheckBox chkClassifySeparators;
        private CheckBox chkDetectLists;
        private CheckBox chkDetectHeadlines;
        private CheckBox chkDetectTOC;
        private CheckBox chkDetectRunningTitles;
        private CheckBox chkDetectOverflowingPars;
        private GroupBox groupBox8;
        private CheckBox chkKeepOrigRes;
        private GroupBox groupBox9;
        private ComboBox cmbGarbageSize;
        private ComboBox cmbPdfScenario;
        private Label label13;
        private CheckBox chkEvenBrightness;
        private CheckBox chkDescreen;
        private ComboBox cmbDither;
        private CheckBox chkConvertToBW;
        private CheckBox chkTagged;
        private CheckBox chkXmp;
        private CheckBox chkRemoveTexture;
        private ComboBox cmbColorObjType;
        private ComboBox cmbObjColor;
        private CheckBox chkRemoveGarbage;
        private CheckBox chkRemoveColorObj;
        private Label labelBoundary;
        /// <summary>
        /// The range is 1..254, with 96 as the initial value.
        /// </summary>
        private NumericUpDown updBoundary;
        private Label labelHue;
        /// <summary>
        /// The range is 0..255, with 96 as the initial value.
        /// </summary>
        private NumericUpDown updHue;
        private CheckBox chkSubstractColor;
        private GroupBox groupBox10;
        private CheckBox chkWriteCharVariants;
        private CheckBox chkWriteWordVariants;
        private Label label14;
        private ComboBox cmbCharAttr;
        private CheckBox chkOriginalCoord;
        private CheckBox chkUsePhysicalCPUs;
        private Label label15;
        private ComboBox cmbRecProcesses;
        /// <summary>
        /// The designer range is 0..32. cmbRecProcesses_SelectedIndexChanged raises Minimum to 1 or
        /// lowers it to 0, and it hides the spinner unless index 1 is selected.
        /// </summary>
        private NumericUpDown updRecCount;
        private ComboBox cmbMCR;
        private Label label16;
        private TabPage pageProfiles;
        /// <summary>
        /// Checked in the designer, so the recognition page stays in mainTab until the constructor
        /// checks another profile button.
        /// </summary>
        private RadioButton rProfNotUsed;
        private Label label17;
        private RadioButton rProfConversionAccuracy;
        private Label label19;
        private RadioButton rProfArchivingAccuracy;
        private Label label22;
        private RadioButton rBookAccuracy;
        private Label label23;
        private RadioButton rTextAccuracy;
        private GroupBox groupBox11;
        private CheckBox chkCorrectMotionBlur;
        private CheckBox chkRemoveISONoise;
        private CheckBox chkCorrect3Dperspective;
        private TabPage tabPage5;
        private GroupBox groupBox13;
        private GroupBox groupBox12;
        private ComboBox cmbProfTextTextraction;
        private ComboBox cmbProfBookArchiving;
        private ComboBox cmbProfDocArchiving;
        private ComboBox cmbProfDocConversion;
        private TabPage tabPage4;
        private ComboBox cmbTextEncoding;
        private Label label5;
        private GroupBox groupBox14;
        private CheckBox chkIntelligentOCR;

        /// <summary>
        /// The settings object being edited. Bound controls write to it during editing, and the
        /// Save methods write the rest on OK.
        /// </summary>
        FRSettings frSettings;

        /// <summary>
        /// Fills an image-format combo from the given formats and binds its SelectedValue, not its
        /// index, to the settings property.
        /// </summary>
        private void InitImageCmbExport(ImageExportFmt[] formats, ComboBox cmb, object dataSource, string dataMember)
        {
            // DataSource is cleared before Items.Clear, because the Items collection cannot be
            // modified while a DataSource is set. ValueMember and DisplayMember are set before the
            // new DataSource, so SelectedValue maps to each format's "Value" as soon as the
            // binding is added.
            cmb.DataSource = null;
            cmb.Items.Clear();
            cmb.ValueMember = "Value";
            cmb.DisplayMember = "Name";
            cmb.DataSource = formats;
            // An item shows as selected only when the settings property equals the Value of one of
            // the given formats.
            cmb.DataBindings.Add("SelectedValue", dataSource, dataMember);
        }

        /// <summary>
        /// The order of the loading steps matters. The handler calls run against the designer
        /// state, frSettings is stored before any binding, and each direct index assignment runs
        /// after its combo's items exist. The performance delegate captures the constructor
        /// parameter, which refers to the same object as the field.
        /// </summary>
        public FRESettingsFrm(FRSettings frSettings)
        {
            // Must run first. Every control, and every designer-attached handler called below, is
            // created here.
            InitializeComponent();
            // Runs with SelectedIndex still at -1. This hides the spinner, sets its Minimum and
            // Value to 0 and disables the CPU checkbox before any settings are loaded.
            cmbRecProcesses_SelectedIndexChanged(cmbRecProcesses, EventArgs.Empty);
            // With the designer's unticked state, this enables the picture-resolution spinner and
            // its label. The same handler updates them again when the KeepOrigRes binding changes
            // the box.
            chkKeepOrigRes_CheckedChanged(chkKeepOrigRes, EventArgs.Empty);
            // The profile block near the end moves one of these combos to index 1 when a speed
            // profile is stored.
            foreach (ComboBox cmb in new ComboBox[] 
                {cmbProfDocConversion, cmbProfDocArchiving, cmbProfBookArchiving, cmbProfTextTextraction}) 
            {
                // Every profile combo starts on its first item, which SaveOther reads as the
                // accuracy variant.
                cmb.SelectedIndex = 0;
            }
            // The designer-loaded items are removed before the combo is switched to a data source.
            cmbColorImageExport.Items.Clear();
            cmbColorImageExport.DisplayMember = "Name";
            cmbColorImageExport.ValueMember = "Value";
            cmbColorImageExport.DataSource = PDFImageExportMode.GetAll();

            // These handlers read only control state, so null arguments are accepted. They sync
            // the dependent controls' Enabled state with the designer defaults. After the bindings
            // below change a checkbox, its CheckedChanged event keeps them in sync.
            chkSinglePageProcessing_CheckedChanged(null, null);
            chkCorrectRes_CheckedChanged(null, null);
            chkDetectOrientation_CheckedChanged(null, null);
            chkSubstractColor_CheckedChanged(null, null);
            chkRemoveColorObj_CheckedChanged(null, null);
            chkConvertToBW_CheckedChanged(null, null);
            chkRemoveGarbage_CheckedChanged(null, null);
            // These defaults are set before binding. The bindings below replace them with the
            // stored values.
            cmbDither.SelectedIndex = 1;
            cmbTextEncoding.SelectedIndex = 1;

            this.frSettings = frSettings;
            // SkewFlags is kept as a plain int. The cast lets each flag be tested by name below.
            FREngine.CorrectSkewModeEnum skewFlags = (FREngine.CorrectSkewModeEnum)frSettings.ImageProcessing.SkewFlags;
            // Each checkbox is ticked only if all bits of its flag are set in the stored mask.
            // SaveSkewFlags rebuilds the mask by OR-ing the flags of the ticked boxes.
            chkSkewBlackSquaresHorz.Checked = ((int)skewFlags & (int)FREngine.CorrectSkewModeEnum.CSM_BlackSquaresHoriz) == (int)FREngine.CorrectSkewModeEnum.CSM_BlackSquaresHoriz;
            chkSkewBlackSquaresVert.Checked = ((int)skewFlags & (int)FREngine.CorrectSkewModeEnum.CSM_BlackSquaresVert) == (int)FREngine.CorrectSkewModeEnum.CSM_BlackSquaresVert;
            chkSkewLinesHorz.Checked = ((int)skewFlags & (int)FREngine.CorrectSkewModeEnum.CSM_LinesHoriz) == (int)FREngine.CorrectSkewModeEnum.CSM_LinesHoriz;
            chkSkewLinesVert.Checked = ((int)skewFlags & (int)FREngine.CorrectSkewModeEnum.CSM_LinesVert) == (int)FREngine.CorrectSkewModeEnum.CSM_LinesVert;
            chkSkewTextHorz.Checked = ((int)skewFlags & (int)FREngine.CorrectSkewModeEnum.CSM_TextHoriz) == (int)FREngine.CorrectSkewModeEnum.CSM_TextHoriz;
            chkSkewTextVert.Checked = ((int)skewFlags & (int)FREngine.CorrectSkewModeEnum.CSM_TextVert) == (int)FREngine.CorrectSkewModeEnum.CSM_TextVert;

            // Rotation -1 maps to the first combo item, and any other value n maps to item n + 1.
            // With five items, n ranges over 0..3; for example, Rotation 2 selects index 3.
            // SaveRotation applies the inverse.
            if (frSettings.ImageProcessing.Rotation == -1)
            {
                cmbIPRotation.SelectedIndex = 0;
            }
            else
            {
                // A stored Rotation above 3 gives an index past the last item, and the
                // SelectedIndex setter throws ArgumentOutOfRangeException. A Rotation of -2 gives
                // index -1 and selects nothing, and lower values throw.
                cmbIPRotation.SelectedIndex = frSettings.ImageProcessing.Rotation + 1;
            }

            //image processing
            chkDiscardColorImage.DataBindings.Add("Checked", frSettings.ImageProcessing, "DiscardColorImage");
            chkInvert.DataBindings.Add("Checked", frSettings.ImageProcessing, "Invert");
            chkMirror.DataBindings.Add("Checked", frSettings.ImageProcessing, "Mirror");
            chkSinglePageProcessing.DataBindings.Add("Checked", frSettings.ImageProcessing, "SinglePageProcessing");
            chkConvert2PdfImageIfError.DataBindings.Add("Checked", frSettings.ImageProcessing, "ConvertToImagePdfIfError");
            chkDeleteBlankPages.DataBindings.Add("Checked", frSettings.ImageProcessing, "DeleteBlankPages");
            updBlankPageSize.DataBindings.Add("Value", frSettings.ImageProcessing, "BlankPageSizeKb");
            chkRemoveISONoise.DataBindings.Add("Checked", frSettings.ImageProcessing, "RemoveISONoise");
            chkCorrect3Dperspective.DataBindings.Add("Checked", frSettings.ImageProcessing, "Correct3DPerspective");
            chkCorrectMotionBlur.DataBindings.Add("Checked", frSettings.ImageProcessing, "CorrectMotionBlur");
            // When this binding sets the box to true, chkDetectOrientation_CheckedChanged moves
            // the rotation combo to index 1. This replaces the index loaded from Rotation above.
            chkDetectOrientation.DataBindings.Add("Checked", frSettings.ImageProcessing, "DetectOrientation");
            chkRemoveTexture.DataBindings.Add("Checked", frSettings.ImageProcessing, "RemoveTexture");
            chkRemoveGarbage.DataBindings.Add("Checked", frSettings.ImageProcessing, "RemoveGarbage");
            // GarbageSize is used as an index into the eleven items, so it must lie in -1..10 to
            // select an item.
            cmbGarbageSize.DataBindings.Add("SelectedIndex", frSettings.ImageProcessing, "GarbageSize");
            chkCorrectRes.DataBindings.Add("Checked", frSettings.ImageProcessing, "CorrectResolution");
            updResolution.DataBindings.Add("Value", frSettings.ImageProcessing, "Resolution");
            chkSubstractColor.DataBindings.Add("Checked", frSettings.ImageProcessing, "SubstractColor");
            updHue.DataBindings.Add("Value", frSettings.ImageProcessing, "SubsHue");
            updBoundary.DataBindings.Add("Value", frSettings.ImageProcessing, "SubsBoundary");
            chkRemoveColorObj.DataBindings.Add("Checked", frSettings.ImageProcessing, "RemoveColorObjects");
            // ObjectColor indexes four items (0..3), and ObjectType on the next line indexes three
            // items (0..2).
            cmbObjColor.DataBindings.Add("SelectedIndex", frSettings.ImageProcessing, "ObjectColor");
            cmbColorObjType.DataBindings.Add("SelectedIndex", frSettings.ImageProcessing, "ObjectType");
            chkConvertToBW.DataBindings.Add("Checked", frSettings.ImageProcessing, "ConvertToBW");
            // Dither indexes the two items of cmbDither.
            cmbDither.DataBindings.Add("SelectedIndex", frSettings.ImageProcessing, "Dither");
            chkDescreen.DataBindings.Add("Checked", frSettings.ImageProcessing, "Descreen");
            chkEvenBrightness.DataBindings.Add("Checked", frSettings.ImageProcessing, "EvenBrightness");
            //recognition/misc
            chkDetectPictures.DataBindings.Add("Checked", frSettings.PageAnalysis, "DetectPictures");
            chkDetectTables.DataBindings.Add("Checked", frSettings.PageAnalysis, "DetectTables");
            chkSingleColumnMode.DataBindings.Add("Checked", frSettings.PageAnalysis, "SingleColumnMode");
            chkDetectSeparators.DataBindings.Add("Checked", frSettings.PageAnalysis, "DetectSeparators");
            chkDetectVectorGraphics.DataBindings.Add("Checked", frSettings.PageAnalysis, "DelectVectorGraphics");
            chkNoShadow.DataBindings.Add("Checked", frSettings.PageAnalysis, "NoShadow");
            chkProhibitDoublePage.DataBindings.Add("Checked", frSettings.PageAnalysis, "ProhibitDoublePage");
            chkProhibitModelAnalysis.DataBindings.Add("Checked", frSettings.PageAnalysis, "ProhibitModelAnalysis");
            chkDetectCellsOrient.DataBindings.Add("Checked", frSettings.TableAnalysis, "DetectCellsOrientation");
            chkSingleLinePerCell.DataBindings.Add("Checked", frSettings.TableAnalysis, "SingleLinePerCell");
            chkSplitOnlyBySep.DataBindings.Add("Checked", frSettings.TableAnalysis, "SplitOnlyBySeparators");
            chkDetectCellsInversion.DataBindings.Add("Checked", frSettings.TableAnalysis, "DetectCellsInversion");
            chkCorrectDynamicRange.DataBindings.Add("Checked", frSettings.PageSynthesis, "CorrectDynamicRange");
            chkDetectBackColor.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectBackColor");
            chkDetectBold.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectBold");
            chkDetectDropCaps.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectDropCaps");
            chkDetectFontSize.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectFontSize");
            chkDetectItalic.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectItalic");
            chkDetectSerifs.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectSerifs");
            chkDetectSmallCaps.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectSmallCaps");
            chkDetectSubSuperScripts.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectSubsSuper");
            chkDetectTextColor.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectTextColor");
            chkDetectUnderlineStrikeout.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectUnderStrike");
            chkDetectSpacing.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectSpacing");
            // chkDetectMonospace_CheckedChanged enables cmbMonospace only while this box is
            // ticked.
            chkDetectMonospace.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectMonospace");
            // The monospace mode and paragraph extraction mode are set by index rather than
            // data-bound. SaveOther writes them back.
            cmbMonospace.SelectedIndex = frSettings.DocSynthesis.MonospaceDetectMode;
            chkDetectScaling.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectScaling");
            chkAllowGrayBackgroundColor.DataBindings.Add("Checked", frSettings.PageSynthesis, "AllowGrayBackgroundColor");
            chkAllowTextBackgroundColor.DataBindings.Add("Checked", frSettings.PageSynthesis, "AllowGrayTextColor");
            chkDetectDocumentLinks.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectDocumentLinks");
            chkDetectFontsAtPageLevel.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectFontsAtPageLevel");
            chkDetectHyperlinks.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectHyperlinks");
            chkInsertEmptyParagraphsForBigInterlines.DataBindings.Add("Checked", frSettings.PageSynthesis, "InsertEmptyParagraphsForBigInterlines");
            chkDetectFontFamily.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectFontFamily");
            // Like MonospaceDetectMode above, which covers three items, this is assigned directly.
            // A value outside -1..3 for these four items makes the SelectedIndex setter throw.
            cmbParagraphExtrMode.SelectedIndex = frSettings.PageSynthesis.ParagraphExtractionMode;
            chkDetectLists.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectLists");
            chkClassifySeparators.DataBindings.Add("Checked", frSettings.DocSynthesis, "ClassifySeparators");
            chkDetectCaptions.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectCaptions");
            chkDetectColumns.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectColumns");
            chkDetectFootnotes.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectFootnotes");
            chkDetectHeadlines.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectHeadlines");
            chkDetectOverflowingPars.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectOverflowingParagraphs");
            chkDetectRunningTitles.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectRunningTitles");
            chkDetectTOC.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectTOC");
            chkDetectDocStructure.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectDocumentStructure");
            chkDetectFontFormatting.DataBindings.Add("Checked", frSettings.DocSynthesis, "DetectFontFormatting");
            chkOneLinePerBlock.DataBindings.Add("Checked", frSettings.Recognizer, "OneLinePerBlock");
            chkOneWordPerLine.DataBindings.Add("Checked", frSettings.Recognizer, "OneWordPerLine");
            chkProhibitHypenation.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitHypenation");
            chkProhibitInterblockHypenation.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitInterblockHypenation");
            chkProhibitItalic.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitItalic");
            chkProhibitSubscript.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitSubscript");
            chkProhibitSuperscript.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitSuperscript");
            // TextType indexes the ten items of cmbTextType (0..9).
            cmbTextType.DataBindings.Add("SelectedIndex", frSettings.Recognizer, "TextType");
            chkIntelligentOCR.DataBindings.Add("Checked", frSettings.Recognizer, "IntelligentProcessing");
            // Neither mode flag selects index 0, BalancedMode selects 1, and FastMode selects 2.
            // If both flags are true, BalancedMode wins.
            if (frSettings.Recognizer.FastMode == false && frSettings.Recognizer.BalancedMode == false)
                cmbPerformance.SelectedIndex = 0;
            else if (frSettings.Recognizer.BalancedMode)
                cmbPerformance.SelectedIndex = 1;
            else if (frSettings.Recognizer.FastMode)
                cmbPerformance.SelectedIndex = 2;
            // Attached only after the initial selection, so loading does not write back to the
            // settings. From then on, each change is written to the recognizer at once, not on OK.
            // Each case sets both flags, so at most one is ever true.
            cmbPerformance.SelectedIndexChanged += delegate(object sender, EventArgs e)
            {
                switch (cmbPerformance.SelectedIndex)
                {
                    // Index -1 leaves both flags unchanged.
                    default: break;
                    case 0:
                        frSettings.Recognizer.FastMode = false;
                        frSettings.Recognizer.BalancedMode = false;
                        break;
                    case 1:
                        frSettings.Recognizer.BalancedMode = true;
                        frSettings.Recognizer.FastMode = false;
                        break;
                    case 2:
                        frSettings.Recognizer.FastMode = true;
                        frSettings.Recognizer.BalancedMode = false;
                        break;
                }
            };

            //languages
            for (int i = 0; i < chkListLanguages.Items.Count; i++)
            {
                // Every item is cleared first, so after the loop the ticked set is exactly the
                // stored languages found in the list.
                chkListLanguages.SetItemChecked(i, false);
            }
            // A language listed twice only ticks the same item again.
            foreach (string s in frSettings.Recognizer.GetRecLanguages())
            {
                // Matches by exact item string. A stored language that is not in the list is
                // skipped and is lost on the next save.
                int i = chkListLanguages.Items.IndexOf(s);
                if (i >= 0)
                {
                    chkListLanguages.SetItemChecked(i, true);
                }
            }

            //export - general
            cmbMCR.DataBindings.Add("SelectedIndex", frSettings.PDFExport, "MCR");
            chkEmbedFonts.DataBindings.Add("Checked", frSettings.PDFExport, "EmbedFonts");
            chkKeepTextBackColor.DataBindings.Add("Checked", frSettings.PDFExport, "KeepTextAndBackgroundColor");
            chkReplaceUncertainWords.DataBindings.Add("Checked", frSettings.PDFExport, "ReplaceUncertainWordsWithImages");
            chkWriteLinks.DataBindings.Add("Checked", frSettings.PDFExport, "WriteLinks");
            cmbExportMode.DataBindings.Add("SelectedIndex", frSettings.PDFExport, "PdfExportMode");

            // Each call replaces the fifteen designer items with the given format list. The combo
            // then shows the format names and binds to their values.
            InitImageCmbExport(ImageExportFmt.GetBw(), cmbBWImageExport, frSettings.PDFExport, "PdfBWPictureFormat");
            InitImageCmbExport(ImageExportFmt.GetGray(), cmbGrayImageExport, frSettings.PDFExport, "PdfGrayPictureFormat");
            InitImageCmbExport(ImageExportFmt.GetColor(), cmbColorImageExport, frSettings.PDFExport, "PdfColorPictureFormat");

            updownRes.DataBindings.Add("Value", frSettings.PDFExport, "PdfPictureResolution");
            updwonQuality.DataBindings.Add("Value", frSettings.PDFExport, "JpegQuality");
            // When this binding changes the box, chkKeepOrigRes_CheckedChanged locks or unlocks
            // updownRes. The resolution stays bound either way.
            chkKeepOrigRes.DataBindings.Add("Checked", frSettings.PDFExport, "KeepOrigRes");
            // PdfScenario indexes four items.
            cmbPdfScenario.DataBindings.Add("SelectedIndex", frSettings.PDFExport, "PdfScenario");
            chkTagged.DataBindings.Add("Checked", frSettings.PDFExport, "WriteTagged");
            chkXmp.DataBindings.Add("Checked", frSettings.PDFExport, "WriteXmp");

            //export - XML/HTML
            cmbCharAttr.DataBindings.Add("SelectedIndex", frSettings.XMLExport, "WriteCharAttributes");
            chkWriteCharFormats.DataBindings.Add("Checked", frSettings.XMLExport, "WriteCharFormats");
            chkOriginalCoord.DataBindings.Add("Checked", frSettings.XMLExport, "WriteOriginalCoordinates");
            chkWriteCharVariants.DataBindings.Add("Checked", frSettings.XMLExport, "WriteCharRecVariants");
            chkWriteWordVariants.DataBindings.Add("Checked", frSettings.XMLExport, "WriteWordRecVariants");

            //export - text
            cmbTextEncoding.DataBindings.Add("SelectedIndex", frSettings.TextExport, "TextEncoding");

            // Only the page is removed. Its controls stay bound to XMLExport.
            if (FRE.HideXmlSettings)
                tabExport.TabPages.Remove(pageXmlExport);

            // The index is set first so its handler sets up the spinner's Minimum before Value is
            // assigned. A count of 0 selects index 0, and any other count selects index 1. The
            // stored count must lie within the spinner range of 0..32, or the Value assignment
            // throws.
            cmbRecProcesses.SelectedIndex = (frSettings.MultiProc.RecProcessesCount == 0) ? 0 : 1;
            updRecCount.Value = frSettings.MultiProc.RecProcessesCount;
            // Assigned directly rather than bound. SaveOther copies it back. The handler above has
            // already disabled the box unless index 0 is selected.
            chkUsePhysicalCPUs.Checked = frSettings.MultiProc.UsePhysicalCPUs;

            //set predefined profile radio buttons
            if (frSettings.PreProf.Enabled)
            {
                // Each stored profile name checks one radio button and picks the accuracy (0) or
                // speed (1) item in its combo. An unknown name, or a disabled profile, falls back
                // to "not used".
                if (frSettings.PreProf.Predefined == "DocumentConversion_Accuracy")
                {
                    // Checking a profile button raises rProfNotUsed_CheckedChanged. That removes
                    // pageRecognition and enables only the matching combo, and the combo's index
                    // is set afterwards.
                    rProfConversionAccuracy.Checked = true;
                    cmbProfDocConversion.SelectedIndex = 0;
                }
                else if (frSettings.PreProf.Predefined == "DocumentConversion_Speed")
                {
                    rProfConversionAccuracy.Checked = true;
                    cmbProfDocConversion.SelectedIndex = 1;
                }
                else if (frSettings.PreProf.Predefined == "DocumentArchiving_Accuracy")
                {
                    rProfArchivingAccuracy.Checked = true;
                    cmbProfDocArchiving.SelectedIndex = 0;
                }
                else if (frSettings.PreProf.Predefined == "DocumentArchiving_Speed")
                {
                    rProfArchivingAccuracy.Checked = true;
                    cmbProfDocArchiving.SelectedIndex = 1;
                }
                else if (frSettings.PreProf.Predefined == "BookArchiving_Accuracy")
                {
                    rBookAccuracy.Checked = true;
                    cmbProfBookArchiving.SelectedIndex = 0;
                }
                else if (frSettings.PreProf.Predefined == "BookArchiving_Speed")
                {
                    rBookAccuracy.Checked = true;
                    cmbProfBookArchiving.SelectedIndex = 1;
                }
                else if (frSettings.PreProf.Predefined == "TextExtraction_Accuracy")
                {
                    rTextAccuracy.Checked = true;
                    cmbProfTextTextraction.SelectedIndex = 0;
                }
                else if (frSettings.PreProf.Predefined == "TextExtraction_Speed")
                {
                    rTextAccuracy.Checked = true;
                    cmbProfTextTextraction.SelectedIndex = 1;
                }
                else
                {
                    // rProfNotUsed is still checked from the designer, so setting Checked again
                    // raises no CheckedChanged. The combos must be disabled by this explicit call.
                    rProfNotUsed.Checked = true;
                    EnableBoxes(null);
                }
            }
            else
            {
                // Same case as above: no event fires, so this call does the disabling.
                rProfNotUsed.Checked = true;
                EnableBoxes(null);
            }

            // Any failure while querying the engine is swallowed, so the dialog still opens.
            // labelAvailablePages then keeps its resource text.
            try
            {
                // The flag is read inside the outer try, so an exception from it also leaves the
                // label text as it is.
                bool bDoNotCheckPages = FRE.DoNotCheckAvailablePages;

                if (!bDoNotCheckPages)
                {
                    // An engine object is created just for this query. The inner catch confines a
                    // failure of GetAvailablePages, so the using block still disposes fre
                    // normally.
                    using (FRE fre = new FRE())
                    {
                        try
                        {
                            labelAvailablePages.Text = fre.GetAvailablePages().ToString();
                        }
                        catch { }
                    }
                }
                else
                {
                    // When page checking is turned off, the count label pair is hidden. A button
                    // is added in its place that queries the count on demand.
                    labelAvailablePages.Visible = false;
                    label8.Visible = false;
                    Button retrieve = new Button();
                    retrieve.Text = Resources.strRetrieveAvailablePages;
                    retrieve.AutoSize = true;
                    // Placed at the x of the hidden label and the y of the OK button, so it shares
                    // the button row.
                    retrieve.Location = new System.Drawing.Point(label8.Location.X, btnOK.Location.Y);
                    // A separate engine object is opened only to read IsAvailable, and it is
                    // disposed at once.
                    using (FRE fre = new FRE())
                    {
                        // The button is enabled only when the engine reports it is available.
                        retrieve.Enabled = fre.IsAvailable;
                    }
                    // The button itself becomes the sender that onBtnRetrieve later casts back to
                    // Button.
                    retrieve.Click += delegate(object s, EventArgs e) { onBtnRetrieve(s, e); };
                    Controls.Add(retrieve);
                }
            }
            catch { }
        }

        /// <summary>
        /// Click handler for the retrieve button. It starts a one-shot timer whose tick asks the
        /// engine for the count and writes it into the button's own text. Each click creates its
        /// own timer, so several quick clicks each run a separate query.
        /// </summary>
        private void onBtnRetrieve(object sender, EventArgs e)
        {
            // The query is deferred by 200 ms on a UI timer, so the click handler returns before
            // the potentially slow engine call.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += new EventHandler(delegate(object sx, EventArgs ea)
            {
                Timer source = sx as Timer;
                // The timer is stopped and disposed on its first tick, so the query runs once per
                // click.
                source.Stop();
                source.Dispose();
                // sender comes from the enclosing click handler and is the clicked button, not the
                // timer.
                Button btn = sender as Button;
                // DoEvents lets the wait cursor appear before the blocking call. The second
                // DoEvents, after the cursor is reset, restores it.
                Application.UseWaitCursor = true;
                Application.DoEvents();
                try
                {
                    using (FRE fre = new FRE())
                    {
                        // The text is the resource prefix followed by the count. For example, a
                        // count of 150 appends "150" to strAvailablePages.
                        btn.Text = Resources.strAvailablePages + fre.GetAvailablePages().ToString();
                    }
                }
                catch (Exception ex)
                {
                    // On failure the button shows a count of 0 and the error is displayed.
                    btn.Text = Resources.strAvailablePages + "0";
                    AppMessageBox.DisplayError(ex);
                }
                finally
                {
                    Application.UseWaitCursor = false;
                    Application.DoEvents();
                }
            });
            timer.Start();
        }

        /// <summary>
        /// Saves the settings that are not data-bound: the two mode combos, the multi-process
        /// options and the predefined profile.
        /// </summary>
        private void SaveOther()
        {
            // With no item selected, -1 is stored.
            frSettings.PageSynthesis.ParagraphExtractionMode = cmbParagraphExtrMode.SelectedIndex;
            frSettings.DocSynthesis.MonospaceDetectMode = cmbMonospace.SelectedIndex;
            // After the constructor, cmbRecProcesses holds index 0 or 1, so this mirrors the load
            // mapping. For example, index 1 with the spinner at 4 stores a count of 4.
            if (cmbRecProcesses.SelectedIndex == 0)
                frSettings.MultiProc.RecProcessesCount = 0;
            else
                frSettings.MultiProc.RecProcessesCount = (int)updRecCount.Value;
            // Written even while the checkbox is disabled at index 1, so its last state is kept.
            frSettings.MultiProc.UsePhysicalCPUs = chkUsePhysicalCPUs.Checked;

            // Starts from "disabled" and "DoNotUse". Only a checked profile radio button turns the
            // profile on again.
            frSettings.PreProf.Enabled = false;
            frSettings.PreProf.Predefined = "DoNotUse";

            // With rProfNotUsed checked, none of these branches runs, and the "DoNotUse" values
            // set above remain.
            if (rProfConversionAccuracy.Checked)
            {
                // Index 0 means accuracy. Any other index, including -1, means speed. The same
                // rule applies to the other three profiles.
                if (cmbProfDocConversion.SelectedIndex == 0)
                    frSettings.PreProf.Predefined = "DocumentConversion_Accuracy";
                else
                    frSettings.PreProf.Predefined = "DocumentConversion_Speed";
                frSettings.PreProf.Enabled = true;
            }
            else if (rProfArchivingAccuracy.Checked)
            {
                if (cmbProfDocArchiving.SelectedIndex == 0)
                    frSettings.PreProf.Predefined = "DocumentArchiving_Accuracy";
                else
                    frSettings.PreProf.Predefined = "DocumentArchiving_Speed";
                frSettings.PreProf.Enabled = true;
            }
            else if (rBookAccuracy.Checked)
            {
                if (cmbProfBookArchiving.SelectedIndex == 0)
                    frSettings.PreProf.Predefined = "BookArchiving_Accuracy";
                else
                    frSettings.PreProf.Predefined = "BookArchiving_Speed";
                frSettings.PreProf.Enabled = true;
            }
            else if (rTextAccuracy.Checked)
            {
                if (cmbProfTextTextraction.SelectedIndex == 0)
                    frSettings.PreProf.Predefined = "TextExtraction_Accuracy";
                else
                    frSettings.PreProf.Predefined = "TextExtraction_Speed";
                frSettings.PreProf.Enabled = true;
            }
        }

        private void SaveRotation()
        {
            // Index 0 stores -1, and any other index k stores k - 1; for example, index 4 stores
            // 3.
            if (cmbIPRotation.SelectedIndex == 0)
                frSettings.ImageProcessing.Rotation = -1;
            else
                frSettings.ImageProcessing.Rotation = cmbIPRotation.SelectedIndex - 1;
        }

        private void SaveSkewFlags()
        {
            // Starts from an empty mask, so an unticked box always clears its flag. For example,
            // ticking only the two line boxes stores CSM_LinesHoriz | CSM_LinesVert.
            FREngine.CorrectSkewModeEnum skewFlags = 0;
            if (chkSkewBlackSquaresHorz.Checked) skewFlags |= FREngine.CorrectSkewModeEnum.CSM_BlackSquaresHoriz;
            if (chkSkewBlackSquaresVert.Checked) skewFlags |= FREngine.CorrectSkewModeEnum.CSM_BlackSquaresVert;
            if (chkSkewLinesHorz.Checked) skewFlags |= FREngine.CorrectSkewModeEnum.CSM_LinesHoriz;
            if (chkSkewLinesVert.Checked) skewFlags |= FREngine.CorrectSkewModeEnum.CSM_LinesVert;
            if (chkSkewTextHorz.Checked) skewFlags |= FREngine.CorrectSkewModeEnum.CSM_TextHoriz;
            if (chkSkewTextVert.Checked) skewFlags |= FREngine.CorrectSkewModeEnum.CSM_TextVert;
            // Stored back as an int, the same form the constructor read it in.
            frSettings.ImageProcessing.SkewFlags = (int)skewFlags;
        }

        private void SaveLanguages()
        {
            List<string> langs = new List<string>();
            // CheckedItems follows list order, so languages are saved in list order, not in the
            // order they were ticked.
            foreach (string item in chkListLanguages.CheckedItems)
            {
                langs.Add(item);
            }
            // If no language is ticked, "English,German" is stored instead of an empty list.
            if (langs.Count == 0)
            {
                frSettings.Recognizer.RecognitionLanguage = "English,German";
            }
            else
            {
                frSettings.Recognizer.SetRecLanguages(langs.ToArray());
            }
        }

        protected override void OnOK()
        {
            // If validation fails, the dialog stays open and nothing below is saved. Validation
            // also pushes edited bound values into the settings.
            if (ValidateChildren() == false)
                return;
            // These four savers touch separate settings, so their order does not matter.
            SaveSkewFlags();
            SaveLanguages();
            SaveOther();
            SaveRotation();

            // Runs only after all four savers, so whatever the base class does next sees the
            // complete settings.
            base.OnOK();
        }

        private void chkSinglePageProcessing_CheckedChanged(object sender, EventArgs e)
        {
            // Only Enabled changes. A disabled box keeps its Checked value and stays bound.
            chkConvert2PdfImageIfError.Enabled = chkSinglePageProcessing.Checked;
            chkDeleteBlankPages.Enabled = chkSinglePageProcessing.Checked;
            // Re-evaluates the blank-page spinner, whose enabled state also depends on this
            // checkbox.
            chkDeleteBlankPages_CheckedChanged(null, null);
        }

        private void chkDeleteBlankPages_CheckedChanged(object sender, EventArgs e)
        {
            // The size spinner is enabled only when both single-page processing and blank-page
            // deletion are on.
            labelBlankPage.Enabled = updBlankPageSize.Enabled = chkSinglePageProcessing.Checked && chkDeleteBlankPages.Checked;
        }

        private void chkDetectSubSuperScripts_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkDetectMonospace_CheckedChanged(object sender, EventArgs e)
        {
            // The combo follows the checkbox: ticked enables it and unticked disables it.
            // SaveOther still saves its index either way.
            cmbMonospace.Enabled = chkDetectMonospace.Checked;
        }

        /// <summary>
        /// Index 0 stores a process count of 0, and index 1 stores the spinner value, which is kept
        /// in 1..32.
        /// </summary>
        private void cmbRecProcesses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1, as in the constructor's first call, is not 1, so it takes the hidden path
            // below.
            updRecCount.Visible = (cmbRecProcesses.SelectedIndex == 1);
            if (updRecCount.Visible)
            {
                // The Value is raised to 1 before Minimum becomes 1, so the spinner shows a valid
                // count when multi-process mode is switched on.
                if (updRecCount.Value == 0)
                    updRecCount.Value = 1;
                updRecCount.Minimum = 1;
            }
            else
            {
                // Minimum must drop to 0 before Value is set to 0. Assigning a Value below Minimum
                // throws ArgumentOutOfRangeException.
                updRecCount.Minimum = 0;
                updRecCount.Value = 0;
            }
            // The physical-CPU option is enabled only at index 0. With an explicit process count
            // it does not apply.
            chkUsePhysicalCPUs.Enabled = (cmbRecProcesses.SelectedIndex == 0);
        }

        /// <summary>
        /// Enables only the combo passed in and disables the other three profile combos. Passing
        /// null disables all four, which is the state for "not used".
        /// </summary>
        private void EnableBoxes(ComboBox enabled)
        {
            // The order of this array does not matter, because each box is decided on its own.
            ComboBox[] boxes = new ComboBox[] 
            { cmbProfBookArchiving, cmbProfDocArchiving, cmbProfDocConversion, cmbProfTextTextraction };
            foreach (ComboBox box in boxes)
            {
                // A reference comparison. A null argument matches no box, so every box is
                // disabled.
                if (box != enabled)
                {
                    box.Enabled = false;
                }
                else
                {
                    box.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for all five profile radio buttons. Choosing any
        /// predefined profile hides the recognition settings page, and "not used" brings it back.
        /// </summary>
        private void rProfNotUsed_CheckedChanged(object sender, EventArgs e)
        {
            // The test looks only at which button raised the event, not at its Checked value. The
            // page and combo state therefore come from whichever call runs last.
            if (sender == rProfNotUsed)
            {
                if (!mainTab.TabPages.Contains(pageRecognition))
                {
                    // Index 2 puts the recognition page back after the profiles page and tabPage5,
                    // the order the designer adds them to mainTab. The Contains checks matter
                    // because this handler runs for the radio button that loses its check as well
                    // as the one that gains it. Without them the page could be inserted or removed
                    // twice.
                    mainTab.TabPages.Insert(2, pageRecognition);
                }
            }
            else
            {
                if (mainTab.TabPages.Contains(pageRecognition))
                {
                    mainTab.TabPages.Remove(pageRecognition);
                }
            }
            // The combo is chosen by sender. A sender that is none of the five buttons leaves the
            // combos unchanged.
            if (sender == rProfConversionAccuracy)
            {
                EnableBoxes(cmbProfDocConversion);
            }
            else if (sender == rProfArchivingAccuracy)
            {
                EnableBoxes(cmbProfDocArchiving);
            }
            else if (sender == rTextAccuracy)
            {
                EnableBoxes(cmbProfTextTextraction);
            }
            else if (sender == rBookAccuracy)
            {
                EnableBoxes(cmbProfBookArchiving);
            }
            else if (sender == rProfNotUsed)
            {
                EnableBoxes(null);
            }
        }

        private void chkDetectOrientation_CheckedChanged(object sender, EventArgs e)
        {
            // For example, ticking the box disables the combo and its label. Unticking it
            // re-enables them and leaves the selected index as it was.
            cmbIPRotation.Enabled = labelRotation.Enabled = !chkDetectOrientation.Checked;
            // With orientation detection on, the rotation combo is locked to index 1, so
            // SaveRotation stores 0.
            if (chkDetectOrientation.Checked) cmbIPRotation.SelectedIndex = 1;
        }

        private void chkCorrectRes_CheckedChanged(object sender, EventArgs e)
        {
            // The resolution value stays bound and saved while the spinner is disabled.
            updResolution.Enabled = chkCorrectRes.Checked;
        }

        private void chkSubstractColor_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is unticked, both spinners and both labels are disabled together, and
            // their bound values are kept.
            updBoundary.Enabled = updHue.Enabled = labelBoundary.Enabled = labelHue.Enabled = chkSubstractColor.Checked;
        }

        private void chkRemoveColorObj_CheckedChanged(object sender, EventArgs e)
        {
            // The object type and colour combos are enabled only while colour-object removal is
            // ticked.
            cmbColorObjType.Enabled = cmbObjColor.Enabled = chkRemoveColorObj.Checked;
        }

        private void chkConvertToBW_CheckedChanged(object sender, EventArgs e)
        {
            // The dither combo is enabled only while conversion to black and white is ticked.
            cmbDither.Enabled = chkConvertToBW.Checked;
        }

        private void chkRemoveGarbage_CheckedChanged(object sender, EventArgs e)
        {
            // The garbage size combo is enabled only while garbage removal is ticked.
            cmbGarbageSize.Enabled = chkRemoveGarbage.Checked;
        }

        private void chkKeepOrigRes_CheckedChanged(object sender, EventArgs e)
        {
            // The resolution spinner applies only when the original resolution is not kept.
            updownRes.Enabled = !chkKeepOrigRes.Checked;
            // The label follows the spinner, so both grey out together.
            labelOrigRes.Enabled = !chkKeepOrigRes.Checked;
        }
    }
}
