using Ubiquis.Kernel.Meta;
using Eai.Shell.Model.Main;
using Eai.Services.Declarations.Model.Declaration;

namespace Eai.Services.Declarations.Model.Main
{
	/// <summary>
	/// Root manager of the declarations: the declarations manager and the shell's main manager.
	/// </summary>
	public interface IEdiMainManager : UbiMainManager
	{
		IEdiDeclarationManager DeclarationManager
		{
			get;
		}
		IEaiMainManager EaiMainManager
		{
			get;
		}
		/// <summary>
		/// True while a transaction scope is open on this main manager.
		/// </summary>
		bool IsInTransaction
		{
			get;
		}
	}

	/// <summary>
	/// A stored object of the declarations world.
	/// </summary>
	public interface IEdiDeclTransactable : UbiTransactable
	{
		IEdiMainManager MainManager
		{
			get;
		}
		System.Guid InstanceId
		{
			get;
		}
	}
}
