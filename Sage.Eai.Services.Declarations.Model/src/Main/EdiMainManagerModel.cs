using System;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Declarations.Model.Main
{
	/// <summary>
	/// Defines the meta model of the declarations main manager.
	/// </summary>
	[Serializable]
	public abstract class EdiMainManagerModel : SbfBaseMainManager.Factory
	{
		protected EdiMainManagerModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name)
		{
		}
	}
}
