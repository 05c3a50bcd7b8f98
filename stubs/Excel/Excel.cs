// Stand-in for Microsoft Excel as its interop assembly shows it (Microsoft.Office.Interop.Excel):
// workbooks opened (xlsx read with DocumentFormat.OpenXml; other files give one sheet of the
// readable text they hold) or made new, text files imported through a query table, the used
// range and drawings of a sheet, and printing a sheet or a workbook (each sheet that holds
// something, on its own pages, one line a row) to a printer or the default printer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlCellInsertionMode
	{
		xlOverwriteCells = 0,
		xlInsertDeleteCells = 1,
		xlInsertEntireRows = 2
	}

	public enum XlTextParsingType
	{
		xlDelimited = 1,
		xlFixedWidth = 2
	}

	public enum XlTextQualifier
	{
		xlTextQualifierDoubleQuote = 1,
		xlTextQualifierNone = -4142,
		xlTextQualifierSingleQuote = 2
	}

	public interface Workbooks
	{
		Workbook Add(object Template);
		Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
			object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
	}

	public interface Workbook
	{
		string Name { get; }
		Sheets Worksheets { get; }
		Sheets Sheets { get; }
		bool Saved { get; set; }
		void Close(object SaveChanges, object Filename, object RouteWorkbook);
		void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile,
			object Collate, object PrToFileName);
	}

	public interface Sheets : IEnumerable
	{
		int Count { get; }
		object Add(object Before, object After, object Count, object Type);
	}

	public interface _Worksheet
	{
		string Name { get; }
		QueryTables QueryTables { get; }
		Range get_Range(object Cell1, object Cell2);
		object DrawingObjects(object Index);
		object ChartObjects(object Index);
		object OLEObjects(object Index);
		Range UsedRange { get; }
		void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile,
			object Collate, object PrToFileName);
	}

	public interface Worksheet : _Worksheet
	{
	}

	public interface Range
	{
		Range Rows { get; }
		Range Columns { get; }
		Range Cells { get; }
		int Count { get; }
		object this[object RowIndex, object ColumnIndex] { get; }
		object Value2 { get; }
	}

	public interface DrawingObjects
	{
		int Count { get; }
	}

	public interface ChartObjects
	{
		int Count { get; }
	}

	public interface OLEObjects
	{
		int Count { get; }
	}

	public interface QueryTables
	{
		QueryTable Add(object Connection, Range Destination, object Sql);
	}

	public interface _QueryTable
	{
		string Name { get; set; }
		bool FieldNames { get; set; }
		bool RowNumbers { get; set; }
		bool FillAdjacentFormulas { get; set; }
		bool PreserveFormatting { get; set; }
		bool RefreshOnFileOpen { get; set; }
		XlCellInsertionMode RefreshStyle { get; set; }
		bool SavePassword { get; set; }
		bool SaveData { get; set; }
		bool AdjustColumnWidth { get; set; }
		int RefreshPeriod { get; set; }
		bool TextFilePromptOnRefresh { get; set; }
		int TextFilePlatform { get; set; }
		int TextFileStartRow { get; set; }
		XlTextParsingType TextFileParseType { get; set; }
		XlTextQualifier TextFileTextQualifier { get; set; }
		bool TextFileConsecutiveDelimiter { get; set; }
		bool TextFileTabDelimiter { get; set; }
		bool TextFileSemicolonDelimiter { get; set; }
		bool TextFileCommaDelimiter { get; set; }
		bool TextFileSpaceDelimiter { get; set; }
		bool Refresh(object BackgroundQuery);
	}

	public interface QueryTable : _QueryTable
	{
	}

	public class ApplicationClass
	{
		private readonly WorkbookList workbooks;

		public ApplicationClass()
		{
			workbooks = new WorkbookList(this);
		}

		public bool DisplayAlerts { get; set; }

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		public Workbook ActiveWorkbook
		{
			get { return workbooks.Items.Count == 0 ? null : workbooks.Items[workbooks.Items.Count - 1]; }
		}

		public void Quit()
		{
			workbooks.Items.Clear();
		}
	}

	class WorkbookList : Workbooks
	{
		internal readonly ApplicationClass Application;
		internal readonly List<ExcelWorkbook> Items = new List<ExcelWorkbook>();
		int added;

		internal WorkbookList(ApplicationClass application)
		{
			Application = application;
		}

		public Workbook Add(object Template)
		{
			ExcelWorkbook wb = new ExcelWorkbook(this, "Book" + (++added));
			wb.Items.Add(new ExcelSheet(wb, "Sheet1"));
			Items.Add(wb);
			return wb;
		}

		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
			object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			ExcelWorkbook wb = new ExcelWorkbook(this, Path.GetFileName(Filename));
			bool package;
			using (FileStream fs = File.OpenRead(Filename))
				package = fs.ReadByte() == 'P' && fs.ReadByte() == 'K';
			if (package)
				wb.ReadXlsx(Filename);
			else
			{
				ExcelSheet sheet = new ExcelSheet(wb, Path.GetFileNameWithoutExtension(Filename));
				int row = 1;
				foreach (string line in Microsoft.Office.Core.LegacyDocument.ReadableText(Filename).Split('\n'))
					if (line.Length > 0)
						sheet.Cells[Tuple.Create(row++, 1)] = line;
				wb.Items.Add(sheet);
			}
			Items.Add(wb);
			return wb;
		}
	}

	class ExcelWorkbook : Workbook
	{
		internal readonly WorkbookList Owner;
		internal readonly List<ExcelSheet> Items = new List<ExcelSheet>();
		private readonly string name;
		private readonly SheetList sheets;

		internal ExcelWorkbook(WorkbookList owner, string name)
		{
			Owner = owner;
			this.name = name;
			sheets = new SheetList(this);
			Saved = true;
		}

		internal void ReadXlsx(string path)
		{
			using (SpreadsheetDocument doc = SpreadsheetDocument.Open(path, false))
			{
				WorkbookPart wbp = doc.WorkbookPart;
				List<string> shared = new List<string>();
				if (wbp.SharedStringTablePart != null)
					foreach (S.SharedStringItem si in wbp.SharedStringTablePart.SharedStringTable.Elements<S.SharedStringItem>())
						shared.Add(si.InnerText);

				foreach (S.Sheet s in wbp.Workbook.Sheets.Elements<S.Sheet>())
				{
					// chart sheets are not worksheets
					WorksheetPart wsp = wbp.GetPartById(s.Id) as WorksheetPart;
					if (wsp == null)
						continue;
					ExcelSheet sheet = new ExcelSheet(this, s.Name);
					foreach (S.Cell c in wsp.Worksheet.Descendants<S.Cell>())
					{
						object value = CellValue(c, shared);
						if (value != null)
							sheet.Cells[ExcelSheet.ParseRef(c.CellReference)] = value;
					}
					if (wsp.DrawingsPart != null)
					{
						if (wsp.DrawingsPart.WorksheetDrawing != null)
							sheet.Drawings = wsp.DrawingsPart.WorksheetDrawing.ChildElements.Count;
						sheet.Charts = wsp.DrawingsPart.ChartParts.Count();
					}
					sheet.OleObjects = wsp.Worksheet.Descendants<S.OleObject>().Count();
					Items.Add(sheet);
				}
			}
		}

		static object CellValue(S.Cell c, List<string> shared)
		{
			if (c.DataType != null && c.DataType.Value == S.CellValues.InlineString)
				return c.InlineString == null ? null : c.InlineString.InnerText;
			if (c.CellValue == null)
				return null;
			string text = c.CellValue.Text;
			if (c.DataType == null || c.DataType.Value == S.CellValues.Number)
			{
				double d;
				if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					return d;
				return text;
			}
			if (c.DataType.Value == S.CellValues.SharedString)
				return shared[int.Parse(text, CultureInfo.InvariantCulture)];
			if (c.DataType.Value == S.CellValues.Boolean)
				return text == "1";
			return text;
		}

		public string Name
		{
			get { return name; }
		}

		public Sheets Worksheets
		{
			get { return sheets; }
		}

		public Sheets Sheets
		{
			get { return sheets; }
		}

		public bool Saved { get; set; }

		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			Owner.Items.Remove(this);
		}

		/// <summary>
		/// Prints every sheet that holds something, each on its own pages.
		/// </summary>
		public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile,
			object Collate, object PrToFileName)
		{
			List<string> pages = new List<string>();
			foreach (ExcelSheet sheet in Items)
				if (sheet.Cells.Count > 0)
					pages.Add(sheet.Text());
			if (pages.Count == 0)
				throw new InvalidOperationException("Microsoft Excel did not find anything to print.");
			EDocPort.Spooler.Print(PrinterArgument(ActivePrinter), name, string.Join("\f", pages.ToArray()));
		}

		internal static string PrinterArgument(object activePrinter)
		{
			return activePrinter is string ? (string)activePrinter : null;
		}
	}

	class SheetList : Sheets
	{
		private readonly ExcelWorkbook workbook;
		private int active;

		internal SheetList(ExcelWorkbook workbook)
		{
			this.workbook = workbook;
		}

		public int Count
		{
			get { return workbook.Items.Count; }
		}

		/// <summary>
		/// A new sheet before the active one, which it becomes.
		/// </summary>
		public object Add(object Before, object After, object Count, object Type)
		{
			ExcelSheet sheet = new ExcelSheet(workbook, "Sheet" + (workbook.Items.Count + 1));
			workbook.Items.Insert(active, sheet);
			return sheet;
		}

		public IEnumerator GetEnumerator()
		{
			return workbook.Items.ToArray().GetEnumerator();
		}
	}

	class ExcelSheet : Worksheet, QueryTables, DrawingObjects, ChartObjects, OLEObjects
	{
		internal readonly ExcelWorkbook Workbook;
		internal readonly Dictionary<Tuple<int, int>, object> Cells = new Dictionary<Tuple<int, int>, object>();
		internal int Drawings;
		internal int Charts;
		internal int OleObjects;
		private readonly string name;

		internal ExcelSheet(ExcelWorkbook workbook, string name)
		{
			Workbook = workbook;
			this.name = name;
		}

		/// <summary>
		/// "B3" gives (3, 2).
		/// </summary>
		internal static Tuple<int, int> ParseRef(string reference)
		{
			int col = 0;
			int i = 0;
			reference = reference.Replace("$", "").ToUpperInvariant();
			for (; i < reference.Length && char.IsLetter(reference[i]); i++)
				col = col * 26 + (reference[i] - 'A' + 1);
			return Tuple.Create(int.Parse(reference.Substring(i), CultureInfo.InvariantCulture), col);
		}

		public string Name
		{
			get { return name; }
		}

		public QueryTables QueryTables
		{
			get { return this; }
		}

		public QueryTable Add(object Connection, Range Destination, object Sql)
		{
			return new TextImport(this, (string)Connection, (CellRange)Destination);
		}

		public Range get_Range(object Cell1, object Cell2)
		{
			Tuple<int, int> a = ParseRef((string)Cell1);
			Tuple<int, int> b = Cell2 is string ? ParseRef((string)Cell2) : a;
			return new CellRange(this, a.Item1, a.Item2, b.Item1, b.Item2, CellRange.Kind.Cells);
		}

		public object DrawingObjects(object Index)
		{
			return this;
		}

		public object ChartObjects(object Index)
		{
			return this;
		}

		public object OLEObjects(object Index)
		{
			return this;
		}

		int DrawingObjects.Count
		{
			get { return Drawings; }
		}

		int ChartObjects.Count
		{
			get { return Charts; }
		}

		int OLEObjects.Count
		{
			get { return OleObjects; }
		}

		/// <summary>
		/// From the first to the last cell that holds a value; A1 on an empty sheet.
		/// </summary>
		public Range UsedRange
		{
			get
			{
				if (Cells.Count == 0)
					return new CellRange(this, 1, 1, 1, 1, CellRange.Kind.Cells);
				return new CellRange(this, Cells.Keys.Min(k => k.Item1), Cells.Keys.Min(k => k.Item2),
					Cells.Keys.Max(k => k.Item1), Cells.Keys.Max(k => k.Item2), CellRange.Kind.Cells);
			}
		}

		/// <summary>
		/// One line a row of the used range, the cells separated by tabs.
		/// </summary>
		internal string Text()
		{
			StringBuilder sb = new StringBuilder();
			CellRange used = (CellRange)UsedRange;
			for (int r = used.Row1; r <= used.Row2; r++)
			{
				List<string> row = new List<string>();
				for (int c = used.Col1; c <= used.Col2; c++)
				{
					object v;
					row.Add(Cells.TryGetValue(Tuple.Create(r, c), out v) ? Format(v) : "");
				}
				sb.Append(string.Join("\t", row.ToArray()).TrimEnd('\t')).Append('\n');
			}
			return sb.ToString();
		}

		static string Format(object v)
		{
			if (v is bool)
				return (bool)v ? "TRUE" : "FALSE";
			return Convert.ToString(v, CultureInfo.CurrentCulture);
		}

		public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile,
			object Collate, object PrToFileName)
		{
			if (Cells.Count == 0)
				throw new InvalidOperationException("Microsoft Excel did not find anything to print.");
			EDocPort.Spooler.Print(ExcelWorkbook.PrinterArgument(ActivePrinter), Workbook.Name, Text());
		}
	}

	class CellRange : Range
	{
		internal enum Kind { Cells, Rows, Columns }

		private readonly ExcelSheet sheet;
		internal readonly int Row1, Col1, Row2, Col2;
		private readonly Kind kind;

		internal CellRange(ExcelSheet sheet, int row1, int col1, int row2, int col2, Kind kind)
		{
			this.sheet = sheet;
			Row1 = row1;
			Col1 = col1;
			Row2 = row2;
			Col2 = col2;
			this.kind = kind;
		}

		public Range Rows
		{
			get { return new CellRange(sheet, Row1, Col1, Row2, Col2, Kind.Rows); }
		}

		public Range Columns
		{
			get { return new CellRange(sheet, Row1, Col1, Row2, Col2, Kind.Columns); }
		}

		public Range Cells
		{
			get { return new CellRange(sheet, Row1, Col1, Row2, Col2, Kind.Cells); }
		}

		public int Count
		{
			get
			{
				int rows = Row2 - Row1 + 1;
				int cols = Col2 - Col1 + 1;
				return kind == Kind.Rows ? rows : kind == Kind.Columns ? cols : rows * cols;
			}
		}

		/// <summary>
		/// The cell at that place counted from this range's first cell, 1-based.
		/// </summary>
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				int r = Row1 + Convert.ToInt32(RowIndex) - 1;
				int c = Col1 + Convert.ToInt32(ColumnIndex) - 1;
				return new CellRange(sheet, r, c, r, c, Kind.Cells);
			}
		}

		/// <summary>
		/// The value of the first cell (null when it is empty).
		/// </summary>
		public object Value2
		{
			get
			{
				object v;
				return sheet.Cells.TryGetValue(Tuple.Create(Row1, Col1), out v) ? v : null;
			}
		}
	}

	/// <summary>
	/// A query table whose connection is "TEXT;path": Refresh reads the text file into the sheet
	/// from the destination cell on, split by the chosen delimiters.
	/// </summary>
	class TextImport : QueryTable
	{
		private readonly ExcelSheet sheet;
		private readonly string connection;
		private readonly CellRange destination;

		internal TextImport(ExcelSheet sheet, string connection, CellRange destination)
		{
			this.sheet = sheet;
			this.connection = connection;
			this.destination = destination;
			TextFilePlatform = 1252;
			TextFileStartRow = 1;
			TextFileParseType = XlTextParsingType.xlDelimited;
			TextFileTextQualifier = XlTextQualifier.xlTextQualifierDoubleQuote;
			TextFileTabDelimiter = true;
		}

		public string Name { get; set; }
		public bool FieldNames { get; set; }
		public bool RowNumbers { get; set; }
		public bool FillAdjacentFormulas { get; set; }
		public bool PreserveFormatting { get; set; }
		public bool RefreshOnFileOpen { get; set; }
		public XlCellInsertionMode RefreshStyle { get; set; }
		public bool SavePassword { get; set; }
		public bool SaveData { get; set; }
		public bool AdjustColumnWidth { get; set; }
		public int RefreshPeriod { get; set; }
		public bool TextFilePromptOnRefresh { get; set; }
		public int TextFilePlatform { get; set; }
		public int TextFileStartRow { get; set; }
		public XlTextParsingType TextFileParseType { get; set; }
		public XlTextQualifier TextFileTextQualifier { get; set; }
		public bool TextFileConsecutiveDelimiter { get; set; }
		public bool TextFileTabDelimiter { get; set; }
		public bool TextFileSemicolonDelimiter { get; set; }
		public bool TextFileCommaDelimiter { get; set; }
		public bool TextFileSpaceDelimiter { get; set; }

		public bool Refresh(object BackgroundQuery)
		{
			if (!connection.StartsWith("TEXT;", StringComparison.OrdinalIgnoreCase))
				throw new NotSupportedException("Only text file connections are served: " + connection);
			string path = connection.Substring(5);
			// a code page, or one of the platform numbers (Macintosh, Windows, MS-DOS) below 100
			Encoding encoding = Encoding.GetEncoding(TextFilePlatform >= 100 ? TextFilePlatform : 1252);
			List<char> delimiters = new List<char>();
			if (TextFileTabDelimiter) delimiters.Add('\t');
			if (TextFileSemicolonDelimiter) delimiters.Add(';');
			if (TextFileCommaDelimiter) delimiters.Add(',');
			if (TextFileSpaceDelimiter) delimiters.Add(' ');
			char quote = TextFileTextQualifier == XlTextQualifier.xlTextQualifierDoubleQuote ? '"'
				: TextFileTextQualifier == XlTextQualifier.xlTextQualifierSingleQuote ? '\'' : '\0';

			string[] lines = File.ReadAllLines(path, encoding);
			int row = destination.Row1;
			for (int i = Math.Max(TextFileStartRow, 1) - 1; i < lines.Length; i++, row++)
			{
				List<string> fields = TextFileParseType == XlTextParsingType.xlDelimited
					? Split(lines[i], delimiters, quote) : new List<string>() { lines[i] };
				int col = destination.Col1;
				foreach (string field in fields)
				{
					if (field.Length == 0 && TextFileConsecutiveDelimiter)
						continue;
					if (field.Length > 0)
					{
						double d;
						sheet.Cells[Tuple.Create(row, col)] = double.TryParse(field, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? (object)d : field;
					}
					col++;
				}
			}
			return true;
		}

		static List<string> Split(string line, List<char> delimiters, char quote)
		{
			List<string> fields = new List<string>();
			StringBuilder sb = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (quote != '\0' && c == quote)
				{
					if (quoted && i + 1 < line.Length && line[i + 1] == quote)
					{
						sb.Append(c);
						i++;
					}
					else
						quoted = !quoted;
				}
				else if (!quoted && delimiters.Contains(c))
				{
					fields.Add(sb.ToString());
					sb.Length = 0;
				}
				else
					sb.Append(c);
			}
			fields.Add(sb.ToString());
			return fields;
		}
	}
}
