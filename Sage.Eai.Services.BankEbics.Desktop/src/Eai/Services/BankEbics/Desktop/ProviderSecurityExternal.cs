using System;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// An external security provider (a signature device) kept in a ProvidersSecurityExternal list.
	/// </summary>
	[Serializable]
	public class ProviderSecurityExternal
	{
	}
}
