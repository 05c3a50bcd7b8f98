/*
 * Uses the shared Office options, saved under the EngineSettings element.
 */
namespace PdfConverter.Engines.Office
{
	class OfficeHostEngineSettings : OfficeEngineSettingsBase
	{
		public override string ElementName
		{
			get
			{
				return "EngineSettings";
			}
		}
	}
}
