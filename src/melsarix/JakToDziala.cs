/*
 * Shows a PDF manual inside a WebView2 control. The constructor rejects a missing file, and Load
 * starts the WebView2 runtime. The runtime's completion handler maps the PDF's folder to a virtual
 * host and navigates to the file there, closing the form with a message if either step fails. Once
 * navigation completes, a one-second timer hides the waiting label and restores the cursor.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Windows.Forms;

namespace lanneNia.melsarix
{
    public partial class JakToDziala : Form
    {
        string _pdf;

        public JakToDziala(string pdfPath)
        {
            if (!File.Exists(pdfPath))
                throw new Exception($"Nie znalazłem pliku instrukcji.\n{pdfPath}");
            InitializeComponent();
            _pdf = pdfPath;
        }
        private async void JakToDziala_Load(object sender, EventArgs e){
            Cursor.Current = Cursors.WaitCursor;            
                await webView21.EnsureCoreWebView2Async(null, null);
        }

        private void webView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (e.IsSuccess){
                var vp = virtualPath(_pdf);
                if (string.IsNullOrEmpty(vp)){
                    MessageBox.Show($"Nie znalazłem pliku instrukcji.\n{_pdf}", "Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }else
                    webView21.CoreWebView2.Navigate(vp);
            }else{
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Komponent zawartości aktywnej nie został uruchomiony.\n"+e.InitializationException.Message, "Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            timer1.Enabled = true;
        }

        private string? virtualPath(string filename)
        {
            var dir = Path.GetDirectoryName(filename) ?? "";
            var file = Path.GetFileName(filename);
            try
            {
                webView21.CoreWebView2.SetVirtualHostNameToFolderMapping(
                    "localpdf",
                    dir,
                    CoreWebView2HostResourceAccessKind.Allow);

                return $"https://localpdf/{file}";
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Fires once: it disables itself first, so no further ticks come until the next
        /// NavigationCompleted re-enables it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Cursor.Current = Cursors.Default;
            lbPoczekaj.Visible = false;
        }
    }
}
