using System;
using System.Collections;
using System.Collections.Generic;

namespace PdfConverter.Engines
{
	/// <summary>
	/// An error or warning of a conversion.
	/// </summary>
	public interface IConversionError
	{
		/// <summary>
		/// True for a warning: the conversion still gave a result.
		/// </summary>
		bool IsWarning { get; }

		string Message { get; }
	}

	/// <summary>
	/// An error or warning made from an exception.
	/// </summary>
	public class ConversionError : IConversionError
	{
		public ConversionError(Exception exception)
			: this(exception, false)
		{
		}

		public ConversionError(Exception exception, bool isWarning)
		{
			Exception = exception;
			IsWarning = isWarning;
		}

		public Exception Exception { get; private set; }

		public bool IsWarning { get; private set; }

		/// <summary>
		/// The messages of the exception and its inner exceptions, outermost first; the engines wrap
		/// the cause in an exception whose message only names the kind of error.
		/// </summary>
		public string Message
		{
			get
			{
				List<string> messages = new List<string>();
				for (Exception e = Exception; e != null; e = e.InnerException)
				{
					if (!string.IsNullOrEmpty(e.Message))
						messages.Add(e.Message);
				}
				return string.Join(": ", messages.ToArray());
			}
		}

		public override string ToString()
		{
			return Message;
		}
	}

	/// <summary>
	/// The errors and warnings of an engine. Engines fill it from their worker threads, so every
	/// member locks.
	/// </summary>
	public class ConversionErrorsCollection : IEnumerable<IConversionError>
	{
		private List<IConversionError> items = new List<IConversionError>();

		public void Add(IConversionError error)
		{
			lock (items)
				items.Add(error);
		}

		/// <summary>
		/// Adds the entries of another collection; a collection appended to itself stays as it is.
		/// </summary>
		public void AppendFrom(ConversionErrorsCollection other)
		{
			if (other == null || other == this)
				return;
			IConversionError[] copy;
			lock (other.items)
				copy = other.items.ToArray();
			lock (items)
				items.AddRange(copy);
		}

		public void Clear()
		{
			lock (items)
				items.Clear();
		}

		public bool HasErrors
		{
			get { lock (items) return items.Exists(e => !e.IsWarning); }
		}

		public bool HasWarnings
		{
			get { lock (items) return items.Exists(e => e.IsWarning); }
		}

		public IEnumerator<IConversionError> GetEnumerator()
		{
			lock (items)
				return ((IEnumerable<IConversionError>)items.ToArray()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
