using System.Security.Cryptography.X509Certificates;

namespace Eai.Services.BankEbics.InterfaceSignatureExterne
{
	/// <summary>
	/// A signature device outside the certificate store (smart card, token) that signs the bank orders.
	/// </summary>
	public interface ISignatureExterne
	{
		/// <summary>0 when the key of this certificate is ready; 1 to ask the user to insert the device; 2 to give up.</summary>
		int VerifyKeyFor(string serialNumber, int tentative, string certificatFile, int mode);

		/// <summary>True when the device signs through the system's cryptographic store.</summary>
		bool IsCryptoUsing();

		/// <summary>The signature of the data by the key of the certificate with this serial number.</summary>
		byte[] SignData(byte[] data, string serialNumber);

		/// <summary>The EBICS signature document of the data.</summary>
		string CreateSignatureData(X509Certificate2 certificat, byte[] data, string userId, string partnerId, string password);

		/// <summary>The EBICS signature document of a hash already computed.</summary>
		string CreateSignatureHash(X509Certificate2 certificat, byte[] hash, string userId, string partnerId, string password);
	}
}
