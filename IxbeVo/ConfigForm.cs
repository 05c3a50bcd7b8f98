/*
 * Shows the engine manager it is given in a configuration control, so edits apply to that same
 * instance.
 */
using System.Windows.Forms;
using PdfConverter.Engines;

namespace IxbeVo
{
	public partial class ConfigForm : Form
	{
		public ConfigForm(PdfConverterEngineManager manager)
		{
			InitializeComponent();
			engineManagerConfig.EngineManager = manager;
		}
	}
}
