using Eai.Services.Archives.Desktop;
using Eai.Shell.Kernel;

// The archives service, which the desktop manager loads beside the shell's own.
[assembly: EaiExtension.Factory(typeof(ArchiveDesktopService))]

// The tests drive the service's pages and dialogs.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Eai.Tests")]
