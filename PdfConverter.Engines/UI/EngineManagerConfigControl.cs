using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NETCommon.UI.Controls;

namespace PdfConverter.Engines.UI
{
	/// <summary>
	/// Edits an engine manager: a page per engine (its description and settings control), the
	/// associations of extensions to engines and the PDF export settings. Every change goes straight
	/// to the manager.
	/// </summary>
	public class EngineManagerConfigControl : UserControl
	{
		private NavigationControl navigation;
		private PdfConverterEngineManager engineManager;
		private DataGridView gridAssociations;
		private CheckBox chkPdfA;

		// settings controls of the engines, shown in the pages but owned by the engines
		private List<Control> settingsControls = new List<Control>();

		public EngineManagerConfigControl()
		{
			navigation = new NavigationControl();
			navigation.Dock = DockStyle.Fill;
			navigation.LeftHeaderText = "Settings";
			Controls.Add(navigation);
		}

		/// <summary>
		/// Gets or sets the engine manager shown and edited.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public PdfConverterEngineManager EngineManager
		{
			get { return engineManager; }
			set
			{
				engineManager = value;
				FillPages();
			}
		}

		private void FillPages()
		{
			ReleaseSettingsControls();
			navigation.Items.Clear();
			if (engineManager == null)
				return;

			foreach (IPdfConverterEngine engine in engineManager.Engines)
				navigation.Items.Add(new NavigationItem(engine.Name, null, CreateEnginePage(engine)));

			navigation.Items.Add(new NavigationItem("Associations", null, CreateAssociationsPage()));
			navigation.Items.Add(new NavigationItem("PDF Export", null, CreateExportPage()));
		}

		private Control CreateEnginePage(IPdfConverterEngine engine)
		{
			Panel page = new Panel();

			Control settings = engine.Settings == null ? null : engine.Settings.Control;
			if (settings != null)
			{
				settings.Dock = DockStyle.Fill;
				page.Controls.Add(settings);
				settingsControls.Add(settings);
			}

			Label description = new Label();
			description.Dock = DockStyle.Top;
			description.Height = 40;
			description.Text = engine.Description + (settings == null ? "\r\n\r\nThis engine has no settings." : "");
			page.Controls.Add(description);

			return page;
		}

		private Control CreateAssociationsPage()
		{
			gridAssociations = new DataGridView();
			gridAssociations.AllowUserToResizeRows = false;
			gridAssociations.RowHeadersWidth = 20;

			DataGridViewTextBoxColumn colExtension = new DataGridViewTextBoxColumn();
			colExtension.HeaderText = "Extension";
			colExtension.Width = 100;
			gridAssociations.Columns.Add(colExtension);

			DataGridViewComboBoxColumn colEngine = new DataGridViewComboBoxColumn();
			colEngine.HeaderText = "Engine";
			colEngine.Width = 150;
			foreach (IPdfConverterEngine engine in engineManager.Engines)
				colEngine.Items.Add(engine.Name);
			// an association may name an engine the manager does not hold
			foreach (PdfConverterEngineAssociation association in engineManager.Associations)
			{
				if (!colEngine.Items.Contains(association.EngineName))
					colEngine.Items.Add(association.EngineName);
			}
			gridAssociations.Columns.Add(colEngine);

			foreach (PdfConverterEngineAssociation association in engineManager.Associations)
				gridAssociations.Rows.Add(association.Extension, association.EngineName);

			gridAssociations.CellValueChanged += delegate { SaveAssociations(); };
			gridAssociations.UserDeletedRow += delegate { SaveAssociations(); };
			gridAssociations.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
			return gridAssociations;
		}

		/// <summary>
		/// Puts the rows with an extension and an engine into the manager's associations.
		/// </summary>
		private void SaveAssociations()
		{
			engineManager.Associations.Clear();
			foreach (DataGridViewRow row in gridAssociations.Rows)
			{
				if (row.IsNewRow)
					continue;
				string ext = Convert.ToString(row.Cells[0].Value).Trim().TrimStart('.');
				string engineName = Convert.ToString(row.Cells[1].Value);
				if (ext.Length > 0 && engineName.Length > 0 && !engineManager.Associations.Contains(ext))
					engineManager.Associations.Add(new PdfConverterEngineAssociation(ext, engineName));
			}
		}

		private Control CreateExportPage()
		{
			Panel page = new Panel();
			chkPdfA = new CheckBox();
			chkPdfA.Text = "Create PDF/A documents (PDF/A-1b)";
			chkPdfA.Location = new Point(8, 8);
			chkPdfA.AutoSize = true;
			chkPdfA.Checked = engineManager.PdfExportSettings.PDFA;
			chkPdfA.CheckedChanged += delegate { engineManager.PdfExportSettings.PDFA = chkPdfA.Checked; };
			page.Controls.Add(chkPdfA);
			return page;
		}

		/// <summary>
		/// Takes the engines' settings controls out of the pages, so they are not disposed with them
		/// and can be shown again.
		/// </summary>
		private void ReleaseSettingsControls()
		{
			foreach (Control c in settingsControls)
			{
				if (c.Parent != null)
					c.Parent.Controls.Remove(c);
			}
			settingsControls.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				ReleaseSettingsControls();
			base.Dispose(disposing);
		}
	}
}
