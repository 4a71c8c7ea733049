using System;
using Eai.Services.BankEbics.Model.Bank;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Shows, prints or renders a bank file as a report of its file type and norm. Not written yet.
	/// </summary>
	public class ManageShowReport
	{
		public void ShowReport(string typeFichier, string libelleFichier, BkENormeTypeFichierEnum typeNorme, string fileName, string bankName, string serviceName,
			string imageEntete, string imageFiller, string imageLogo, string couleurTitre, string couleurSousTitre, string couleurBandeau)
		{
			throw new NotImplementedException();
		}

		public void PrintReport(string typeFichier, string libelleFichier, BkENormeTypeFichierEnum typeNorme, string fileName, string bankName, string serviceName,
			string imageEntete, string imageFiller, string imageLogo, string couleurTitre, string couleurSousTitre, string couleurBandeau)
		{
			throw new NotImplementedException();
		}

		public byte[] CreateReportSignature(string typeFichier, string libelleFichier, string typeNorme, string fileName, string bankName, string serviceName,
			string signataire, string imageFiller, string imageLogo, string couleurTitre, string couleurSousTitre)
		{
			throw new NotImplementedException();
		}
	}
}
