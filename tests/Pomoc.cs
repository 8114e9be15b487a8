using LanneNia.IO.FA_3;
using LanneNia.IO.FA_3.DefinicjeTypy;
using lanneNia.melsarix;
using Microsoft.Win32;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Faktury.Tests;

/// <summary>
/// Shared set-up: NIPs with valid check digits, profiles removed from the registry and disk before
/// use, and a fresh state folder for the KSeF stand-in with limits no test reaches by accident.
/// </summary>
static class Pomoc
{
    public const string NIP = "5260181596";
    public const string NIP2 = "1860913901";
    public const string NIP3 = "6281948218";
    public const string PIN = "2468";

    public static readonly string KsefStubDir = Path.Combine(Path.GetTempPath(), "ksef-stub-" + Guid.NewGuid().ToString("N"));

    static Pomoc()
    {
        WindowsFormsSynchronizationContext.AutoInstall = false;
        Environment.SetEnvironmentVariable("KSEF_STUB_DIR", KsefStubDir);
        Limity(null);
    }

    /// <summary>Writes the stand-in's limits: the given JSON, or generous ones for every category.</summary>
    public static void Limity(string json)
    {
        Directory.CreateDirectory(KsefStubDir);
        var szeroko = "{\"PerSecond\":1000,\"PerMinute\":10000,\"PerHour\":100000}";
        json ??= "{" + string.Join(",", new[] { "OnlineSession", "InvoiceSend", "SessionList", "SessionMisc", "InvoiceMetadata", "Other" }.Select(k => $"\"{k}\":{szeroko}")) + "}";
        File.WriteAllText(Path.Combine(KsefStubDir, "limits.json"), json);
    }

    public static TProfil Profil(string nip, SrodowiskoKSeF srodowisko = SrodowiskoKSeF.Demo)
    {
        Usun(nip);
        return new TProfil(srodowisko, nip);
    }

    public static void Usun(string nip)
    {
        Registry.CurrentUser.DeleteSubKeyTree($@"Software\MELSARIX\KSEF\Profil\{nip}", false);
        if (Directory.Exists(Path.Combine(Const.exeDir, nip))) Directory.Delete(Path.Combine(Const.exeDir, nip), true);
    }

    /// <summary>A DEMO profile with a token for its NIP under PIN, logged in to the KSeF stand-in.</summary>
    public static async Task<TProfil> Zalogowany(string nip)
    {
        var profil = Profil(nip);
        profil.UstawToken($"20261214-TK|nip-{nip}|sekret", PIN);
        Assert.True(await profil.UwierzytelnijTokenemAsync(profil, CancellationToken.None));
        return profil;
    }

    /// <summary>Answers a modal window once it is shown; the window runs its modal loop on this thread, which ticks the timer.</summary>
    public static System.Windows.Forms.Timer Odpowiedz(Func<Form, bool> ktore, Action<Form> odpowiedz)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (_, _) =>
        {
            var okno = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && ktore(f));
            if (okno == null) return;
            timer.Stop();
            odpowiedz(okno);
        };
        timer.Start();
        return timer;
    }

    public static System.Windows.Forms.Timer OdpowiedzNaPIN(string pin) => Odpowiedz(f => f is PodajPIN, okno =>
    {
        okno.Controls.Find("ePIN", true)[0].Text = pin;
        ((Button)okno.Controls.Find("bOK", true)[0]).PerformClick();
        if (okno.Visible) okno.Close();
    });

    public static System.Windows.Forms.Timer OdpowiedzTak() => Odpowiedz(f => f.GetType().Name == "MessageBoxForm", okno => okno.DialogResult = DialogResult.Yes);

    /// <summary>A one-line FA(3) invoice of the seller, saved in the profile's OUTBOX.</summary>
    public static string Faktura(TProfil profil, string sprzedawca, string numer)
    {
        var faktura = new fakturaXML
        {
            Naglowek = new TNaglowek { KodFormularza = new TNaglowekKodFormularza { Value = TKodFormularza.FA }, WariantFormularza = TNaglowekWariantFormularza.Item3, DataWytworzeniaFa = DateTime.Now },
            Podmiot1 = new FakturaPodmiot1 { DaneIdentyfikacyjne = new TPodmiot1 { NIP = sprzedawca, Nazwa = "Sprzedawca Testowy" }, Adres = new TAdres { KodKraju = TKodKraju.PL, AdresL1 = "ul. Prosta 1, 00-001 Warszawa" } },
            Podmiot2 = new FakturaPodmiot2 { DaneIdentyfikacyjne = new TPodmiot2 { NIP = NIP3, Nazwa = "Nabywca Testowy" }, JST = FakturaPodmiot2JST.Item2, GV = FakturaPodmiot2GV.Item2 },
            Fa = new FakturaFa
            {
                KodWaluty = TKodWaluty.PLN, P_1 = DateTime.Today, P_2 = numer, P_15 = 123m, RodzajFaktury = TRodzajFaktury.VAT,
                Adnotacje = new FakturaFaAdnotacje { P_16 = TWybor1_2.Item2, P_17 = TWybor1_2.Item2, P_18 = TWybor1_2.Item2, P_18A = TWybor1_2.Item2, P_23 = TWybor1_2.Item2,
                    Zwolnienie = new FakturaFaAdnotacjeZwolnienie(), NoweSrodkiTransportu = new FakturaFaAdnotacjeNoweSrodkiTransportu(), PMarzy = new FakturaFaAdnotacjePMarzy() }
            }
        };
        var plik = profil.Outbox + "\\" + numer.Replace("/", "_") + ".xml";
        Assert.True(faktura.ZapiszDoPliku(plik, out var blad), blad);
        return plik;
    }

    public static object Wywolaj(object obiekt, string metoda, params object[] argumenty) =>
        obiekt.GetType().GetMethod(metoda, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(obiekt, argumenty);

    public static T Pole<T>(object obiekt, string nazwa) =>
        (T)obiekt.GetType().GetField(nazwa, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(obiekt);

    /// <summary>Waits for what an async void handler of a form does.</summary>
    public static async Task Czekaj(Func<bool> warunek)
    {
        for (int i = 0; i < 150 && !warunek(); i++) await Task.Delay(100);
        Assert.True(warunek());
    }
}
