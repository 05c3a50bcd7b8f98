using System;
using System.Threading;

namespace PdfConverter.Engines
{
	/// <summary>
	/// A converter engine: turns the files of the formats it supports into PDF.
	/// </summary>
	public interface IPdfConverterEngine : IDisposable
	{
		/// <summary>
		/// Gets the name of the engine; associations name the engine by it.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the description of the engine.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Gets the input formats (lower case extensions without the dot).
		/// </summary>
		string[] SupportedInputFormats { get; }

		/// <summary>
		/// Determines if the extension (or the extension of the path) is supported.
		/// </summary>
		bool IsInputFormatSupported(string pathOrExt);

		/// <summary>
		/// Indicates if a conversion is running.
		/// </summary>
		bool IsRunning { get; }

		/// <summary>
		/// Gets the engine settings, or null when the engine has none.
		/// </summary>
		PdfConverterEngineSettings Settings { get; }

		/// <summary>
		/// Gets or sets the engine manager owning the engine; set when the engine is added to it.
		/// </summary>
		PdfConverterEngineManager EngineManager { get; set; }

		/// <summary>
		/// Gets or sets the conversion log.
		/// </summary>
		ILog ConversionLog { get; set; }

		/// <summary>
		/// Gets the errors and warnings of the conversions.
		/// </summary>
		ConversionErrorsCollection ConversionErrors { get; }

		/// <summary>
		/// Called once, when the engine is added to an engine manager.
		/// </summary>
		void Initialize();

		/// <summary>
		/// Called when the engine is removed from its engine manager.
		/// </summary>
		void Done();

		/// <summary>
		/// Starts converting the source file into the destination PDF.
		/// </summary>
		/// <param name="sourceFilePath">Source file.</param>
		/// <param name="destinationFilePath">Destination file.</param>
		/// <param name="parentEngine">The engine that asked for this conversion as part of its own, or null.</param>
		/// <returns>An event that is signaled when the conversion has finished.</returns>
		EventWaitHandle Convert(string sourceFilePath, string destinationFilePath, IPdfConverterEngine parentEngine);

		/// <summary>
		/// Occurs when a conversion starts and when it finishes.
		/// </summary>
		event EventHandler<PdfConverterEventArgs> EngineEvent;
	}
}
