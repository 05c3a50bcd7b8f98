namespace PdfConverter.Engines.Office.UI
{
	partial class OfficeEngineSettingsControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupHeaderControl1 = new NETCommon.UI.Controls.GroupHeaderControl();
			this.cmbPrinters = new System.Windows.Forms.ComboBox();
			this.groupHeaderControl2 = new NETCommon.UI.Controls.GroupHeaderControl();
			this.label1 = new System.Windows.Forms.Label();
			this.updTimeOut = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.chkExitBefore = new System.Windows.Forms.CheckBox();
			this.chkExitAfter = new System.Windows.Forms.CheckBox();
			this.groupHeaderControl3 = new NETCommon.UI.Controls.GroupHeaderControl();
			this.chkReplaceNotConverted = new System.Windows.Forms.CheckBox();
			this.groupHeaderControl4 = new NETCommon.UI.Controls.GroupHeaderControl();
			this.cmbWordPrintDoc = new System.Windows.Forms.ComboBox();
			this.chkDoNotConvertAttachments = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.updTimeOut)).BeginInit();
			this.SuspendLayout();
			// 
			// groupHeaderControl1
			// 
			this.groupHeaderControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupHeaderControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupHeaderControl1.Location = new System.Drawing.Point(0, 0);
			this.groupHeaderControl1.Name = "groupHeaderControl1";
			this.groupHeaderControl1.Size = new System.Drawing.Size(398, 23);
			this.groupHeaderControl1.TabIndex = 0;
			this.groupHeaderControl1.Text = "Printer";
			// 
			// cmbPrinters
			// 
			this.cmbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPrinters.FormattingEnabled = true;
			this.cmbPrinters.Location = new System.Drawing.Point(107, 29);
			this.cmbPrinters.Name = "cmbPrinters";
			this.cmbPrinters.Size = new System.Drawing.Size(233, 21);
			this.cmbPrinters.TabIndex = 2;
			// 
			// groupHeaderControl2
			// 
			this.groupHeaderControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupHeaderControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupHeaderControl2.Location = new System.Drawing.Point(0, 83);
			this.groupHeaderControl2.Name = "groupHeaderControl2";
			this.groupHeaderControl2.Size = new System.Drawing.Size(398, 23);
			this.groupHeaderControl2.TabIndex = 6;
			this.groupHeaderControl2.Text = "Office Application Settings";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Printer name:";
			// 
			// updTimeOut
			// 
			this.updTimeOut.Location = new System.Drawing.Point(107, 56);
			this.updTimeOut.Maximum = new decimal(new int[] {
			216000,
			0,
			0,
			0});
			this.updTimeOut.Name = "updTimeOut";
			this.updTimeOut.Size = new System.Drawing.Size(70, 21);
			this.updTimeOut.TabIndex = 4;
			this.updTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updTimeOut.Value = new decimal(new int[] {
			300,
			0,
			0,
			0});
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Printing timeout:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(183, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(46, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "seconds";
			// 
			// chkExitBefore
			// 
			this.chkExitBefore.AutoSize = true;
			this.chkExitBefore.Location = new System.Drawing.Point(107, 112);
			this.chkExitBefore.Name = "chkExitBefore";
			this.chkExitBefore.Size = new System.Drawing.Size(136, 17);
			this.chkExitBefore.TabIndex = 7;
			this.chkExitBefore.Text = "Quit before conversion";
			this.chkExitBefore.UseVisualStyleBackColor = true;
			// 
			// chkExitAfter
			// 
			this.chkExitAfter.AutoSize = true;
			this.chkExitAfter.Location = new System.Drawing.Point(107, 135);
			this.chkExitAfter.Name = "chkExitAfter";
			this.chkExitAfter.Size = new System.Drawing.Size(128, 17);
			this.chkExitAfter.TabIndex = 8;
			this.chkExitAfter.Text = "Quit after conversion";
			this.chkExitAfter.UseVisualStyleBackColor = true;
			// 
			// groupHeaderControl3
			// 
			this.groupHeaderControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupHeaderControl3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupHeaderControl3.Location = new System.Drawing.Point(0, 158);
			this.groupHeaderControl3.Name = "groupHeaderControl3";
			this.groupHeaderControl3.Size = new System.Drawing.Size(398, 23);
			this.groupHeaderControl3.TabIndex = 9;
			this.groupHeaderControl3.Text = "Outlook ";
			// 
			// chkReplaceNotConverted
			// 
			this.chkReplaceNotConverted.AutoSize = true;
			this.chkReplaceNotConverted.Location = new System.Drawing.Point(6, 187);
			this.chkReplaceNotConverted.Name = "chkReplaceNotConverted";
			this.chkReplaceNotConverted.Size = new System.Drawing.Size(309, 17);
			this.chkReplaceNotConverted.TabIndex = 10;
			this.chkReplaceNotConverted.Text = "Replace not converted attachments with a PDF  error page";
			this.chkReplaceNotConverted.UseVisualStyleBackColor = true;
			// 
			// groupHeaderControl4
			// 
			this.groupHeaderControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupHeaderControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupHeaderControl4.Location = new System.Drawing.Point(0, 235);
			this.groupHeaderControl4.Name = "groupHeaderControl4";
			this.groupHeaderControl4.Size = new System.Drawing.Size(398, 23);
			this.groupHeaderControl4.TabIndex = 12;
			this.groupHeaderControl4.Text = "Word";
			// 
			// cmbWordPrintDoc
			// 
			this.cmbWordPrintDoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWordPrintDoc.FormattingEnabled = true;
			this.cmbWordPrintDoc.Items.AddRange(new object[] {
			"Document content",
			"Document content with markup"});
			this.cmbWordPrintDoc.Location = new System.Drawing.Point(6, 264);
			this.cmbWordPrintDoc.Name = "cmbWordPrintDoc";
			this.cmbWordPrintDoc.Size = new System.Drawing.Size(334, 21);
			this.cmbWordPrintDoc.TabIndex = 13;
			// 
			// chkDoNotConvertAttachments
			// 
			this.chkDoNotConvertAttachments.AutoSize = true;
			this.chkDoNotConvertAttachments.Location = new System.Drawing.Point(6, 210);
			this.chkDoNotConvertAttachments.Name = "chkDoNotConvertAttachments";
			this.chkDoNotConvertAttachments.Size = new System.Drawing.Size(161, 17);
			this.chkDoNotConvertAttachments.TabIndex = 11;
			this.chkDoNotConvertAttachments.Text = "Do not convert attachments";
			this.chkDoNotConvertAttachments.UseVisualStyleBackColor = true;
			this.chkDoNotConvertAttachments.CheckedChanged += new System.EventHandler(this.chkDoNotConvertAttachments_CheckedChanged);
			// 
			// OfficeEngineSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkDoNotConvertAttachments);
			this.Controls.Add(this.cmbWordPrintDoc);
			this.Controls.Add(this.groupHeaderControl4);
			this.Controls.Add(this.chkReplaceNotConverted);
			this.Controls.Add(this.groupHeaderControl3);
			this.Controls.Add(this.chkExitAfter);
			this.Controls.Add(this.chkExitBefore);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.updTimeOut);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupHeaderControl2);
			this.Controls.Add(this.cmbPrinters);
			this.Controls.Add(this.groupHeaderControl1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "OfficeEngineSettingsControl";
			this.Size = new System.Drawing.Size(398, 290);
			((System.ComponentModel.ISupportInitialize)(this.updTimeOut)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private NETCommon.UI.Controls.GroupHeaderControl groupHeaderControl1;
		private System.Windows.Forms.ComboBox cmbPrinters;
		private NETCommon.UI.Controls.GroupHeaderControl groupHeaderControl2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown updTimeOut;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkExitBefore;
		private System.Windows.Forms.CheckBox chkExitAfter;
		private NETCommon.UI.Controls.GroupHeaderControl groupHeaderControl3;
		private System.Windows.Forms.CheckBox chkReplaceNotConverted;
		private NETCommon.UI.Controls.GroupHeaderControl groupHeaderControl4;
		private System.Windows.Forms.ComboBox cmbWordPrintDoc;
		private System.Windows.Forms.CheckBox chkDoNotConvertAttachments;
	}
}
