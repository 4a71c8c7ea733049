/*
 * Sets when an IEMailResultat notifies: never, on error, always, or only on success. Each member
 * carries a SQL text value, and its position equals its number.
 */
using Sage.Shared.Core;

namespace Eai.Services.Archives.Model.Archive
{
	[EnumSqlType(typeof(string), ResourceManagerHolder = typeof(ArchiveBaseStrings), StringLength = 255)]
	[EnumOrderedMembers(true)]
	public enum TypeEmail : int
	{
		[EnumMemberPosition(0)]
		[EnumMemberSqlValue("Aucune notification")]
		None = 0,

		[EnumMemberPosition(1)]
		[EnumMemberSqlValue("Notification sur une erreur")]
		OnException = 1,

		[EnumMemberPosition(2)]
		[EnumMemberSqlValue("Quelque soit le résultat")]
		OnAll = 2,

		[EnumMemberPosition(3)]
		[EnumMemberSqlValue("Seulement si l'opération réussit")]
		OnOk = 3,
	}
}
