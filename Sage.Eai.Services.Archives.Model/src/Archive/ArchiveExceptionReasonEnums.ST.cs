/*--------------------------------------------------------------------------*\

             File automatically generated - DO NOT EDIT MANUALLY !

\*--------------------------------------------------------------------------*/
namespace Eai.Services.Archives.Model.Archive
{
	public enum ArchiveExceptionErrorEnum
	{
		FromWebService = 0,
		WrongParameters = 1,
		User = 2,
		CheckSum = 3,
		// The names the archives desktop uses for the same reasons.
		Diconnect = FromWebService, Fail = WrongParameters, Interupt = User,
	}
} // Namespace
