/*
 * Main invoice window: when shown, it fills two lists from the profile, one of files waiting to be
 * sent and one of sent files. It opens the quick-invoice and sending dialogs and refreshes both
 * lists after each one closes. Selecting a sent file reads that file's stored send-status JSON and
 * any saved UPO, both located by Defs from the profile's Outbox and the item's Tag. The UPO button
 * fetches the UPO from the KSeF client using the selected file's session and invoice reference
 * numbers, then writes it to disk so later selections can show it without a new request.
 */
using KSeF.Client.Core.Exceptions;
using Newtonsoft.Json;
using System.Text.Json;

namespace lanneNia.melsarix {
    using System.Net.Http.Json;
    using System.Windows.Forms;

    public partial class GlowneOkno : Form
    {
        /// <summary>
        /// Supplies the login and access state, the open session, the access token, the KSeF
        /// adapter and the Outbox folder; this form only reads it, except that it records KSeF
        /// errors in ProblemKSEF.
        /// </summary>
        private readonly TProfil profil;

        private System.Windows.Forms.TextBox eNumerFa;
        private System.Windows.Forms.TextBox eNumerRefFa;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Button bRefillFaktury;
        private System.Windows.Forms.Button bPobierzUPO;
        private System.Windows.Forms.TextBox eUPO;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ListView lvWyslane;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ListView lvDoWyslania;
        private System.Windows.Forms.Button bSzybkaFaktura;
        private System.Windows.Forms.Button bWysylanie;
        private System.Windows.Forms.Label lbIleDoWyslania;
        private System.Windows.Forms.ToolStripMenuItem miPrzedluzDostep2;
        private System.Windows.Forms.ToolStripMenuItem miWyloguj2;
        private System.Windows.Forms.TextBox ePipeLo;
        private System.Windows.Forms.CheckBox cbAutoPrzedluz;
        public GlowneOkno(TProfil _profil)
        {
            InitializeComponent();
            // Set after InitializeComponent; the handlers that use it fire only on Load, Shown or
            // user input, all of which come later.
            profil = _profil;
        }

        private void GlowneOkno_Load(object sender, EventArgs e)
        {
            PokazSesje();
        }

        private void PokazSesje()
        {
        }

        /// <summary>
        /// Filling the lists on Shown rather than Load lets the window appear first, so the wait
        /// cursor set in RefillFaktury is visible during the reload.
        /// </summary>
        private void GlowneOkno_Shown(object sender, EventArgs e)
        {
            RefillFaktury();
        }

        /// <summary>
        /// Reloads both lists through the profile; ZaznaczonyPlik later expects each item's Tag to
        /// hold a file name string.
        /// </summary>
        private void RefillFaktury()
        {            
            Cursor = Cursors.WaitCursor;
            profil.refillPlikiDoWyslania(lvDoWyslania);
            profil.refillPlikiWyslanych(lvWyslane);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Three gates run in order: logged in, then access checked by the awaited SprawdzDostep,
        /// then an open interactive session; the first gate that fails shows its message and stops.
        /// </summary>
        private async void bWysylanie_Click(object sender, EventArgs e)
        {
            if (!profil.Zalogowany){
                Const.Err("Potrzebujesz aktualnego dostępu...");
                return;
            }

            await profil.SprawdzDostep();
            if (!profil.JestDostep){
                Const.Err("Musisz być zalogowany i mieć aktywny dostęp do KSEF.");
                return;
            }
            if (profil.sesja == null){
                Const.Err("Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur.");
                return;
            }

            // Modal, so RefillFaktury runs only after the sending dialog has closed.
            new WysylkaFaktur(profil, profil.sesja).ShowDialog();
            RefillFaktury();
        }

        private void bSzybkaFakturaClick(object sender, EventArgs e)
        {
            new SzybkaFaktura(profil).ShowDialog();
            RefillFaktury();
        }

        /// <summary>
        /// Relies on the form's KeyPreview, set in the designer, to see keys while a list or text
        /// box has focus. Ctrl+W calls the async handler without awaiting it, so KeyDown returns at
        /// that handler's first await.
        /// </summary>
        private void GlowneOkno_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control){
                switch (e.KeyCode){
                    case Keys.W:
                        bWysylanie_Click(sender, e);
                        break;
                    case Keys.F:
                        bSzybkaFakturaClick(sender, e);
                        break;
                    case Keys.E:
                        profil.PokazFolderProfilu();
                        break;
                }
            }
        }

        private void lvWyslane_SelectedIndexChanged(object sender, EventArgs e)
        {
            PokazJsonaWysylki();
            PokazUpoWysylki();
        }

