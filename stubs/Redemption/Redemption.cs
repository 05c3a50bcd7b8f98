// Stand-in for the Redemption library (Interop.Redemption): SafeMailItem saves the Outlook item it
// wraps (as HTML), MAPIUtils reads one property of a MAPI object. Here a MAPI object is the
// property bag the Outlook stand-in gives (IDictionary<int, object> keyed by property tag).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
	public class SafeMailItemClass
	{
		/// <summary>
		/// The Outlook item this wraps.
		/// </summary>
		public object Item { get; set; }

		public void SaveAs(string Path, object Type)
		{
			Outlook.MailItem mail = Item as Outlook.MailItem;
			if (mail == null)
				throw new InvalidOperationException("No mail item is set");
			if (Convert.ToInt32(Type) != (int)Outlook.OlSaveAsType.olHTML)
				throw new NotSupportedException("Only saving as HTML is served");
			File.WriteAllText(Path, mail.HTMLBody);
		}
	}

	public class MAPIUtilsClass
	{
		const int MAPI_E_NOT_FOUND = unchecked((int)0x8004010F);

		public object HrGetOneProp(object MAPIProp, int PropTag)
		{
			IDictionary<int, object> properties = MAPIProp as IDictionary<int, object>;
			if (properties == null)
				throw new ArgumentException("Not a MAPI object", "MAPIProp");
			object value;
			if (!properties.TryGetValue(PropTag, out value))
				throw new COMException("MAPI_E_NOT_FOUND", MAPI_E_NOT_FOUND);
			return value;
		}
	}
}
