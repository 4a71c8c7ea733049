/*--------------------------------------------------------------------------*\

             File automatically generated - DO NOT EDIT MANUALLY !

\*--------------------------------------------------------------------------*/
namespace Eai.Services.Archives.Model.Archive
{
	using Sage.Shared.Core;

	[EnumSqlType(typeof(string), ResourceManagerHolder=typeof(ArchiveBaseStrings), StringLength=64)]
	[EnumOrderedMembers(true)]
	public enum ArchiveItem
	{
		[EnumMemberPosition(0)] [EnumMemberSqlValue("Enregistré.")] EnAttente,
		[EnumMemberPosition(1)] [EnumMemberSqlValue("Enregistré")] Archive,
		[EnumMemberPosition(2)] [EnumMemberSqlValue("Absent")] Absent,
		// The names the archives desktop uses for the same states.
		NotFound = EnAttente, Recorded = Archive, InProgress = Archive, Finished = Absent,
	}

	[EnumSqlType(typeof(string), ResourceManagerHolder=typeof(ArchiveBaseStrings), StringLength=0)]
	[EnumOrderedMembers(true)]
	public enum ArchiveState
	{
		[EnumMemberPosition(0)] [EnumMemberSqlValue("Délai d'attente dépassé")] WaitOutOfTime,
		[EnumMemberPosition(1)] [EnumMemberSqlValue("En cours de gravure ...")] WaitingEnd,
		[EnumMemberPosition(2)] [EnumMemberSqlValue("Opération réussie")] WriteEndOk,
		[EnumMemberPosition(3)] [EnumMemberSqlValue("Archive illisible")] WriteReadKO,
		[EnumMemberPosition(4)] [EnumMemberSqlValue("Echec au cours du traitement")] WriteKO,
		[EnumMemberPosition(5)] [EnumMemberSqlValue("Refus du Portail d'authentification")] PortailFailure,
		[EnumMemberPosition(6)] [EnumMemberSqlValue("Graveur en erreur")] ImapiNotOpen,
		[EnumMemberPosition(7)] [EnumMemberSqlValue("Fichier(s) en doublon")] ImapiFileExits,
		[EnumMemberPosition(8)] [EnumMemberSqlValue("A faire ...")] ReceivedByPilote,
		[EnumMemberPosition(9)] [EnumMemberSqlValue("Espace disque insuffisant")] ImapiDiscFull,
		[EnumMemberPosition(10)] [EnumMemberSqlValue("Nom de fichier incorrect")] ImapiBadJolietName,
		[EnumMemberPosition(11)] [EnumMemberSqlValue("Le portail d'archivage n'est pas accessible")] ArchiveWebServiceOut,
		[EnumMemberPosition(12)] [EnumMemberSqlValue("Le portail a refusé votre demande d'archivage. Veuillez vérifier votre abonnement.")] ArchiveWebServiceError,
		[EnumMemberPosition(13)] [EnumMemberSqlValue("Opération annulée")] UserInterrupt,
		[EnumMemberPosition(14)] [EnumMemberSqlValue("Transfert de poste")] Transfert,
		// The names the archives desktop uses for the same states.
		FinalCorrecting = ReceivedByPilote, WaitingState = ReceivedByPilote, InProgress = WaitingEnd, Recorded = WriteEndOk,
		Fail = WriteKO, Error = WriteKO, Diconnect = ArchiveWebServiceOut,
	}
} // Namespace
