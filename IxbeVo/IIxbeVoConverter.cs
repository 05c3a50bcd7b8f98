using System;

namespace IxbeVo
{
	#region Enums
	/// <summary>
	/// Values are numbered from 0 in declaration order; COM callers pass these integers, so
	/// reordering changes their meaning.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PrintingAllowed
	{
		/// <summary>
		/// "None" rights.
		/// </summary>
		None = 0,
		/// <summary>
		/// "LowRes" is for Printing.
		/// </summary>
		LowRes,
		/// <summary>
		/// "HighRes" is for FaithfulPrinting.
		/// </summary>
		HighRes,
	}
	/// <summary>
	/// Levels run from 0 (None) to 4; insert new members only at the end to keep existing numeric
	/// values.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ChangesAllowed
	{
		/// <summary>
		/// "None" rights.
		/// </summary>
		None = 0,
		/// <summary>
		/// "InsertDeleteRotatePages" is for DocumentAssembly.
		/// </summary>
		InsertDeleteRotatePages,
		/// <summary>
		/// "FillingFormFieldsSigning" is for FillIn.
		/// </summary>
		FillingFormFieldsSigning,
		/// <summary>
		/// "CommentingFillingFormFieldsSigning" is for Annotating, FillingIn, and Signing.
		/// </summary>
		CommentingFillingFormFieldsSigning,
		/// <summary>
		/// "AnyExpectExtrPages" dosn't permit Inserting, Deleting, and Rotating pages.
		/// </summary>
		AnyExpectExtrPages,
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum CopyAllowed
	{
		/// <summary>
		/// "None" rights.
		/// </summary>
		None = 0,
		/// <summary>
		/// "Accessibility" is for Extracting.
		/// </summary>
		Accessibility,
		/// <summary>
		/// "Full" is for CopyingContent.
		/// </summary>
		Full,
	}
	#endregion
	/// <summary>
	/// COM clients bind to this member order; adding or reordering members breaks existing clients.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IIxbeVoConverter
	{
		bool LoadConfig(string filePath);
		bool SaveConfig(string filePath);
		bool ShowConfig(int hwndParent);

		/// <summary>
		/// Convert to PDFA
		/// </summary>
		/// <param name="srcFilePath"></param>
		/// <param name="dstFilePath"></param>
		/// <returns></returns>
		bool Convert(string srcFilePath, string dstFilePath);

		/// <summary>
		/// Stores the file to the specified location upon failure of conversion.
		/// </summary>
		string ErrorFolder { get; set; }

		/// <summary>
		/// Read-only through COM even though the class also offers a setter.
		/// </summary>
		string LastError { get; }

		void Unlock(int licenseID, string licenseKey);
	}

	/// <summary>
	/// Settings follow the same load, save and dialog pattern as the converter interface.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IPdfSecurity
	{
		bool LoadConfig(string filePath);
		bool SaveConfig(string filePath);
		bool ShowConfig(int hwndParent);

		#region Properties
		/// <summary>
		/// Each password is used only when its Enable flag is set; the flag and the string are
		/// stored separately.
		/// </summary>
		bool EnableOpenPassword { get; set; }
		string OpenPassword { get; set; }
		bool EnablePermPassword { get; set; }
		string PermPassword { get; set; }
		#region Protection
		PrintingAllowed Printing { get; set; }
		CopyAllowed Copy { get; set; }
		ChangesAllowed Changes { get; set; }
		#endregion
		#endregion
		bool Apply(string filePath);
	}
}
