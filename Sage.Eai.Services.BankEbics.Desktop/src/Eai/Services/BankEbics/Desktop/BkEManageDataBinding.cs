using Eai.Shell.Desktop.Main;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The grid sources of the banking page, shared with the dialogs and wizards so that what they
	/// create, change or delete shows at once in the grids.
	/// </summary>
	public class BkEManageDataBinding
	{
		public EaiGridDataSource BankDataSource { get; set; }
		public EaiGridDataSource ServiceDataSource { get; set; }
		public EaiGridDataSource SessionDataSource { get; set; }
		public EaiGridDataSource SessionServiceDataSource { get; set; }
		public EaiGridDataSource HistoriqueDataSource { get; set; }
		public EaiGridDataSource HistoriqueEnCoursDataSource { get; set; }
		public EaiGridDataSource SauvegardeDataSource { get; set; }
		public EaiGridDataSource SignataireDataSource { get; set; }
		public EaiGridDataSource BankToSignataireDataSource { get; set; }
		public EaiGridDataSource PreparertosignatureDataSource { get; set; }

		/// <summary>
		/// Shows the element (named by the kind given) in its grid source, added when the source has
		/// no row for it, and shows its parent again in the parent's source.
		/// </summary>
		public void UpdateDataSource(string name, object element, object parent, EaiGridDataSource dataSource, EaiGridDataSource parentDataSource)
		{
			if (element != null && dataSource != null)
			{
				object[] key = dataSource.GetIndexValue(element);
				if (dataSource.GetGridRow(key) == null)
				{
					dataSource.Add(key);
				}
				else
				{
					dataSource.Update(key);
				}
			}
			_updateParent(parent, parentDataSource);
		}

		/// <summary>
		/// Removes the element's row from its grid source and shows its parent again in the parent's
		/// source.
		/// </summary>
		public void DeleteElementDataSource(string name, object element, object parent, EaiGridDataSource dataSource, EaiGridDataSource parentDataSource)
		{
			if (element != null && dataSource != null)
			{
				dataSource.Remove(dataSource.GetIndexValue(element));
			}
			_updateParent(parent, parentDataSource);
		}

		private static void _updateParent(object parent, EaiGridDataSource parentDataSource)
		{
			if (parent != null && parentDataSource != null)
			{
				parentDataSource.Update(parentDataSource.GetIndexValue(parent));
			}
		}
	}
}
