using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using NETCommon.Diag;
using NETCommon.Shell;

namespace PdfConverter.Engines
{
	/// <summary>
	/// Holds the engines and the associations of extensions to engines, picks the engine for a file
	/// and runs it, post-processes the results and keeps all settings in one XML file.
	/// </summary>
	public class PdfConverterEngineManager
	{
		public PdfConverterEngineManager()
		{
			Engines = new PdfConverterEngineCollection(this);
			Associations = new PdfConverterEngineAssociationCollection();
			PdfExportSettings = new PdfExportSettings();
			Variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Session = new Dictionary<string, object>();
		}

		/// <summary>
		/// Gets the engines; an added engine gets this manager.
		/// </summary>
		public PdfConverterEngineCollection Engines { get; private set; }

		/// <summary>
		/// Gets the associations of extensions to engine names.
		/// </summary>
		public PdfConverterEngineAssociationCollection Associations { get; private set; }

		/// <summary>
		/// Gets the settings of the PDF documents the engines write.
		/// </summary>
		public PdfExportSettings PdfExportSettings { get; private set; }

		/// <summary>
		/// Gets or sets the host's solver for the variables in strings (such as %DATE%), for the engines.
		/// </summary>
		public Func<string, string> VariableSolver { get; set; }

		/// <summary>
		/// Gets the variables of the current conversion; "DocumentName" is the source file's name
		/// without extension.
		/// </summary>
		public Dictionary<string, string> Variables { get; private set; }

		/// <summary>
		/// Gets the values the engines share during one conversion (such as "Merged"); emptied when a
		/// conversion starts.
		/// </summary>
		public Dictionary<string, object> Session { get; private set; }

		#region Conversion

		/// <summary>
		/// Clears the errors of every engine.
		/// </summary>
		public void ClearErrors()
		{
			foreach (IPdfConverterEngine engine in Engines)
				engine.ConversionErrors.Clear();
		}

		/// <summary>
		/// Gets the engine associated with the extension of the file, if that engine supports it;
		/// otherwise null.
		/// </summary>
		public IPdfConverterEngine GetEngine(string filePath)
		{
			if (string.IsNullOrEmpty(filePath))
				return null;
			PdfConverterEngineAssociation association = Associations[filePath];
			if (association == null)
				return null;
			IPdfConverterEngine engine = Engines[association.EngineName];
			if (engine == null || !engine.IsInputFormatSupported(filePath))
				return null;
			return engine;
		}

		/// <summary>
		/// Determines if an engine can convert the file.
		/// </summary>
		public bool CanConvert(string filePath)
		{
			return GetEngine(filePath) != null;
		}

		/// <summary>
		/// Converts the file with the engine associated with its extension and waits for the end.
		/// </summary>
		/// <returns>The engine that ran, with the conversion's errors; null when no engine can convert the file.</returns>
		public IPdfConverterEngine ConvertToPdfSync(string sourceFilePath, string destinationFilePath)
		{
			return ConvertToPdfSync(sourceFilePath, destinationFilePath, null);
		}

		/// <summary>
		/// Converts the file with the engine associated with its extension and waits for the end.
		/// </summary>
		/// <param name="parentEngine">The engine converting the file as part of its own conversion, or null.</param>
		/// <returns>The engine that ran, with the conversion's errors; null when no engine can convert the file.</returns>
		public IPdfConverterEngine ConvertToPdfSync(string sourceFilePath, string destinationFilePath, IPdfConverterEngine parentEngine)
		{
			IPdfConverterEngine engine = GetEngine(sourceFilePath);
			if (engine == null)
				return null;

			if (parentEngine == null)
			{
				// a new conversion
				Session.Clear();
				Variables["DocumentName"] = Path.GetFileNameWithoutExtension(sourceFilePath);
			}

			// The engine's errors then tell of this conversion only; an engine converting a part of
			// its own conversion keeps its errors.
			if (engine != parentEngine)
				engine.ConversionErrors.Clear();

			using (EventWaitHandle finished = engine.Convert(sourceFilePath, destinationFilePath, parentEngine))
			{
				finished.WaitOne();
			}
			return engine;
		}

		#endregion

		#region PDF post-processing

		/// <summary>
		/// Passes the export settings to the converter of the PDF library.
		/// </summary>
		/// <param name="exportSettings">The converter's export settings.</param>
		/// <param name="pdfaAllowed">Whether the converter writes PDF/A itself when the settings ask for it.</param>
		public void ConfigurePdfNET(PdfNET.PdfExportSettings exportSettings, bool pdfaAllowed)
		{
			exportSettings.PdfA = pdfaAllowed && PdfExportSettings.PDFA;
		}

		/// <summary>
		/// Applies the export settings to a finished PDF: makes it PDF/A, or else lets the PDF
		/// library stamp it as its licence needs. A missing file (a failed conversion) is left alone.
		/// </summary>
		/// <param name="filePath">The PDF file, changed in place.</param>
		/// <param name="pdfa">Whether to make it PDF/A.</param>
		/// <param name="engine">The engine that wrote the file; gets the PDF/A warnings.</param>
		/// <param name="args">Not used.</param>
		internal void PostProcessPdfNET(string filePath, bool pdfa, IPdfConverterEngine engine, params object[] args)
		{
			if (!FileName.SafeFileExists(filePath))
				return;

			if (pdfa)
			{
				ConvertToPdfA(filePath, filePath, engine);
			}
			else if (!PdfNET.PdfDocument.StampIfNeeded(filePath, PdfNET.Features.Evaluation))
			{
				throw new PdfConverterEngineException("Processing failed");
			}
		}

