/*
 * Keeps one company's KSeF profile, identified by a NIP and an environment, and mirrors almost all
 * of its state into the registry under regPath: company data, the PIN-encrypted token, login
 * tokens, the online session, its encryption data, its status and any rate-limit ban. The
 * constructor derives the paths and folders and then restores stored data through Odczytaj.
 * Logging in runs through Zaloguj and UwierzytelnijTokenemAsync, and the received tokens are
 * persisted by the property setters. Sending runs in order: OtworzSesje, then WyslijFakture for
 * each XML in OUTBOX, then ZakonczSesje. Each KSeF operation first calls SprawdzDostep and routes
 * rate-limit and API exceptions to the banned and ProblemKSEF setters.
 */
using lanneNia.Services;
using LanneNia.IO;
using KSeF.Client.Api.Builders.Online;
using KSeF.Client.Core.Exceptions;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Models;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace lanneNia.melsarix {
    public class TProfil
    {
        // ustawiane przy sprawdzaniu w Uzupelnij:
        // ============================================
        public string Firma { get; set; } = "";
        /// <summary>
        /// Kraj, Telefon and Email are only read from and written to the registry here; Uzupelnij
        /// does not change them.
        /// </summary>
        public string Kraj { get; set; } = "";
        public string Adres1 { get; set; } = "";
        public string Adres2 { get; set; } = "";
        public string Konto { get; set; } = "";
        public string Email { get; set; } = "";
        public string Telefon { get; set; } = "";

        // NIP firmy i PIN do tokena
        // ============================================
        public readonly string NIP; // podany przy konstrukcji i walidowany
        /// <summary>
        /// Held only in memory; Token uses it to decrypt the stored token on every read, and an
        /// empty pin makes Token return null.
        /// </summary>
        private string pin;  // ewentualny kod do tokena w tym profilu

        // środowisko KSEF do obsługi, linki do usług sieciowych i faktury do KSEF
        // ============================================
        public readonly SrodowiskoKSeF Srodowisko;  // środowisko na którym pracuje KSEF
        /// <summary>
        /// Any environment other than Demo or Test maps to PROD; this id also feeds regPath, the
        /// folder paths and idPliku.
        /// </summary>
        public readonly string IdSrodowiska; // DEMO, TEST lub PROD
        public readonly string regPath; // tu w REGISTRY jest ustawienie dla profilu
        public readonly string Folder; // folder profilu: (folder aplikacji)\NIP\środowisko
        public readonly string Outbox; // podfolder OUTBOX - tu naleat wrzucić faktury do wysłania
        public readonly string Received; // podfolder RECEIVED - tam wrzucone będą faktury pobrane
        public readonly string Sent; // tu będą przeniesione faktury po wysłaniu
        public readonly string idPliku; // (NIP)-(PROD|TEST|DEMO)
        public readonly string linkDoAP; // konto podatnika na ap[-test|-demo].ksef.mf.gov.pl

        /// <summary>
        /// Set to "gotowy" by the constructor.
        /// </summary>
        public string status;

        // Ewentualne odrzucenia lub błędy z KSEF
        // ============================================
        public KsefRateLimitException fBanned = null; // dostaliśmy BAN z KSEF
        public KsefApiException fProblem = null; // wskazanie na trudny problem z KSEF
        /// <summary>
        /// Computed in the banned setter as the current time plus RecommendedDelay, and null when
        /// the ban is cleared.
        /// </summary>
        public DateTime? koniecBana = null; // wyliczony czas końca odsiadki banu na wysyłkę

        // encryptionData i sesja w ofercie KSeF (z generacją i zapamiętaniem w REGISTRY)
        // ============================================
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private EncryptionData fEncryptionData = null;
        /// <summary>
        /// Every assignment is written through to the registry, so the key material outlives the
        /// process; OtworzSesje sets it and ZakonczSesje clears it.
        /// </summary>
        private EncryptionData encryptionData {
            get { return fEncryptionData; }
            set { fEncryptionData = value; zapiszEncData(fEncryptionData); }
        }
        /// <summary>
        /// A null argument deletes all four keys; otherwise CipherIv and CipherKey are stored as
        /// base64 and the two EncryptionInfo values as they are.
        /// </summary>
        private void zapiszEncData(EncryptionData _encData) {
            using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                if (_encData == null) { melsarixRegistry.Delete("encCiph"); melsarixRegistry.Delete("encKey");
                    melsarixRegistry.Delete("encSymmKey"); melsarixRegistry.Delete("encIV"); }
                else {
                    melsarixRegistry.WriteString("encCiph", Convert.ToBase64String(_encData.CipherIv));
                    melsarixRegistry.WriteString("encKey", Convert.ToBase64String(_encData.CipherKey));
                    melsarixRegistry.WriteString("encSymmKey", _encData.EncryptionInfo.EncryptedSymmetricKey);
                    melsarixRegistry.WriteString("encIV", _encData.EncryptionInfo.InitializationVector); }
            }
        }

        /// <summary>
        /// Created on the first successful WyslijFakture and only ever appended to; failed sends
        /// are not added.
        /// </summary>
        public Collection<TWyslijFaktureRes> wyslane = null;

        /// <summary>
        /// Writing the field directly skips the registry persistence and the encryptionData
        /// clearing that the sesja property performs.
        /// </summary>
        public OpenOnlineSessionResponse _sesja;
        public SessionStatusResponse _statusSesji;

        /// <summary>
        /// Only in memory: Odczytaj restores fRefreshToken and fLoginReference from the registry
        /// but never the access token, so an access token is obtained again through PrzedluzDostep.
        /// </summary>
        TokenInfo fAccessToken = null; // zapisane na bieżąco
        TokenInfo fRefreshToken = null; // zapisane na bieżąco
        string fLoginReference = null; // zapisane na bieżąco

        private KsefClientAdapter _adapter = null;
        /// <summary>
        /// Created lazily on first access; Rozlacz sets _adapter to null, so the next access builds
        /// a new adapter and subscribes a new Changed handler.
        /// </summary>
        public KsefClientAdapter adapter {
            get {
                if (_adapter == null) {
                    _adapter = new KsefClientAdapter(this);
                    _adapter.Changed += async (_, __) => {
                        // A timestamp is recorded only when the adapter reports itself connected;
                        // a change to disconnected writes nothing.
                        if (_adapter.Polaczony) {
                            using (melsarixREG reg = new melsarixREG(regPath)) { reg.WriteString("- połączenie", DateTime.Now.ToString("O")); }
                        }
                    };
                }
                return _adapter;
            }
        }

        public bool JestSesja {
            // Requires at least five minutes of validity left; a session valid until 14:04 counts
            // as absent at 14:00, so OtworzSesje would then allow opening a new one.
            get { return _sesja != null && _sesja.ReferenceNumber != "" && _sesja.ValidUntil > DateTime.Now.AddMinutes(5); }
        }

        public SessionStatusResponse statusSesji {
            get { return _statusSesji; }
            // Each assignment persists the status through zapiszStatusSesji, and null removes it.
            set { _statusSesji = value; zapiszStatusSesji(); }
        }
        /// <summary>
        /// A null status deletes all eight keys; null invoice counts are stored as 0, and
        /// statSessValid uses the default ToString format rather than the round-trip "O" used for
        /// the dates.
        /// </summary>
        private void zapiszStatusSesji() {
            using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                if (_statusSesji == null) { melsarixRegistry.Delete("statDesc"); melsarixRegistry.Delete("statCode");
                    melsarixRegistry.Delete("statCreated"); melsarixRegistry.Delete("statUpdated"); melsarixRegistry.Delete("statSessValid");
                    melsarixRegistry.Delete("statFailed"); melsarixRegistry.Delete("statSuccess"); melsarixRegistry.Delete("statTotal"); }
                else {
                    melsarixRegistry.WriteString("statDesc", _statusSesji.Status.Description);
                    melsarixRegistry.WriteInt("statCode", _statusSesji.Status.Code);
                    melsarixRegistry.WriteString("statCreated", _statusSesji.DateCreated.ToString("O"));
                    melsarixRegistry.WriteString("statUpdated", _statusSesji.DateUpdated.ToString("O"));
                    melsarixRegistry.WriteString("statSessValid", _statusSesji.ValidUntil.ToString());
                    melsarixRegistry.WriteInt("statFailed", _statusSesji.FailedInvoiceCount ?? 0);
                    melsarixRegistry.WriteInt("statSuccess", _statusSesji.SuccessfulInvoiceCount ?? 0);
                    melsarixRegistry.WriteInt("statTotal", _statusSesji.InvoiceCount ?? 0);
                }
            }
        }

        public OpenOnlineSessionResponse sesja {
            get { return _sesja; }
            // Assigning null also clears encryptionData and its registry keys, so send keys are
            // dropped together with the session.
            set { _sesja = value; zapiszDaneSesji(); if (_sesja == null) encryptionData = null; }
        }
        private void zapiszDaneSesji() {
            using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                if (_sesja == null) { melsarixRegistry.Delete("sesjaRef"); melsarixRegistry.Delete("sesjaDo"); melsarixRegistry.Delete("sesjaGen"); }
                else {
                    melsarixRegistry.WriteString("sesjaRef", _sesja.ReferenceNumber);
                    melsarixRegistry.WriteString("sesjaDo", _sesja.ValidUntil.ToString("O"));
                    melsarixRegistry.WriteString("sesjaGen", DateTime.Now.ToString("O")); // czas utworzenia - dla zidentyfikowania
                }
            }
        }

        public string NazwaProfilu {
            // Example: NIP 1234567890 in TEST with no company name gives the NIP, "TEST", the
            // separator and "brakuje danych", joined by Const.Slowa.
            get { return Const.Slowa(NIP, IdSrodowiska, " · " , (string.IsNullOrEmpty(Firma) ? "brakuje danych" : Firma)); }
        }
        public string StatusProfilu {
            get {
                // Joins five status lines; the token line is an empty string when a token is
                // stored.
                return Const.Slowa(TSeparator.RN,
                    (JestToken ? "" : "brakuje tokena!"),
                    ZalogowanieDo(true),
                    DostepDo(true),
                    (JestSesja ? $"sesja wysyłki do {sesja?.ValidUntil:HH:mm:ss}" : "- brak sesji wysyłki")
                );
            }
        }

        // KONSTRUKTOR: _env - środowisko na które AKTUALNIE łączymy się, _NIP - 10 cyfr NIP-u firmy, _pin - PIN używany do łączenia na Context
        public TProfil(SrodowiskoKSeF _env, string _NIP, string _pin = "", bool odRazuUzupelnij = false) {
            // Validation runs before any field is assigned.
            if (!Const.mf.WalidacjaNIP(_NIP)) Const.Err("Nieprawidłowy NIP " + _NIP);
            NIP = _NIP;
            pin = _pin;
            Srodowisko = _env;
            IdSrodowiska = Srodowisko == SrodowiskoKSeF.Demo ? "DEMO" : Srodowisko == SrodowiskoKSeF.Test  ? "TEST" : "PROD";

            linkDoAP = Srodowisko == SrodowiskoKSeF.Demo ? "https://ap-demo.ksef.mf.gov.pl" : Srodowisko == SrodowiskoKSeF.Test ? "https://ap-test.ksef.mf.gov.pl" : "https://ap.ksef.mf.gov.pl";
            // Must stay identical to the path built in JestTakiProfil, which checks for a profile
            // without constructing one.
            regPath = $@"Software\MELSARIX\KSEF\Profil\{_NIP}\{IdSrodowiska}";
            // getFolder reads NIP and IdSrodowiska and creates missing directories, so these calls
            // must come after those fields are set. Received gets the base profile folder, because
            // getFolder appends a suffix only for OUTBOX and SENT.
            Folder = getFolder(FolderXML._);
            Outbox = getFolder(FolderXML.OUTBOX);
            Sent = getFolder(FolderXML.SENT);
            Received = getFolder(FolderXML.RECEIVED);
            idPliku = NIP + "-" + IdSrodowiska;
            status = "gotowy";

            // Odczytaj needs regPath to be set first. Uzupelnij is async void, so the constructor
            // returns before the white-list data arrives, and that data may overwrite the values
            // read here.
            Odczytaj();
            if (odRazuUzupelnij) Uzupelnij();
        }

        /// <summary> tu w registry powinien być zasilony profil </summary>
        public bool JestToken {
            // Only checks that an encrypted token is stored; no PIN is needed and nothing is
            // decrypted.
            get { using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) return !string.IsNullOrEmpty(melsarixRegistry.ReadString("token", "")); }
        }

        public bool WymaganyPIN {
            // Uses the same test as JestToken: true whenever an encrypted token is stored. Zaloguj
            // relies on it to decide whether to show the PIN dialog.
            get { using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) return !string.IsNullOrEmpty(melsarixRegistry.ReadString("token", "")); }
        }
        /// <summary>
        /// Reads the encrypted token and decrypts it with the given PIN; an empty PIN or a missing
        /// token is reported through Const.Err before decryption is tried.
        /// </summary>
        private string getToken(string _pin) {
            if (string.IsNullOrEmpty(_pin)) Const.Err("Trzeba podać PIN, aby użyć tokena.");
            using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                string ciphToken = melsarixRegistry.ReadString("token", "");
                if (string.IsNullOrEmpty(ciphToken)) Const.Err("Problem - nie udało się odczytać zaszyfrowanego tokena.");
                return Crypto.Odszyfruj(ciphToken, _pin);
            }
        }
        public string Token {
            // Decrypts afresh on each read and turns any failure into null, so a wrong PIN and a
            // missing token look the same to callers such as TokenOK.
            get { if (string.IsNullOrEmpty(pin)) return null; try { return getToken(pin); } catch { return null; } }
        }
        /// <summary>
        /// The PIN is kept only if decryption with it succeeds, so a wrong PIN leaves the previous
        /// one in place.
        /// </summary>
        public void UzyjPIN(string _pin) { try { getToken(_pin); pin = _pin; } catch (Exception ex) { Const.Err("Podany PIN nie zadziałał. Może jest nieprawidłowy.", ex.Message); } }

        public Color Color {
            get {
                // szary, niebieski, zielony, czerwony jasny365
                if (!JestToken) return Const.szary_ciemny_365;
                if (Srodowisko == SrodowiskoKSeF.Demo) return Const.niebieski_365;
                if (Srodowisko == SrodowiskoKSeF.Test) return Const.zielony_ciemny_365;
                return Const.czerwony_365;
            }
        }
        /// <summary>
        /// The decrypted token must contain "nip-" plus this NIP plus "|"; for NIP 1234567890 the
        /// text looked for is "nip-1234567890|". Token is decrypted twice per check.
        /// </summary>
        public bool TokenOK { get { return !string.IsNullOrEmpty(Token) && Token.Contains("nip-" + NIP + "|"); } }

        /// <summary> sprawdza, czy serwer zwraca dane o NIP i formie rejestracji NIP-owej podanej firmy </summary>
        public async void Uzupelnij() {
            // async void: callers cannot await it, and exceptions are not seen by them. Only four
            // fields change, and only when the lookup succeeds. Nothing is persisted until Zapisz
            // is called.
            if (!Const.mf.WalidacjaNIP(NIP)) return;
            Cursor.Current = Cursors.WaitCursor;
            MF.resultBL res = await Const.mf.SprawdzBialaListeVAT(NIP);
            Cursor.Current = Cursors.Default;
            if (res.OK) {
                Firma = res.Firma;
                Adres1 = res.Adres1;
                Adres2 = res.Adres2;
                Konto = res.Konto;
            }
        }
        public static bool JestTakiProfil(SrodowiskoKSeF _env, string _NIP) {
            // Builds the same path as the constructor, but without creating an instance, which
            // would create folders and read the registry.
            string regPath = _env == SrodowiskoKSeF.Demo  ? $@"Software\MELSARIX\KSEF\Profil\{_NIP}\DEMO" :
                      _env == SrodowiskoKSeF.Test  ? $@"Software\MELSARIX\KSEF\Profil\{_NIP}\TEST"
                      : $@"Software\MELSARIX\KSEF\Profil\{_NIP}\PROD"; // PROD
            return melsarixREG.pathExists(regPath);
        }
        public static bool MoznaNowy(SrodowiskoKSeF _env, string _NIP) {
            // reglamentacja użycia profilu TEST (w prowadzonych programach)
            if (_env == SrodowiskoKSeF.Test) return false; // tylko w celach developerskich, ale nie konfigurujemy
            return !JestTakiProfil(_env, _NIP); // inne nie były jeszcze używane
        }
        /// <summary> reczytuje dane z REGISTRY (przedtem zapamiętane dane) </summary>
        private void Odczytaj() {
            // With an invalid NIP every field keeps its initial empty value.
            if (!Const.mf.WalidacjaNIP(NIP)) return;
            using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                Kraj = melsarixRegistry.ReadString("kraj", "");
                Firma = melsarixRegistry.ReadString("firma", "");
                Adres1 = melsarixRegistry.ReadString("adres1", "");
                Adres2 = melsarixRegistry.ReadString("adres2", "");
                Telefon = melsarixRegistry.ReadString("telefon", "");
                Email = melsarixRegistry.ReadString("email", "");
                Konto = melsarixRegistry.ReadString("konto", "");
                // odczyt ewentualnie zapamiętanego refreshToken (ref + refDo)
                string rt = melsarixRegistry.ReadString("ref", "");
                string rd = melsarixRegistry.ReadString("refDo", "");
                // The length limits act as a plausibility check on the stored token and on the
                // round-trip date string written by the refreshToken setter; anything shorter is
                // ignored.
                if (rt.Length > 120 && rd.Length > 30) {
                    try {
                        DateTime rdt = DateTime.Parse(rd);
                        // Restored only when more than a day of validity remains; a shorter
                        // remainder is skipped without clearing the registry, so Zalogowany stays
                        // false after the restart.
                        if (rdt > DateTime.Now.AddDays(1)) {
                            fRefreshToken = new TokenInfo();
                            fRefreshToken.Token = rt;
                            fRefreshToken.ValidUntil = rdt;
                            fLoginReference = melsarixRegistry.ReadString("refNumber", "");
                        }
                    }
                    catch { 
                        // An unparsable date blanks all three keys, so the next start does not try
                        // them again.
                        melsarixRegistry.WriteString("ref", "");        melsarixRegistry.WriteString("refDo", ""); melsarixRegistry.WriteString("refNumber", "");
                    }
                }
            }
        }

        /// <summary> Zapisuje dane profilu w REGISTRY </summary>
        public bool Zapisz() {
            // Writes only the seven descriptive fields; tokens, the session and the ban are
            // persisted by their own setters. It returns false only for an invalid NIP.
            if (!Const.mf.WalidacjaNIP(NIP)) return false;
            // The try/finally disposes the registry object just as a using block would, including
            // on the return path.
            melsarixREG melsarixRegistry = new melsarixREG(regPath);
            try {
                melsarixRegistry.WriteString("kraj", Kraj);
                melsarixRegistry.WriteString("firma", Firma);
                melsarixRegistry.WriteString("adres1", Adres1);
                melsarixRegistry.WriteString("adres2", Adres2);
                melsarixRegistry.WriteString("telefon", Telefon);
                melsarixRegistry.WriteString("email", Email);
                melsarixRegistry.WriteString("konto", Konto);
                return true;
            }
            finally { melsarixRegistry.Dispose(); }
        }

        // tokeny z KSEF zapamiętywane na bieżąco w REGISTRY

        public TokenInfo accessToken {
            get { return fAccessToken; }
            set {
                fAccessToken = value;
                // Assigning null changes only memory; the stored acc and accDo values stay until
                // UsunZalogowanie blanks them, and Rozlacz's null assignment relies on that.
                if (value == null || !Const.mf.WalidacjaNIP(NIP)) return;
                using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                    melsarixRegistry.WriteString("acc", value.Token ?? "");
                    melsarixRegistry.WriteString("accDo", value.ValidUntil.ToString("O"));
                    melsarixRegistry.WriteString("accGen", DateTime.Now.ToString("O")); // czas utworzenia - dla zidentyfikowania
                }
            }
        }

        public TokenInfo refreshToken {
            get { return fRefreshToken; }
            set {
                fRefreshToken = value;
                // The ref and refDo keys written here are the ones Odczytaj reads at the next
                // start, together with refNumber from loginReference.
                if (value == null || !Const.mf.WalidacjaNIP(NIP)) return;
                using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                    melsarixRegistry.WriteString("ref", value.Token);
                    melsarixRegistry.WriteString("refDo", value.ValidUntil.ToString("O"));
                    melsarixRegistry.WriteString("refGen", DateTime.Now.ToString("O")); // czas utworzenia - dla zidentyfikowania
                }
            }
        }

        public string loginReference {
            get { return fLoginReference; }
            set {
                fLoginReference = value;
                using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                    // Unlike the token setters, this writes even for null, storing an empty
                    // string, and it does not check the NIP.
                    melsarixRegistry.WriteString("refNumber", value ?? "");
                }
            }
        }

        public bool UsunMnie(bool silent = false) {
            // The confirmation is skipped when silent is true; the folders on disk are not
            // removed.
            if (!silent && !Const.ShowYesNo(Const.Linie("Czy usunąć profil? Operacja jest nieodwracalna.", NazwaProfilu), true)) return false;
            // RegistryKey.DeleteSubKey throws when the key is missing or still has child keys, and
            // both cases are reported here as false.
            try { Registry.CurrentUser.DeleteSubKey(regPath); return true; }
            catch { return false; } // nie mam uprawnień lub takiej ścieżki
        }

        /// <summary> Edytuj zawartość całosci profilu, nie tylko dane do tokena </summary>
        public bool Edytuj() {
            // Returns true only when the settings dialog closes with OK.
            using (Ustawienia ust = new Ustawienia(this)) return (ust.ShowDialog() == DialogResult.OK);
        }
        /// <summary> ustaw podany token do profilu </summary>
        public bool UstawToken(string _token, string _pin) {
            // pin is replaced before encryption, so it changes even when storing fails and the
            // method returns false.
            try { pin = _pin; using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) { melsarixRegistry.WriteString("token", Crypto.Szyfruj(_token, _pin)); return true; } } catch { return false; }
        }
        /// <summary> usuwa token na żądanie z manualem </summary>
        public bool UsunToken(bool silent = false) {
            if (!silent && !Const.ShowYesNo(Const.Linie("Czy usunąć token z profilu?", NazwaProfilu, "Operacja jest nieodwracalna."), true)) return false;
            // The in-memory pin stays, but Token then returns null because no encrypted token
            // remains.
            using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) return melsarixRegistry.Delete("token");
        }

        public string opisFolderu(FolderXML _typ) {
            // Any other type, including the base folder, gets the description for received
            // invoices.
            if (_typ == FolderXML.OUTBOX) return "Wychodzące - faktury XML do wysłania do KSEF.";
            if (_typ == FolderXML.SENT) return "Po wysyłce - faktury XML wysłane do KSEF.";
            return "Przychodzące - faktury XML otrzymane z KSEF.";
        }
        public string getFolder(FolderXML _typ) {
            if (string.IsNullOrEmpty(Const.exeDir) || string.IsNullOrEmpty(NIP) || string.IsNullOrEmpty(IdSrodowiska)) Const.Err("Nie udało się określić ścieżki aplikacji lanneNia. To jest wewnętrzny błąd techniczny.");
            // Example: exeDir C:\app, NIP 1234567890 and PROD give C:\app\1234567890\PROD for the
            // base and received types, and add \OUTBOX or \SENT for the other two.
            string folder = $@"{Const.exeDir}\{NIP}\{IdSrodowiska}"; if (_typ == FolderXML.OUTBOX) folder += @"\OUTBOX"; if (_typ == FolderXML.SENT) folder += @"\SENT";
            // Creates the folder on first use, so every call can touch the disk; an empty string
            // is returned when creation does not report success.
            if (!Directory.Exists(folder)) { if (!Directory.CreateDirectory(folder).Exists) { Const.Err("Nie udało się utworzyć potrzebnego folderu.\n" + folder); return ""; }  }
            return folder;
        }

        /// <summary> Metoda sprawdza, czy trzeba przedłużyć dostęp (a jest do tego refreshToken) </summary>
        public async Task<bool> PrzedluzDostep() {
            // Needs a still-valid refresh token; only the access token is replaced, and the
            // refresh token keeps its expiry.
            if (!Zalogowany || fRefreshToken == null) { Const.Err("Nie znalazłem aktywnego zalogowania. Nie mogę przedłużyć dostępu."); return false; }
            try {
                // The accessToken setter below persists the new token to the registry.
                RefreshTokenResponse refreshResp = await adapter.API.ksefClient.RefreshAccessTokenAsync(fRefreshToken.Token, CancellationToken.None);
                accessToken = refreshResp.AccessToken;
                Const.TrayInfo("Przedłużyłem dostęp do KSEF", ZalogowanieDo(true) ?? "", DostepDo(true));
                return true;
            }
            catch (KsefRateLimitException rate) { banned = rate; return false; } // bo za dużo w krótkim czasie
            catch (KsefApiException ksef) { ProblemKSEF = ksef; return false; } // w szczególności, jak brak odpowiednich uprawnień w tokenie
            catch (Exception ex) { Const.ShowLog(new string[] { "Przedłużenie dostępu nie powiodło się. Prawdopodobnie trzeba się wylogować i zalogować na nowo.", ex.Message }); return false; }
        }
        public bool Zalogowany {
            // Depends only on the refresh token; an expired access token does not end the login.
            get { return fRefreshToken != null && fRefreshToken.ValidUntil > DateTime.Now; }
        }
        public async Task<bool> SprawdzDostep() {
            if (!Zalogowany) return false;
            // Refreshes when less than three minutes remain, while JestDostep accepts one minute.
            // With two minutes left, JestDostep is still true, but this method refreshes anyway so
            // a following call does not run out mid-request.
            if (fAccessToken != null && fAccessToken.ValidUntil > DateTime.Now.AddMinutes(3)) return true;
            return await PrzedluzDostep();
        }
        public bool JestDostep {
            get {
                if (!Zalogowany) return false;
                if (fAccessToken == null) return false;
                return fAccessToken.ValidUntil > DateTime.Now.AddMinutes(1);
            }
        }
        public string DostepDo(bool full = true) {
            // The short form is just the time of day, for example 14:30:00; the long form adds the
            // leading words.
            if (!JestDostep || accessToken == null) return "brak dostępu";
            if (!full) return $"{accessToken.ValidUntil:HH:mm:ss}";
            return $"dostęp do {accessToken.ValidUntil:HH:mm:ss}";
        }
        public string ZalogowanieDo(bool full = true) {
            if (!Zalogowany || refreshToken == null) return "niezalogowany";
            // Unlike DostepDo, this includes the date, because a refresh token can stay valid
            // across days.
            if (!full) return $"{refreshToken.ValidUntil:yyyy-MM-dd HH:mm:ss}";
            return $"zalogowany do {refreshToken.ValidUntil:yyyy-MM-dd HH:mm:ss}";
        }
        public string SesjaDo(bool full = true) {
            // Inherits JestSesja's five-minute margin, so a session about to expire is reported as
            // "brak sesji".
            if (!JestSesja || _sesja == null) return "brak sesji";
            if (!full) return $"{_sesja.ValidUntil:yyyy-MM-dd HH:mm:ss}";
            return $"zalogowany do {_sesja.ValidUntil:yyyy-MM-dd HH:mm:ss}";
        }

        public void SaveJson(string json, string typ = "") {
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Files are numbered by the count of .json files already in the folder plus one.
                // With 3 existing files the name ends with -0004.json; a number a file already
                // holds is passed over.
                int i = Directory.GetFiles(Folder, "*.json").Length + 1;
                string fileName;
                while (File.Exists(fileName = $"{Folder}\\{idPliku}-{typ}-{i:0000}.json")) i++;
                // typ is placed in the file name between idPliku and the number; an empty typ
                // leaves two adjacent hyphens.
                File.WriteAllText(fileName, json);
            }
            catch (Exception ex) { Const.ShowLog("Problem z zapisaniem pliku JSON " + typ + ".\n" + ex.Message); }
            Cursor.Current = Cursors.Default;
        }
        /// <summary> zapisuje podaną wartość xml do pliku XML w folderze profilu </summary>
        public void ZapiszFaktureKSEF(string xml, string numerKSEF) {
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Named after the KSeF number in the base profile folder and overwritten if it
                // exists; jestFaktura and wartoPobrac test for exactly this path.
                File.WriteAllText(Folder + "\\" + numerKSEF + ".xml", xml);
            }
            catch (Exception ex) { Const.ShowLog("Problem z zapisaniem pliku XML.\n" + numerKSEF + "\n" + ex.Message); }
            Cursor.Current = Cursors.Default;
        }

        /// <summary> Anuluje tymczasowe zalogowanie </summary>
        public void UsunZalogowanie() {
            // The keys are blanked rather than deleted, which makes Odczytaj's length check skip
            // them; refNumber and the Gen timestamps are left as they are.
            fRefreshToken = null;
            fAccessToken = null;
            using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                melsarixRegistry.WriteString("ref", "");
                melsarixRegistry.WriteString("refDo", "");
                melsarixRegistry.WriteString("acc", "");
                melsarixRegistry.WriteString("accDo", "");
            }
        }

        /// <summary> otwiera folder danego profilu </summary>
        public void PokazFolderProfilu() {
            // Does nothing when the folder is missing.
            if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder)) return;
            try {
                // UseShellExecute is needed for the shell to open a directory path in the file
                // explorer.
                Process.Start(new ProcessStartInfo() { FileName = Folder, UseShellExecute = true });
            }
            catch (Exception ex) { Const.ShowLog("Nie można otworzyć folderu: " + ex.Message); }
        }

        public bool jestFaktura(string numerKSEF) {
            // An empty or invalid KSeF number yields false here.
            if (string.IsNullOrEmpty(numerKSEF) || !Const.mf.WalidacjaNumeruKSEF(numerKSEF)) return false;
            string fileName = $"{Folder}\\{numerKSEF}.xml";
            return File.Exists(fileName);
        }
        public bool wartoPobrac(string numerKSEF) {
            // używane po otrzymaniu listy faktur otrzymanych lub sprzedażowych wg kryteriów
            if (string.IsNullOrEmpty(numerKSEF) || !Const.mf.WalidacjaNumeruKSEF(numerKSEF)) return false;
            string fileName = $"{Folder}\\{numerKSEF}.xml";
            // The opposite of jestFaktura for valid numbers, but an invalid number gives false in
            // both methods.
            return !File.Exists(fileName);
        }

        public async Task<bool> Rozlacz() {
            // The finally clears the access token and drops the adapter even when Disconnect
            // throws, and the exception still reaches the caller. With no await inside, the method
            // runs synchronously.
            try { adapter.Disconnect(); }
            finally { accessToken = null; _adapter = null; }
            return true;
        }
        public async Task<bool> Wyloguj() {
            try {
                // The session is closed first because ZakonczSesje still needs a valid access
                // token, which Rozlacz then clears.
                await ZamknijEwentualnieOtwartaSesje();
                await Rozlacz(); // oddzielenie "adaptera" od profilu; po drodze czyści accessToken
                UsunZalogowanie(); // także accessToken, które by mogło zostać...
                Const.TrayInfo(Const.Linie("Wylogowałem Cię z tego profilu KSEF.", "profil: " + NazwaProfilu), ToolTipIcon.Info);
                return true;
            }
            catch (Exception ex) { Const.ShowLog(Const.Linie("Wylogowanie nie powiodło się. Dziwna sprawa.", ex.Message, "profil: " + NazwaProfilu)); return false; }
        }

        /// <summary> uprzątnięcie po sobie sesji... </summary>
        public async Task<bool> ZamknijEwentualnieOtwartaSesje(bool _pytaj = false) {
            // Returns false when there is no session or the user declines; the question is asked
            // only when _pytaj is true.
            if (!JestSesja || sesja == null) return false;
            if (sesja.ValidUntil > DateTime.Now && _pytaj && !Const.ShowYesNo(Const.Slowa("Czy zamknąć aktywną sesję?", sesja.ValidUntil.ToString("yyyy-MM-dd HH:mm:ss"), sesja.ReferenceNumber, "Zamknięcie sesji pozwoli na jej pełne przetworzenie."), false)) return false;
            // Returns true whenever ZakonczSesje completes without throwing, including when it
            // reports false.
            try { await ZakonczSesje(sesja.ReferenceNumber); return true; }
            catch (Exception ex) { Const.ShowLog(Const.Linie("Nie udało się zamknąć sesji interaktywnej w KSEF.", "Musisz być zalogowany i mieć aktywny dostęp do KSEF.", ex.Message)); return false; }
        }

        /// <summary> Sygnalizowanie na ekranie banu nałożonego przez KSEF </summary>
        public KsefRateLimitException banned {
            get { return fBanned; }
            set {
                // Example: a RecommendedDelay of 90 seconds at 14:00:00 sets koniecBana to
                // 14:01:30.
                fBanned = value; koniecBana = value == null ? null : DateTime.Now.Add(value.RecommendedDelay);
                using (melsarixREG melsarixRegistry = new melsarixREG(regPath)) {
                    // Assigning null clears the stored end time and sets the flag to false without
                    // showing a message.
                    melsarixRegistry.WriteString("banDo", koniecBana == null ? "" : koniecBana.Value.ToString("O"));
                    melsarixRegistry.WriteBool("banned", fBanned != null);
                    if (value != null) { 
                        Const.TrayError("Otrzymałeś ban na KSEF. Zapewne przekroczyłeś limity. Nie możesz wykonywać żadnych czynności. Zrób przerwę.\r\n" +
                            $"Trzeba odczekać {fBanned?.RecommendedDelay.Days} dni, {fBanned?.RecommendedDelay.Hours} godz, {fBanned?.RecommendedDelay.Minutes} min, {fBanned?.RecommendedDelay.Seconds} " + 
                            $@"sek." +
                            $"Możesz spróbować po {fBanned?.RecommendedDelay.TotalSeconds} sekundach.");
                        // The whole exception is serialised to JSON for the log.
                        Const.Loguj(JsonConvert.SerializeObject(fBanned));
                    }
                }
            }
        }
        /// <summary> Sygnalizowanie na ekranie ew. problemu związanego z KSEF </summary>
        public KsefApiException ProblemKSEF {
            get { return fProblem; }
            set {
                fProblem = value;
                // Assigning null, or an exception without ErrorResponse details, shows a generic
                // message and returns before anything is logged.
                if (value == null || value.ErrorResponse == null || value.ErrorResponse.Exception == null) {
                    Const.ShowLog("Nieznany błąd KSEF. Być może token nie uprawnia do żądanej operacji.");
                    return;
                }
                Const.Loguj(JsonConvert.SerializeObject(value));
                Const.TrayError("KSEF sygnalizuje problem " + value.StatusCode + ".", value.Message);
            }
        }
        /// <summary> ile plików w folderze OUTBOX, które czekają na wysyłkę </summary>
        public int ileFakturCzekaNaWysylke { get { return Directory.GetFiles(Outbox, "*.xml").Length; } }
        /// <summary> żąda raportu z KSEF o stanie podanej sesji </summary>
        public async Task<bool> SprawdzStatusSesji(string refNumber = null) {
            // A failed refresh is not acted on here; the JestDostep check on the next line
            // decides.
            await SprawdzDostep();
            if (!JestDostep || accessToken == null) { Const.Err("Musisz być zalogowany i mieć aktywny dostęp do KSEF."); return false; }

            // Without an explicit reference, the current session is queried, and there must be
            // one.
            if (refNumber == null) {
                if (sesja == null) { Const.Err("Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur."); return false; }
                refNumber = sesja.ReferenceNumber;
            }

            try {
                // The statusSesji setter writes the returned status into the registry.
                statusSesji = await adapter.API.ksefClient.GetSessionStatusAsync(refNumber, accessToken.Token);
                return statusSesji != null;
            }
            catch (KsefRateLimitException rate) { banned = rate; return false; } // za dużo w krótkim czasie
            catch (KsefApiException ksef) { ProblemKSEF = ksef; return false; }
            catch (Exception ex) { Const.ShowLog(new string[] { "Nie udało się połączyć z KSEF. Sprawdź swoje dane i połączenie z internetem.", ex.Message }); return false; }            
        }

        /// <summary>
        /// Otwarcie sesji interaktywnej w celu umożliwienia wysyłania faktur do KSEF
        /// </summary>
        public async Task<bool> OtworzSesje() {
            await SprawdzDostep();
            if (!JestDostep || accessToken == null) { Const.Err("Musisz być zalogowany i mieć aktywny dostęp do KSEF."); return false; }
            // Only one session at a time; JestSesja ignores a session with under five minutes
            // left, so a new one may be opened over it.
            if (JestSesja) { Const.Err("Jest teraz otwarta sesja. Trzeba ją zamknąć. Sesje porzucone zamykane są po 12 godzinach."); return false; }

            try {
                // The cryptography data is refreshed before new session keys are generated.
                // Assigning encryptionData persists the key and IV, which WyslijFakture later uses
                // for every invoice in this session.
                await adapter.API.cryptographyService.ForceRefreshAsync(CancellationToken.None);
                encryptionData = adapter.API.cryptographyService.GetEncryptionData();  // Generacja: CipherKey, CipherIv z EncryptionInfo

                // Declares invoice form FA (3), schema variant 1-0E and form value FA, and passes
                // the encrypted symmetric key and IV for the session.
                var openOnlineSessionRequest = OpenOnlineSessionRequestBuilder
                    .Create()
                    .WithFormCode("FA (3)", "1-0E", "FA")
                    .WithEncryption(encryptionData.EncryptionInfo.EncryptedSymmetricKey, encryptionData.EncryptionInfo.InitializationVector)
                    .Build();

                // The sesja setter persists the reference number and expiry.
                sesja = await adapter.API.ksefClient.OpenOnlineSessionAsync(openOnlineSessionRequest, accessToken.Token, null, CancellationToken.None);

                return sesja != null;
            }
            catch (KsefRateLimitException rate) { banned = rate; return false; } // bo za dużo w krótkim czasie
            catch (KsefApiException ksef) { ProblemKSEF = ksef; return false; } // w szczególności, jak brak odpowiednich uprawnień w tokenie
            catch (Exception ex) { Const.ShowLog(new string[] { "Nie udało się otworzyć interaktywnej sesji wysyłki faktur do KSEF.", ex.Message }); return false; }
        }

        /// <summary>
        /// Zamknięcie sesji interaktywnej (jeżeli jest) - po wysyłaniu faktur, po tym następuje weryfikacja w KSEF asynchronicznie
        /// Metoda aktualizuje status sesji (poprawne i błędy) i pokazuje go na ekranie
        /// </summary>
        public async Task<bool> ZakonczSesje(string sessionReferenceNumber) {
            await SprawdzDostep();
            if (!JestDostep || accessToken == null) { Const.Err("Musisz być zalogowany i mieć aktywny dostęp do KSEF."); return false; }
            // The stored session is required even though the reference to close is passed in
            // separately.
            if (this._sesja == null) { Const.Err("Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur."); return false; }

            try {
                // Closes the session given in the argument, but the status below is read for the
                // stored session's reference.
                await adapter.API.ksefClient.CloseOnlineSessionAsync(sessionReferenceNumber, accessToken.Token, CancellationToken.None);

                statusSesji = await adapter.API.ksefClient.GetSessionStatusAsync(this._sesja.ReferenceNumber, accessToken.Token);
                // The status window is shown without blocking, so the method continues and clears
                // the session at once.
                if (_statusSesji != null) (new StatusSesji(this, _sesja, _statusSesji)).Show();
                // Clearing sesja also deletes the encryption keys; after this, WyslijFakture
                // refuses until a new session is opened.
                sesja = null; encryptionData = null;
                return true;
            }
            catch (KsefRateLimitException rate) { banned = rate; return false; } // za dużo w krótkim czasie
            catch (KsefApiException ksef) { ProblemKSEF = ksef; return false; } // w szczególności jak brak odpowiednich uprawnień w tokenie
            catch (Exception ex) { Const.ShowLog(new string[] { "Nie udało się zamknąć sesji interaktywnej w KSEF.", ex.Message }); return false; }
        }

        /// <summary>
        /// dodaje fakturę do sesji interaktywnej
        /// </summary>
        public async Task<TWyslijFaktureRes> WyslijFakture(string plik) {
            // Every failure path returns this result with blad set rather than throwing.
            TWyslijFaktureRes result = new TWyslijFaktureRes(plik);

            await SprawdzDostep();
            if (!JestDostep || accessToken == null) { result.blad = Const.Linie("Musisz być zalogowany i mieć aktywny dostęp do KSEF."); return result; }
            if (!JestSesja || sesja == null) { result.blad = Const.Linie("Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur."); return result; }
            // Held in memory from OtworzSesje; Odczytaj does not restore it, so after a restart a
            // session alone is not enough to send.
            if (encryptionData == null) { result.blad = Const.Linie("Potrzeba danych do szyfrowania faktury. Powinny zostać przygotowane przy otwieraniu sesji."); return result; }

            result.numerRefSesji = sesja.ReferenceNumber;
            string Error;
            // On failure, the reason comes back through Error and is included in blad.
            fakturaXML faktura = fakturaXML.WczytajzPLiku(plik, out Error);
            if (faktura == null) { result.blad = Const.Linie("Nie udało się odczytać faktury KSEF z pliku XML.", plik, Error); return result; }

            // P_2 is taken from the invoice as its number before XML generation is tried.
            result.numerFaktury = faktura.Fa.P_2;
            string Error2;
            string xml = faktura.XML(out Error2);
            if (xml == null) { result.blad = Const.Linie("Nie udało się przygotować XML dla tej faktury. Być może faktura nie jest kompletna.", plik, Error2); return result; }

            try {
                result.Invoice = Encoding.UTF8.GetBytes(xml);
                // The invoice bytes are encrypted with the session key and IV; metadata for both
                // the plain and the encrypted bytes supplies the hashes and sizes the request
                // needs.
                result.EncInvoice = adapter.API.cryptographyService.EncryptBytesWithAES256(result.Invoice, encryptionData.CipherKey, encryptionData.CipherIv);
                result.meta = adapter.API.cryptographyService.GetMetaData(result.Invoice);
                result.encMeta = adapter.API.cryptographyService.GetMetaData(result.EncInvoice);

                var sendOnlineInvoiceRequest = SendInvoiceOnlineSessionRequestBuilder
                    .Create()
                    .WithInvoiceHash(result.meta.HashSHA, result.meta.FileSize)
                    .WithEncryptedDocumentHash(result.encMeta.HashSHA, result.encMeta.FileSize)
                    .WithEncryptedDocumentContent(Convert.ToBase64String(result.EncInvoice))
                    .Build();

                // Sent under the current session reference with the access token checked at the
                // start.
                SendInvoiceResponse resp = await adapter.API.ksefClient.SendOnlineSessionInvoiceAsync(sendOnlineInvoiceRequest, sesja.ReferenceNumber, accessToken.Token);
                // A null response leaves the file in OUTBOX with OK false and no blad text.
                if (resp == null) result.OK = false;
                else {
                    result.OK = true; result.numerRefFaktury = resp.ReferenceNumber;
                    result.plikSent = Sent + "\\" + Path.GetFileName(plik);
                    // File.Move throws when a file of that name already exists in SENT; the
                    // general catch below then fills blad after the invoice has already been
                    // accepted.
                    File.Move(plik, result.plikSent);

                    // The list is created on the first success and keeps growing across sessions
                    // for this instance.
                    if (wyslane == null) wyslane = new Collection<TWyslijFaktureRes>();
                    wyslane.Add(result);
                }
            }
            catch (KsefRateLimitException rate) { banned = rate; result.blad = Const.Linie("Nie udało się wysłać faktury do KSEF.", plik, rate.Message); return result; } // za dużo w krótkim czasie
            catch (KsefApiException ksef) { ProblemKSEF = ksef; result.blad = Const.Linie("Nie udało się wysłać faktury do KSEF.", plik, ksef.Message); return result; }
            catch (Exception ex) { result.blad = Const.Linie("Nie udało się wysłać faktury do KSEF.", plik, ex.Message); return result; }
            return result;
        }

        /// <summary>
        /// The list view has three columns: file name, size in bytes and creation time. Updates are
        /// suspended so the view redraws once.
        /// </summary>
        public void refillPlikiDoWyslania(ListView lv) {
            lv.BeginUpdate();
            lv.Items.Clear();
            try {
                // A missing OUTBOX gives an empty list rather than an exception.
                var files = Directory.Exists(Outbox) ? Directory.GetFiles(Outbox, "*.xml") : Array.Empty<string>();
                foreach (var filePath in files) {
                    var fi = new FileInfo(filePath);
                    var item = lv.Items.Add(fi.Name);
                    // The full path is kept in Tag, so later actions do not depend on the
                    // displayed name.
                    item.Tag = filePath; // zapamiętaj pełną ścieżkę
                    item.SubItems.Add(fi.Length.ToString());
                    item.SubItems.Add(fi.CreationTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch (Exception ex) { Const.Loguj(new[] { "Nie udało się pobrać listy plików faktur XML", ex.Message }); }
            lv.EndUpdate();
        }
        public void refillPlikiWyslanych(ListView lv) {
            lv.BeginUpdate();
            lv.Items.Clear();
            string folder = this.Sent;
            try {
                var files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml") : Array.Empty<string>();
                foreach (var filePath in files) {
                    var fi = new FileInfo(filePath);
                    var item = lv.Items.Add(fi.Name);
                    item.Tag = filePath;
                    item.SubItems.Add(fi.CreationTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The status JSON and UPO file names come from Defs, based on OUTBOX and the
                    // sent file; the columns only report whether those files exist.
                    string jsonName = Defs.plikStatusuWysylki(Outbox, filePath); item.SubItems.Add(File.Exists(jsonName) ? "jest" : "?");
                    string pdfName = Defs.plikUPO(Outbox, filePath); item.SubItems.Add(File.Exists(pdfName) ? "OK" : "pobierz!");
                }
            }
            catch (Exception ex) { Const.Loguj(new[] { "Nie udało się pobrać listy plików faktur XML", ex.Message }); }
            lv.EndUpdate();
        }

        /// <summary>
        /// uwierzytelnienie w KSEF tokenem zapisanym w profilu
        /// </summary>
        public async Task<bool> UwierzytelnijTokenemAsync(TProfil profil, CancellationToken cancellationToken) {
            // Checks login on the profil parameter but uses this instance's adapter for all calls;
            // Zaloguj passes this.
            if (profil.Zalogowany) { Const.Err("Jesteś zalogowany. Aby się zalogować, najpierw musisz się wylogować."); return false; }

            // The cryptography service is prepared before the token is encrypted with the public
            // key.
            await adapter.API.cryptographyService.WarmupAsync(cancellationToken);

            // 1. Challenge
            var challenge = await adapter.API.ksefClient.GetAuthChallengeAsync(cancellationToken);

            // 2. Szyfrowanie tokena
            long timestamp = challenge.Timestamp.ToUnixTimeMilliseconds();
            // The plaintext is the decrypted token, a "|" and the challenge timestamp in Unix
            // milliseconds, for example token|<milliseconds>.
            string plaintextRequest = profil.Token + "|" + timestamp;

            var plaintextRequestBytes = Encoding.UTF8.GetBytes(plaintextRequest);
            // RSA encryption with the public key, then base64 for the request field.
            var encryptedRequestBytes = adapter.API.cryptographyService.EncryptKsefTokenWithRSAUsingPublicKey(plaintextRequestBytes);
            string encryptedRequest = Convert.ToBase64String(encryptedRequestBytes);

            // 3. Wywołanie logowania KSeF Token
            AuthenticationKsefTokenRequest request = new AuthenticationKsefTokenRequest {
                Challenge = challenge.Challenge,
                ContextIdentifier = new AuthenticationTokenContextIdentifier {
                    Type = AuthenticationTokenContextIdentifierType.Nip,
                    Value = profil.NIP
                },
                EncryptedToken = encryptedRequest,
                AuthorizationPolicy = null // brak bardziej restrykcyjnych wymagań dotyczących autoryzacji
            };

            // 4. wysyłanie żądania autoryzacji (ksef)
            var authOperationInfo = await adapter.API.ksefClient.SubmitKsefTokenAuthRequestAsync(request, cancellationToken);

            // 5. oczekiwanie na wynik uwierzytelnienia
            await adapter.API.CzekajNaWynikAsync(
                () => adapter.API.ksefClient.GetAuthStatusAsync(authOperationInfo.ReferenceNumber, authOperationInfo.AuthenticationToken.Token, cancellationToken),
                authStatus => {
                    // Status codes of 400 or above stop polling with an exception; 200 ends the
                    // wait; the predicate returns false for other codes, such as one still in
                    // progress.
                    if (authStatus.Status.Code >= 400) throw new ApplicationException("Wystąpił błąd podczas próby uwierzytelnienia: " + authStatus.Status.Description + " - " + string.Join(", ", authStatus.Status.Details));
                    return authStatus.Status.Code == 200;
                },
                cancellationToken
            );

            // 6. Odbiór tokenów dostępu (oraz tokena odświeżania)
            AuthenticationOperationStatusResponse tokens = await adapter.API.ksefClient.GetAccessTokenAsync(authOperationInfo.AuthenticationToken.Token, cancellationToken);

            // zapamiętaj (także w Registry)
            profil.accessToken = tokens.AccessToken;
            // The setters persist both tokens, and Odczytaj restores the refresh token at the next
            // start.
            profil.refreshToken = tokens.RefreshToken;
            // The reference number is kept with the tokens and stored as refNumber.
            profil.loginReference = authOperationInfo.ReferenceNumber;

            return true;
        }

        public async Task<bool> Zaloguj() {
            // When already logged in, this only extends access with the refresh token; the token
            // and PIN are not used.
            if (Zalogowany) return await PrzedluzDostep();
            // The PIN dialog is shown whenever an encrypted token is stored, that is, before each
            // fresh login.
            if (WymaganyPIN) new PodajPIN(this).ShowDialog();
            // TokenOK decrypts with the current pin and checks the NIP marker.
            if (!TokenOK) Const.Err("Nie mam tokena do profilu. Być może PIN jest nieprawidłowy.", NazwaProfilu);
            try {
                bool OK = await UwierzytelnijTokenemAsync(this, CancellationToken.None); // WYKONAJ (adapter i zestaw "połączenie")
                // The adapter records whether authentication succeeded.
                adapter.Polaczony = OK;
                return OK;
            }
            catch (KsefRateLimitException rate) { banned = rate; return false; } // za dużo w krótkim czasie
            catch (KsefApiException ksef) { ProblemKSEF = ksef; return false; } // w szczególności, jak brak odpowiednich uprawnień w tokenie
            catch (Exception ex) { Const.ShowLog(new[] { "Nie udało się połączyć z KSEF. Sprawdź swoje dane i połączenie z internetem.", ex.Message }); return false; }
        }
    }
}
