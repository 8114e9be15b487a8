/*
 * Lists the invoice XML files waiting to be sent to KSeF and lets the user preview, delete or send
 * the selected one through the profile's open online session. The profile fills the list view, and
 * each item's Tag holds a file path. Selecting an item sets itemSel, whose setter reloads the
 * invoice into faktura, whose setter in turn writes the invoice description into the read-only
 * text box. Sending checks access again, asks for confirmation, saves the send result as indented
 * JSON and refreshes the list, and deleting also ends with a refresh.
 */
using Newtonsoft.Json;

namespace lanneNia.melsarix {
    public partial class WysylkaFaktur : Form {
        readonly TProfil profil;
        readonly KSeF.Client.Core.Models.Sessions.OnlineSession.OpenOnlineSessionResponse sesja;

        /// <summary>
        /// The profile must be assigned before PokazFaktury runs, because PokazFakture reads its
        /// login and session flags to enable the send button.
        /// </summary>
        public WysylkaFaktur(TProfil _profil,KSeF.Client.Core.Models.Sessions.OnlineSession.OpenOnlineSessionResponse _sesja) {
            if (!_profil.Zalogowany) Const.Err(Const.Linie(
                    "Aktualny status profilu nie umożliwia wysyłki faktur.",
                    "Potrzebujesz aktualnego dostępu...",
                    "Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur."));
            InitializeComponent();
            profil = _profil;
            sesja = _sesja;
            PokazFaktury();
        }


        /// <summary>
        /// Every assignment, including null, reloads the preview and the button states through
        /// PokazFakture.
        /// </summary>
        ListViewItem? itemSel { get; set { field = value; PokazFakture(); } }

       
        /// <summary>
        /// The selection is cleared first so the preview is blanked before refillPlikiDoWyslania
        /// rebuilds the list view's items.
        /// </summary>
        void PokazFaktury() {
            this.Cursor = Cursors.WaitCursor;
            itemSel = null;
            profil.refillPlikiDoWyslania(lv);
            this.Cursor = Cursors.Default;
            PokazFakture();
        }

        /// <summary>
        /// A deselection event sets null, so the preview and buttons follow whichever row, if any,
        /// is currently selected.
        /// </summary>
        private void lv_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            itemSel = e.IsSelected ? e.Item : null;
        }

        fakturaXML? faktura { get; set { field = value; eTypFaktury.Text = value == null ? "" : value.opis; } }

        /// <summary>
        /// Returns null rather than throwing when the file cannot be parsed, and shows the file
        /// path in the log window.
        /// </summary>
        fakturaXML? WczytajFakture(string plik) {
            try { 
                var res = fakturaXML.WczytajzPLiku(plik, out string problem);
                if (res == null) throw new Exception(problem);
                return res;
            } catch (Exception) {
                Const.ShowLog(Const.Linie(
                    "Nie udało się odczytać faktury KSEF z pliku XML.",
                    plik));
                return null;
            }
        }

        void PokazFakture() {
            // faktura
            bUsun.Enabled = itemSel != null;
            // Sending also needs a logged-in profile with an open session, while deleting needs
            // only a selection.
            bWyslijTeraz.Enabled = itemSel != null && profil.Zalogowany && profil.JestSesja;
            if (itemSel == null) faktura = null;
            else {
                try {
                    // A Tag that is not a string yields no invoice, leaving the text box empty.
                    string? p = itemSel.Tag as string;
                    faktura = p == null ? null : WczytajFakture(p);
                } catch (Exception ex) {
                    Const.ShowLog(Const.Linie(
                        "Nie udało się odczytać faktury KSEF z pliku XML.", ex.Message));
                }
            }
        }

        private void WysylkaFaktur_Load(object sender, EventArgs e) {
            // The title shows the profile's NIP and environment, so the user can see which account
            // the send goes to.
            this.Text = $"Wysyłka faktur - {profil.NIP} - środowisko {profil.IdSrodowiska}";
            PokazKarencje();
        }

