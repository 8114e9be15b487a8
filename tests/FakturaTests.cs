/*
 * Tests invoice work outside KSeF sessions: the quick invoice window with a buyer looked up by
 * NIP, FA(3) schema validation both directly and in its window, XAdES signing with a generated
 * certificate, JSON file numbering, PIN encryption, the bracket-link label, Polish plural forms
 * and rate limits kept in the registry. Private form handlers and fields are reached by reflection
 * through Pomoc. Handlers that finish asynchronously are awaited by polling a visible result.
 * xUnit makes a new instance for every test, so each test gets its own temporary folder, and
 * Dispose removes that folder, every open form and the NIP profile.
 */
using System.Security.Cryptography.Xml;
using System.Xml;
using KSeF.Client.Core.Models;
using LanneNia.IO.FA_3;
using LanneNia.Services;
using LanneNia.UI;
using lanneNia.melsarix;
using lanneNia.Services;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Faktury.Tests;

/// <summary>
/// IClassFixture gives every test in this class one shared BialaListaSerwer, created before the
/// first test.
/// </summary>
public class FakturaTests : IClassFixture<BialaListaSerwer>, IDisposable
{
    private const string Haslo = "haslo-do-klucza-2026";
    /// <summary>
    /// The folder name comes from a new GUID for each instance, so files from one test never meet
    /// those of another.
    /// </summary>
    private readonly string katalog = Path.Combine(Path.GetTempPath(), "faktury-" + Guid.NewGuid().ToString("N"));
    private readonly string schemat = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schemat-fa3.xsd");

    public FakturaTests() => Directory.CreateDirectory(katalog);

    public void Dispose()
    {
        // ToList takes a copy first because closing a form removes it from Application.OpenForms
        // while the loop runs.
        foreach (var okno in Application.OpenForms.OfType<Form>().ToList()) okno.Close();
        Directory.Delete(katalog, true);
        Pomoc.Usun(Pomoc.NIP);
    }