		/// <summary>
		/// Converts a PDF to PDF/A through a temporary file; the destination is written only when the
		/// result complies. Warnings and corrected errors go to the engine's errors as warnings.
		/// </summary>
		public void ConvertToPdfA(string sourceFilePath, string destinationFilePath, IPdfConverterEngine engine)
		{
			string tmpFile = FileName.GetTempFile("pdf");
			try
			{
				using (PdfNET.Pdfa.PdfAConverter converter = new PdfNET.Pdfa.PdfAConverter())
				{
					converter.PdfExportSettings.KeepOriginalMetadata = false;
					converter.Convert(sourceFilePath, tmpFile);

					List<string> failures = new List<string>();
					foreach (PdfNET.Pdfa.PdfAException e in converter.Errors)
					{
						if (!e.Warning && !e.Corrected)
							failures.Add(e.Message);
						else if (engine != null)
							engine.ConversionErrors.Add(new ConversionError(e, true));
					}
					if (failures.Count > 0)
						throw new PdfConverterEngineException("Failed to convert the document to PDF/A: " + string.Join("; ", failures.ToArray()));
				}
				File.Copy(tmpFile, destinationFilePath, true);
			}
			finally
			{
				FileName.SafeDeleteFile(tmpFile);
			}
		}

		#endregion

		#region Settings file

		/// <summary>
		/// Writes the export settings, the associations and the settings of every engine to the file.
		/// </summary>
		public void ToFile(string filePath)
		{
			XmlWriterSettings ws = new XmlWriterSettings();
			ws.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(filePath, ws))
			{
				writer.WriteStartElement("PdfConverterEngineManager");

				PdfExportSettings.WriteToXml(writer, true);

				writer.WriteStartElement("Associations");
				foreach (PdfConverterEngineAssociation association in Associations)
				{
					writer.WriteStartElement("Association");
					writer.WriteAttributeString("Extension", association.Extension);
					writer.WriteAttributeString("Engine", association.EngineName);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();

				writer.WriteStartElement("Engines");
				foreach (IPdfConverterEngine engine in Engines)
				{
					if (engine.Settings == null)
						continue;
					// Each engine writes into its own buffer first, so one that fails leaves the
					// others' settings and the file whole.
					string xml;
					try
					{
						xml = EngineSettingsToXml(engine.Settings);
					}
					catch (Exception e)
					{
						AppendDebugLog("Failed to write the settings of " + engine.Name, e);
						continue;
					}
					writer.WriteStartElement("Engine");
					writer.WriteAttributeString("Name", engine.Name);
					writer.WriteRaw(xml);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}

		private static string EngineSettingsToXml(PdfConverterEngineSettings settings)
		{
			XmlWriterSettings ws = new XmlWriterSettings();
			ws.ConformanceLevel = ConformanceLevel.Fragment;
			ws.OmitXmlDeclaration = true;
			StringBuilder sb = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(sb, ws))
			{
				settings.WriteToXml(writer, false);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads the file written by ToFile. A missing file leaves the current settings.
		/// </summary>
		public void FromFile(string filePath)
		{
			if (!FileName.SafeFileExists(filePath))
				return;

			XmlDocument doc = new XmlDocument();
			doc.Load(filePath);
			XmlElement root = doc.DocumentElement;

			XmlElement el = root["PdfExportSettings"];
			if (el != null)
				PdfExportSettings.ReadFromXml(el);

			el = root["Associations"];
			if (el != null)
			{
				Associations.Clear();
				foreach (XmlElement associationElement in el.SelectNodes("Association"))
					Associations.Add(new PdfConverterEngineAssociation(associationElement.GetAttribute("Extension"), associationElement.GetAttribute("Engine")));
			}

			el = root["Engines"];
			if (el != null)
			{
				foreach (XmlElement engineElement in el.SelectNodes("Engine"))
				{
					IPdfConverterEngine engine = Engines[engineElement.GetAttribute("Name")];
					if (engine == null || engine.Settings == null)
						continue;
					try
					{
						engine.Settings.ReadFromXml(engineElement);
					}
					catch (Exception ex)
					{
						AppendDebugLog("Failed to read the settings of " + engine.Name, ex);
					}
				}
			}
		}

		#endregion

		#region Static helpers

		/// <summary>
		/// Sets the culture of the calling thread.
		/// </summary>
		public static void ChangeCulture(string name)
		{
			CultureInfo culture = new CultureInfo(name);
			Thread.CurrentThread.CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = culture;
		}

		/// <summary>
		/// Appends a message to the application's debug log.
		/// </summary>
		public static void AppendDebugLog(string message, Exception ex)
		{
			AppDebugLog.Append(message, ex);
		}

		#endregion
	}
}
