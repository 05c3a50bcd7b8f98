namespace Sample
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSourceFile = new System.Windows.Forms.Button();
            this.txtSourceFile = new System.Windows.Forms.TextBox();
            this.txtDestinationFile = new System.Windows.Forms.TextBox();
            this.btnDestinationFile = new System.Windows.Forms.Button();
            this.btnConvert = new System.Windows.Forms.Button();
            this.chkOpenFile = new System.Windows.Forms.CheckBox();
            this.btnConfig = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.labelRep = new System.Windows.Forms.Label();
            this.numericUpDownTest = new System.Windows.Forms.NumericUpDown();
            this.buttonStop = new System.Windows.Forms.Button();
            this.txtErrors = new System.Windows.Forms.TextBox();
            this.labelErrors = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTest)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSourceFile
            // 
            this.btnSourceFile.Location = new System.Drawing.Point(450, 12);
            this.btnSourceFile.Name = "btnSourceFile";
            this.btnSourceFile.Size = new System.Drawing.Size(75, 23);
            this.btnSourceFile.TabIndex = 0;
            this.btnSourceFile.Text = "Browse...";
            this.btnSourceFile.UseVisualStyleBackColor = true;
            this.btnSourceFile.Click += new System.EventHandler(this.btnSourceFile_Click);
            // 
            // txtSourceFile
            // 
            this.txtSourceFile.Location = new System.Drawing.Point(12, 14);
            this.txtSourceFile.Name = "txtSourceFile";
            this.txtSourceFile.Size = new System.Drawing.Size(432, 21);
            this.txtSourceFile.TabIndex = 1;
            // 
            // txtDestinationFile
            // 
            this.txtDestinationFile.Location = new System.Drawing.Point(12, 41);
            this.txtDestinationFile.Name = "txtDestinationFile";
            this.txtDestinationFile.Size = new System.Drawing.Size(432, 21);
            this.txtDestinationFile.TabIndex = 3;
            // 
            // btnDestinationFile
            // 
            this.btnDestinationFile.Location = new System.Drawing.Point(450, 39);
            this.btnDestinationFile.Name = "btnDestinationFile";
            this.btnDestinationFile.Size = new System.Drawing.Size(75, 23);
            this.btnDestinationFile.TabIndex = 2;
            this.btnDestinationFile.Text = "Browse...";
            this.btnDestinationFile.UseVisualStyleBackColor = true;
            this.btnDestinationFile.Click += new System.EventHandler(this.btnDestinationFile_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(12, 101);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(75, 23);
            this.btnConvert.TabIndex = 4;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // chkOpenFile
            // 
            this.chkOpenFile.AutoSize = true;
            this.chkOpenFile.Location = new System.Drawing.Point(12, 68);
            this.chkOpenFile.Name = "chkOpenFile";
            this.chkOpenFile.Size = new System.Drawing.Size(200, 17);
            this.chkOpenFile.TabIndex = 5;
            this.chkOpenFile.Text = "Open the result file after conversion";
            this.chkOpenFile.UseVisualStyleBackColor = true;
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(450, 101);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfig.TabIndex = 6;
            this.btnConfig.Text = "Config...";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(270, 102);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 7;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // labelRep
            // 
            this.labelRep.AutoSize = true;
            this.labelRep.Location = new System.Drawing.Point(109, 106);
            this.labelRep.Name = "labelRep";
            this.labelRep.Size = new System.Drawing.Size(90, 13);
            this.labelRep.TabIndex = 8;
            this.labelRep.Text = "Repeating count:";
            // 
            // numericUpDownTest
            // 
            this.numericUpDownTest.Location = new System.Drawing.Point(205, 103);
            this.numericUpDownTest.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownTest.Name = "numericUpDownTest";
            this.numericUpDownTest.Size = new System.Drawing.Size(59, 21);
            this.numericUpDownTest.TabIndex = 9;
            this.numericUpDownTest.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownTest.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // buttonStop
            // 
            this.buttonStop.Enabled = false;
            this.buttonStop.Location = new System.Drawing.Point(351, 102);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.TabIndex = 10;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // txtErrors
            // 
            this.txtErrors.Location = new System.Drawing.Point(12, 168);
            this.txtErrors.Multiline = true;
            this.txtErrors.Name = "txtErrors";
            this.txtErrors.ReadOnly = true;
            this.txtErrors.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrors.Size = new System.Drawing.Size(513, 171);
            this.txtErrors.TabIndex = 11;
            this.txtErrors.WordWrap = false;
            // 
            // labelErrors
            // 
            this.labelErrors.AutoSize = true;
            this.labelErrors.Location = new System.Drawing.Point(12, 152);
            this.labelErrors.Name = "labelErrors";
            this.labelErrors.Size = new System.Drawing.Size(40, 13);
            this.labelErrors.TabIndex = 12;
            this.labelErrors.Text = "Errors:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 351);
            this.Controls.Add(this.labelErrors);
            this.Controls.Add(this.txtErrors);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.numericUpDownTest);
            this.Controls.Add(this.labelRep);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.chkOpenFile);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.txtDestinationFile);
            this.Controls.Add(this.btnDestinationFile);
            this.Controls.Add(this.txtSourceFile);
            this.Controls.Add(this.btnSourceFile);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxbeVo.NET Sample";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSourceFile;
        private System.Windows.Forms.TextBox txtSourceFile;
        private System.Windows.Forms.TextBox txtDestinationFile;
        private System.Windows.Forms.Button btnDestinationFile;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.CheckBox chkOpenFile;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Label labelRep;
        private System.Windows.Forms.NumericUpDown numericUpDownTest;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.TextBox txtErrors;
        private System.Windows.Forms.Label labelErrors;
    }
}
