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
}
