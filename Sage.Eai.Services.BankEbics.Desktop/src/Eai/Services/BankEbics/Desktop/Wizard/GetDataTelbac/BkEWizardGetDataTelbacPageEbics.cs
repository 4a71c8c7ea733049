using System.Drawing;
using System.Windows.Forms;
using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac
{
	/// <summary>
	/// Shows the banks, services and sessions the previous page made from the Telbac data; they are
	/// recorded when the wizard ends, and dropped when the user goes back.
	/// </summary>
	public class BkEWizardGetDataTelbacPageEbics : UserControl, IUbiNamedWizardPage
	{
		private readonly BkEWizardGetDataTelbacHandler _handler;
		private readonly TreeView _treeViewEbics = new TreeView { Location = new Point(4, 36), Size = new Size(526, 380), Name = "_treeViewEbics" };

		public BkEWizardGetDataTelbacPageEbics(BkEWizardGetDataTelbacHandler handler)
		{
			_handler = handler;
			Controls.Add(new Label { Location = new Point(6, 6), Size = new Size(520, 23), Text = "Données reprises de Telbac", Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold) });
			Controls.Add(_treeViewEbics);
			Name = "BkEWizardGetDataTelbacPageEbics";
			Size = new Size(534, 427);
		}

		public string PageName
		{
			get { return "BkEWizardGetDataTelbacPageEbics"; }
		}

		public string NextPageName
		{
			get { return "BkEWizardGetDataTelbacEnd"; }
		}

		public bool IsValid()
		{
			return true;
		}

		public bool AllowsFinish()
		{
			return false;
		}

		public bool AllowsPrevious()
		{
			return true;
		}

		public bool AllowsCancel()
		{
			return true;
		}

		public void PageEnter(bool forwardDirection)
		{
			_handler.LoadTreeEbics(_treeViewEbics);
			_treeViewEbics.ExpandAll();
		}

		public void PageLeave(bool forwardDirection)
		{
			if (!forwardDirection)
			{
				_handler.CancelData();
			}
		}
	}
}
