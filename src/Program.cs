/*
 * Starts the Windows Forms app on WybierzProfil and shows any UI-thread exception's message in an
 * error box titled Const.appNazwa.
 */
namespace lanneNia.melsarix;

static class Program
{
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, Const.appNazwa, MessageBoxButtons.OK, MessageBoxIcon.Error);
        Application.Run(new WybierzProfil());
    }
}
