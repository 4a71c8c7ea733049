using System;

namespace Eai.Services.Archives.Model.Archive
{
	/// <summary>
	/// String space common to all objects of this world.
	/// </summary>
	public sealed class ArchiveStrings : ArchiveBaseStrings
	{
		#region Constructors
		/// <summary>
		/// Adds nothing to ArchiveBaseStrings; all strings come from the base class.
		/// </summary>
		public ArchiveStrings()
		{
		}

		#endregion
	}
}
