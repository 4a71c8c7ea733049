using Eai.Shell.Desktop;
using Eai.Shell.Kernel;

// The desktop services of the shell, which the desktop manager loads first.
[assembly: EaiExtension.Factory(typeof(EaiShellDesktopService))]
[assembly: EaiExtension.Factory(typeof(EaiRightsService))]
