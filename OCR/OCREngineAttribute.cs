using System;

namespace OCR
{
	/// <summary>
	/// Defines an attribute that should be set for OCR engines
	/// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
	public class OCREngineAttribute : Attribute
	{
        string _ID;
        string displayName;

        /// <summary>
        /// Initializes the instance
        /// </summary>
        /// <param name="ID">The ID of the engine</param>
        public OCREngineAttribute(string ID)
        {
            this._ID = ID;
            // An empty display name is stored when none is given. OCREngine derives its display
            // name from ID and does not read this value.
            this.displayName = "";
        }

        /// <summary>
        /// Initializes the instance
        /// </summary>
        /// <param name="ID">The ID of the engine</param>
        /// <param name="displayName">The display name of the engine</param>
        public OCREngineAttribute(string ID, string displayName)
            : this(ID)
        {
            this.displayName = displayName;
        }

		/// <summary>
		/// Gets the ID of the engine
		/// </summary>
        public string ID
        {
            get { return this._ID; }
        }

		/// <summary>
        /// Gets the display name  of the engine
		/// </summary>
        public string DisplayName
        {
            get { return this.displayName; }
        }
	}
}
