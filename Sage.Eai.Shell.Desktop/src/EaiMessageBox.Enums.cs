using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// Specifies the icon that appears on a message box.
	/// </summary>
	public enum EaiMessageBoxIcon
	{
		/// <summary>
		/// Values are explicit so code that stores or converts the icon by number keeps its meaning
		/// if members are reordered.
		/// </summary>
		Information = 0,
		Warning = 1,
		Error = 2,
	}

	/// <summary>
	/// Specifies the buttons that appear on a message box.
	/// </summary>
	public enum EaiMessageButtons
	{
		/// <summary>
		/// An OK button appears in the message box. The button is labeled according to the current localization of Windows.
		/// </summary>
		OK = 0,
		/// <summary>
		/// OK and Cancel buttons appear in the message box. The buttons are labeled according to the current localization of Windows.
		/// </summary>
		OKCancel = 1,
		/// <summary>
		/// Yes, No, and Cancel buttons appear in the message box. The buttons are labeled according to the current localization of Windows.
		/// </summary>
		YesNoCancel = 2,
		/// <summary>
		/// Yes and No buttons appear in the message box. The buttons are labeled according to the current localization of Windows.
		/// </summary>
		YesNo = 3,
	}
}
