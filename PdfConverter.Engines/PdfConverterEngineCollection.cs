using System;
using System.Collections.ObjectModel;

namespace PdfConverter.Engines
{
	/// <summary>
	/// The engines of an engine manager. An engine added here gets the manager and is initialized;
	/// a removed one is done.
	/// </summary>
	public class PdfConverterEngineCollection : Collection<IPdfConverterEngine>
	{
		private PdfConverterEngineManager manager;

		internal PdfConverterEngineCollection(PdfConverterEngineManager manager)
		{
			this.manager = manager;
		}

		/// <summary>
		/// Gets the engine of that name (without regard to case), or null.
		/// </summary>
		public IPdfConverterEngine this[string name]
		{
			get
			{
				foreach (IPdfConverterEngine engine in this)
				{
					if (string.Equals(engine.Name, name, StringComparison.OrdinalIgnoreCase))
						return engine;
				}
				return null;
			}
		}

		protected override void InsertItem(int index, IPdfConverterEngine item)
		{
			base.InsertItem(index, item);
			item.EngineManager = manager;
			item.Initialize();
		}

		protected override void SetItem(int index, IPdfConverterEngine item)
		{
			this[index].Done();
			base.SetItem(index, item);
			item.EngineManager = manager;
			item.Initialize();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Done();
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (IPdfConverterEngine engine in this)
				engine.Done();
			base.ClearItems();
		}
	}
}
