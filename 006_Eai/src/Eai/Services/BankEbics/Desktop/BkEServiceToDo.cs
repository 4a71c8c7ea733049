using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Kernel.Collections;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Asks which of the services given an order runs on (ListToDo). Not written yet.
	/// </summary>
	public class BkEServiceToDo : Form
	{
		public BkEServiceToDo(UbiList<BkEServiceBank> list, bool onlyOne, bool paie, string fileName, string codeBic, bool presel)
		{
			ListToDo = new List<BkEServiceToDoRensObject>();
		}

		public List<BkEServiceToDoRensObject> ListToDo { get; private set; }
	}

	/// <summary>
	/// A service chosen in BkEServiceToDo.
	/// </summary>
	public class BkEServiceToDoRensObject
	{
		public Guid InstanceId { get; set; }
	}
}
