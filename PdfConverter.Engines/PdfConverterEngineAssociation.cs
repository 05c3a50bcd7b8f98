using System;
using System.Collections.ObjectModel;

namespace PdfConverter.Engines
{
	/// <summary>
	/// Tells the engine manager which engine converts the files with an extension.
	/// </summary>
	public class PdfConverterEngineAssociation
	{
		/// <param name="extension">Extension, without the dot; its case does not matter.</param>
		/// <param name="engineName">Name of the engine.</param>
		public PdfConverterEngineAssociation(string extension, string engineName)
		{
			Extension = extension.Trim().TrimStart('.');
			EngineName = engineName;
		}

		public string Extension { get; private set; }

		public string EngineName { get; private set; }

		/// <summary>
		/// Determines if the extension (or the extension of the path) is the one of this association,
		/// without regard to case.
		/// </summary>
		internal bool Matches(string pathOrExt)
		{
			int pos = pathOrExt.LastIndexOf('.');
			if (pos >= 0)
				pathOrExt = pathOrExt.Substring(pos + 1);
			return string.Equals(pathOrExt.Trim(), Extension, StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>
	/// The associations of an engine manager, one per extension.
	/// </summary>
	public class PdfConverterEngineAssociationCollection : Collection<PdfConverterEngineAssociation>
	{
		/// <summary>
		/// Determines if the extension (or the extension of the path) has an association.
		/// </summary>
		public bool Contains(string pathOrExt)
		{
			return this[pathOrExt] != null;
		}

		/// <summary>
		/// Gets the association of the extension (or the extension of the path), or null.
		/// </summary>
		public PdfConverterEngineAssociation this[string pathOrExt]
		{
			get
			{
				foreach (PdfConverterEngineAssociation association in this)
				{
					if (association.Matches(pathOrExt))
						return association;
				}
				return null;
			}
		}
	}
}
