using PdfConverter.Engines;
using System.Runtime.InteropServices;

namespace PdfConverter.Engines.Office
{
	/// <summary>
	/// Base class for helpers driving an Office application through COM.
	/// </summary>
	internal abstract class OfficeHelperApp<T,K> : IOfficeHelperApp
		where T : class
		where K : class
	{
		/// <summary>
		/// Shutdown. As <c>true</c> argument uses brutal way (wins process termination).
		/// </summary>
		public virtual void Shutdown(bool force)
		{
			// Each COM release is wrapped on its own so a failure on the document still lets the
			// application be released; fields are nulled so a second call does nothing.
			if (DocumentCOMObject != null) {
				try {
					Marshal.ReleaseComObject(DocumentCOMObject);
				} catch {
				}
				DocumentCOMObject = null;
			}
			if (ApplicationCOMObject != null) {
				try {
					Marshal.ReleaseComObject(ApplicationCOMObject);
				} catch {
				}
				ApplicationCOMObject = null;
			}
			
			// Killing by name ends every process with that name, including ones the user started,
			// not just the one this helper created.
			if (force && !string.IsNullOrEmpty(ProcessName)) {
				try {
					System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(ProcessName);
					foreach (System.Diagnostics.Process process in processes)
      				{
						try {
							process.Kill();
						} catch {
						}
						try {
							process.Close();
						} catch {
						}
						process.Dispose();
      				}
				} catch {
				}
			}
		}
		
		/// <summary>
		/// Dispose never forces, so leftover processes are only ended by QuitAfter or a force call.
		/// </summary>
		public void Dispose()	//interface
		{
			Shutdown(false);
		}
		

		private PdfConverterEngineManager engineManager;
		public PdfConverterEngineManager EngineManager {
			get { return engineManager; }
			set { engineManager = value; }
		}
		
		private IPdfConverterEngine engine;
		
		/// <summary>
		/// Engine which owns this instance.
		/// </summary>
		public IPdfConverterEngine Engine {
			get { return engine; }
			set { engine = value; }
		}
		
		/// <summary>
		/// Engine settings.
		/// </summary>
		public OfficeEngineSettingsBase Settings
		{
			// Null when the engine's settings are not OfficeEngineSettingsBase; the print code
			// would then throw on first use.
			get { return this.Engine.Settings as OfficeEngineSettingsBase; }	
		}
		
		#region abstract class methods
		/// <summary>
		/// Initialize/starts up Office.
		/// </summary>
		public abstract  void Startup();
		
		/// <summary>
		/// Holds instance of Application.
		/// </summary>
		protected abstract T ApplicationCOMObject { get; set; }
		 
		/// <summary>
		/// Holds instance of Document.
		/// </summary>
		protected abstract K DocumentCOMObject { get; set; }
		
		/// <summary>
		/// Holds process name.
		/// </summary>
		protected abstract string ProcessName { get; set; }
		
		
		/// <summary>
		/// Loads document with specified path.
		/// </summary>
		public abstract  void OpenDocument(string filePath);
		
		/// <summary>
		/// Prints currently loaded document to specified PDF.
		/// </summary>
		public abstract void PrintDocument(string outputFilePath, bool pdfa);
		#endregion
		
		protected OfficeHelperApp(PdfConverterEngineManager engineManager, IPdfConverterEngine engine)
		{
			this.EngineManager = engineManager;
			this.Engine = engine;
		}
		
		public IPdfConverterEngine Parent { get; set; }
	}
}
