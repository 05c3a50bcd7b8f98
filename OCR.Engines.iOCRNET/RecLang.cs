/*
 * Pairs a display name with the numeric language code stored in the settings. ToString returns the
 * name so a ComboBox shows it. All builds a new array on each read, listing codes 0 to 14 and 19
 * to 27 in the order the dialog shows them. The parameterless constructor starts as English, code
 * 0, before any object initializer overrides it.
 */
using System.Windows.Forms;

namespace OCR.Engines.iOCRNET {
	internal class RecLang {
		#region .ctor
		public RecLang() {
			Value = 0;
			Lang = "English";
		}
		#endregion
		#region Implementation
		public string Lang { get; set; }
		public int Value { get; set; }
		#endregion

        public override string ToString()
        {
            return Lang;
        }

        /// <summary>
        /// Returns fresh instances each time, so adding them to a control never shares objects
        /// between lists.
        /// </summary>
        static public RecLang[] All
        {
            get
            {
                return new RecLang[] {
						new RecLang() { Lang = "English", Value = 0 },
						new RecLang() {  Lang =  "German", Value = 1 },
						new RecLang() {  Lang =  "French", Value = 2 },
						new RecLang() {  Lang =  "Russian", Value = 3 },
						new RecLang() {  Lang =  "Swedish", Value = 4 },
						new RecLang() {  Lang =  "Spanish", Value = 5 },
						new RecLang() {  Lang =  "Italian", Value = 6 },
						new RecLang() {  Lang =  "Ruseng" , Value = 7 },
						new RecLang() {  Lang =  "Ukrainian" , Value = 8 },
						new RecLang() {  Lang =  "Serbian" , Value = 9 },
						new RecLang() {  Lang =  "Croatian" , Value = 10 },
						new RecLang() {  Lang =  "Polish" , Value = 11 },
						new RecLang() {  Lang =  "Danish" , Value = 12 },
						new RecLang() {  Lang =  "Portuguese" , Value = 13 },
						new RecLang() {  Lang =  "Dutch" , Value = 14 },
						new RecLang() {  Lang =  "Czech" , Value = 19 },
						new RecLang() {  Lang =  "Romanian" , Value = 20 },
						new RecLang() {  Lang =  "Hungarian" , Value = 21 },
						new RecLang() {  Lang =  "Bulgarian" , Value = 22 },
						new RecLang() {  Lang =  "Slovenian" , Value = 23 },
						new RecLang() {  Lang =  "Latvian" , Value = 24 },
						new RecLang() {  Lang =  "Lithuanian" , Value = 25 },
						new RecLang() {  Lang =  "Estonian" , Value = 26 },
						new RecLang() {  Lang =  "Turkish" , Value = 27 }
					};

            }
        }
	}
}
