using Ubiquis.Kernel.Meta;

namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// Defines the declarations' specific capabilities.
	/// </summary>
	public sealed class DeclarationCapabilities
	{
		/// <summary>
		/// Cached after the first lookup.
		/// </summary>
		private static EdiDeclarationCapabilities _capabilities;

		private DeclarationCapabilities() {}

		/// <summary>
		/// Returns a static instance of the product's declarations capabilities.
		/// </summary>
		public static EdiDeclarationCapabilities Instance
		{
			get
			{
				if (_capabilities == null)
				{
					_capabilities = (EdiDeclarationCapabilities)UbiCapabilitiesManager.GetCapabilities(typeof(EdiDeclarationCapabilities));
				}
				return _capabilities;
			}
		}
	}
}
