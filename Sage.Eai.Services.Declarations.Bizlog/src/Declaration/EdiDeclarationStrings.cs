using System.Globalization;

namespace Eai.Services.Declarations.Bizlog.Declaration
{
	/// <summary>
	/// String space common to all objects of this world, with the messages that take values.
	/// </summary>
	public sealed class EdiDeclarationStrings : EdiDeclarationBaseStrings
	{
		private EdiDeclarationStrings()
		{
		}

		private static string Format(string name, params object[] values)
		{
			return string.Format(CultureInfo.CurrentCulture, Get(name), values);
		}

		public static string UnexpectedDeclarationType(object type)
		{
			return Format("UnexpectedDeclarationTypeFormat", type);
		}

		public static string UnexpectedStatusMessage(object status)
		{
			return Format("UnexpectedStatusFormat", status);
		}

		public static string StatusDetailCorruptedMessage(string element)
		{
			return Format("StatusDetailCorruptedFormat", element);
		}

		public static string StatusDetailCorruptedValueMessage(string element)
		{
			return Format("StatusDetailCorruptedValueFormat", element);
		}

		public static string DeclarationNotMatch(string declarationId)
		{
			return Format("DeclarationNotMatchFormat", declarationId);
		}

		/// <summary>
		/// The XML element that names the product's version in a status request.
		/// </summary>
		public static string XmlNodeProductVersion(string name, string version)
		{
			return Format("XmlNodeProductVersionFormat", name, version);
		}
	}
}
