/*
 * Tests the profile's KSeF work against the service that Pomoc configures through KSEF_STUB_DIR:
 * logging in with a PIN-protected token, extending access, opening and closing sessions, sending
 * invoices, downloading UPO, error reporting and the ban that follows a rate-limit breach. Many
 * tests log in through Pomoc.Zalogowany and open a session before they act. Window handlers run by
 * reflection and are awaited by polling their effects. Dispose closes forms, brings back the
 * generous limits that the limit test tightens, and removes both test profiles from the registry
 * and disk.
 */
using KSeF.Client.Core.Exceptions;
using lanneNia.melsarix;
using Newtonsoft.Json;

namespace Faktury.Tests;

public class KsefTests : IDisposable
{
    public void Dispose()
    {
        foreach (var okno in Application.OpenForms.OfType<Form>().ToList()) okno.Close();
        Pomoc.Limity(null);
        Pomoc.Usun(Pomoc.NIP);
        Pomoc.Usun(Pomoc.NIP2);
    }

    /// <summary>Sends the invoice as WysylkaFaktur does: WyslijFakture, then its status JSON.</summary>
    private static async Task<TWyslijFaktureRes> Wyslij(TProfil profil, string plik)
    {
        var wynik = await profil.WyslijFakture(plik);
        // The status JSON goes to the path the send result names, which is where the history
        // window later looks.
        File.WriteAllText(wynik.plikJson, JsonConvert.SerializeObject(wynik, Formatting.Indented));
        return wynik;
    }

    /// <summary>Opens the invoice history, selects the sent file and clicks Pobierz UPO.</summary>
    private static async Task<GlowneOkno> PobierzUpo(TProfil profil, TWyslijFaktureRes wynik, Func<bool> koniec)
    {
        var okno = new GlowneOkno(profil);
        okno.Show();
        // Pending window messages from Show are processed before the list is filled and read.
        Application.DoEvents();
        Pomoc.Wywolaj(okno, "RefillFaktury");
        var lista = Pomoc.Pole<ListView>(okno, "lvWyslane");
        // The history row is matched by the file name in its Tag; Single fails the test unless
        // exactly one row matches the sent file.
        lista.Items.Cast<ListViewItem>().Single(i => Path.GetFileName((string)i.Tag) == Path.GetFileName(wynik.plikSent)).Selected = true;
        Pomoc.Wywolaj(okno, "bPobierzUpoClick", null, EventArgs.Empty);
        await Pomoc.Czekaj(koniec);
        return okno;
    }

    [Fact]
    public async Task Log_in_asks_the_pin_and_a_new_profile_object_restores_the_login()
    {
        // The token is stored under the PIN by one profile object, and a second object reads it
        // back from the registry.
        Pomoc.Profil(Pomoc.NIP).UstawToken($"20261214-TK|nip-{Pomoc.NIP}|sekret", Pomoc.PIN);
        var profil = new TProfil(SrodowiskoKSeF.Demo, Pomoc.NIP);

        // Logging in asks for the PIN in a modal window, which the timer fills and confirms.
        using (Pomoc.OdpowiedzNaPIN(Pomoc.PIN)) Assert.True(await profil.Zaloguj());

        Assert.True(profil.JestDostep);
        Assert.True(profil.adapter.Polaczony);
        // A new object for the same NIP sees the login and its reference, so the login state is
        // persisted rather than held only in memory.
        var pozniej = new TProfil(SrodowiskoKSeF.Demo, Pomoc.NIP);
        Assert.True(pozniej.Zalogowany);
        Assert.Equal(profil.loginReference, pozniej.loginReference);
    }

    [Fact]
    public async Task Log_in_is_refused_for_a_wrong_pin_and_for_a_token_of_another_nip()
    {
        Pomoc.Profil(Pomoc.NIP).UstawToken($"20261214-TK|nip-{Pomoc.NIP}|sekret", Pomoc.PIN);
        var zlyPin = new TProfil(SrodowiskoKSeF.Demo, Pomoc.NIP);
        // A wrong PIN makes Zaloguj throw, and the profile stays logged out.
        using (Pomoc.OdpowiedzNaPIN("1357")) await Assert.ThrowsAnyAsync<Exception>(() => zlyPin.Zaloguj());
        Assert.False(zlyPin.Zalogowany);

        var obcy = Pomoc.Profil(Pomoc.NIP2);
        obcy.UstawToken($"20261214-TK|nip-{Pomoc.NIP}|sekret", Pomoc.PIN);
        // The token names NIP while the profile is NIP2; authentication refuses it with an
        // ApplicationException that mentions the profile's NIP2.
        var blad = await Assert.ThrowsAsync<ApplicationException>(() => obcy.UwierzytelnijTokenemAsync(obcy, CancellationToken.None));
        Assert.Contains(Pomoc.NIP2, blad.Message);
        Assert.False(obcy.Zalogowany);
    }

