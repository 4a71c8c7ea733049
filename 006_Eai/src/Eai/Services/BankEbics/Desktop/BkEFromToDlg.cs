using System;
using System.Windows.Forms;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Asks the date range of a download (Deb, Fin). Not written yet.
	/// </summary>
	public class BkEFromToDlg : Form
	{
		public DateTime? Deb { get; set; }
		public DateTime? Fin { get; set; }
	}
}
