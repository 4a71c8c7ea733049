/*
 * Serializable holder for ProviderSecurityExternal entries; TabProvider returns the stored array
 * itself.
 */
using System;

namespace Eai.Services.BankEbics.Desktop
{
	[Serializable]
	public class ProvidersSecurityExternal
	{
		private ProviderSecurityExternal[] _tabProvider;

		public ProviderSecurityExternal[] TabProvider
		{
			get
			{
				return _tabProvider;
			}
			set
			{
				_tabProvider = value;
			}
		}
	}
}
