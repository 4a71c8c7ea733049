using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;

namespace Eai.Shell.Desktop.Main
{
	/// <summary>
	/// A group of the navigation bar, as a service asks for it.
	/// </summary>
	public class EaiGroupBarItemInfo
	{
		public EaiGroupBarItemInfo(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
	}

	/// <summary>
	/// A page of the navigation bar: its group (ParentTag), label, image and control, and the tag
	/// under which the page is registered.
	/// </summary>
	public class EaiGroupViewItemInfo
	{
		public EaiGroupViewItemInfo(object parentTag, string text)
		{
			ParentTag = parentTag;
			Text = text;
		}

		public object ParentTag { get; set; }
		public string Text { get; set; }
		public ImageList LargeImageList { get; set; }
		public ImageList SmallImageList { get; set; }
		public int ImageIndex { get; set; }
		public EaiIPage Control { get; set; }
		public object Tag { get; set; }
	}

	/// <summary>
	/// What a group, node or command of the navigation bar stands for: a built-in or custom entry,
	/// its value (a page tag or a shortcut's target) and an optional further value.
	/// </summary>
	public class EaiTagObject
	{
		public EaiTagObject(TagTypeEnum type, object value)
			: this(type, value, null)
		{
		}

		public EaiTagObject(TagTypeEnum type, object value, object next)
		{
			Type = type;
			Value = value;
			Next = next;
		}

		public TagTypeEnum Type { get; set; }
		public object Value { get; set; }
		public object Next { get; set; }
	}

	/// <summary>
	/// The images of the shell's navigation entries.
	/// </summary>
	public class DesktopResources
	{
		public DesktopResources()
		{
			EaiMainForm form = EaiMainForm.MainForm;
			LargeImageList = form != null ? form.SupervisionImages : new ImageList();
			SmallImageList = LargeImageList;
		}

		public ImageList LargeImageList { get; private set; }
		public ImageList SmallImageList { get; private set; }
	}

	/// <summary>
	/// The main window's size, place and look, kept in the user preferences.
	/// </summary>
	public sealed class EaiApplicationSettings
	{
		public static readonly EaiApplicationSettings Instance = new EaiApplicationSettings();

		private EaiApplicationSettings()
		{
		}

		public Size ClientSize
		{
			get { return new Size(EaiPreferences.Settings.GetIntValue("MainForm.Width", 1024), EaiPreferences.Settings.GetIntValue("MainForm.Height", 700)); }
			set
			{
				EaiPreferences.Settings.SetIntValue("MainForm.Width", value.Width);
				EaiPreferences.Settings.SetIntValue("MainForm.Height", value.Height);
			}
		}

		public Point Location
		{
			get { return new Point(EaiPreferences.Settings.GetIntValue("MainForm.Left", 0), EaiPreferences.Settings.GetIntValue("MainForm.Top", 0)); }
			set
			{
				EaiPreferences.Settings.SetIntValue("MainForm.Left", value.X);
				EaiPreferences.Settings.SetIntValue("MainForm.Top", value.Y);
			}
		}

		public FormWindowState WindowState
		{
			get { return (FormWindowState)EaiPreferences.Settings.GetIntValue("MainForm.WindowState", (int)FormWindowState.Normal); }
			set { EaiPreferences.Settings.SetIntValue("MainForm.WindowState", (int)value); }
		}

		public bool UseSkin
		{
			get { return EaiPreferences.Settings.GetBooleanValue("MainForm.UseSkin", false); }
			set { EaiPreferences.Settings.SetBooleanValue("MainForm.UseSkin", value); }
		}

		public Color SkinCustomColor
		{
			get { return Color.FromArgb(EaiPreferences.Settings.GetIntValue("MainForm.SkinCustomColor", SystemColors.Control.ToArgb())); }
			set { EaiPreferences.Settings.SetIntValue("MainForm.SkinCustomColor", value.ToArgb()); }
		}

		public Janus.Windows.Common.OfficeColorScheme SkinColorScheme
		{
			get { return (Janus.Windows.Common.OfficeColorScheme)EaiPreferences.Settings.GetIntValue("MainForm.SkinColorScheme", 0); }
			set { EaiPreferences.Settings.SetIntValue("MainForm.SkinColorScheme", (int)value); }
		}
	}
}
