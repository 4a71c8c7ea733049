using Eai.Services.BankEbics.Desktop;
using Eai.Shell.Kernel;

// The banking service, which the desktop manager loads after the shell's own services.
[assembly: EaiExtension.Factory(typeof(BankEbicsDesktopService))]