        /// <summary>
        /// MultiSelect is off, so the first selected index is the only one. Returns null when
        /// nothing is selected or when the item's Tag is not a string.
        /// </summary>
        private string? ZaznaczonyPlik(ListView lv){
            if (lv.SelectedIndices.Count == 0) return null;
            var i = lv.SelectedIndices[0];
            if (i == -1)
                return null;
            return lv.Items[i].Tag as string;
        }

        /// <summary>
        /// A missing file, a read error or a parse error all yield null, so callers treat a corrupt
        /// status file the same as having no status. The result is a nullable struct, hence .Value
        /// at the call sites.
        /// </summary>
        private TWyslijFaktureRes? OdczytajStatusWysylki(string plik){
            if (!File.Exists(plik))
                return null;
            try{
                var json = File.ReadAllText(plik);
                return JsonConvert.DeserializeObject<TWyslijFaktureRes>(json);
            }
            catch (Exception)
            {
                // W razie błędu
                return null;
            }
        }

        /// <summary>
        /// Leaves eUPO untouched when nothing is selected. Otherwise it shows the saved UPO text,
        /// or a message naming the expected path when the file is absent or unreadable.
        /// </summary>
        private void PokazUpoWysylki()
        {
            var plik = ZaznaczonyPlik(lvWyslane);
            if (plik == null) return;
            var upoPath = Defs.plikUPO(profil.Outbox, plik);
            if (File.Exists(upoPath))
            {
                try
                {
                    eUPO.Text = File.ReadAllText(upoPath);
                }
                catch (Exception)
                {
                    eUPO.Text = Const.Linie("Nie udało się odczytać pliku UPO", upoPath);
                }
            }else
                eUPO.Text = Const.Linie("UPO jeszcze nie było pobierane.", upoPath);
        }

        private void PokazJsonaWysylki()
        {
            var plik = ZaznaczonyPlik(lvWyslane);
            if (plik == null)
            {
                eNumerFa.Text = "";
                eNumerRefFa.Text = "";
                return;
            }
            plik = Defs.plikStatusuWysylki(profil.Outbox, plik);
            var wf = OdczytajStatusWysylki(plik);
            if (wf == null)
            {
                eNumerFa.Text = "";
                eNumerRefFa.Text = "- brak statusu wysyłki";
            }
            else
            {
                eNumerFa.Text = wf.Value.numerFaktury;
                // Error text takes precedence: when blad is non-empty the field shows status
                // followed by the error, otherwise it shows the KSeF invoice reference number.
                eNumerRefFa.Text = !string.IsNullOrEmpty(wf.Value.blad) ? $"{wf.Value.status} {wf.Value.blad}" : wf.Value.numerRefFaktury;
            }
        }

        /// <summary>
        /// Returns silently at each missing prerequisite: no selection, no readable status, no
        /// access, no token, or an empty session or invoice reference.
        /// </summary>
        private async void bPobierzUpoClick(object sender, EventArgs e)
        {
            var zazn = ZaznaczonyPlik(lvWyslane);
            if (zazn == null)
                return;
            var plik = Defs.plikStatusuWysylki(profil.Outbox, zazn);
            var plikUPO = Defs.plikUPO(profil.Outbox, zazn);
            var wf = OdczytajStatusWysylki(plik);
            if (wf == null) return;
            await profil.SprawdzDostep();
            if (!profil.JestDostep) return;
            if (profil.accessToken == null) return;
            // Null references become empty strings, so one IsNullOrEmpty test covers both the null
            // and the empty case.
            var nrSesji = wf.Value.numerRefSesji ?? "";
            var nrFaktury = wf.Value.numerRefFaktury ?? "";
            if (string.IsNullOrEmpty(nrSesji) || string.IsNullOrEmpty(nrFaktury)) return;
            try
            {
                var res = await profil.adapter.API.ksefClient
                    .GetSessionInvoiceUpoByReferenceNumberAsync(nrSesji, nrFaktury, profil.accessToken.Token);
                eUPO.Text = res;
                // Saving the UPO lets PokazUpoWysylki show it on later selections; if this write
                // fails, the text is already on screen and the generic catch reports the failure.
                File.WriteAllText(plikUPO, res);
            }
            catch (KsefApiException ex)
            {
                // API errors are shown in the UPO box and stored on the profile; any other
                // failure, including the file write, goes to the log dialog along with the status
                // file path.
                eUPO.Text = ex.Message;
                profil.ProblemKSEF = ex;
            }
            catch (Exception ex)
            {
                Const.ShowLog("Problem z UPO.", ex.Message, plik);
            }
        }

        private void bRefillFaktury_Click(object sender, EventArgs e){
            RefillFaktury();
        }
    }
}
