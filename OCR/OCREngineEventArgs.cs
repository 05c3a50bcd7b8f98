using System;

namespace OCR
{
	/// <summary>
	/// Enumerates the recognition process events
	/// </summary>
	public enum OCREngineEventType
	{
		/// <summary>
		/// Recognition is started
		/// </summary>
		Start = 0,
		/// <summary>
		/// The document is opened for recognition
		/// </summary>
		Open = 1,
		/// <summary>
		/// Preparation - applying image enhancements, etc.
		/// </summary>
		Prepare = 2,
		/// <summary>
		/// Analizing the document - page layout analize
		/// </summary>
		Analize = 3,
		/// <summary>
		/// Recognition
		/// </summary>
		Recognize = 4,
		/// <summary>
		/// Recognizing a page
		/// </summary>
		RecognizePage = 5,
		/// <summary>
		/// Recognition progress event
		/// </summary>
		Percent = 6,
		/// <summary>
		/// Recognition progress event for the current page
		/// </summary>
		PercentPage = 7,
		/// <summary>
		/// The recognition results are exporting
		/// </summary>
		Export = 8,
		/// <summary>
		/// The recognition process has ended
		/// </summary>
		End = 9,
		/// <summary>
		/// The recognition result is ready and is about to be checked and post-processed
		/// </summary>
		CheckOrientation = 10
	}

	/// <summary>
	/// Encapsulates data for recognition process related events
	/// </summary>
	public class OCREngineEventArgs : EventArgs
	{
		/// <summary>
		/// Holds values fixed at construction and exposed read-only.
		/// </summary>
		OCREngineEventType eventType;
		string srcFile;
		string dstFile;
		int percent;
		int pagePercent;
		int currentPage;

		/// <summary>
		/// Initializes the instance
		/// </summary>
		/// <param name="type">The event type</param>
		/// <param name="srcFile">The OCREngine.Recognize() source file parameter</param>
		/// <param name="dstFile">The OCREngine.Recognize() destination file parameter</param>
		/// <param name="percent">The over-all recognition progress</param>
		/// <param name="pagePercent">The current page recognition progress</param>
		/// <param name="currentPage">The current page</param>
		public OCREngineEventArgs(OCREngineEventType type, string srcFile, string dstFile,
			int percent, int pagePercent, int currentPage)
		{
			// The constructor does not check percent, page percent or page values; they are stored
			// as the engine supplied them.
			eventType = type;
			this.srcFile = srcFile;
			this.dstFile = dstFile;
			this.percent = percent;
			this.pagePercent = pagePercent;
			this.currentPage = currentPage;
		}

		/// <summary>
		/// Initializes the instance with no progress data (percent, page percent and page -1)
		/// </summary>
		public OCREngineEventArgs(OCREngineEventType type, string srcFile, string dstFile)
			: this(type, srcFile, dstFile, -1, -1, -1)
		{
		}

        /// <summary>
        /// Gets the event type
        /// </summary>
		public OCREngineEventType Type
		{
            // The meaning of the percent fields depends on this type. Percent and PercentPage
            // events carry progress, and other types may leave them unset.
            get { return eventType; }
		}

        /// <summary>
        /// Gets the OCREngine.Recognize() source file parameter
        /// </summary>
		public string SrcFile
		{
            get { return srcFile; }
		}

        /// <summary>
        /// Gets the OCREngine.Recognize() destination file parameter
        /// </summary>
		public string DstFile
		{
            get { return dstFile; }
		}

		/// <summary>
		/// Gets the over-all recognition progress
		/// </summary>
		public int Percent
		{
            get { return percent; }
		}

		/// <summary>
		/// Gets the current page recognition progress
		/// </summary>
		public int PagePercent
		{
            get { return pagePercent; }
		}

        /// <summary>
        /// Gets the current page
        /// </summary>
		public int CurrentPage
		{
            get { return currentPage; }
		}
	}
}
