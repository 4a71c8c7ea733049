using Eai.Shell.Model.Services;
using Eai.Services.Declarations.Protocol;

namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// Capacités du service Déclarations : les libellés et messages des états que le produit nomme lui-même.
	/// </summary>
	public interface EdiDeclarationCapabilities : EaiServiceCapabilities
	{
		/// <summary>
		/// Libellé d'un état posé par le produit (déclaration non envoyée, en cours de transfert, reçue par la
		/// plateforme, en attente de délégation).
		/// </summary>
		string GetStatusName(DeclarationBizlogStatusEnum status);

		/// <summary>
		/// Message qui accompagne un de ces états dans le journal.
		/// </summary>
		string GetStatusMessage(DeclarationBizlogStatusEnum status);
	}

	/// <summary>
	/// The declarations capabilities of the shell product.
	/// </summary>
	public class EdiDeclarationShellCapabilities : EaiShellCapabilities, EdiDeclarationCapabilities
	{
		public virtual string GetStatusName(DeclarationBizlogStatusEnum status)
		{
			switch (status)
			{
				case DeclarationBizlogStatusEnum.Idle: return "Non envoyée";
				case DeclarationBizlogStatusEnum.EdiPartnerSendCommunicationError: return "En cours de routage et transfert";
				case DeclarationBizlogStatusEnum.PostingAborted: return "Réception sur la plateforme EDI";
				case DeclarationBizlogStatusEnum.Canceled: return "En attente de mise à jour délégation";
				default: return status.ToString();
			}
		}

		public virtual string GetStatusMessage(DeclarationBizlogStatusEnum status)
		{
			switch (status)
			{
				case DeclarationBizlogStatusEnum.Idle: return "La déclaration n'a pas encore été envoyée.";
				case DeclarationBizlogStatusEnum.PostingAborted: return "La déclaration a été reçue par la plateforme EDI.";
				case DeclarationBizlogStatusEnum.Canceled: return "La déclaration attend la mise à jour de la délégation.";
				case DeclarationBizlogStatusEnum.FileSendingWaitingResponseFromSagePortal: return "L'envoi de la déclaration est autorisé, il attend la réponse du portail.";
				default: return GetStatusName(status);
			}
		}
	}
}