    /// <summary>
    /// A self-signed certificate (PEM) with its PKCS#8 key encrypted under the password, beside it as .key.
    /// The key is the same on every run: Mono's PKCS#12 export, which Signer.LoadCert goes through, corrupts
    /// a key with a part shorter than its full length, as about one random key in twenty has.
    /// </summary>
    private string Certyfikat()
    {
        var generator = new RsaKeyPairGenerator();
        // Without auto-seeding, the generator's output depends only on the seed set next, which
        // makes the key pair repeatable.
        var losowe = SecureRandom.GetInstance("SHA256PRNG", false);
        losowe.SetSeed(System.Text.Encoding.UTF8.GetBytes("podpis-testowy"));
        generator.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(losowe, 2048));
        var klucze = generator.GenerateKeyPair();
        var nazwa = new X509Name("CN=Podpis Testowy");
        var certyfikat = new X509V3CertificateGenerator();
        certyfikat.SetSerialNumber(BigInteger.One);
        certyfikat.SetIssuerDN(nazwa);
        certyfikat.SetSubjectDN(nazwa);
        certyfikat.SetNotBefore(DateTime.UtcNow.AddDays(-1));
        certyfikat.SetNotAfter(DateTime.UtcNow.AddYears(1));
        certyfikat.SetPublicKey(klucze.Public);
        var crt = Path.Combine(katalog, "podpis.crt");
        using (var pem = new StreamWriter(crt)) new PemWriter(pem).WriteObject(certyfikat.Generate(new Asn1SignatureFactory("SHA256WITHRSA", klucze.Private)));
        // The key goes beside the certificate with the .key extension, and the tests find it again
        // through Path.ChangeExtension(crt, ".key").
        using (var pem = new StreamWriter(Path.ChangeExtension(crt, ".key")))
            new PemWriter(pem).WriteObject(new Pkcs8Generator(klucze.Private, Pkcs8Generator.PbeWithShaAnd3KeyTripleDesCbc) { Password = Haslo.ToCharArray() });
        return crt;
    }

    private static bool PodpisPoprawny(string xml)
    {
        // PreserveWhitespace keeps the document byte-for-byte, as signed; changed whitespace would
        // change the digest and fail the check.
        var dokument = new XmlDocument { PreserveWhitespace = true };
        dokument.LoadXml(xml);
        var podpis = new SignedXml(dokument);
        // If there is no ds:Signature element, the index returns null and LoadXml throws, so an
        // unsigned file fails the test rather than returning false.
        podpis.LoadXml((XmlElement)dokument.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
        // With no argument, CheckSignature takes the key from the signature's own KeyInfo, so this
        // checks integrity against the embedded certificate, not against a chosen one.
        return podpis.CheckSignature();
    }

    private string Plik(string nazwa, string tresc)
    {
        var plik = Path.Combine(katalog, nazwa);
        File.WriteAllText(plik, tresc);
        return plik;
    }

    [Fact]
    public async Task Quick_invoice_with_a_white_list_buyer_is_saved_in_outbox_valid_against_the_schema()
    {
        var profil = Pomoc.Profil(Pomoc.NIP);
        profil.Firma = "Firma Testowa Sp. z o.o.";
        profil.Adres1 = "ul. Prosta 1, 00-001 Warszawa";
        profil.refreshToken = new TokenInfo { Token = "odswiezanie", ValidUntil = DateTime.Now.AddDays(2) };
        var okno = new SzybkaFaktura(profil);
        Pomoc.Wywolaj(okno, "SzybkaFaktura_Load", null, EventArgs.Empty);
        Pomoc.Pole<TextBox>(okno, "eNipNabywcy").Text = "7010002139";
        Pomoc.Wywolaj(okno, "bZnajdzBL_Click", null, EventArgs.Empty);
        // The buyer lookup finishes asynchronously, so the test polls until the buyer name box is
        // filled.
        await Pomoc.Czekaj(() => Pomoc.Pole<TextBox>(okno, "eNazwaNabywcy").Text != "");
        Pomoc.Pole<TextBox>(okno, "eNazwaTowaru").Text = "Usługa programistyczna";
        Pomoc.Pole<TextBox>(okno, "eCenaNetto").Text = "1000,00";

        Pomoc.Wywolaj(okno, "bPrzygotujXML_Click", null, EventArgs.Empty);
        // The acceptance handler asks for confirmation; the timer answers Yes, and disposing it
        // afterwards stops it from answering later boxes.
        using (Pomoc.OdpowiedzTak()) Pomoc.Wywolaj(okno, "bAkceptuj_Click", null, EventArgs.Empty);

        Assert.Equal(DialogResult.OK, okno.DialogResult);
        var plik = Assert.Single(Directory.GetFiles(profil.Outbox, "*.xml"));
        Assert.True(Validator.WalidujXml(plik, schemat, []).OK);
        var faktura = fakturaXML.WczytajzPLiku(plik, out var blad);
        Assert.Null(blad);
        Assert.Contains("Odbiorca: 7010002139", faktura.opis);
        Assert.Contains("1. Usługa programistyczna", faktura.opis);
        // The gross amount is 1000,00 net plus 230,00 VAT, which gives 1230.
        Assert.Equal(1230m, faktura.Fa.P_15);
        // The payment form and a due date six days after today are the values the window fills in
        // by itself.
        Assert.Equal(DateTime.Today.AddDays(6), faktura.Fa.Platnosc.TerminPlatnosci.Termin);
        Assert.Equal(TFormaPlatnosci.Item6, faktura.Fa.Platnosc.FormaPlatnosci);

        Pomoc.Pole<TextBox>(okno, "eCenaNetto").Text = "1,50";
        Pomoc.Wywolaj(okno, "bPrzygotujXML_Click", null, EventArgs.Empty);
        // 1,50 × 23% is 0,345; the expected 0,35 means midpoint rounding goes upward here, while
        // rounding half to even would give 0,34.
        Assert.Equal("0,35", Pomoc.Pole<TextBox>(okno, "eKwotaVAT").Text);
    }

    [Fact]
    public void Invoice_without_a_required_element_fails_validation_with_line_and_position()
    {
        var profil = Pomoc.Profil(Pomoc.NIP);
        var dobra = File.ReadAllText(Pomoc.Faktura(profil, Pomoc.NIP, "V/1"));
        // The pattern has no Singleline option, so .* stays on one line and removes only the P_2
        // element, which the schema requires.
        var plik = Plik("bez-p2.xml", System.Text.RegularExpressions.Regex.Replace(dobra, "<P_2>.*</P_2>", ""));
        var bledy = new List<(int?, int?)>();

        var wynik = Validator.WalidujXml(plik, schemat, [], onBlad: (_, linia, pozycja, _) => bledy.Add((linia, pozycja)));

        Assert.False(wynik.OK);
        // The callback must fire once for each counted error, and each call must carry a line and
        // a position above zero.
        Assert.Equal(wynik.bledow, bledy.Count);
        Assert.All(bledy, b => Assert.True(b.Item1 > 0 && b.Item2 > 0));
    }

    /// <summary>Runs what an awaited handler posts back on the thread that pumps the window, as the program's own thread does.</summary>
    private sealed class WatekOkna : SynchronizationContext
    {
        /// <summary>
        /// Post only queues callbacks; nothing runs until the test calls Wykonaj on its own thread.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentQueue<(SendOrPostCallback, object)> kolejka = new();
        public override void Post(SendOrPostCallback d, object state) => kolejka.Enqueue((d, state));
        public bool Czeka => !kolejka.IsEmpty;
        public void Wykonaj()
        {
            while (kolejka.TryDequeue(out var wpis)) wpis.Item1(wpis.Item2);
        }
    }

    [Fact]
    public void Validation_window_lists_the_elements_and_errors_that_its_worker_thread_finds()
    {
        var profil = Pomoc.Profil(Pomoc.NIP);
        var dobra = File.ReadAllText(Pomoc.Faktura(profil, Pomoc.NIP, "V/2"));
        var plik = Plik("bez-p2.xml", System.Text.RegularExpressions.Regex.Replace(dobra, "<P_2>.*</P_2>", ""));
        var okno = new WalidacjaXML();
        okno.Show();
        Pomoc.Pole<TextBox>(okno, "plikXML").Text = plik;
        // The thread's current context is saved so that the finally block can restore it for later
        // tests.
        var kontekst = SynchronizationContext.Current;
        var watekOkna = new WatekOkna();
        // With this context installed, awaits in the click handler capture it, and their
        // continuations land in the queue rather than on a thread-pool thread.
        SynchronizationContext.SetSynchronizationContext(watekOkna);
        // While the validation runs, as on Windows under a debugger: a control touched from another thread throws.
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
            Pomoc.Wywolaj(okno, "bWaliduj_Click", null, EventArgs.Empty);
            // Messages are pumped for at most 300 × 50 ms, that is 15 seconds, until the handler's
            // continuation has been posted.
            for (int i = 0; i < 300 && !watekOkna.Czeka; i++) { Application.DoEvents(); Thread.Sleep(50); }
            Control.CheckForIllegalCrossThreadCalls = false;
            // The queued continuations update the window here, on its own thread; any message box
            // they open is closed by the timer.
            using (Pomoc.Odpowiedz(f => f.GetType().Name == "MessageBoxForm", komunikat => komunikat.Close())) watekOkna.Wykonaj();
        }
        finally
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            SynchronizationContext.SetSynchronizationContext(kontekst);
        }

        Assert.Contains("linia 2 poz. 2 - [0] - Faktura", Pomoc.Pole<ListBox>(okno, "lbWynik").Items.Cast<string>());
        Assert.Matches(@"\[\d+/\d+\] ", Pomoc.Pole<TextBox>(okno, "eBledy").Text);
    }

    [Fact]
    public async Task Signer_signs_a_file_with_the_certificate_and_its_encrypted_key()
    {
        var crt = Certyfikat();
        var xml = Plik("faktura.xml", "<Faktura><P_2>FV/1</P_2></Faktura>");
        using var signer = new Signer();

        // The signature goes to a separate file named after the input plus .xades.
        await signer.PodpiszPlik(xml, crt, Path.ChangeExtension(crt, ".key"), Haslo, xml + ".xades");

        Assert.True(PodpisPoprawny(File.ReadAllText(xml + ".xades")));
    }

    [Fact]
    public async Task Certificate_window_loads_the_certificate_and_signs_the_chosen_file()
    {
        var crt = Certyfikat();
        var xml = Plik("FAKTURA.XML", "<Faktura><P_2>FV/2</P_2></Faktura>");
        var okno = new Certyfikat(Pomoc.Profil(Pomoc.NIP));
        Pomoc.Pole<TextBox>(okno, "ePlikCert").Text = crt;
        Pomoc.Pole<TextBox>(okno, "ePlikPK").Text = Path.ChangeExtension(crt, ".key");
        Pomoc.Pole<TextBox>(okno, "eHaslo").Text = Haslo;

        Pomoc.Wywolaj(okno, "bWczytajCert_Click", null, EventArgs.Empty);
        Assert.Contains("Jest prawidłowy klucz prywatny", Pomoc.Pole<TextBox>(okno, "mCert").Text);

        // The file dialog is answered by typing the path into its file-name box and clicking Open.
        using (Pomoc.Odpowiedz(f => f.GetType().Name == "DialogForm", wybor =>
        {
            wybor.Controls.OfType<ComboBox>().Single(c => c.Text == "*.xml").Text = xml;
            wybor.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        }))
            Pomoc.Wywolaj(okno, "bWybierzDoPodpisu_Click", null, EventArgs.Empty);
        // Choosing a file loads its text asynchronously, and signing it later adds a Signature
        // element, so both steps are awaited by polling the text box.
        await Pomoc.Czekaj(() => Pomoc.Pole<TextBox>(okno, "mTresc").Text != "");
        Pomoc.Wywolaj(okno, "bPodpisz_Click", null, EventArgs.Empty);
        await Pomoc.Czekaj(() => Pomoc.Pole<TextBox>(okno, "mTresc").Text.Contains("Signature"));
        Assert.True(PodpisPoprawny(File.ReadAllText(xml + ".xades")));
        // Signing writes only the .xades file and leaves the chosen invoice untouched.
        Assert.Equal("<Faktura><P_2>FV/2</P_2></Faktura>", File.ReadAllText(xml));
    }

    [Fact]
    public void Json_saver_numbers_each_file_after_those_already_saved()
    {
        var saver = new JsonSaver(Pomoc.Profil(Pomoc.NIP));

        var pierwszy = saver.SaveJson(new { a = 1 }, "test");
        var drugi = saver.SaveJson(new { a = 2 }, "test");

        // The name ends in a four-digit number followed by ".json", which is 9 characters, so for
        // "…-test_0007.json" this reads 7 and expects "-test_0008.json" next.
        var numer = int.Parse(pierwszy.Substring(pierwszy.Length - 9, 4));
        Assert.EndsWith($"-test_{numer + 1:0000}.json", drugi);
        Assert.Contains("1", File.ReadAllText(pierwszy));
        Assert.Contains("2", File.ReadAllText(drugi));
        File.Delete(pierwszy);
        File.Delete(drugi);
    }

    [Fact]
    public void Crypto_gives_the_text_back_with_its_pin_and_null_with_another()
    {
        const string zapisany = "7wfEYEfuWGdU2d/V5ir274dQ88xzECy/w2h1CYB3ksEb3GEWSmwcbW/I2KHlVH98ur9OW22jO918cjcDhhvHYQ==";

        // Decryption only works with the PIN used for encryption; any other PIN gives null rather
        // than an exception, and a fresh Szyfruj result must round-trip.
        Assert.Equal("20261214-TK|nip-5260181596|sekret", Crypto.Odszyfruj(zapisany, "2468"));
        Assert.Null(Crypto.Odszyfruj(zapisany, "1357"));
        Assert.Equal("tekst", Crypto.Odszyfruj(Crypto.Szyfruj("tekst", "0000"), "0000"));
    }

    [Fact]
    public void Summary_label_turns_bracketed_values_into_links_and_a_new_bracket_restarts_the_link()
    {
        var etykieta = new Podsumowanie { Text = "Kwota <1 234> zł" };
        // The brackets are removed from the text: "Kwota " is 6 characters and "1 234" is 5, so
        // the link spans (6, 5) and carries the value as LinkData.
        Assert.Equal("Kwota 1 234 zł", etykieta.Text);
        var link = Assert.Single(etykieta.Links.Cast<LinkLabel.Link>());
        Assert.Equal((6, 5, "1 234"), (link.Start, link.Length, (string)link.LinkData));

        etykieta.Text = "a <b <c> d";
        // A second "<" before any ">" drops the text gathered so far, here "b ", and starts the
        // link anew at position 2 over "c".
        Assert.Equal("a c d", etykieta.Text);
        Assert.Equal(2, Assert.Single(etykieta.Links.Cast<LinkLabel.Link>()).Start);
    }

    [Theory]
    [InlineData(0, "")]
    [InlineData(1, "1 faktura")]
    [InlineData(3, "3 faktury")]
    [InlineData(5, "5 faktur")]
    [InlineData(12, "12 faktur")]
    public void Polish_plural_follows_the_last_digits(int ile, string tekst)
    {
        // Zero gives an empty string. The number 12 ends in 2 but still takes the third form, as
        // Polish teens do.
        Assert.Equal(tekst, lanneNia.melsarix.Const.Odmiana(ile, "faktura", "faktury", "faktur"));
    }

    [Fact]
    public void Limit_pack_round_trips_through_the_registry()
    {
        Pomoc.Usun(Pomoc.NIP);
        using (var reg = new melsarixREG($@"Software\MELSARIX\KSEF\Profil\{Pomoc.NIP}"))
        {
            reg.WriteLimPack("OnlineSession", new apiRateLimit { PerSecond = 1, PerMinute = 30, PerHour = 120 });
            var limit = reg.ReadLimPack("OnlineSession");
            Assert.Equal((1, 30, 120), (limit.PerSecond, limit.PerMinute, limit.PerHour));
            // Reading a pack that was never written gives zeros rather than null or an exception.
            Assert.Equal(0, reg.ReadLimPack("Brak").PerHour);
        }
    }
}
