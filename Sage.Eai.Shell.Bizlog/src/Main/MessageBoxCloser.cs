using System.Linq;
using System.Windows.Forms;

namespace Eai.Shell.Bizlog.Main
{
    /// <summary>
    /// Closes the message boxes still open, so that the threads which showed them can be stopped.
    /// </summary>
    public static class MessageBoxCloser
    {
        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                form.BeginInvoke(new MethodInvoker(form.Close));
            }
        }
    }
}
