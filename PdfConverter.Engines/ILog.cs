namespace PdfConverter.Engines
{
	/// <summary>
	/// An entry of a conversion log.
	/// </summary>
	public interface ILogEntry
	{
		string Message { get; }
	}

	/// <summary>
	/// A conversion log the engines write to.
	/// </summary>
	public interface ILog
	{
		void Write(ILogEntry entry);
	}
}
