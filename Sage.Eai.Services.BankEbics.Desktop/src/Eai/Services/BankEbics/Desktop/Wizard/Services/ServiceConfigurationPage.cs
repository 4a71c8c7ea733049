using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Desktop.Wizard;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;

namespace Eai.Services.BankEbics.Desktop.Wizard.Services
{
	/// <summary>
	/// The order types that the bank's customer data (HKD or HTD answer) allows, one row each: the
	/// user names the service and gives its file; the rows with a file become services.
	/// TableService columns: 0 file format, 1 order type, 2 file type label, 3 service name, 4
	/// "Emission" or "Reception", 5 description, 6 file, 7 test, 8 means of payment, 9 print, 10
	/// CR/LF removed, 11 H003 options, 12 the H003 options (a table).
	/// </summary>
	public class ServiceConfigurationPage : UserControl, IUbiNamedWizardPage
	{
		private readonly DataTable _table = new DataTable("Services");

		public ServiceConfigurationPage(IBkEBankManager manager, BkEBankEbics bank, string fileName, RequeteTypeEnum requete)
		{
			foreach (string column in new[] { "TypeEbics", "TypeOrdre", "TypeFichier", "Service", "Sens", "Description", "Fichier" })
			{
				_table.Columns.Add(column);
			}
			_table.Columns.Add("Test", typeof(bool));
			_table.Columns.Add("TypeMdp");
			_table.Columns.Add("Impression", typeof(bool));
			_table.Columns.Add("SupCRLF", typeof(bool));
			_table.Columns.Add("OptionsH003", typeof(bool));
			_table.Columns.Add("Options", typeof(DataTable));

			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			foreach (XmlElement info in document.GetElementsByTagName("OrderInfo", "*"))
			{
				string format = _text(info, "FileFormat") ?? _text(info, "OrderFormat") ?? "";
				string orderType = _text(info, "OrderType") ?? "";
				string description = _text(info, "Description") ?? orderType;
				string sens = _text(info, "TransferType") == "Upload" ? "Emission" : "Reception";
				UbiList<BkETypeFichier> types = manager.GetTypeFichiers("LabelEbics = " + UbiString.Quote(format), null, null);
				BkETypeFichier type = BkEWizardLaunch.FindFromList(types, bank.HostID);
				_table.Rows.Add(format, orderType, type != null ? type.Libelle : description, description, sens, description, "",
					false, type != null ? type.NomMdp : "", false, false, false, _options());
			}

			DataGridView grid = new DataGridView { Dock = DockStyle.Fill, DataSource = _table, AllowUserToAddRows = false };
			grid.DataBindingComplete += delegate
			{
				grid.Columns["Options"].Visible = false;
				grid.Columns["TypeOrdre"].ReadOnly = true;
			};
			Label label = new Label { Dock = DockStyle.Top, Height = 40, Text = "Donnez le nom et le fichier de chaque service à créer pour la banque " + bank.Nom + " (" + requete + ")." };
			Controls.Add(grid);
			Controls.Add(label);
			Name = "ServiceConfigurationPage";
			Size = new Size(553, 388);
		}

		/// <summary>
		/// An empty table of H003 options: order, name, modifiable ("0" for no) and value.
		/// </summary>
		private static DataTable _options()
		{
			DataTable options = new DataTable("Options");
			options.Columns.Add("Ordre", typeof(int));
			options.Columns.Add("Nom");
			options.Columns.Add("Modifiable");
			options.Columns.Add("Valeur");
			return options;
		}

		private static string _text(XmlElement parent, string name)
		{
			XmlNodeList list = parent.GetElementsByTagName(name, "*");
			return list.Count == 0 ? null : list[0].InnerText.Trim();
		}

		/// <summary>
		/// The services as the user completed them.
		/// </summary>
		public DataTable TableService
		{
			get { return _table; }
		}

		public string PageName
		{
			get { return "ServiceConfigurationPage"; }
		}

		public string NextPageName
		{
			get { return "ServiceEndPage"; }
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
		}

		public void PageLeave(bool forwardDirection)
		{
		}
	}
}
