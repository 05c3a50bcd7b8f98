using System;

namespace PdfConverter.Engines
{
	/// <summary>
	/// An error raised by a converter engine.
	/// </summary>
	[Serializable]
	public class PdfConverterEngineException : Exception
	{
		public PdfConverterEngineException(string message)
			: base(message)
		{
		}

		public PdfConverterEngineException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