        private async void bWyslijTeraz_Click(object sender, EventArgs e) {

                // Access and session are checked again here, because they may have changed since
                // the send button was enabled.
                await profil.SprawdzDostep();
                if (!profil.JestDostep) Const.Err(Const.Linie(
                    "Musisz być zalogowany i mieć aktywny dostęp do KSEF.",
                    profil.NazwaProfilu,
                    profil.StatusProfilu));
                if (!profil.JestSesja) Const.Err("Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur.");

                // File.Exists returns false for a null path, so this check also covers the
                // null-forgiving cast on the Tag below.
                if (itemSel == null || itemSel.Tag == null || File.Exists(itemSel.Tag as string) == false || faktura == null) {
                    Const.Err(Const.Linie(
                        "Nie mam faktury do wysłania. Wyświetl ją na ekranie i spróbuj ponownie."));
                    return;
                }

                string plik = (itemSel.Tag as string)!;
                if (!File.Exists(plik)) {
                    Const.Err(Const.Linie(
                        "Nie mam faktury do wysłania. Wyświetl ją na ekranie i spróbuj ponownie.",
                        plik));
                    return;
                }

                if (!Const.ShowYesNo(Const.Linie(
                    "Czy na pewno wysłać tę fakturę do KSEF?",
                    faktura.opis ?? "",
                    "Pamiętaj, że wysyłka jest ostateczna. Nie można jej cofnąć.",
                    profil.NazwaProfilu
                    ), true)) return;

                // podjąć próbę wysłania

                this.Cursor = Cursors.WaitCursor;
                TWyslijFaktureRes result = await profil.WyslijFakture(plik);

                // The result is written to the path it names whether or not the send succeeded; a
                // write error is only logged and does not stop the outcome from being reported.
                string json = JsonConvert.SerializeObject(result,Formatting.Indented);
                try { File.WriteAllText(result.plikJson, json); } catch (Exception ex) {
                    Const.ShowLog(new[] {
                        "Nie udało się zapisać pliku JSON na dysku.",
                        result.plikJson,
                        ex.Message
                    });
                }

                this.Cursor = Cursors.Default;

                // The list is refilled before the outcome is reported, so the selection and
                // preview are already cleared when the message appears.
                PokazFaktury();
                if (result.OK) Const.TrayInfo(new[] {
                    "Faktura została wysłana. O tym, czy została przyjęta, dowiesz się ze statusu sesji.",
                    result.numerFaktury,
                    result.numerRefFaktury,
                    result.numerRefSesji
                }); else Const.ShowLog(new[] {
                    "Nie udało się wysłać faktury do KSEF.",
                    result.numerFaktury,
                    result.blad
                });
        }

        private void bUsun_Click(object sender, EventArgs e) {
            // A file that does not read as an invoice can be deleted too.
            if (itemSel == null || itemSel.Tag == null || File.Exists(itemSel.Tag as string) == false) return;

            string plik = (itemSel.Tag as string)!;
            if (!File.Exists(plik)) return;

            if (!Const.ShowYesNo(Const.Linie(
                    "Czy usunąć plik XML tej faktury?",
                    "Operacja jest ostateczna. Faktura nie zostanie wysłana.",
                    plik
                    ), true)) return;

            // itemSel and faktura are cleared before the refill so the preview no longer refers to
            // the deleted file.
            File.Delete(plik);
            itemSel = null;
            faktura = null;
            PokazFaktury();
        }

        /// <summary>
        /// The trackbar value is shown as a number of minutes; the designer starts the trackbar and
        /// this label disabled.
        /// </summary>
        private void PokazKarencje() {
            lbKarencja.Text = $"odczekaj {tbKarencja.Value} min.";
        }

        private void tbKarencja_ValueChanged(object sender, EventArgs e) {
            PokazKarencje();
        }
    }
}
