/*
 * Members a settings tab implements to report errors or changes, save, reset and reinitialise.
 */
namespace Eai.Shell.Desktop
{
	public interface IEaiOptionTabBase
	{
		bool IsErrorOnPage();
		bool IsPageChanged();
		bool SavePage();
		void ResetPage();
		void ReInitPage();
	}
}
