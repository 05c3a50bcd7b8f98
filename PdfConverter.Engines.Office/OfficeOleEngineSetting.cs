/*
 * Uses the same shared Office options, also saved under EngineSettings.
 */
namespace PdfConverter.Engines.Office
{
	class OfficeOleEngineSetting: OfficeEngineSettingsBase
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
