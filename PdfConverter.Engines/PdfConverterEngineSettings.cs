using System.Windows.Forms;
using NETCommon;

namespace PdfConverter.Engines
{
	/// <summary>
	/// Settings of an engine: kept in the engine manager's settings file and edited in the
	/// configuration control through Control.
	/// </summary>
	public abstract class PdfConverterEngineSettings : XmlDataObject
	{
		/// <summary>
		/// Sets the default values.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Gets the control that shows and edits the settings.
		/// </summary>
		public abstract Control Control { get; }
	}
}
