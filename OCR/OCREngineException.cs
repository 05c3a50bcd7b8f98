using System;
using System.Security.Permissions;

namespace OCR
{
	/// <summary>
	/// Enumerates recognition engine error codes
	/// </summary>
	public enum OCREngineError
	{
		/// <summary>
		/// Engine unhandled exception
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Cannot initialize the engine
		/// </summary>
		EngineInitFailed,
		/// <summary>
		/// Cannot unload the engine
		/// </summary>
		EngineTermFailed,
		/// <summary>
		/// The engine is not initialized
		/// </summary>
		EngineNotInitialized,
		/// <summary>
		/// The engine is not available.
		/// </summary>
		/// <remarks>Reasons why the engine is unavailable - unsupported operation system,
		/// license has expired, etc.
		/// </remarks>
		EngineNotAvailable,
		/// <summary>
		/// The engine does not support the input format
		/// </summary>
		EngineUnsupportedInputFormat,
		/// <summary>
		/// The engine does not support the output format
		/// </summary>
		EngineUnsupportedOutputFormat,
		/// <summary>
		/// Recognition process failed
		/// </summary>
		RecognitionFailed,
		/// <summary>
		/// The converter could not recognise or post-process the document into the destination
		/// </summary>
		TO_WriteError,
		/// <summary>
		/// The converter's recognition job failed
		/// </summary>
		TO_RecognitionError
	}

	/// <summary>
	/// Recognition engine exception
	/// </summary>
	public class OCREngineException : Exception
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public OCREngineException(string message) : base(message)
		{
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public OCREngineException()
		{
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="error">The engine error code</param>
		public OCREngineException(OCREngineError error) : this(GetErrorStr(error))
		{
			// Runs after the message constructor, so the stored code matches the resource message
			// built from it.
			this.error = error;
		}

		/// <summary>
		/// Gets the engine error code
		/// </summary>
		public OCREngineError Error
		{
			get { return error; }
		}

		/// <summary>
		/// Initializes the object
		/// </summary>
		/// <param name="error">The engine error code</param>
		/// <param name="innerException">The inner exception (if any) that initiated this exception</param>
		public OCREngineException(OCREngineError error, Exception innerException)
			: base(GetErrorStr(error), innerException)
		{
			this.error = error;
		}

		/// <summary>
		/// Initializes the object
		/// </summary>
		/// <param name="error">The engine error code</param>
		/// <param name="additional">Additional error data</param>
		/// <param name="innerException">The inner exception (if any) that initiated this exception</param>
		public OCREngineException(OCREngineError error, string additional, Exception innerException)
			: base(GetErrorStr(error) + "(" + additional + ")", innerException)
		{
			this.error = error;
		}

		/// <summary>
		/// Maps each code to its localized resource text. Unmapped values fall back to the
		/// unknown-error text.
		/// </summary>
		private static string GetErrorStr(OCREngineError err)
		{
			switch (err)
			{
				case OCREngineError.EngineInitFailed:
					return OCR.Properties.Resources.strErrEngineInit;

				case OCREngineError.EngineNotAvailable:
					return OCR.Properties.Resources.strErrEngineNotAvailable;

				case OCREngineError.EngineNotInitialized:
					// EngineNotInitialized uses the strErrEngineInit1 resource, not
					// strErrEngineInit.
					return OCR.Properties.Resources.strErrEngineInit1;

				case OCREngineError.EngineTermFailed:
					return OCR.Properties.Resources.strErrEngineUnload;

				case OCREngineError.EngineUnsupportedInputFormat:
					return OCR.Properties.Resources.strErrInputFmt;

				case OCREngineError.EngineUnsupportedOutputFormat:
					return OCR.Properties.Resources.strErrOutputFmt;

				case OCREngineError.RecognitionFailed:
				case OCREngineError.TO_WriteError:
				case OCREngineError.TO_RecognitionError:
					return OCR.Properties.Resources.strErrRecognition;

				case OCREngineError.Unknown:
					return OCR.Properties.Resources.strErrUnknown;

				default:
					return OCR.Properties.Resources.strErrUnknown;
			}
		}

		/// <summary>
		/// Left at its default, EngineInitFailed, when the message-only or parameterless
		/// constructors are used.
		/// </summary>
		OCREngineError error;
	}
}
