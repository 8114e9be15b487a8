/*
 * Tests profile handling in the registry and on disk: listing stored profiles, creating a new one,
 * saving and reloading its details, and storing a token that only its PIN opens. Each check of
 * persistence uses a new TProfil for the same NIP, so it reads stored state rather than the
 * object's memory. Dispose removes both test profiles and the key made for the invalid NIP.
 */
using lanneNia.melsarix;
using Microsoft.Win32;

namespace Faktury.Tests;

public class ProfileTests : IDisposable
{
    public void Dispose()
    {
        Pomoc.Usun(Pomoc.NIP);
        Pomoc.Usun(Pomoc.NIP2);
        // 1234567890 has no valid check digit: its weighted sum is 230, and 230 mod 11 is 10,
        // which no single digit can match.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\MELSARIX\KSEF\Profil\1234567890", false);
    }

    [Fact]
    public void Start_lists_registry_profiles_prod_before_demo_and_skips_bad_nip()
    {
        Pomoc.Usun(Pomoc.NIP);
        Registry.CurrentUser.CreateSubKey($@"Software\MELSARIX\KSEF\Profil\{Pomoc.NIP}\DEMO").Close();
        Registry.CurrentUser.CreateSubKey($@"Software\MELSARIX\KSEF\Profil\{Pomoc.NIP}\PROD").Close();
        // This key has a NIP that fails the check, so the listing must skip it rather than fail.
        Registry.CurrentUser.CreateSubKey(@"Software\MELSARIX\KSEF\Profil\1234567890\DEMO").Close();

        Defs.WczytajProfile();

        var moje = Defs.profile.Where(p => p.NIP == Pomoc.NIP).Select(p => p.IdSrodowiska).ToList();
        // PROD comes first even though the DEMO key was created first.
        Assert.Equal(["PROD", "DEMO"], moje);
        Assert.DoesNotContain(Defs.profile, p => p.NIP == "1234567890");
    }

    [Fact]
    public void New_profile_creates_registry_key_and_folders_and_refuses_test_existing_and_bad_nip()
    {
        Pomoc.Usun(Pomoc.NIP);
        Assert.True(TProfil.MoznaNowy(SrodowiskoKSeF.Demo, Pomoc.NIP));
        // A new profile is allowed for Demo but refused for the Test environment.
        Assert.False(TProfil.MoznaNowy(SrodowiskoKSeF.Test, Pomoc.NIP));

        var profil = new TProfil(SrodowiskoKSeF.Demo, Pomoc.NIP, "", false);

        Assert.True(TProfil.JestTakiProfil(SrodowiskoKSeF.Demo, Pomoc.NIP));
        // Once the profile exists, a second one for the same environment and NIP is refused.
        Assert.False(TProfil.MoznaNowy(SrodowiskoKSeF.Demo, Pomoc.NIP));
        Assert.True(Directory.Exists(profil.Outbox));
        Assert.True(Directory.Exists(profil.Sent));
        // A NIP that fails its check makes the constructor throw.
        Assert.ThrowsAny<Exception>(() => new TProfil(SrodowiskoKSeF.Demo, "1234567890"));
    }

    [Fact]
    public void Edited_profile_is_read_back_by_a_new_profile_object()
    {
        var profil = Pomoc.Profil(Pomoc.NIP, SrodowiskoKSeF.Prod);
        profil.Firma = "Firma Testowa Sp. z o.o.";
        profil.Adres1 = "ul. Prosta 1";
        profil.Konto = "12101000000000123456789012";

        Assert.True(profil.Zapisz());

        var odczytany = new TProfil(SrodowiskoKSeF.Prod, Pomoc.NIP);
        Assert.Equal(profil.Firma, odczytany.Firma);
        Assert.Equal(profil.Adres1, odczytany.Adres1);
        Assert.Equal(profil.Konto, odczytany.Konto);
    }

    [Fact]
    public void Token_stored_with_pin_opens_only_with_that_pin()
    {
        var profil = Pomoc.Profil(Pomoc.NIP);
        Assert.True(profil.UstawToken($"20261214-TK|nip-{Pomoc.NIP}|sekret", Pomoc.PIN));

        var nowy = new TProfil(SrodowiskoKSeF.Demo, Pomoc.NIP);
        Assert.True(nowy.JestToken);
        // A new object sees that a token is stored but cannot use it until UzyjPIN gets the right
        // PIN; with a wrong PIN it stays unusable.
        Assert.False(nowy.TokenOK);
        nowy.UzyjPIN(Pomoc.PIN);
        Assert.True(nowy.TokenOK);

        var zlyPin = new TProfil(SrodowiskoKSeF.Demo, Pomoc.NIP);
        zlyPin.UzyjPIN("1111");
        Assert.False(zlyPin.TokenOK);
    }

    [Fact]
    public void Token_of_another_nip_is_not_ok()
    {
        var profil = Pomoc.Profil(Pomoc.NIP);
        profil.UstawToken($"20261214-TK|nip-{Pomoc.NIP2}|sekret", Pomoc.PIN);

        Assert.NotNull(profil.Token);
        // The token is stored, but because it names another NIP it is never reported as usable.
        Assert.False(profil.TokenOK);
    }
}
