/*
 * Runs recognition by copying a TIFF or JPEG scan to a temporary file and launching the external
 * iOCR.exe with the engine settings passed as /key=value arguments. It then copies the resulting
 * temporary PDF to the caller's destination. iOCRNETEngine owns one BelnolioSettings instance that
 * both the settings dialog and each recognition call read, so changes made in iOCRNETSettingsForm
 * apply to the next Recognize. Callers must call Init before Recognize, and Recognize also
 * requires a non-zero "iOCR" value in the AppDomain data. Start and End
 * events bracket every Recognize call, whether it succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using NETCommon.Shell;

namespace OCR.Engines.iOCRNET {
	/// <summary>
	/// Modal dialog that edits the BelnolioSettings passed to its constructor in place; values are
	/// written back only when OK is clicked, so Cancel leaves the settings untouched.
	/// </summary>
	internal class iOCRNETSettingsForm : System.Windows.Forms.Form {
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbLanguage;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbResolution;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbCompression;
		private System.Windows.Forms.NumericUpDown updJPEGQuality;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox updResolution;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iOCRNETSettingsForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmbLanguage = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbResolution = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbCompression = new System.Windows.Forms.ComboBox();
			this.updJPEGQuality = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.updResolution = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.updJPEGQuality)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// cmbLanguage
			// 
			this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLanguage.FormattingEnabled = true;
			this.cmbLanguage.Items.AddRange(new object[] {
            resources.GetString("cmbLanguage.Items"),
            resources.GetString("cmbLanguage.Items1"),
            resources.GetString("cmbLanguage.Items2"),
            resources.GetString("cmbLanguage.Items3"),
            resources.GetString("cmbLanguage.Items4"),
            resources.GetString("cmbLanguage.Items5"),
            resources.GetString("cmbLanguage.Items6"),
            resources.GetString("cmbLanguage.Items7"),
            resources.GetString("cmbLanguage.Items8"),
            resources.GetString("cmbLanguage.Items9"),
            resources.GetString("cmbLanguage.Items10"),
            resources.GetString("cmbLanguage.Items11"),
            resources.GetString("cmbLanguage.Items12"),
            resources.GetString("cmbLanguage.Items13"),
            resources.GetString("cmbLanguage.Items14"),
            resources.GetString("cmbLanguage.Items15"),
            resources.GetString("cmbLanguage.Items16"),
            resources.GetString("cmbLanguage.Items17"),
            resources.GetString("cmbLanguage.Items18"),
            resources.GetString("cmbLanguage.Items19"),
            resources.GetString("cmbLanguage.Items20"),
            resources.GetString("cmbLanguage.Items21"),
            resources.GetString("cmbLanguage.Items22"),
            resources.GetString("cmbLanguage.Items23")});
			resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
			this.cmbLanguage.Name = "cmbLanguage";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// cmbResolution
			// 
			this.cmbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbResolution.FormattingEnabled = true;
			this.cmbResolution.Items.AddRange(new object[] {
            resources.GetString("cmbResolution.Items"),
            resources.GetString("cmbResolution.Items1"),
            resources.GetString("cmbResolution.Items2"),
            resources.GetString("cmbResolution.Items3"),
            resources.GetString("cmbResolution.Items4")});
			resources.ApplyResources(this.cmbResolution, "cmbResolution");
			this.cmbResolution.Name = "cmbResolution";
			this.cmbResolution.SelectedIndexChanged += new System.EventHandler(this.cmbResolution_SelectedIndexChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// cmbCompression
			// 
			this.cmbCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCompression.FormattingEnabled = true;
			this.cmbCompression.Items.AddRange(new object[] {
            resources.GetString("cmbCompression.Items"),
            resources.GetString("cmbCompression.Items1")});
			resources.ApplyResources(this.cmbCompression, "cmbCompression");
			this.cmbCompression.Name = "cmbCompression";
			// 
			// updJPEGQuality
			// 
			resources.ApplyResources(this.updJPEGQuality, "updJPEGQuality");
			this.updJPEGQuality.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.updJPEGQuality.Name = "updJPEGQuality";
			this.updJPEGQuality.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cmbLanguage);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.updResolution);
			this.groupBox2.Controls.Add(this.cmbCompression);
			this.groupBox2.Controls.Add(this.cmbResolution);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.updJPEGQuality);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// updResolution
			// 
			resources.ApplyResources(this.updResolution, "updResolution");
			this.updResolution.Name = "updResolution";
			// 
			// iOCRNETSettingsForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "iOCRNETSettingsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.updJPEGQuality)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
        private BelnolioSettings settings;

		/// <summary>
		/// The settings must be stored before the handler runs: with no item selected yet,
		/// SelectedIndex is -1, which falls into the branch that reads settings.Resolution.
		/// </summary>
		public iOCRNETSettingsForm( BelnolioSettings settings ) {
			InitializeComponent();
            this.settings = settings;
			cmbResolution_SelectedIndexChanged( cmbResolution, EventArgs.Empty );
		}

        /// <summary>
        /// Keeps the resolution text box in step with the combo box. Only the last item (index 4 of
        /// five) enables free entry. Indices 0 to 2 fill in a preset of (index + 1) * 100, so index
        /// 1 gives 200. Index 3 clears the box, and any other index, including -1, shows the stored
        /// Resolution.
        /// </summary>
        private void cmbResolution_SelectedIndexChanged( object sender, EventArgs e ) {
            updResolution.Enabled = ( cmbResolution.SelectedIndex == cmbResolution.Items.Count - 1 );
            if ( cmbResolution.SelectedIndex >= 0 && cmbResolution.SelectedIndex <= 2 ) {
                updResolution.Text = ( ( cmbResolution.SelectedIndex + 1 ) * 100 ).ToString();
            } else if ( cmbResolution.SelectedIndex == 3 ) {
                updResolution.Text = "";
            } else {
                updResolution.Text = settings.Resolution.ToString();
            }
        }

		protected override void OnLoad( EventArgs e ) {
			base.OnLoad( e );

			// Replaces the designer's resource strings with RecLang objects so that the selected
			// item carries its numeric code.
			cmbLanguage.Items.Clear();
			cmbLanguage.Items.AddRange( RecLang.All );
			// Finds the position whose Value matches the stored code. Because codes skip 15 to 18,
			// the position can differ from the code; for example, Czech (19) sits at index 15.
			int i = 0;
			foreach ( RecLang rl in cmbLanguage.Items ) {
				if ( rl.Value == settings.Language )
					break;
				i++;
			}
			this.cmbLanguage.SelectedIndex = i;
			cmbCompression.SelectedIndex = settings.Compression;
			cmbResolution.SelectedIndex = settings.ResolutionType;
			// Called explicitly because assigning SelectedIndex raises SelectedIndexChanged only
			// when the index actually changes.
			cmbResolution_SelectedIndexChanged( cmbResolution, EventArgs.Empty );
			// Overwrites any preset text with the stored Resolution, then blanks it for type 3,
			// matching what the handler shows for that type.
			updResolution.Text = settings.Resolution.ToString();
            if ( cmbResolution.SelectedIndex == 3 ) {
                updResolution.Text = "";
            }
			updJPEGQuality.Value = settings.JpegQuality;
		}

		/// <summary>
		/// Copies control values into the shared settings. For types 0 to 2 the box text is parsed
		/// as the resolution, and type 3 keeps the previous Resolution. For the custom entry,
		/// unparseable text such as an empty box switches the type to 3 instead of storing a value.
		/// </summary>
		private void btnOK_Click( object sender, System.EventArgs e ) {
			settings.Language = ( cmbLanguage.SelectedItem as RecLang ).Value;
			settings.Compression = cmbCompression.SelectedIndex;
			settings.ResolutionType = cmbResolution.SelectedIndex;
			if ( cmbResolution.SelectedIndex >= 0 && cmbResolution.SelectedIndex <= 2 ) {
				settings.Resolution = int.Parse( updResolution.Text );
			} else if ( cmbResolution.SelectedIndex == 3 ) {
                //do nothing
			} else {
                int val;
                if (int.TryParse(updResolution.Text, out val))
                {
                    settings.Resolution = val;
                }
                else
                {
                    settings.ResolutionType = 3;
                }
			}
			settings.JpegQuality = ( int )updJPEGQuality.Value;
			// btnOK has no DialogResult of its own, so setting it here is what closes the modal
			// dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
	}


	[OCR.OCREngine( "iOCR", "iOCR Engine" )]
	public class iOCRNETEngine : OCR.IOCREngine, IDisposable {
		#region Helpers
		/// <summary>
		/// Raises an engine event with the three trailing numeric arguments fixed at -1.
		/// </summary>
		private void FireEvent( OCR.OCREngineEventType type, string srcFile, string dstFilePath ) {
			OCR.OCREngineEventArgs args = new OCR.OCREngineEventArgs( type,
				srcFile, dstFilePath, -1, -1, -1 );
			OnOCREngineEvent( args );
		}

		/// <summary>
		/// Copies the delegate to a local so that a subscriber removed between the null check and
		/// the call cannot cause a null reference. Handler exceptions are swallowed so that a
		/// throwing subscriber cannot interrupt recognition.
		/// </summary>
		protected virtual void OnOCREngineEvent( OCR.OCREngineEventArgs e ) {
			EventHandler<OCR.OCREngineEventArgs> handler = OCREngineEvent;
			if ( handler == null )
				return;
			try {
				handler( this, e );
			} catch {
				//protect from exceptions in event handlers
			}
		}
		#endregion

		#region Impl
		/// <summary>
		/// Set by Init and cleared by Term; Recognize refuses to run while it is false.
		/// </summary>
		private bool isInitialized = false;
        /// <summary>
        /// One capabilities object and one settings object per engine. Caps and Settings hand out
        /// these same objects, so edits made through Settings reach the next recognition.
        /// </summary>
        private BelnolioCaps caps = new BelnolioCaps();
        private BelnolioSettings settings = new BelnolioSettings();

		/// <summary>
		/// Path to the external program. It falls back to the bare file name when the installed
		/// copy is missing, or to an empty string if building the path throws. IsAvailable then
		/// decides whether Init succeeds.
		/// </summary>
		private string iOcrPath = "";
		public iOCRNETEngine() {
			try {
				iOcrPath = NETCommon.Shell.Folders.GetGalviVelFolder();
				iOcrPath = System.IO.Path.Combine( iOcrPath, "iOCR.NET" );
				iOcrPath = System.IO.Path.Combine( iOcrPath, "iOCR.exe" );
				if ( !File.Exists( iOcrPath ) )
					iOcrPath = "iOCR.exe";
			} catch {
				iOcrPath = "";
			}
		}

		/// <summary>
		/// Only checks that the program file can be found and starts nothing, so a later Recognize
		/// can still fail if the program exits with an error.
		/// </summary>
		public void Init() {
			if ( !IsAvailable )
				throw new OCR.OCREngineException( OCR.OCREngineError.EngineNotAvailable );

			isInitialized = true;
		}

		/// <summary>
		/// Treats the AppDomain value "iOCR" as a switch. Any value that converts to a non-zero
		/// integer allows recognition; a missing value, which converts to 0, or one that cannot be
		/// converted blocks it.
		/// </summary>
		private bool Validate() {
			try {
				return System.Convert.ToInt32( System.AppDomain.CurrentDomain.GetData(
					"iOCR" ) ) != 0;
			} catch {
				return false;
			}
		}
	

		/// <summary>
		/// Only clears the flag; there is no process or handle to release, which is why Dispose can
		/// simply call it.
		/// </summary>
		public void Term() {
			if ( !isInitialized )
				return;			
			isInitialized = false;
		}

		/// <summary>
		/// Works on a temporary copy, so the caller's file is never handed to the external program.
		/// Returns true with dstFile set to the temporary PDF, or false with dstFile empty after
		/// deleting any partial output. The temporary source copy is deleted in every case.
		/// </summary>
		private bool InternalRecognize( string srcFilePath, out string dstFile ) {
			string origSrc = srcFilePath;
			string ext = Path.GetExtension( origSrc );
			srcFilePath = FileName.GetTempFile( ext.Trim( '.' ) );
			FileName.SafeCopyFile( origSrc, srcFilePath, true );
			dstFile = Path.ChangeExtension( srcFilePath, ".pdf" );
			// Removes a leftover PDF at the output path so that an old file cannot be mistaken for
			// this run's result.
			FileName.SafeDeleteFile( dstFile );

			try {
                Dictionary<string, string> args = new Dictionary<string,string>();
                args["output"] = "0";
                args["image"] = settings.Compression.ToString();
                args["lang"] = settings.Language.ToString();
                args["jpeg"] = settings.JpegQuality.ToString();
                args["restype"] = settings.ResolutionType.ToString();
                args["res"] = settings.Resolution.ToString();
                args["ocr"] = "1";
                args["depth"] = "1";
                // Paths are quoted because they may contain spaces and all arguments are joined
                // into one command line.
                args["src"] = "\"" + srcFilePath + "\"";
                args["dst"] = "\"" + dstFile + "\"";
                int toutSecs = 30;
                args["timeout"] = toutSecs.ToString();
                // Produces a line such as /output=0 /image=0 /lang=1 ... /timeout=30, with the
                // trailing space trimmed.
                string argString = "";
                foreach ( var kvp in args ) {
                    argString += "/" + kvp.Key + "=" + kvp.Value + " ";
                }
                argString = argString.Trim();

                // prepare process
				using ( Process prc = new Process() ) {
					prc.StartInfo = new ProcessStartInfo( iOcrPath, argString );
					prc.StartInfo.UseShellExecute = false;

					// start
					if ( !prc.Start() )
						throw new Exception();

					// wait till process end processing in queue
					try {
						// The wait is best effort: WaitForInputIdle throws for a process without a
						// graphical interface, and that error is ignored.
						prc.WaitForInputIdle( 500 );
					} catch {
						//skip possible errors here
					}

	                // poll until process exits
	                while ( !prc.WaitForExit( 10 ) )
	                    Application.DoEvents();
					// The loop above waits in 10 ms steps with Application.DoEvents so the calling
					// UI thread keeps pumping messages. Exit code 0 is success; codes 1, 2 and any
					// other code all throw, and the catch below turns each of them into a false
					// result with the output deleted.
					int retCode = prc.ExitCode;
					if ( retCode == 0 )
						return true;
					if ( retCode == 1 )
						throw new Exception();
					if ( retCode == 2 )
						throw new TimeoutException();
					throw new Exception();
				}
			} catch {
				FileName.SafeDeleteFile( dstFile );
				dstFile = "";
				return false;
			} finally {
				// Runs on success too: only the temporary source copy is removed, and the PDF is
				// kept for Recognize to copy.
				FileName.SafeDeleteFile( srcFilePath );
			}
		}

		/// <summary>
		/// Checks run in a fixed order: initialisation, the AppDomain switch, source null and
		/// existence, input extension, destination null or empty, and output extension. The first
		/// failure throws before any process is started.
		/// </summary>
		public void Recognize( string srcFilePath, string dstFilePath ) {
			FireEvent( OCR.OCREngineEventType.Start, srcFilePath, dstFilePath );

			try {
				if ( !this.IsInitialized )
					  throw new OCR.OCREngineException( OCR.OCREngineError.EngineNotInitialized );

				if ( !Validate() )
					throw new OCR.OCREngineException( OCR.OCREngineError.EngineNotInitialized );

				if ( srcFilePath == null )
					throw new ArgumentNullException( "srcFilePath" );

				if ( !File.Exists( srcFilePath ) )
					throw new FileNotFoundException("", srcFilePath );

				if ( !caps.IsInputFmtSupported( srcFilePath ) )
					throw new OCR.OCREngineException( OCR.OCREngineError.EngineUnsupportedInputFormat );

				if ( dstFilePath == null || dstFilePath == string.Empty )
					throw new ArgumentNullException( "dstFilePath" );

                if ( !caps.IsOutputFmtSupported(dstFilePath) )
                    throw new OCR.OCREngineException( OCR.OCREngineError.EngineUnsupportedOutputFormat );

                // Holds the temporary PDF path so the finally below can delete it whatever
                // happens. When InternalRecognize fails it is empty, and File.Exists returns
                // false.
                string dstFile = "";
                try
                {
                    if (!InternalRecognize(srcFilePath, out dstFile))
                        throw new OCR.OCREngineException(OCR.OCREngineError.RecognitionFailed);

                    // Raised directly on the delegate rather than through OnOCREngineEvent, so an
                    // exception from this handler is not swallowed.
                    if (this.OCREngineEvent != null)
                        OCREngineEvent(this, new OCR.OCREngineEventArgs(OCR.OCREngineEventType.CheckOrientation, srcFilePath, dstFilePath, -1, -1, -1));
                    // An optional object stored in the AppDomain under "Engine_iOCR" receives the
                    // engine and the temporary PDF path through its non-public InternalBeforeEnd
                    // method before the copy. Any change it makes to that file therefore ends up
                    // in the destination.
                    object orHelper = System.AppDomain.CurrentDomain.GetData("Engine_iOCR");
                    if (orHelper != null)
                    {
                        try
                        {
                            var t = orHelper.GetType();
							t.InvokeMember("InternalBeforeEnd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, orHelper, new object[] { this, dstFile });
                        }
                        catch (Exception exc)
                        {
                            throw exc;
                        }
                    }
                    // Overwrites any existing destination file.
                    System.IO.File.Copy(dstFile, dstFilePath, true);
                }
                catch (Exception exc)
                {
                    throw exc;
                }
                finally
                {
                    try
                    {
                        if (System.IO.File.Exists(dstFile))
                        {
                            System.IO.File.Delete(dstFile);
                        }
                    }
                    catch { }
                }
			} finally {
                // End is raised even when a check or the recognition throws, so every
                // Start is paired with an end event.
                SetDownAppDomain();
                FireEvent( OCR.OCREngineEventType.End, srcFilePath, dstFilePath );
			}
		}

        private void SetDownAppDomain()
        {
        }

		#endregion

		#region IOCREngine Members

		public event EventHandler<OCR.OCREngineEventArgs> OCREngineEvent;

		public OCR.IOCREngineCaps Caps { get { return caps; } }

		/// <summary>
		/// Re-evaluated on every read, so installing or removing the program changes the result
		/// without recreating the engine.
		/// </summary>
		public bool IsAvailable { get { return FileName.SafeFileExists( iOcrPath ); } }

		public bool IsInitialized { get { return isInitialized; } }

		public OCR.IOCREngineSettings Settings { get { return settings; } }

        /// <summary>
        /// Returns 0, matching CanReportAvailablePages being false in the caps.
        /// </summary>
        public int GetAvailablePages()
        {
            return 0;
        }

		public void Dispose() {
			this.Term();
		}

        /// <summary>
        /// Returns an empty string, matching CanRecognizeToText being false in the caps.
        /// </summary>
        public string RecognizeToText(string srcFilePath)
        {
            return "";
        }

        #endregion
	}
}
