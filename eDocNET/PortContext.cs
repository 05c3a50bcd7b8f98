using System;
using System.Windows.Forms;

namespace eDocNET
{
	partial class PortContext
	{
		private System.Windows.Forms.Timer timer;

		/// <summary>
		/// Runs on the port thread once its hidden form loads: creates the port there, so its
		/// events come to this thread, lists the printers, starts the timer that serves
		/// CallMethod, and lets Current return.
		/// </summary>
		private void frm_Load(object sender, EventArgs e)
		{
			try
			{
				port = new EDocPort.PortClass();
				port.OnStartDocPort += new EDocPort._IPortEvents_OnStartDocPortEventHandler(port_OnStartDocPort);
				port.OnEndDocPort += new EDocPort._IPortEvents_OnEndDocPortEventHandler(port_OnEndDocPort);

				printerNames.Clear();
				printerNames.AddRange(port.GetPrinterNames());
			}
			catch (Exception ex)
			{
				WriteLog("Load: " + ex.Message);
			}

			timer = new System.Windows.Forms.Timer();
			timer.Interval = 10;
			timer.Tick += new EventHandler(timer_Tick);
			timer.Start();

			eventCreated.Set();
		}
	}
}
