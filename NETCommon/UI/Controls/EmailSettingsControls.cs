/*
 * User control for editing the recipients, subject and body of an e-mail. A variable button next
 * to the subject and another next to the body insert placeholders such as %DATE%. LoadFrom and
 * SaveTo copy the five text fields to and from an EmailSettings object. Nothing is kept in
 * between, so edits reach the settings only when SaveTo is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NETCommon.Mail;

namespace NETCommon.UI.Controls
{
    /// <summary>
    /// UserControl to manage saving and loading of EmailSettings.
    /// </summary>
    public class EmailSettingsControls : UserControl
    {
        private System.ComponentModel.IContainer components;

        private TextBox txtBody;
        private TextBox txtSubject;
        private Button btnSubject;
        private Button btnBody;
        private Label label1;
        private Label label2;
        private VariableExtension veSubject;
        private VariableExtension veBody;
        private Label label3;
        private TextBox txtTo;
        private Label label4;
        private TextBox txtCc;
        private Label label5;
        private TextBox txtBcc;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtBody = new TextBox();
            this.txtSubject = new TextBox();
            this.btnSubject = new Button();
            this.btnBody = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtTo = new TextBox();
            this.label4 = new Label();
            this.txtCc = new TextBox();
            this.label5 = new Label();
            this.txtBcc = new TextBox();
            this.veSubject = new VariableExtension();
            this.veBody = new VariableExtension();
            this.SuspendLayout();
            // 
            // txtBody
            // 
            this.txtBody.AcceptsReturn = true;
            this.txtBody.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtBody.Location = new System.Drawing.Point(50, 108);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = ScrollBars.Vertical;
            this.txtBody.Size = new System.Drawing.Size(271, 140);
            this.txtBody.TabIndex = 10;
            this.txtBody.WordWrap = false;
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(50, 81);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(271, 21);
            this.txtSubject.TabIndex = 7;
            // 
            // btnSubject
            // 
            this.btnSubject.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSubject.Location = new System.Drawing.Point(327, 81);
            this.btnSubject.Name = "btnSubject";
            this.btnSubject.Size = new System.Drawing.Size(35, 23);
            this.btnSubject.TabIndex = 8;
            this.btnSubject.Text = "[...]";
            this.btnSubject.UseVisualStyleBackColor = true;
            // 
            // btnBody
            // 
            this.btnBody.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnBody.Location = new System.Drawing.Point(327, 108);
            this.btnBody.Name = "btnBody";
            this.btnBody.Size = new System.Drawing.Size(35, 23);
            this.btnBody.TabIndex = 11;
            this.btnBody.Text = "[...]";
            this.btnBody.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-3, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Subject:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-3, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Body:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "To:";
            // 
            // txtTo
            // 
            this.txtTo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtTo.Location = new System.Drawing.Point(50, 0);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(271, 21);
            this.txtTo.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(-3, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Cc:";
            // 
            // txtCc
            // 
            this.txtCc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtCc.Location = new System.Drawing.Point(50, 27);
            this.txtCc.Name = "txtCc";
            this.txtCc.Size = new System.Drawing.Size(271, 21);
            this.txtCc.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(-3, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Bcc:";
            // 
            // txtBcc
            // 
            this.txtBcc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtBcc.Location = new System.Drawing.Point(50, 54);
            this.txtBcc.Name = "txtBcc";
            this.txtBcc.Size = new System.Drawing.Size(271, 21);
            this.txtBcc.TabIndex = 5;
            // 
            // veSubject
            // 
            this.veSubject.Button = this.btnSubject;
            this.veSubject.TextBox = this.txtSubject;
            this.veSubject.Variables = new string[] {
        "DATE",
        "TIME",
        "WSNAME",
        "NTUSER"};
            this.veSubject.VariableSeparator = '%';
            // 
            // veBody
            // 
            this.veBody.Button = this.btnBody;
            this.veBody.TextBox = this.txtBody;
            this.veBody.Variables = new string[] {
            "DATE",
            "TIME",
            "WSNAME",
            "NTUSER"};
            this.veBody.VariableSeparator = '%';
            // 
            // EmailSettingsControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtBcc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBody);
            this.Controls.Add(this.btnSubject);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.txtBody);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = "EmailSettingsControls";
            this.Size = new System.Drawing.Size(362, 248);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public EmailSettingsControls()
        {
            InitializeComponent();
        }

        public void LoadFrom(EmailSettings settings)
        {
            txtTo.Text = settings.To;
            txtCc.Text = settings.Cc;
            txtBcc.Text = settings.Bcc;
            txtSubject.Text = settings.Subject;
            txtBody.Text = settings.Body;
        }

        public void SaveTo(EmailSettings settings)
        {
            settings.To = txtTo.Text;
            settings.Cc = txtCc.Text;
            settings.Bcc = txtBcc.Text;
            settings.Subject = txtSubject.Text;
            settings.Body = txtBody.Text;
        }

        public void AppendVariables(string[] variables)
        {
            // Starts from the subject list and gives both menus a copy of the result, so
            // afterwards they hold the same entries. Each call appends again without removing
            // duplicates, and an empty string adds a separator. Example: the four default names
            // plus {"", "ID"} give six entries.
            List<string> vars = new List<string>(veSubject.Variables);
            vars.AddRange(variables);
            veSubject.Variables = vars.ToArray();
            veBody.Variables = vars.ToArray();
        }
    }
}
