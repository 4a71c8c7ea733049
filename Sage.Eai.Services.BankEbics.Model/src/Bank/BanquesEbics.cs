using System;
using System.Xml.Serialization;

namespace Eai.Services.BankEbics.Model.Bank
{
	/// <summary>
	/// The directory of the EBICS banks (Annuaire.xml): each bank with its hosts, its address and, for the banks that
	/// replace an Etebac 3 link, where the partner and user identifiers stand in the old connection data.
	/// </summary>
	[Serializable]
	public class BanquesEbics
	{
		[XmlElement("Banque")]
		public BanquesEbicsBanque[] Banques { get; set; }
	}

	[Serializable]
	public class BanquesEbicsBanque
	{
		public string Nom { get; set; }
		public string ServiceUrl { get; set; }
		[XmlElement("Host")]
		public BanquesEbicsBanqueHost[] Hosts { get; set; }
		[XmlElement("BanqueEtebac3")]
		public BanquesEbicsBanqueBanqueEtebac3[] BanquesEtebac3 { get; set; }
	}

	[Serializable]
	public class BanquesEbicsBanqueHost
	{
		[XmlAttribute]
		public string Id { get; set; }
	}

	[Serializable]
	public class BanquesEbicsBanqueBanqueEtebac3
	{
		public string NumeroX25 { get; set; }
		public bool IsPartnerId { get; set; }
		public int PosDepPartnerId { get; set; }
		public int PosArrPartnerId { get; set; }
		public bool IsUserId { get; set; }
		public int PosDepUserId { get; set; }
		public int PosArrUserId { get; set; }
	}
}
