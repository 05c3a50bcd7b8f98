using System;

namespace PdfConverter.Engines
{
	/// <summary>
	/// Types of the engine events.
	/// </summary>
	public enum PdfConverterEventType
	{
		/// <summary>
		/// A conversion has started.
		/// </summary>
		Started,

		/// <summary>
		/// A conversion has finished, with or without an error.
		/// </summary>
		Finished
	}

	/// <summary>
	/// Data of an engine event.
	/// </summary>
	public class PdfConverterEventArgs : EventArgs
	{
		public PdfConverterEventArgs(PdfConverterEventType eventType, string sourceFilePath, string destinationFilePath, Exception exception)
		{
			EventType = eventType;
			SourceFilePath = sourceFilePath;
			DestinationFilePath = destinationFilePath;
			Exception = exception;
		}

		public PdfConverterEventType EventType { get; private set; }

		public string SourceFilePath { get; private set; }

		public string DestinationFilePath { get; private set; }

		/// <summary>
		/// Gets the error of a finished conversion, or null.
		/// </summary>
		public Exception Exception { get; private set; }
	}
}
