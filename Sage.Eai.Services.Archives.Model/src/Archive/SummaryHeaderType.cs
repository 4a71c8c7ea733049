/*
 * Lists the two kinds of model summary header, Standard and Proprietaire, declared with an int SQL
 * type.
 */
using Sage.Shared.Core;

namespace Eai.Services.Archives.Model.Archive
{
	[EnumSqlType(typeof(int), ResourceManagerHolder = typeof(ArchiveBaseStrings))]
	[EnumOrderedMembers(true)]
	public enum SummaryHeaderType : int
	{
		[EnumMemberPosition(0)]
		Standard = 0,

		[EnumMemberPosition(1)]
		Proprietaire = 1,
	}
}
