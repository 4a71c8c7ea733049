/*
 * Lists the archive period types, each with a SQL text value. The aliases below reuse existing
 * values, so Trimestre and PremiereQuinzaine both equal Periodique, and Enum.ToString on 2 cannot
 * tell them apart.
 */
using Sage.Shared.Core;

namespace Eai.Services.Archives.Model.Archive
{
	[EnumSqlType(typeof(string), ResourceManagerHolder = typeof(ArchiveBaseStrings), StringLength = 30)]
	[EnumOrderedMembers(true)]
	public enum TypePeriode : int
	{
		[EnumMemberPosition(0)]
		[EnumMemberSqlValue("Annuel")]
		Annuel = 0,

		[EnumMemberPosition(1)]
		[EnumMemberSqlValue("Mensuel")]
		Mensuel = 1,

		[EnumMemberPosition(2)]
		[EnumMemberSqlValue("Périodique")]
		Periodique = 2,

		// The names the archives desktop uses for the same periods.
		Annee = Annuel, Mois = Mensuel, Trimestre = Periodique, PremiereQuinzaine = Periodique,
	}
}
