namespace PdfConverter.Engines.IE.UI
{
	partial class IEEngineSettingsControl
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
			this.label1 = new System.Windows.Forms.Label();
			this.updTimeOut = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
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
			// IEEngineSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.updTimeOut);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbPrinters);
			this.Controls.Add(this.groupHeaderControl1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "IEEngineSettingsControl";
			this.Size = new System.Drawing.Size(398, 85);
			((System.ComponentModel.ISupportInitialize)(this.updTimeOut)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private NETCommon.UI.Controls.GroupHeaderControl groupHeaderControl1;
		private System.Windows.Forms.ComboBox cmbPrinters;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown updTimeOut;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
	}
}