    [Fact]
    public async Task Extending_access_gives_a_new_access_token()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        var stary = profil.accessToken.Token;

        Assert.True(await profil.PrzedluzDostep());

        Assert.NotEqual(stary, profil.accessToken.Token);
        Assert.True(profil.JestDostep);
    }

    [Fact]
    public async Task Session_opens_reports_its_counts_and_closes_with_upo_pages()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        Assert.True(await profil.OtworzSesje());
        Assert.True(profil.JestSesja);
        Assert.True(await profil.SprawdzStatusSesji());
        // A freshly opened session reports status 100 and no invoices.
        Assert.Equal(100, profil.statusSesji.Status.Code);
        Assert.Equal(0, profil.statusSesji.InvoiceCount);
        var okno = new StatusSesji(profil, profil.sesja, profil.statusSesji);
        Pomoc.Wywolaj(okno, "StatusSesji_Load", null, EventArgs.Empty);
        await Wyslij(profil, Pomoc.Faktura(profil, Pomoc.NIP, "S/" + Guid.NewGuid().ToString("N")));
        Pomoc.Wywolaj(okno, "bOdswiezStatus_Click", null, EventArgs.Empty);
        // The window's refresh is asynchronous, so the test waits for its invoice count to read 1.
        await Pomoc.Czekaj(() => Pomoc.Pole<TextBox>(okno, "eInvoices").Text == "1");

        Assert.True(await profil.ZakonczSesje(profil.sesja.ReferenceNumber));

        // Closing clears the session object, yet keeps its final status: code 200, one successful
        // invoice and one UPO page.
        Assert.Null(profil.sesja);
        Assert.Equal(200, profil.statusSesji.Status.Code);
        Assert.Equal(1, profil.statusSesji.SuccessfulInvoiceCount);
        Assert.Single(profil.statusSesji.Upo.Pages);
    }

    [Fact]
    public async Task Sending_moves_the_invoice_to_sent_and_writes_its_status_where_the_history_reads_it()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        await profil.OtworzSesje();
        var plik = Pomoc.Faktura(profil, Pomoc.NIP, "W/" + Guid.NewGuid().ToString("N"));

        var wynik = await Wyslij(profil, plik);

        Assert.True(wynik.OK, wynik.blad);
        // After sending, the invoice is gone from OUTBOX and exists only at its sent path.
        Assert.False(File.Exists(plik));
        Assert.True(File.Exists(wynik.plikSent));
        Assert.Equal(Path.GetFullPath(Defs.plikStatusuWysylki(profil.Outbox, wynik.plikSent)), Path.GetFullPath(wynik.plikJson));
        Assert.True(File.Exists(wynik.plikJson));
    }

    [Fact]
    public async Task Send_window_deletes_a_file_that_does_not_read_as_an_invoice()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        var plik = profil.Outbox + "\\zly.xml";
        File.WriteAllText(plik, "to nie jest faktura");
        var okno = new WysylkaFaktur(profil, null);
        var pozycja = Pomoc.Pole<ListView>(okno, "lv").Items.Cast<ListViewItem>().Single(i => i.Text == "zly.xml");
        // Selecting the unreadable file raises a prompt that is answered Yes, and the delete click
        // asks again before the file is removed.
        using (Pomoc.OdpowiedzTak()) Pomoc.Wywolaj(okno, "lv_ItemSelectionChanged", null, new ListViewItemSelectionChangedEventArgs(pozycja, pozycja.Index, true));

        using (Pomoc.OdpowiedzTak()) Pomoc.Wywolaj(okno, "bUsun_Click", null, EventArgs.Empty);

        Assert.False(File.Exists(plik));
    }

    [Fact]
    public async Task History_shows_the_sent_invoice_and_saves_its_upo_with_a_valid_ksef_number()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        await profil.OtworzSesje();
        var wynik = await Wyslij(profil, Pomoc.Faktura(profil, Pomoc.NIP, "H/" + Guid.NewGuid().ToString("N")));
        var upo = Defs.plikUPO(profil.Outbox, wynik.plikSent);

        // The UPO is written asynchronously, so the test waits until its file appears.
        var okno = await PobierzUpo(profil, wynik, () => File.Exists(upo));

        Assert.Equal(wynik.numerRefFaktury, Pomoc.Pole<TextBox>(okno, "eNumerRefFa").Text);
        var numerKsef = System.Xml.Linq.XDocument.Parse(File.ReadAllText(upo)).Descendants("NumerKSeFDokumentu").Single().Value;
        // The KSeF number in the UPO begins with the seller's NIP and must pass the number check.
        Assert.StartsWith(Pomoc.NIP, numerKsef);
        Assert.True(Const.mf.WalidacjaNumeruKSEF(numerKsef));
    }

    [Fact]
    public async Task Invoices_of_another_seller_or_with_a_used_number_count_failed_and_have_no_upo()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        await profil.OtworzSesje();
        var numer = "D/" + Guid.NewGuid().ToString("N");
        await Wyslij(profil, Pomoc.Faktura(profil, Pomoc.NIP, numer));
        // The second send repeats an invoice number and the third names NIP2 as seller while
        // logged in as NIP, so of three invoices two fail.
        await Wyslij(profil, Pomoc.Faktura(profil, Pomoc.NIP, numer));
        var obcy = await Wyslij(profil, Pomoc.Faktura(profil, Pomoc.NIP2, "O/" + Guid.NewGuid().ToString("N")));

        Assert.True(await profil.SprawdzStatusSesji());
        Assert.Equal(3, profil.statusSesji.InvoiceCount);
        Assert.Equal(2, profil.statusSesji.FailedInvoiceCount);

        // Asking for the UPO of a failed invoice ends with a 400 problem and no UPO file.
        await PobierzUpo(profil, obcy, () => profil.ProblemKSEF != null);
        Assert.Equal(400, profil.ProblemKSEF.StatusCode);
        Assert.False(File.Exists(Defs.plikUPO(profil.Outbox, obcy.plikSent)));
    }

    [Fact]
    public async Task Log_out_closes_the_session_and_clears_the_tokens()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        await profil.OtworzSesje();

        Assert.True(await profil.Wyloguj());

        Assert.Null(profil.sesja);
        Assert.Equal(200, profil.statusSesji.Status.Code);
        Assert.False(profil.Zalogowany);
        Assert.Null(profil.accessToken);
        // A new profile object is not logged in either, so logging out also clears the stored
        // state.
        Assert.False(new TProfil(SrodowiskoKSeF.Demo, Pomoc.NIP).Zalogowany);
    }

    [Fact]
    public async Task Ksef_errors_go_to_ProblemKSEF_and_a_call_past_a_limit_bans_the_profile()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        await profil.OtworzSesje();

        // An unknown session reference returns false and leaves a 404 in ProblemKSEF rather than
        // throwing.
        Assert.False(await profil.SprawdzStatusSesji("20261214-SO-0000000000-0000000000-00"));
        Assert.Equal(404, profil.ProblemKSEF.StatusCode);

        // SessionMisc now allows a single call per minute: the next call uses it up, and the one
        // after is refused.
        Pomoc.Limity("{\"SessionMisc\":{\"PerSecond\":0,\"PerMinute\":1,\"PerHour\":0}}");
        await profil.SprawdzStatusSesji();
        Assert.False(await profil.SprawdzStatusSesji());
        // The refusal is kept as the ban reason together with a ban end time in the future.
        Assert.IsType<KsefRateLimitException>(profil.banned);
        Assert.True(profil.koniecBana > DateTime.Now);
    }

    [Fact]
    public async Task Quick_form_reads_what_the_stand_in_holds()
    {
        var profil = await Pomoc.Zalogowany(Pomoc.NIP);
        await profil.OtworzSesje();
        var numer = "Q/" + Guid.NewGuid().ToString("N");
        await Wyslij(profil, Pomoc.Faktura(profil, Pomoc.NIP, numer));
        var okno = new QuickKsefForm(profil);
        var log = Pomoc.Pole<TextBox>(okno, "txtLog");

        foreach (var przycisk in new[] { "btnReadPermissions_Click", "btnReadLimits_Click", "btnReadInvoiceMeta_Click", "bSesjeOnline_Click" })
            Pomoc.Wywolaj(okno, przycisk, null, EventArgs.Empty);

        // The four handlers run asynchronously and in any order, so the test waits until all four
        // headings are in the log.
        await Pomoc.Czekaj(() => log.Text.Contains("Sesje online:") && log.Text.Contains("Metadane faktur:") && log.Text.Contains("Limity:") && log.Text.Contains("Uprawnienia:"));
        Assert.Contains("InvoiceWrite", log.Text);
        Assert.Contains("\"OnlineSession\"", log.Text);
        Assert.Contains(numer, log.Text);
        Assert.Contains(profil.loginReference, log.Text);
        // Exactly four JSON files are expected directly in the profile folder after the four
        // reads.
        Assert.Equal(4, Directory.GetFiles(profil.Folder, "*.json").Length);

        var bezDostepu = new QuickKsefForm(Pomoc.Profil(Pomoc.NIP2));
        Pomoc.Wywolaj(bezDostepu, "bSesjeOnline_Click", null, EventArgs.Empty);
        // A profile with no login gets a message in the log instead of a call.
        Assert.Contains("Profil musi zawierać token dostępu", Pomoc.Pole<TextBox>(bezDostepu, "txtLog").Text);
    }
}
