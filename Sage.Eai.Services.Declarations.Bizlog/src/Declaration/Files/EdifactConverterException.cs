/*
 * Exception for Edifact conversion failures; its only constructor sets one fixed error message.
 */
using Ubiquis.Kernel.Core;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
	public class EdifactConverterException : UbiException
	{
		public EdifactConverterException() : base(EdiDeclarationBaseStrings.EdifactConverterError)
		{
		}
	}
}
