/*
 * Reads certificates from Windows certificate stores and turns them into EBICS initialisation
 * letters. GetX509Certificat looks up one certificate by serial number, and GetCertificatValue and
 * GetX509CertificatPkcs12 wrap its result. PrintCertificatToPdf renders a report into a PDF under
 * the common Banques\Certificat folder and opens it, while FormatPrintCert writes a plain-text
 * letter there with the Base64 certificate and its SHA-256 hash. Both letter methods read
 * cert.SignatureAlgorithm as an OID value, except on the German path taken when cert is null.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Ubiquis.Kernel.IO;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Bizlog.Bank;
using Ubiquis.Kernel.Core;

namespace Eai.Services.BankEbics.Desktop
{
    public static class ManageCertificatLocal
	{
		/// <summary>
		/// Keeps only certificates whose HasPrivateKey equals withPrivateKey, so true yields
		/// signing keys and false yields public-only ones. Entries are appended to col and the same
		/// instance is returned, so calls for several stores accumulate into one collection. Each
		/// entry is tagged with the store name, e.g. "My" for StoreName.My.
		/// </summary>
		public static BkCertificatValueValueCollection GetX509Stores(BkCertificatValueValueCollection col,StoreName nom, bool withPrivateKey)
		{
			// Open the store.
			X509Store theStore = new X509Store(nom);
			// The StoreName constructor opens the current user's store, and ReadOnly leaves it
			// unchanged.
			theStore.Open(OpenFlags.ReadOnly);

			int i = col.Count;
			// Display certificates.
			foreach (X509Certificate2 theCertificate in theStore.Certificates)
			{
				if (theCertificate.HasPrivateKey == withPrivateKey)
				{
					i++;
					col.Add(new BkCertificatValue(nom.ToString(), theCertificate.RawData));

				}
			}
			// Close the store.
			theStore.Close();

			return col;
		}


		/// <summary>
		/// With a null cert, a report is produced only when german is true; nothing is written when
		/// german is false. With a cert, the algorithm text comes from its OID and german picks the
		/// template. Every report written is saved as a PDF and opened.
		/// </summary>
		public static void PrintCertificatToPdf(DateTime Date, string hostId, string bankName, string userId, string partnerId, string version, string label, BkCertificatValue cert, bool german, bool X002Bank)
		{
			try
			{
				string labelBack = BkEBankEbicsStringsBase.LabelLettreInitialisation + label;


				if (cert == null)
				{
					if (german)
					{

						// With no certificate object, the report is given a stored file path
						// instead: hostId_X002.bin or hostId_E002.bin, depending on X002Bank.
						string certificate_path = System.IO.Path.Combine(UbiApplicationData.CommonFolder, @"Banques\Certificat");
						if(X002Bank)
							certificate_path = System.IO.Path.Combine(certificate_path, hostId +"_X002.bin");
						else
							certificate_path = System.IO.Path.Combine(certificate_path, hostId + "_E002.bin");

						// The algorithm is fixed because there is no certificate OID to read it
						// from.
						string algo = "SHA-256";
						labelBack = label;


						Rdlc.CertificatEbicsRapport edition = new Eai.Services.BankEbics.Desktop.Rdlc.CertificatEbicsRapport(labelBack, Date.ToString("yy.MM.dd"), Date.ToString("HH:mm:ss"), hostId, bankName, userId, partnerId, version, algo, certificate_path);
						byte[] buffer = null;
						buffer = new Eai.Services.BankEbics.Desktop.Rdlc.CertificatEbicsRapportEdition(edition, "CertificatVerificationGerman.rdlc").PrintToPdf();

						string FilePath = System.IO.Path.Combine(Ubiquis.Kernel.Core.UbiApplicationData.CommonFolder, @"Banques\Certificat\");

						// Because the combined folder ends with a backslash, the file name begins
						// with "-", as in -Bank-Label-yy.MM.dd-HH-mm-ss.pdf. The time uses dashes
						// because colons are not allowed in file names.
						FilePath = FilePath + "-" + bankName + "-" + label + "-" + Date.ToString("yy.MM.dd") + "-" + Date.ToString("HH-mm-ss") + ".pdf";

						// FileMode.Create overwrites a PDF with the same bank, label and second.
						using (System.IO.FileStream FS = new System.IO.FileStream(FilePath, System.IO.FileMode.Create))
						{
							FS.Write(buffer, 0, buffer.Length);
							FS.Close();
							System.Diagnostics.ProcessStartInfo pi = new System.Diagnostics.ProcessStartInfo(FilePath);
							// Starting a process on a file path lets the shell open the PDF in its
							// default viewer.
							System.Diagnostics.Process.Start(pi);
						}

					}

				}
				else
				{
					// FriendlyName resolves the OID value to a readable name such as sha256RSA.
					Oid OID = new Oid(cert.SignatureAlgorithm);
					string algo;
					if (german)
					{
						algo = OID.FriendlyName;
						labelBack = label;
					}
					else
					{
						// The French layout puts the whole hash heading into algo, with the same
						// wording FormatPrintCert writes.
						algo = " Hash du " + label + " (" + OID.FriendlyName + ")\r\n";
						labelBack = BkEBankEbicsStringsBase.LabelLettreInitialisation + label;
					}
					X509Certificate2 theCertificate = new X509Certificate2();
					theCertificate = new X509Certificate2(cert.Certificat);
					Rdlc.CertificatEbicsRapport edition = new Eai.Services.BankEbics.Desktop.Rdlc.CertificatEbicsRapport(labelBack, Date.ToString("yy.MM.dd"), Date.ToString("HH:mm:ss"), hostId, bankName, userId, partnerId, version, algo, theCertificate, german);
					byte[] buffer = null;
					if (!german)
						buffer = new Eai.Services.BankEbics.Desktop.Rdlc.CertificatEbicsRapportEdition(edition, "CertificatVerification.rdlc").PrintToPdf();
					else
						buffer = new Eai.Services.BankEbics.Desktop.Rdlc.CertificatEbicsRapportEdition(edition, "CertificatVerificationGerman.rdlc").PrintToPdf();

					string FilePath = System.IO.Path.Combine(Ubiquis.Kernel.Core.UbiApplicationData.CommonFolder, @"Banques\Certificat\");

					FilePath = FilePath + "-" + bankName + "-" + label + "-" + Date.ToString("yy.MM.dd") + "-" + Date.ToString("HH-mm-ss") + ".pdf";

					using (System.IO.FileStream FS = new System.IO.FileStream(FilePath, System.IO.FileMode.Create))
					{
						FS.Write(buffer, 0, buffer.Length);
						FS.Close();
						System.Diagnostics.ProcessStartInfo pi = new System.Diagnostics.ProcessStartInfo(FilePath);
						System.Diagnostics.Process.Start(pi);
					}
				}
			}
			catch (Exception) { throw; }
		}


		/// <summary>
		/// Builds the text letter line by line and saves it as a .TXT file named from bank, label
		/// and Date. It returns that path, deleting any existing file of the same name first.
		/// </summary>
		public static string FormatPrintCert(DateTime Date, string hostId, string bankName, string userId, string partnerId, string version, string label, BkCertificatValue cert)
		{
			Oid OID = new Oid(cert.SignatureAlgorithm);
			string sheet = BkEBankEbicsStringsBase.LabelLettreInitialisation + label + "\r\n\r\n";
			sheet += "Date :" + Date.ToString("yy.MM.dd") + " \r\n";
			sheet += "Time :" + Date.ToString("HH:mm.ss") + " \r\n";
			sheet += "HostID :" + hostId + " \r\n";
			sheet += "Banque :" + bankName + " \r\n";
			sheet += "UserID :" + userId + " \r\n";
			sheet += "PartnerID :" + partnerId + " \r\n";
			sheet += "Version : " + version + "\r\n";
			X509Certificate2 theCertificate = new X509Certificate2();
			theCertificate = new X509Certificate2(cert.Certificat);
			theCertificate.GetRawCertDataString();
			byte[] certBytes = theCertificate.Export(X509ContentType.Cert);
			string FilePath = UbiApplicationData.CommonFolder + "\\Banques\\Certificat\\";
			// Collapses the doubled separator produced when CommonFolder already ends with a
			// backslash; the first character is kept, so a network share's leading double
			// backslash stays.
			FilePath = FilePath.Substring(0, 1) + FilePath.Substring(1).Replace(@"\\", @"\");

			string localFile = null;
			// Date.ToString() follows the current culture, so ':' and '/' are replaced, and the
			// file name differs by locale.
			localFile = FilePath + bankName + "-" + label + "-" + Date.ToString().Replace(":", "_").Replace("/", "_") + ".TXT";
			if (System.IO.File.Exists(localFile)) System.IO.File.Delete(localFile);

			string base64CertString = System.Convert.ToBase64String(certBytes);
			sheet += "----------- BEGIN CERTIFICAT -------------\r\n";
			int i = 0;
			int base64CertString_length = base64CertString.Length;
			// Wraps the Base64 text at 64 characters, and the statement after the loop writes the
			// rest. With 130 characters this gives lines of 64, 64 and 2. With 128 characters the
			// loop stops at i = 64, because 128 is not below 128, and the tail is the last full
			// 64.
			while (i + 64 < base64CertString_length)
			{
				sheet += base64CertString.Substring(i, 64) + "\r\n";
				i += 64;
			}
			sheet += base64CertString.Substring(i, base64CertString_length - i) + "\r\n";
			sheet += "------------ END CERTIFICAT --------------\r\n";

			sheet += " Hash du " + label + " (" + OID.FriendlyName + ")\r\n";

			i = 0;
			SHA256Managed hash = new SHA256Managed();
			// The hash covers the DER bytes from Export, not the Base64 text, and is 32 bytes
			// long.
			byte[] certHashBytes = hash.ComputeHash(certBytes);
			int length = certHashBytes.Length;
			for (; i < length; i++)
			{
				// Starts a new row before every eighth byte, so 32 bytes give four rows of eight
				// uppercase hex pairs.
				if ((i % 8) == 0) sheet += "\r\n";
				sheet += certHashBytes[i].ToString("X2") + " ";
			}
			// Leaves blank space with Date and Signature fields to be filled in by hand.
			sheet += "\r\n\r\n\r\n\r\n\r\n\r\n\tDate      : \r\n\r\n\tSignature :";

			UbiFile.SaveText(localFile, sheet);
			return localFile;
		}

		/// <summary>
		/// Find with validOnly false also returns expired or untrusted certificates. The loop keeps
		/// the first whose GetSerialNumberString equals the argument exactly, and the method
		/// returns null when none match. The store is opened by name for the current user.
		/// </summary>
		public static X509Certificate GetX509Certificat(string serialNumber, string store)
		{
			X509Certificate cert = null;
			X509Store theStore = new X509Store(store);
			theStore.Open(OpenFlags.ReadOnly);
			X509CertificateCollection theCertificate = theStore.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);

			if (theCertificate.Count > 0)
			{
				foreach (X509Certificate c in theCertificate)
				{
					if (c.GetSerialNumberString().Equals(serialNumber))
					{
						cert = c;
						break;
					}
				}
			}

			theStore.Close();
			return cert;
		}

		public static BkCertificatValue GetCertificatValue(string serialNumber, string store)
		{
			// The cast holds because certificates taken from an X509Store are X509Certificate2
			// instances. A null lookup gives a null result.
			X509Certificate2 cert = (X509Certificate2)GetX509Certificat(serialNumber, store);
			BkCertificatValue key = null;
			if (cert != null)
			{
				key = new BkCertificatValue(store, cert.RawData);
			}
			return key;

		}
		public static byte[] GetX509CertificatPkcs12(string serialNumber, string store)
		{
			X509Certificate2 cert = (X509Certificate2)GetX509Certificat(serialNumber, store);
			if (cert != null)
			{
				// Exports as PKCS#12, protected with ManageCertificat.Pkcs12Password. Null is
				// returned when no certificate matches.
				return cert.Export(X509ContentType.Pfx, ManageCertificat.Pkcs12Password);
			}
			return null;
		}


	}
}
