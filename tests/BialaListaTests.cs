/*
 * Tests the VAT white-list lookup against an in-process server, which one class fixture starts for
 * all tests in the class. BialaListaSerwer gets a free loopback port, starts BialaLista.Program on
 * it and sets BIALA_LISTA_URL to that address. Its Dispose clears the variable and closes the
 * listener. Each test's Dispose removes the 1132853869 profile, so the profile built by the
 * new-profile test does not carry over into other tests.
 */
using System.Net;
using System.Net.Sockets;
using lanneNia.melsarix;

namespace Faktury.Tests;

/// <summary>Hosts the white-list stand-in in-process on a free port and points BIALA_LISTA_URL at it.</summary>
public sealed class BialaListaSerwer : IDisposable
{
    private readonly HttpListener serwer;

    public BialaListaSerwer()
    {
        // Binding to port 0 makes the OS pick a free port. Stopping the listener releases that
        // port for BialaLista.Program.Start.
        var wolny = new TcpListener(IPAddress.Loopback, 0);
        wolny.Start();
        var port = ((IPEndPoint)wolny.LocalEndpoint).Port;
        wolny.Stop();
        serwer = BialaLista.Program.Start(port);
        Environment.SetEnvironmentVariable("BIALA_LISTA_URL", $"http://127.0.0.1:{port}");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("BIALA_LISTA_URL", null);
        serwer.Close();
    }
}

public class BialaListaTests : IClassFixture<BialaListaSerwer>, IDisposable
{
    public void Dispose() => Pomoc.Usun("1132853869");

    [Fact]
    public async Task Lookup_fills_company_address_and_account_from_the_working_or_residence_address()
    {
        // The first NIP covers a company's working address and the second a person's residence
        // address.
        var firma = await Const.mf.SprawdzBialaListeVAT("5260250274");
        Assert.True(firma.OK);
        Assert.Equal("PRZYKŁADOWA HURTOWNIA SPÓŁKA Z OGRANICZONĄ ODPOWIEDZIALNOŚCIĄ", firma.Firma);
        Assert.Equal("UL. ŚWIĘTOKRZYSKA 12", firma.Adres1);
        Assert.Equal("00-916 WARSZAWA", firma.Adres2);
        Assert.Equal("12101000000000123456789012", firma.Konto);

        var osoba = await Const.mf.SprawdzBialaListeVAT("7010002139");
        Assert.Equal("UL. DŁUGA 5/7", osoba.Adres1);
        Assert.Equal("30-001 KRAKÓW", osoba.Adres2);
    }

    [Theory]
    [InlineData(Pomoc.NIP3)]
    [InlineData("52602")]
    public async Task Unknown_or_malformed_nip_gives_no_data(string nip)
    {
        Assert.False((await Const.mf.SprawdzBialaListeVAT(nip)).OK);
    }

    [Fact]
    public async Task New_profile_filled_at_once_gets_its_company_data()
    {
        Pomoc.Usun("1132853869");

        var profil = new TProfil(SrodowiskoKSeF.Demo, "1132853869", "", true);

        // The company data arrives after the constructor returns, so the test waits until Firma is
        // no longer empty before asserting.
        await Pomoc.Czekaj(() => profil.Firma != "");
        Assert.Equal("ZAKŁAD STOLARSKI DĄB SPÓŁKA JAWNA", profil.Firma);
        Assert.Equal("80-180 GDAŃSK", profil.Adres2);
        Assert.Equal("", profil.Konto);
    }
}
