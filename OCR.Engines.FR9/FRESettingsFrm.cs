/*
 * Edits an FRSettings object through a tabbed dialog whose controls are data-bound straight to the
 * settings' sub-objects, so bound edits go into the objects passed in. The constructor runs the
 * designer layout, rebinds the picture-format combo to PDFImageExportMode.GetAll(), then adds one
 * binding per control. The performance combo and the language list are not bound and are synced by
 * hand. The performance flags are written back at once; languages are written back only in OnOK.
 * The available-pages display either queries an FRE instance during construction or adds a button
 * that queries on demand, depending on FRE.DoNotCheckAvailablePages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NETCommon.UI.Forms;
using NETCommon.UI.Utils;
using OCR.Engines.FR9.Properties;

namespace OCR.Engines.FR9
{
	class FRESettingsFrm : BaseDialogForm
	{
		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True when called through Dispose(), so the designer component container is released
			// here; on the finalizer path only the base class runs.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			// The base class disposes the child controls, so this call must stay even when
			// disposing is false.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRESettingsFrm));
		    customTabControl1 = new NETCommon.UI.Controls.CustomTabControl();
		    tabPage1 = new System.Windows.Forms.TabPage();
		    this.updBlankPageSize = new System.Windows.Forms.NumericUpDown();
		    this.labelBlankPage = new System.Windows.Forms.Label();
		    this.chkDeleteBlankPages = new System.Windows.Forms.CheckBox();
		    this.chkConvert2PdfImageIfError = new System.Windows.Forms.CheckBox();
		    this.chkSinglePageProcessing = new System.Windows.Forms.CheckBox();
		    chkRemoveGarbage = new System.Windows.Forms.CheckBox();
		    chkMirror = new System.Windows.Forms.CheckBox();
		    chkInvert = new System.Windows.Forms.CheckBox();
		    chkDiscardColorImage = new System.Windows.Forms.CheckBox();
		    chkCorrectSkew = new System.Windows.Forms.CheckBox();
		    tabPage2 = new System.Windows.Forms.TabPage();
		    groupBox5 = new System.Windows.Forms.GroupBox();
		    chkSplitOnlyBySep = new System.Windows.Forms.CheckBox();
		    chkSingleLinePerCell = new System.Windows.Forms.CheckBox();
		    chkRectTables = new System.Windows.Forms.CheckBox();
		    chkDetectCellsOrient = new System.Windows.Forms.CheckBox();
		    groupBox4 = new System.Windows.Forms.GroupBox();
		    chkDetectInverted = new System.Windows.Forms.CheckBox();
		    chkSingleColumnMode = new System.Windows.Forms.CheckBox();
		    chkDetectOrientation = new System.Windows.Forms.CheckBox();
		    chkRemoveTexture = new System.Windows.Forms.CheckBox();
		    chkDetectPictures = new System.Windows.Forms.CheckBox();
		    chkDetectTables = new System.Windows.Forms.CheckBox();
		    tabPage3 = new System.Windows.Forms.TabPage();
		    groupBox2 = new System.Windows.Forms.GroupBox();
		    chkDetectTextColor = new System.Windows.Forms.CheckBox();
		    chkDetectBackColor = new System.Windows.Forms.CheckBox();
		    chkCorrectDynamicRange = new System.Windows.Forms.CheckBox();
		    groupBox1 = new System.Windows.Forms.GroupBox();
		    chkDetectFontSize = new System.Windows.Forms.CheckBox();
		    chkDetectBold = new System.Windows.Forms.CheckBox();
		    chkDetectItalic = new System.Windows.Forms.CheckBox();
		    chkDetectSerifs = new System.Windows.Forms.CheckBox();
		    chkDetectSmallCaps = new System.Windows.Forms.CheckBox();
		    chkDetectUnderlineStrikeout = new System.Windows.Forms.CheckBox();
		    chkDetectDropCaps = new System.Windows.Forms.CheckBox();
		    chkDetectSubSuperScripts = new System.Windows.Forms.CheckBox();
		    chkKeepBullets = new System.Windows.Forms.CheckBox();
		    tabPage4 = new System.Windows.Forms.TabPage();
		    label7 = new System.Windows.Forms.Label();
		    this.chkListLanguages = new System.Windows.Forms.CheckedListBox();
		    cmbPerformance = new System.Windows.Forms.ComboBox();
		    label2 = new System.Windows.Forms.Label();
		    cmbTextType = new System.Windows.Forms.ComboBox();
		    label1 = new System.Windows.Forms.Label();
		    chkProhibitSuperscript = new System.Windows.Forms.CheckBox();
		    chkProhibitSubscript = new System.Windows.Forms.CheckBox();
		    chkProhibitItalic = new System.Windows.Forms.CheckBox();
		    chkProhibitInterblockHypenation = new System.Windows.Forms.CheckBox();
		    chkProhibitHypenation = new System.Windows.Forms.CheckBox();
		    chkOneWordPerLine = new System.Windows.Forms.CheckBox();
		    chkOneLinePerBlock = new System.Windows.Forms.CheckBox();
		    customTabControl2 = new NETCommon.UI.Controls.CustomTabControl();
		    tabPage5 = new System.Windows.Forms.TabPage();
		    tabPage6 = new System.Windows.Forms.TabPage();
		    tabExport = new NETCommon.UI.Controls.CustomTabControl();
		    tabPage7 = new System.Windows.Forms.TabPage();
		    this.updwonQuality = new System.Windows.Forms.NumericUpDown();
		    label6 = new System.Windows.Forms.Label();
		    this.updownRes = new System.Windows.Forms.NumericUpDown();
		    label5 = new System.Windows.Forms.Label();
		    this.cmbImageExportMode = new System.Windows.Forms.ComboBox();
		    label4 = new System.Windows.Forms.Label();
		    this.cmbExportMode = new System.Windows.Forms.ComboBox();
		    label3 = new System.Windows.Forms.Label();
		    chkWriteLinks = new System.Windows.Forms.CheckBox();
		    chkReplaceUncertainWords = new System.Windows.Forms.CheckBox();
		    chkKeepTextBackColor = new System.Windows.Forms.CheckBox();
		    chkEmbedFonts = new System.Windows.Forms.CheckBox();
		    pageXmlExport = new System.Windows.Forms.TabPage();
		    chkWriteCharFormats = new System.Windows.Forms.CheckBox();
		    chkWriteOriginalCoordinates = new System.Windows.Forms.CheckBox();
		    chkWriteEnhancedCharAttributes = new System.Windows.Forms.CheckBox();
		    chkWriteCharAttributes = new System.Windows.Forms.CheckBox();
		    label8 = new System.Windows.Forms.Label();
		    labelAvailablePages = new System.Windows.Forms.Label();
		    customTabControl1.SuspendLayout();
		    tabPage1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.updBlankPageSize)).BeginInit();
		    tabPage2.SuspendLayout();
		    groupBox5.SuspendLayout();
		    groupBox4.SuspendLayout();
		    tabPage3.SuspendLayout();
		    groupBox2.SuspendLayout();
		    groupBox1.SuspendLayout();
		    tabPage4.SuspendLayout();
		    customTabControl2.SuspendLayout();
		    tabPage5.SuspendLayout();
		    tabPage6.SuspendLayout();
		    tabExport.SuspendLayout();
		    tabPage7.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.updwonQuality)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.updownRes)).BeginInit();
		    pageXmlExport.SuspendLayout();
		    SuspendLayout();
		    // 
		    // btnCancel
		    // 
		    resources.ApplyResources(btnCancel, "btnCancel");
		    // 
		    // btnOK
		    // 
		    resources.ApplyResources(btnOK, "btnOK");
		    // 
		    // customTabControl1
		    // 
		    resources.ApplyResources(customTabControl1, "customTabControl1");
		    customTabControl1.Controls.Add(tabPage1);
		    customTabControl1.Controls.Add(tabPage2);
		    customTabControl1.Controls.Add(tabPage3);
		    customTabControl1.Controls.Add(tabPage4);
		    customTabControl1.Name = "customTabControl1";
		    customTabControl1.SelectedIndex = 0;
		    // 
		    // tabPage1
		    // 
		    tabPage1.Controls.Add(this.updBlankPageSize);
		    tabPage1.Controls.Add(this.labelBlankPage);
		    tabPage1.Controls.Add(this.chkDeleteBlankPages);
		    tabPage1.Controls.Add(this.chkConvert2PdfImageIfError);
		    tabPage1.Controls.Add(this.chkSinglePageProcessing);
		    tabPage1.Controls.Add(chkRemoveGarbage);
		    tabPage1.Controls.Add(chkMirror);
		    tabPage1.Controls.Add(chkInvert);
		    tabPage1.Controls.Add(chkDiscardColorImage);
		    tabPage1.Controls.Add(chkCorrectSkew);
		    resources.ApplyResources(tabPage1, "tabPage1");
		    tabPage1.Name = "tabPage1";
		    tabPage1.UseVisualStyleBackColor = true;
		    // 
		    // updBlankPageSize
		    // 
		    resources.ApplyResources(this.updBlankPageSize, "updBlankPageSize");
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
		    resources.ApplyResources(this.labelBlankPage, "labelBlankPage");
		    this.labelBlankPage.Name = "labelBlankPage";
		    // 
		    // chkDeleteBlankPages
		    // 
		    resources.ApplyResources(this.chkDeleteBlankPages, "chkDeleteBlankPages");
		    this.chkDeleteBlankPages.Name = "chkDeleteBlankPages";
		    this.chkDeleteBlankPages.UseVisualStyleBackColor = true;
		    this.chkDeleteBlankPages.CheckedChanged += new System.EventHandler(this.chkDeleteBlankPages_CheckedChanged);
		    // 
		    // chkConvert2PdfImageIfError
		    // 
		    resources.ApplyResources(this.chkConvert2PdfImageIfError, "chkConvert2PdfImageIfError");
		    this.chkConvert2PdfImageIfError.Name = "chkConvert2PdfImageIfError";
		    this.chkConvert2PdfImageIfError.UseVisualStyleBackColor = true;
		    // 
		    // chkSinglePageProcessing
		    // 
		    resources.ApplyResources(this.chkSinglePageProcessing, "chkSinglePageProcessing");
		    this.chkSinglePageProcessing.Name = "chkSinglePageProcessing";
		    this.chkSinglePageProcessing.UseVisualStyleBackColor = true;
		    this.chkSinglePageProcessing.CheckedChanged += new System.EventHandler(this.chkSinglePageProcessing_CheckedChanged);
		    // 
		    // chkRemoveGarbage
		    // 
		    resources.ApplyResources(chkRemoveGarbage, "chkRemoveGarbage");
		    chkRemoveGarbage.Name = "chkRemoveGarbage";
		    chkRemoveGarbage.UseVisualStyleBackColor = true;
		    // 
		    // chkMirror
		    // 
		    resources.ApplyResources(chkMirror, "chkMirror");
		    chkMirror.Name = "chkMirror";
		    chkMirror.UseVisualStyleBackColor = true;
		    // 
		    // chkInvert
		    // 
		    resources.ApplyResources(chkInvert, "chkInvert");
		    chkInvert.Name = "chkInvert";
		    chkInvert.UseVisualStyleBackColor = true;
		    // 
		    // chkDiscardColorImage
		    // 
		    resources.ApplyResources(chkDiscardColorImage, "chkDiscardColorImage");
		    chkDiscardColorImage.Name = "chkDiscardColorImage";
		    chkDiscardColorImage.UseVisualStyleBackColor = true;
		    // 
		    // chkCorrectSkew
		    // 
		    resources.ApplyResources(chkCorrectSkew, "chkCorrectSkew");
		    chkCorrectSkew.Name = "chkCorrectSkew";
		    chkCorrectSkew.UseVisualStyleBackColor = true;
		    // 
		    // tabPage2
		    // 
		    tabPage2.Controls.Add(groupBox5);
		    tabPage2.Controls.Add(groupBox4);
		    resources.ApplyResources(tabPage2, "tabPage2");
		    tabPage2.Name = "tabPage2";
		    tabPage2.UseVisualStyleBackColor = true;
		    // 
		    // groupBox5
		    // 
		    groupBox5.Controls.Add(chkSplitOnlyBySep);
		    groupBox5.Controls.Add(chkSingleLinePerCell);
		    groupBox5.Controls.Add(chkRectTables);
		    groupBox5.Controls.Add(chkDetectCellsOrient);
		    resources.ApplyResources(groupBox5, "groupBox5");
		    groupBox5.Name = "groupBox5";
		    groupBox5.TabStop = false;
		    // 
		    // chkSplitOnlyBySep
		    // 
		    resources.ApplyResources(chkSplitOnlyBySep, "chkSplitOnlyBySep");
		    chkSplitOnlyBySep.Name = "chkSplitOnlyBySep";
		    chkSplitOnlyBySep.UseVisualStyleBackColor = true;
		    // 
		    // chkSingleLinePerCell
		    // 
		    resources.ApplyResources(chkSingleLinePerCell, "chkSingleLinePerCell");
		    chkSingleLinePerCell.Name = "chkSingleLinePerCell";
		    chkSingleLinePerCell.UseVisualStyleBackColor = true;
		    // 
		    // chkRectTables
		    // 
		    resources.ApplyResources(chkRectTables, "chkRectTables");
		    chkRectTables.Name = "chkRectTables";
		    chkRectTables.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectCellsOrient
		    // 
		    resources.ApplyResources(chkDetectCellsOrient, "chkDetectCellsOrient");
		    chkDetectCellsOrient.Name = "chkDetectCellsOrient";
		    chkDetectCellsOrient.UseVisualStyleBackColor = true;
		    // 
		    // groupBox4
		    // 
		    groupBox4.Controls.Add(chkDetectInverted);
		    groupBox4.Controls.Add(chkSingleColumnMode);
		    groupBox4.Controls.Add(chkDetectOrientation);
		    groupBox4.Controls.Add(chkRemoveTexture);
		    groupBox4.Controls.Add(chkDetectPictures);
		    groupBox4.Controls.Add(chkDetectTables);
		    resources.ApplyResources(groupBox4, "groupBox4");
		    groupBox4.Name = "groupBox4";
		    groupBox4.TabStop = false;
		    // 
		    // chkDetectInverted
		    // 
		    resources.ApplyResources(chkDetectInverted, "chkDetectInverted");
		    chkDetectInverted.Name = "chkDetectInverted";
		    chkDetectInverted.UseVisualStyleBackColor = true;
		    // 
		    // chkSingleColumnMode
		    // 
		    resources.ApplyResources(chkSingleColumnMode, "chkSingleColumnMode");
		    chkSingleColumnMode.Name = "chkSingleColumnMode";
		    chkSingleColumnMode.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectOrientation
		    // 
		    resources.ApplyResources(chkDetectOrientation, "chkDetectOrientation");
		    chkDetectOrientation.Name = "chkDetectOrientation";
		    chkDetectOrientation.UseVisualStyleBackColor = true;
		    // 
		    // chkRemoveTexture
		    // 
		    resources.ApplyResources(chkRemoveTexture, "chkRemoveTexture");
		    chkRemoveTexture.Name = "chkRemoveTexture";
		    chkRemoveTexture.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectPictures
		    // 
		    resources.ApplyResources(chkDetectPictures, "chkDetectPictures");
		    chkDetectPictures.Name = "chkDetectPictures";
		    chkDetectPictures.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectTables
		    // 
		    resources.ApplyResources(chkDetectTables, "chkDetectTables");
		    chkDetectTables.Name = "chkDetectTables";
		    chkDetectTables.UseVisualStyleBackColor = true;
		    // 
		    // tabPage3
		    // 
		    tabPage3.Controls.Add(groupBox2);
		    tabPage3.Controls.Add(groupBox1);
		    tabPage3.Controls.Add(chkKeepBullets);
		    resources.ApplyResources(tabPage3, "tabPage3");
		    tabPage3.Name = "tabPage3";
		    tabPage3.UseVisualStyleBackColor = true;
		    // 
		    // groupBox2
		    // 
		    groupBox2.Controls.Add(chkDetectTextColor);
		    groupBox2.Controls.Add(chkDetectBackColor);
		    groupBox2.Controls.Add(chkCorrectDynamicRange);
		    resources.ApplyResources(groupBox2, "groupBox2");
		    groupBox2.Name = "groupBox2";
		    groupBox2.TabStop = false;
		    // 
		    // chkDetectTextColor
		    // 
		    resources.ApplyResources(chkDetectTextColor, "chkDetectTextColor");
		    chkDetectTextColor.Name = "chkDetectTextColor";
		    chkDetectTextColor.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectBackColor
		    // 
		    resources.ApplyResources(chkDetectBackColor, "chkDetectBackColor");
		    chkDetectBackColor.Name = "chkDetectBackColor";
		    chkDetectBackColor.UseVisualStyleBackColor = true;
		    // 
		    // chkCorrectDynamicRange
		    // 
		    resources.ApplyResources(chkCorrectDynamicRange, "chkCorrectDynamicRange");
		    chkCorrectDynamicRange.Name = "chkCorrectDynamicRange";
		    chkCorrectDynamicRange.UseVisualStyleBackColor = true;
		    // 
		    // groupBox1
		    // 
		    groupBox1.Controls.Add(chkDetectFontSize);
		    groupBox1.Controls.Add(chkDetectBold);
		    groupBox1.Controls.Add(chkDetectItalic);
		    groupBox1.Controls.Add(chkDetectSerifs);
		    groupBox1.Controls.Add(chkDetectSmallCaps);
		    groupBox1.Controls.Add(chkDetectUnderlineStrikeout);
		    groupBox1.Controls.Add(chkDetectDropCaps);
		    groupBox1.Controls.Add(chkDetectSubSuperScripts);
		    resources.ApplyResources(groupBox1, "groupBox1");
		    groupBox1.Name = "groupBox1";
		    groupBox1.TabStop = false;
		    // 
		    // chkDetectFontSize
		    // 
		    resources.ApplyResources(chkDetectFontSize, "chkDetectFontSize");
		    chkDetectFontSize.Name = "chkDetectFontSize";
		    chkDetectFontSize.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectBold
		    // 
		    resources.ApplyResources(chkDetectBold, "chkDetectBold");
		    chkDetectBold.Name = "chkDetectBold";
		    chkDetectBold.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectItalic
		    // 
		    resources.ApplyResources(chkDetectItalic, "chkDetectItalic");
		    chkDetectItalic.Name = "chkDetectItalic";
		    chkDetectItalic.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectSerifs
		    // 
		    resources.ApplyResources(chkDetectSerifs, "chkDetectSerifs");
		    chkDetectSerifs.Name = "chkDetectSerifs";
		    chkDetectSerifs.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectSmallCaps
		    // 
		    resources.ApplyResources(chkDetectSmallCaps, "chkDetectSmallCaps");
		    chkDetectSmallCaps.Name = "chkDetectSmallCaps";
		    chkDetectSmallCaps.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectUnderlineStrikeout
		    // 
		    resources.ApplyResources(chkDetectUnderlineStrikeout, "chkDetectUnderlineStrikeout");
		    chkDetectUnderlineStrikeout.Name = "chkDetectUnderlineStrikeout";
		    chkDetectUnderlineStrikeout.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectDropCaps
		    // 
		    resources.ApplyResources(chkDetectDropCaps, "chkDetectDropCaps");
		    chkDetectDropCaps.Name = "chkDetectDropCaps";
		    chkDetectDropCaps.UseVisualStyleBackColor = true;
		    // 
		    // chkDetectSubSuperScripts
		    // 
		    resources.ApplyResources(chkDetectSubSuperScripts, "chkDetectSubSuperScripts");
		    chkDetectSubSuperScripts.Name = "chkDetectSubSuperScripts";
		    chkDetectSubSuperScripts.UseVisualStyleBackColor = true;
		    // 
		    // chkKeepBullets
		    // 
		    resources.ApplyResources(chkKeepBullets, "chkKeepBullets");
		    chkKeepBullets.Name = "chkKeepBullets";
		    chkKeepBullets.UseVisualStyleBackColor = true;
		    // 
		    // tabPage4
		    // 
		    tabPage4.Controls.Add(label7);
		    tabPage4.Controls.Add(this.chkListLanguages);
		    tabPage4.Controls.Add(cmbPerformance);
		    tabPage4.Controls.Add(label2);
		    tabPage4.Controls.Add(cmbTextType);
		    tabPage4.Controls.Add(label1);
		    tabPage4.Controls.Add(chkProhibitSuperscript);
		    tabPage4.Controls.Add(chkProhibitSubscript);
		    tabPage4.Controls.Add(chkProhibitItalic);
		    tabPage4.Controls.Add(chkProhibitInterblockHypenation);
		    tabPage4.Controls.Add(chkProhibitHypenation);
		    tabPage4.Controls.Add(chkOneWordPerLine);
		    tabPage4.Controls.Add(chkOneLinePerBlock);
		    resources.ApplyResources(tabPage4, "tabPage4");
		    tabPage4.Name = "tabPage4";
		    tabPage4.UseVisualStyleBackColor = true;
		    // 
		    // label7
		    // 
		    resources.ApplyResources(label7, "label7");
		    label7.Name = "label7";
		    // 
		    // chkListLanguages
		    // 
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
		    resources.ApplyResources(this.chkListLanguages, "chkListLanguages");
		    this.chkListLanguages.Name = "chkListLanguages";
		    // 
		    // cmbPerformance
		    // 
		    cmbPerformance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    cmbPerformance.FormattingEnabled = true;
		    cmbPerformance.Items.AddRange(new object[] {
            resources.GetString("cmbPerformance.Items"),
            resources.GetString("cmbPerformance.Items1"),
            resources.GetString("cmbPerformance.Items2")});
		    resources.ApplyResources(cmbPerformance, "cmbPerformance");
		    cmbPerformance.Name = "cmbPerformance";
		    // 
		    // label2
		    // 
		    resources.ApplyResources(label2, "label2");
		    label2.Name = "label2";
		    // 
		    // cmbTextType
		    // 
		    cmbTextType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    cmbTextType.FormattingEnabled = true;
		    cmbTextType.Items.AddRange(new object[] {
            resources.GetString("cmbTextType.Items"),
            resources.GetString("cmbTextType.Items1"),
            resources.GetString("cmbTextType.Items2"),
            resources.GetString("cmbTextType.Items3"),
            resources.GetString("cmbTextType.Items4"),
            resources.GetString("cmbTextType.Items5"),
            resources.GetString("cmbTextType.Items6"),
            resources.GetString("cmbTextType.Items7"),
            resources.GetString("cmbTextType.Items8"),
            resources.GetString("cmbTextType.Items9"),
            resources.GetString("cmbTextType.Items10")});
		    resources.ApplyResources(cmbTextType, "cmbTextType");
		    cmbTextType.Name = "cmbTextType";
		    // 
		    // label1
		    // 
		    resources.ApplyResources(label1, "label1");
		    label1.Name = "label1";
		    // 
		    // chkProhibitSuperscript
		    // 
		    resources.ApplyResources(chkProhibitSuperscript, "chkProhibitSuperscript");
		    chkProhibitSuperscript.Name = "chkProhibitSuperscript";
		    chkProhibitSuperscript.UseVisualStyleBackColor = true;
		    // 
		    // chkProhibitSubscript
		    // 
		    resources.ApplyResources(chkProhibitSubscript, "chkProhibitSubscript");
		    chkProhibitSubscript.Name = "chkProhibitSubscript";
		    chkProhibitSubscript.UseVisualStyleBackColor = true;
		    // 
		    // chkProhibitItalic
		    // 
		    resources.ApplyResources(chkProhibitItalic, "chkProhibitItalic");
		    chkProhibitItalic.Name = "chkProhibitItalic";
		    chkProhibitItalic.UseVisualStyleBackColor = true;
		    // 
		    // chkProhibitInterblockHypenation
		    // 
		    resources.ApplyResources(chkProhibitInterblockHypenation, "chkProhibitInterblockHypenation");
		    chkProhibitInterblockHypenation.Name = "chkProhibitInterblockHypenation";
		    chkProhibitInterblockHypenation.UseVisualStyleBackColor = true;
		    // 
		    // chkProhibitHypenation
		    // 
		    resources.ApplyResources(chkProhibitHypenation, "chkProhibitHypenation");
		    chkProhibitHypenation.Name = "chkProhibitHypenation";
		    chkProhibitHypenation.UseVisualStyleBackColor = true;
		    // 
		    // chkOneWordPerLine
		    // 
		    resources.ApplyResources(chkOneWordPerLine, "chkOneWordPerLine");
		    chkOneWordPerLine.Name = "chkOneWordPerLine";
		    chkOneWordPerLine.UseVisualStyleBackColor = true;
		    // 
		    // chkOneLinePerBlock
		    // 
		    resources.ApplyResources(chkOneLinePerBlock, "chkOneLinePerBlock");
		    chkOneLinePerBlock.Name = "chkOneLinePerBlock";
		    chkOneLinePerBlock.UseVisualStyleBackColor = true;
		    // 
		    // customTabControl2
		    // 
		    customTabControl2.Controls.Add(tabPage5);
		    customTabControl2.Controls.Add(tabPage6);
		    resources.ApplyResources(customTabControl2, "customTabControl2");
		    customTabControl2.Name = "customTabControl2";
		    customTabControl2.SelectedIndex = 0;
		    // 
		    // tabPage5
		    // 
		    tabPage5.Controls.Add(customTabControl1);
		    resources.ApplyResources(tabPage5, "tabPage5");
		    tabPage5.Name = "tabPage5";
		    tabPage5.UseVisualStyleBackColor = true;
		    // 
		    // tabPage6
		    // 
		    tabPage6.Controls.Add(tabExport);
		    resources.ApplyResources(tabPage6, "tabPage6");
		    tabPage6.Name = "tabPage6";
		    tabPage6.UseVisualStyleBackColor = true;
		    // 
		    // tabExport
		    // 
		    tabExport.Controls.Add(tabPage7);
		    tabExport.Controls.Add(pageXmlExport);
		    resources.ApplyResources(tabExport, "tabExport");
		    tabExport.Name = "tabExport";
		    tabExport.SelectedIndex = 0;
		    // 
		    // tabPage7
		    // 
		    tabPage7.Controls.Add(this.updwonQuality);
		    tabPage7.Controls.Add(label6);
		    tabPage7.Controls.Add(this.updownRes);
		    tabPage7.Controls.Add(label5);
		    tabPage7.Controls.Add(this.cmbImageExportMode);
		    tabPage7.Controls.Add(label4);
		    tabPage7.Controls.Add(this.cmbExportMode);
		    tabPage7.Controls.Add(label3);
		    tabPage7.Controls.Add(chkWriteLinks);
		    tabPage7.Controls.Add(chkReplaceUncertainWords);
		    tabPage7.Controls.Add(chkKeepTextBackColor);
		    tabPage7.Controls.Add(chkEmbedFonts);
		    resources.ApplyResources(tabPage7, "tabPage7");
		    tabPage7.Name = "tabPage7";
		    tabPage7.UseVisualStyleBackColor = true;
		    // 
		    // updwonQuality
		    // 
		    resources.ApplyResources(this.updwonQuality, "updwonQuality");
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
		    resources.ApplyResources(label6, "label6");
		    label6.Name = "label6";
		    // 
		    // updownRes
		    // 
		    resources.ApplyResources(this.updownRes, "updownRes");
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
		    // label5
		    // 
		    resources.ApplyResources(label5, "label5");
		    label5.Name = "label5";
		    // 
		    // cmbImageExportMode
		    // 
		    this.cmbImageExportMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cmbImageExportMode.FormattingEnabled = true;
		    this.cmbImageExportMode.Items.AddRange(new object[] {
            resources.GetString("cmbImageExportMode.Items"),
            resources.GetString("cmbImageExportMode.Items1"),
            resources.GetString("cmbImageExportMode.Items2"),
            resources.GetString("cmbImageExportMode.Items3"),
            resources.GetString("cmbImageExportMode.Items4"),
            resources.GetString("cmbImageExportMode.Items5"),
            resources.GetString("cmbImageExportMode.Items6"),
            resources.GetString("cmbImageExportMode.Items7"),
            resources.GetString("cmbImageExportMode.Items8"),
            resources.GetString("cmbImageExportMode.Items9"),
            resources.GetString("cmbImageExportMode.Items10"),
            resources.GetString("cmbImageExportMode.Items11"),
            resources.GetString("cmbImageExportMode.Items12"),
            resources.GetString("cmbImageExportMode.Items13"),
            resources.GetString("cmbImageExportMode.Items14")});
		    resources.ApplyResources(this.cmbImageExportMode, "cmbImageExportMode");
		    this.cmbImageExportMode.Name = "cmbImageExportMode";
		    // 
		    // label4
		    // 
		    resources.ApplyResources(label4, "label4");
		    label4.Name = "label4";
		    // 
		    // cmbExportMode
		    // 
		    this.cmbExportMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cmbExportMode.FormattingEnabled = true;
		    this.cmbExportMode.Items.AddRange(new object[] {
            resources.GetString("cmbExportMode.Items"),
            resources.GetString("cmbExportMode.Items1"),
            resources.GetString("cmbExportMode.Items2"),
            resources.GetString("cmbExportMode.Items3")});
		    resources.ApplyResources(this.cmbExportMode, "cmbExportMode");
		    this.cmbExportMode.Name = "cmbExportMode";
		    // 
		    // label3
		    // 
		    resources.ApplyResources(label3, "label3");
		    label3.Name = "label3";
		    // 
		    // chkWriteLinks
		    // 
		    resources.ApplyResources(chkWriteLinks, "chkWriteLinks");
		    chkWriteLinks.Name = "chkWriteLinks";
		    chkWriteLinks.UseVisualStyleBackColor = true;
		    // 
		    // chkReplaceUncertainWords
		    // 
		    resources.ApplyResources(chkReplaceUncertainWords, "chkReplaceUncertainWords");
		    chkReplaceUncertainWords.Name = "chkReplaceUncertainWords";
		    chkReplaceUncertainWords.UseVisualStyleBackColor = true;
		    // 
		    // chkKeepTextBackColor
		    // 
		    resources.ApplyResources(chkKeepTextBackColor, "chkKeepTextBackColor");
		    chkKeepTextBackColor.Name = "chkKeepTextBackColor";
		    chkKeepTextBackColor.UseVisualStyleBackColor = true;
		    // 
		    // chkEmbedFonts
		    // 
		    resources.ApplyResources(chkEmbedFonts, "chkEmbedFonts");
		    chkEmbedFonts.Name = "chkEmbedFonts";
		    chkEmbedFonts.UseVisualStyleBackColor = true;
		    // 
		    // pageXmlExport
		    // 
		    pageXmlExport.Controls.Add(chkWriteCharFormats);
		    pageXmlExport.Controls.Add(chkWriteOriginalCoordinates);
		    pageXmlExport.Controls.Add(chkWriteEnhancedCharAttributes);
		    pageXmlExport.Controls.Add(chkWriteCharAttributes);
		    resources.ApplyResources(pageXmlExport, "pageXmlExport");
		    pageXmlExport.Name = "pageXmlExport";
		    pageXmlExport.UseVisualStyleBackColor = true;
		    // 
		    // chkWriteCharFormats
		    // 
		    resources.ApplyResources(chkWriteCharFormats, "chkWriteCharFormats");
		    chkWriteCharFormats.Name = "chkWriteCharFormats";
		    chkWriteCharFormats.UseVisualStyleBackColor = true;
		    // 
		    // chkWriteOriginalCoordinates
		    // 
		    resources.ApplyResources(chkWriteOriginalCoordinates, "chkWriteOriginalCoordinates");
		    chkWriteOriginalCoordinates.Name = "chkWriteOriginalCoordinates";
		    chkWriteOriginalCoordinates.UseVisualStyleBackColor = true;
		    // 
		    // chkWriteEnhancedCharAttributes
		    // 
		    resources.ApplyResources(chkWriteEnhancedCharAttributes, "chkWriteEnhancedCharAttributes");
		    chkWriteEnhancedCharAttributes.Name = "chkWriteEnhancedCharAttributes";
		    chkWriteEnhancedCharAttributes.UseVisualStyleBackColor = true;
		    // 
		    // chkWriteCharAttributes
		    // 
		    resources.ApplyResources(chkWriteCharAttributes, "chkWriteCharAttributes");
		    chkWriteCharAttributes.Name = "chkWriteCharAttributes";
		    chkWriteCharAttributes.UseVisualStyleBackColor = true;
		    // 
		    // label8
		    // 
		    resources.ApplyResources(label8, "label8");
		    label8.BackColor = System.Drawing.Color.Transparent;
		    label8.Name = "label8";
		    // 
		    // labelAvailablePages
		    // 
		    resources.ApplyResources(labelAvailablePages, "labelAvailablePages");
		    labelAvailablePages.BackColor = System.Drawing.Color.Transparent;
		    labelAvailablePages.Name = "labelAvailablePages";
		    // 
		    // $this
		    // 
		    resources.ApplyResources(this, "$this");
		    Controls.Add(labelAvailablePages);
		    Controls.Add(customTabControl2);
		    Controls.Add(label8);
		    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    Name = "FRESettingsFrm";
		    Controls.SetChildIndex(btnOK, 0);
		    Controls.SetChildIndex(label8, 0);
		    Controls.SetChildIndex(customTabControl2, 0);
		    Controls.SetChildIndex(btnCancel, 0);
		    Controls.SetChildIndex(labelAvailablePages, 0);
		    customTabControl1.ResumeLayout(false);
		    tabPage1.ResumeLayout(false);
		    tabPage1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.updBlankPageSize)).EndInit();
		    tabPage2.ResumeLayout(false);
		    groupBox5.ResumeLayout(false);
		    groupBox5.PerformLayout();
		    groupBox4.ResumeLayout(false);
		    groupBox4.PerformLayout();
		    tabPage3.ResumeLayout(false);
		    tabPage3.PerformLayout();
		    groupBox2.ResumeLayout(false);
		    groupBox2.PerformLayout();
		    groupBox1.ResumeLayout(false);
		    groupBox1.PerformLayout();
		    tabPage4.ResumeLayout(false);
		    tabPage4.PerformLayout();
		    customTabControl2.ResumeLayout(false);
		    tabPage5.ResumeLayout(false);
		    tabPage6.ResumeLayout(false);
		    tabExport.ResumeLayout(false);
		    tabPage7.ResumeLayout(false);
		    tabPage7.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.updwonQuality)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.updownRes)).EndInit();
		    pageXmlExport.ResumeLayout(false);
		    pageXmlExport.PerformLayout();
		    ResumeLayout(false);
		    PerformLayout();
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private NETCommon.UI.Controls.CustomTabControl customTabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.CheckBox chkCorrectSkew;
		private System.Windows.Forms.CheckBox chkMirror;
		private System.Windows.Forms.CheckBox chkInvert;
		private System.Windows.Forms.CheckBox chkDiscardColorImage;
		private System.Windows.Forms.CheckBox chkRemoveGarbage;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private NETCommon.UI.Controls.CustomTabControl customTabControl2;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private NETCommon.UI.Controls.CustomTabControl tabExport;
        private System.Windows.Forms.TabPage tabPage7;		
		private System.Windows.Forms.CheckBox chkSingleColumnMode;
		private System.Windows.Forms.CheckBox chkRemoveTexture;
		private System.Windows.Forms.CheckBox chkDetectTables;
		private System.Windows.Forms.CheckBox chkDetectPictures;
		private System.Windows.Forms.CheckBox chkDetectOrientation;
		private System.Windows.Forms.CheckBox chkDetectInverted;
		private System.Windows.Forms.CheckBox chkDetectTextColor;
		private System.Windows.Forms.CheckBox chkDetectUnderlineStrikeout;
		private System.Windows.Forms.CheckBox chkDetectSubSuperScripts;
		private System.Windows.Forms.CheckBox chkDetectSmallCaps;
		private System.Windows.Forms.CheckBox chkDetectSerifs;
		private System.Windows.Forms.CheckBox chkDetectItalic;
		private System.Windows.Forms.CheckBox chkDetectFontSize;
		private System.Windows.Forms.CheckBox chkDetectDropCaps;
		private System.Windows.Forms.CheckBox chkDetectBold;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkKeepBullets;
        private System.Windows.Forms.CheckBox chkCorrectDynamicRange;
        private System.Windows.Forms.CheckBox chkDetectBackColor;
	    private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbTextType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkProhibitSuperscript;
        private System.Windows.Forms.CheckBox chkProhibitSubscript;
        private System.Windows.Forms.CheckBox chkProhibitItalic;
        private System.Windows.Forms.CheckBox chkProhibitInterblockHypenation;
        private System.Windows.Forms.CheckBox chkProhibitHypenation;
        private System.Windows.Forms.CheckBox chkOneWordPerLine;
        private System.Windows.Forms.CheckBox chkOneLinePerBlock;
        private System.Windows.Forms.ComboBox cmbPerformance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkEmbedFonts;
        private System.Windows.Forms.ComboBox cmbImageExportMode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbExportMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkWriteLinks;
        private System.Windows.Forms.CheckBox chkReplaceUncertainWords;
        private System.Windows.Forms.CheckBox chkKeepTextBackColor;
        /// <summary>
        /// Bound to PDFExport.JpegQuality; the designer sets its minimum to 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown updwonQuality;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Bound to PDFExport.PdfPictureResolution and limited by the designer to the range 72 to
        /// 600.
        /// </summary>
        private System.Windows.Forms.NumericUpDown updownRes;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Items are plain strings from resources, matched against recognizer language names by
        /// exact text in the constructor and written back in SaveLanguages.
        /// </summary>
        private System.Windows.Forms.CheckedListBox chkListLanguages;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelAvailablePages;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkSplitOnlyBySep;
        private System.Windows.Forms.CheckBox chkSingleLinePerCell;
        private System.Windows.Forms.CheckBox chkRectTables;
        private System.Windows.Forms.CheckBox chkDetectCellsOrient;
        private System.Windows.Forms.TabPage pageXmlExport;
        private System.Windows.Forms.CheckBox chkWriteCharAttributes;
        private System.Windows.Forms.CheckBox chkWriteCharFormats;
        private System.Windows.Forms.CheckBox chkWriteOriginalCoordinates;
        private System.Windows.Forms.CheckBox chkWriteEnhancedCharAttributes;
        private System.Windows.Forms.CheckBox chkConvert2PdfImageIfError;
        private System.Windows.Forms.CheckBox chkSinglePageProcessing;
        /// <summary>
        /// Bound to ImageProcessing.BlankPageSizeKb, with a range of 0 to 4096.
        /// </summary>
        private System.Windows.Forms.NumericUpDown updBlankPageSize;
        private System.Windows.Forms.Label labelBlankPage;
        private System.Windows.Forms.CheckBox chkDeleteBlankPages;
		/// <summary>
		/// Kept so SaveLanguages writes the checked languages into the same settings object the
		/// bindings edit.
		/// </summary>
		private FRSettings frSettings;
        #region First time initialization
		public FRESettingsFrm(FRSettings frSettings)
		{
			InitializeComponent();
            // Drops the designer's resource strings so the list comes only from the data source
            // set below.
            cmbImageExportMode.Items.Clear();
            cmbImageExportMode.DisplayMember = "Name";
            // ValueMember must be set for the SelectedValue binding on PdfPictureFormat further
            // down to map entries to values.
            cmbImageExportMode.ValueMember   = "Value";
            cmbImageExportMode.DataSource    = PDFImageExportMode.GetAll();

            // Sets the initial enabled state from the designer default of unchecked, before any
            // binding exists; later changes to Checked, including ones pushed by the binding,
            // rerun the handler.
            chkSinglePageProcessing_CheckedChanged(null, null);
			
			this.frSettings = frSettings;
			// image processing
			chkCorrectSkew.DataBindings.Add("Checked", frSettings.ImageProcessing, "CorrectSkew");
			chkDiscardColorImage.DataBindings.Add("Checked", frSettings.ImageProcessing, "DiscardColorImage");
			chkInvert.DataBindings.Add("Checked", frSettings.ImageProcessing, "Invert");
			chkMirror.DataBindings.Add("Checked", frSettings.ImageProcessing, "Mirror");
			chkRemoveGarbage.DataBindings.Add("Checked", frSettings.ImageProcessing, "RemoveGarbage");
			chkSinglePageProcessing.DataBindings.Add("Checked", frSettings.ImageProcessing, "SinglePageProcessing");
			chkConvert2PdfImageIfError.DataBindings.Add("Checked", frSettings.ImageProcessing, "ConvertToImagePdfIfError");

			chkDeleteBlankPages.DataBindings.Add("Checked", frSettings.ImageProcessing, "DeleteBlankPages");
			updBlankPageSize.DataBindings.Add("Value", frSettings.ImageProcessing, "BlankPageSizeKb");
			// page analysis
			chkDetectInverted.DataBindings.Add("Checked", frSettings.PageAnalysis, "DetectInvertedImages");
			chkDetectOrientation.DataBindings.Add("Checked", frSettings.PageAnalysis, "DetectOrientation");
			chkDetectPictures.DataBindings.Add("Checked", frSettings.PageAnalysis, "DetectPictures");
			chkDetectTables.DataBindings.Add("Checked", frSettings.PageAnalysis, "DetectTables");
			chkRemoveTexture.DataBindings.Add("Checked", frSettings.PageAnalysis, "RemoveTexture");
			chkSingleColumnMode.DataBindings.Add("Checked", frSettings.PageAnalysis, "SingleColumnMode");
			// table analysis
			chkDetectCellsOrient.DataBindings.Add("Checked", frSettings.TableAnalysis, "DetectCellsOrientation");
			chkRectTables.DataBindings.Add("Checked", frSettings.TableAnalysis, "RectangularTables");
			chkSingleLinePerCell.DataBindings.Add("Checked", frSettings.TableAnalysis, "SingleLinePerCell");
			chkSplitOnlyBySep.DataBindings.Add("Checked", frSettings.TableAnalysis, "SplitOnlyBySeparators");
			// page synthisization
			chkCorrectDynamicRange.DataBindings.Add("Checked", frSettings.PageSynthesis, "CorrectDynamicRange");
			chkDetectBackColor.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectBackColor");
			chkDetectBold.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectBold");
			chkDetectDropCaps.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectDropCaps");
			chkDetectFontSize.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectFontSize");
			chkDetectItalic.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectItalic");
			chkDetectSerifs.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectSerifs");
			chkDetectSmallCaps.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectSmallCaps");
			chkDetectSubSuperScripts.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectSubSuperScripts");
			chkDetectTextColor.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectTextColor");
			chkDetectUnderlineStrikeout.DataBindings.Add("Checked", frSettings.PageSynthesis, "DetectUnderlineStrikeout");
			chkKeepBullets.DataBindings.Add("Checked", frSettings.PageSynthesis, "KeepBullets");
			// recognizer
			chkOneLinePerBlock.DataBindings.Add("Checked", frSettings.Recognizer, "OneLinePerBlock");
			chkOneWordPerLine.DataBindings.Add("Checked", frSettings.Recognizer, "OneWordPerLine");
			chkProhibitHypenation.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitHypenation");
			chkProhibitInterblockHypenation.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitInterblockHypenation");
			chkProhibitItalic.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitItalic");
			chkProhibitSubscript.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitSubscript");
			chkProhibitSuperscript.DataBindings.Add("Checked", frSettings.Recognizer, "ProhibitSuperscript");
			// Binding SelectedIndex means the TextType value is used directly as a position among
			// the combo's 11 entries.
			cmbTextType.DataBindings.Add("SelectedIndex", frSettings.Recognizer, "TextType");

			// Two flags map to three positions: neither set gives 0, BalancedMode gives 1 even if
			// FastMode is also set, and FastMode alone gives 2. For example, Fast=true and
			// Balanced=true shows 1.
			if (!frSettings.Recognizer.FastMode && !frSettings.Recognizer.BalancedMode)
			{
				cmbPerformance.SelectedIndex = 0;
			}
			else if (frSettings.Recognizer.BalancedMode)
			{
				cmbPerformance.SelectedIndex = 1;
			}
			else if (frSettings.Recognizer.FastMode)
			{
				cmbPerformance.SelectedIndex = 2;
			}
			// Attached after the initial selection so that setting it does not write back; each
			// case leaves at most one flag true, and the change goes into the settings immediately
			// rather than on OK.
			cmbPerformance.SelectedIndexChanged += delegate(object o, EventArgs e)
				{
					switch (cmbPerformance.SelectedIndex)
					{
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
			
			// Clears every check first, so only languages reported by the recognizer end up
			// checked.
			for (int i = 0; i < this.chkListLanguages.Items.Count; i++)
				chkListLanguages.SetItemChecked(i, false);
			
			foreach (string s in this.frSettings.Recognizer.GetRecLanguages())
			{
				// IndexOf compares whole strings; a language name not in the list returns -1 and
				// is skipped.
				int i = this.chkListLanguages.Items.IndexOf(s);
				if (i >= 0)
					chkListLanguages.SetItemChecked(i, true);
			}
			// PDF export
			chkEmbedFonts.DataBindings.Add("Checked", frSettings.PDFExport, "EmbedFonts");
			chkKeepTextBackColor.DataBindings.Add("Checked", frSettings.PDFExport, "KeepTextAndBackgroundColor");
			chkReplaceUncertainWords.DataBindings.Add("Checked", frSettings.PDFExport, "ReplaceUncertainWordsWithImages");
			chkWriteLinks.DataBindings.Add("Checked", frSettings.PDFExport, "WriteLinks");
			
			// The index is used as PdfExportMode directly, over the four entries in the combo.
			cmbExportMode.DataBindings.Add("SelectedIndex", frSettings.PDFExport, "PdfExportMode");
			cmbImageExportMode.DataBindings.Add("SelectedValue", frSettings.PDFExport, "PdfPictureFormat");

			updownRes.DataBindings.Add("Value", frSettings.PDFExport, "PdfPictureResolution");
			updwonQuality.DataBindings.Add("Value", frSettings.PDFExport, "JpegQuality");

			chkWriteCharAttributes.DataBindings.Add("Checked", frSettings.XMLExport, "WriteCharAttributes");			
			chkWriteCharFormats.DataBindings.Add("Checked", frSettings.XMLExport, "WriteCharFormats");			
			chkWriteOriginalCoordinates.DataBindings.Add("Checked", frSettings.XMLExport, "WriteOriginalCoordinates");			
			chkWriteEnhancedCharAttributes.DataBindings.Add("Checked", frSettings.XMLExport, "WriteEnhancedCharAttributes");			
			// Only the tab page is removed; its checkboxes keep their bindings to XMLExport.
			if (FRE.HideXmlSettings)
				tabExport.TabPages.Remove(pageXmlExport);

			// Any failure while querying the engine is swallowed, leaving the label with its
			// designer text so the dialog still opens.
			try
			{
				if (FRE.DoNotCheckAvailablePages)
				{
					labelAvailablePages.Visible = false;
					label8.Visible = false;
					var btnRetrieveAvailablePages = new Button();
					btnRetrieveAvailablePages.Text = Properties.Resources.strRetrieveAvailablePages;
					btnRetrieveAvailablePages.AutoSize = true;
					// Placed at label8's horizontal position and on the OK button's row, taking
					// the spot of the hidden labels.
					btnRetrieveAvailablePages.Location = new System.Drawing.Point(label8.Location.X, btnOK.Location.Y);
					// Creates and disposes a throwaway FRE just to read IsAvailable; if it is
					// false, the button starts disabled.
					using (var fre = new FRE())
					{
						btnRetrieveAvailablePages.Enabled = fre.IsAvailable;
					}

					btnRetrieveAvailablePages.Click += delegate(object s, System.EventArgs e)
					{
						var btn = s as Button;
						// DoEvents lets the wait cursor appear before the blocking
						// GetAvailablePages call.
						Application.UseWaitCursor = true;
						Application.DoEvents();
						try
						{
							using (var fre = new FRE())
							{
								btn.Text = Properties.Resources.strAvailablePages + fre.GetAvailablePages();
							}
						}
						catch (Exception ex)
						{
							// On failure the button shows a count of 0 and the error is reported,
							// instead of keeping the old text.
							btn.Text = Properties.Resources.strAvailablePages + "0";
							AppMessageBox.DisplayError(ex);
						}
						finally
						{
							// Restored in finally so the wait cursor never stays on after an
							// exception.
							Application.UseWaitCursor = false;
							Application.DoEvents();
						}
					};
					Controls.Add(btnRetrieveAvailablePages);
				}
				else
				{
					// The count is fetched synchronously every time the form is built.
					using (var fre = new FRE())
					{
						labelAvailablePages.Text = fre.GetAvailablePages().ToString();
					}
				}
			}
			catch
			{
			}
		}
		#endregion
        
		/// <summary>
		/// Collects the checked item strings in list order; with none checked, it assigns the fixed
		/// two-language string to RecognitionLanguage directly instead of calling SetRecLanguages.
		/// </summary>
		private void SaveLanguages()
		{
			List<string> langs = new List<string>();
			foreach (string lang in this.chkListLanguages.CheckedItems)
				langs.Add(lang);
            if (langs.Count == 0)
            {
                frSettings.Recognizer.RecognitionLanguage = "English,German";
            }
            else
            {
                frSettings.Recognizer.SetRecLanguages(langs.ToArray());
            }
		}

		/// <summary>
		/// When validation fails the dialog stays open and the languages are not saved; validation
		/// also lets bound controls push their values before base.OnOK runs.
		/// </summary>
		protected override void OnOK()
		{
			if (ValidateChildren())
			{
				SaveLanguages();
				base.OnOK();
			}
		}

        /// <summary>
        /// Both dependent checkboxes follow the single-page option; the blank-page size controls
        /// are then recomputed because they depend on two checkboxes.
        /// </summary>
        private void chkSinglePageProcessing_CheckedChanged(object sender, EventArgs e)
        {
            chkConvert2PdfImageIfError.Enabled = chkSinglePageProcessing.Checked;
            chkDeleteBlankPages.Enabled = chkSinglePageProcessing.Checked;
            chkDeleteBlankPages_CheckedChanged(null, null);
        }

        private void chkDeleteBlankPages_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled only when both boxes are checked. For example, with single-page processing
            // on and delete-blank-pages off, the size box stays disabled.
            labelBlankPage.Enabled = updBlankPageSize.Enabled = chkSinglePageProcessing.Checked && chkDeleteBlankPages.Checked;
        }
	}
}
