/*
 * Central static holder for the program's shared settings and helpers: the executable folder and
 * daily log file path, registry key paths, the window title, a colour palette, separator strings
 * and fixed message texts, plus functions for logging, raising errors and showing dialogs. The
 * static constructor runs on first use of Const, works out the log path and creates the logi
 * folder beside the executable if needed. Loguj is the single writer of the log, and Err and
 * ShowLog both log first and then throw or show a message box. Slowa and Linie join text pieces
 * while dropping null and empty ones.
 */
using LanneNia.IO;

public static class Const
{
	/// <summary>
	/// Set once by the static constructor; the date in the name is taken at that moment, so a
	/// process running past midnight keeps writing to the earlier day's file.
	/// </summary>
	public static readonly string plikLog;
	public static readonly string exeDir;

	/// <summary>
	/// Registry key paths kept as constants, with profiles and program settings under separate
	/// keys.
	/// </summary>
	public const string profilRegPath = @"Software\MELSARIX\KSEF\Profil";
	public const string programRegPath = @"Software\MELSARIX\lanneNia";

	/// <summary>
	/// wersja is a const, so it already has its value here even though it is declared below; the
	/// title reads "lanneNia [1580] - Jak Zawsze KSEF".
	/// </summary>
	public static readonly string appNazwa = $"lanneNia [{wersja}] - Jak Zawsze KSEF";

	public const int wersja = 1580;
	public static readonly Color zolty_365 = Color.FromArgb(255, 214, 74);
	public static readonly Color zielony_ciemny_365 = Color.FromArgb(76, 93, 0);
	public static readonly Color zielony_jasny_365 = Color.FromArgb(185, 208, 91);
	public static readonly Color zielony_jasniejszy_365 = Color.FromArgb(224, 234, 181);
	public static readonly Color zielony_najjasniej_365 = Color.FromArgb(239, 240, 227);
	public static readonly Color czerwony_365 = Color.FromArgb(203, 63, 26);
	public static readonly Color niebieski_365 = Color.FromArgb(32, 114, 174);
	public static readonly Color niebieski_jasny_365 = Color.FromArgb(197, 230, 254);
	public static readonly Color rozowy_KSEF = Color.FromArgb(255, 168, 187);
	public static readonly Color rozowy_jasny_KSEF = Color.FromArgb(255, 217, 224);
	public static readonly Color szary_365 = Color.FromArgb(242, 242, 242);
	public static readonly Color szary_jasny_365 = Color.FromArgb(249, 249, 249);
	public static readonly Color szary_ciemny_365 = Color.FromArgb(119, 119, 119);
	public static readonly Color fiolet_365 = Color.FromArgb(113, 70, 132);
	public static readonly Color fiolet_jasny_365 = Color.FromArgb(181, 143, 197);

	/// <summary>
	/// RN is the CRLF that ends every log entry and joins lines in Linie and in multi-line dialogs.
	/// </summary>
	public const string RN = "\r\n";
	public const string SPACJA = " ";
	public const string TAB = "\t";
	public const string LADNY_NEXT = " · ";
	public const string SLASH = "/";
	public const string DWUKROPEK = ":";
	public const string WIEKSZE_NIZ = ">";

	/// <summary>
	/// Fixed message texts; as consts they can be passed straight to ShowLog, Err or Loguj.
	/// </summary>
	public const string msgPotrzebujeszZalogowania = "Poczekaj na zalogowanie do KSEF i uzyskanie aktualnego dostępu...";
	public const string msgZalogowanyPotrzebujeszDostepu = "Jesteś zalogowany. Poczekaj na uzyskanie aktualnego dostępu...";
	public const string msgPotrzebujeszDostepu = "Potrzebujesz aktualnego dostępu...";
	public const string msgPotrzebujeszSesji = @"Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur.";
	public const string msgPotrzebujeszDanychSzyfrowania = "Potrzeba danych do szyfrowania faktury. Powinny zostać przygotowane przy otwieraniu sesji.";
	public const string msgPrzedluzenieNieudane = "Przedłużenie dostępu nie powiodło się. Prawdopodobnie trzeba się wylogować i zalogować na nowo.";
	public const string msgWylogowanieNieudane = "Wylogowanie nie powiodło się. Dziwna sprawa.";
	public const string msgZalogowanyTrzebaSieWylogowac = "Jesteś zalogowany. Aby się zalogować, najpierw musisz się wylogować.";
	public const string msgUdaneWylogowanie = "Wylogowałem Cię z tego profilu KSEF.";
	public const string msgUdanePrzedluzenienie = "Przedłużono dostęp do KSEF.";
	public const string msgZaWczesnieNaPrzedluzenie = "Jeszcze za wcześnie na przedłużenie dostępu.";
	public const string msgZaPoznoNaPrzedluzenie = "Już nie możesz przedłużyć dostępu. Trzeba się na nowo zalogować.";
	public const string msgBladPolaczenia = "Nie udało się połączyć z KSEF. Sprawdź swoje dane i połączenie z internetem.";
	public const string msgDostalesBana = "Otrzymałeś ban na KSEF. Zapewne przekroczyłeś limity. Nie możesz wykonywać żadnych czynności. Zrób przerwę.";
	public const string msgBrakAdaptera = "Nie mam w pełni uruchomionego adaptera KSEF. To błąd techniczny, zgłoś go.";
	public const string msgBrakujeTokena = "Nie mam tokena do profilu. Być może PIN jest nieprawidłowy.";
	public const string msgNieznanyBladMozeToken = "Nieznany błąd KSEF. Być może token nie uprawnia do żądanej operacji.";
	public const string msgBrakProfilu = "Nie wybrano profilu. Musisz wybrać profil, z którym chcesz się połączyć. Może trzeba utworzyć nowy profil.";

	public const string msgPobralemLimity = "Pobrałem informację o limitach KSEF. Dostosuj sposób pracy. Przekroczenie limitów skutkuje blokadą dostępu.";
	public const string msgProblemOdczytuPlikow = "Nie udało się pobrać listy plików faktur XML";
	
	public const string msgWczytanieFakturyNieudane = @"Nie udało się odczytać faktury KSEF z pliku XML.";
	public const string msgBrakPelnegoPolaczenia = @"Nie jesteś w pełni połączony z KSEF! Musisz być zalogowany, mieć aktywny dostęp i być połączony.";
	public const string msgJestAktywnaSesja = @"Jest teraz otwarta sesja. Trzeba ją zamknąć. Sesje porzucone zamykane są po 12 godzinach.";
	public const string msgOtwarcieSesjiNieudane = @"Nie udało się otworzyć interaktywnej sesji wysyłki faktur do KSEF.";
	public const string msgZamkniecieSesjiNieudane = @"Nie udało się zamknąć sesji interaktywnej w KSEF.";
	public const string msgTakaFakturaJuzIstnieje = @"Taka faktura już istnieje. Nie mogę je zaakceptować.";
	public const string msgWysylanieNiemozliwe = @"Aktualny status profilu nie umożliwia wysyłki faktur.";
	public const string msgBrakFakturyDoWyslania = @"Nie mam faktury do wysłania. Wyświetl ją na ekranie i spróbuj ponownie.";
	public const string msgZapisanieXmlFakturyNieudane = @"Nie udało się przygotować prawidłowego XML dla tej faktury.";
	public const string msgWyslanieFakturyNieudane = @"Nie udało się wysłać faktury do KSEF.";
	public const string msgZapisanieTokenuNieudane = @"Nie udało się zapisać tokenu w tym profilu. Tyle wiem.";
	public const string msgZapisanieJsonNieudane = "Nie udało się zapisać pliku JSON na dysku.";
	public static MF mf { get; } = new();

	static Const()
	{
		// If GetDirectoryName gives null, exeDir is empty and the log folder becomes \logi at the
		// root of the current drive.
		exeDir = Path.GetDirectoryName(Application.ExecutablePath) ?? "";
		string dir = exeDir + @"\logi";
		if (!Directory.Exists(dir))
			Directory.CreateDirectory(dir);
		// The file name follows the pattern "lanneNia yyyy-MM-dd.log" inside the logi folder.
		plikLog = dir + $@"\lanneNia {DateTime.Now.ToString("yyyy-MM-dd")}" + ".log";
	}

	/// <summary>
	/// Each entry is one line of tab-separated fields: timestamp, wersja, text.
	/// </summary>
	public static void Loguj(string tresc)
	{
		// Line breaks become spaces so each entry stays on one log line; "a\r\nb" is written as "a
		// b" with two spaces.
		tresc = tresc.Replace("\r", " ").Replace("\n", " ");
		// With wersja 1580, Loguj("x") appends the timestamp, a tab, "1580", a tab, "x" and CRLF.
		// An empty text leaves only timestamp and version, since Slowa skips empty pieces. The
		// file is opened and closed on every call.
		File.AppendAllText(plikLog, Slowa(TSeparator.TAB, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), wersja.ToString(), tresc) + RN);
	}

	public static void Err(string tresc)
	{
		Loguj(tresc);
		// The text is logged before throwing, so the entry is on disk even if a caller catches and
		// ignores the exception.
		throw new Exception(tresc);
	}

	public static void Err(params string[] tresc)
	{
		// This resolves to the space-joining Slowa overload, so the pieces are logged and thrown
		// as one space-separated sentence.
		Loguj(Slowa(tresc));
		throw new Exception(Slowa(tresc));
	}

	public static void ShowLog(string tresc)
	{
		Loguj(tresc);
		MessageBox.Show(tresc, appNazwa, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	public static void ShowLog(params string[] tresc)
	{
		// The same pieces are joined by tabs for the log but by CRLF in the dialog, one piece per
		// line.
		Loguj(Slowa(TSeparator.TAB, tresc));
		MessageBox.Show(Slowa(TSeparator.RN, tresc), appNazwa, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	public static string Linie(params string[] lines)
	{
		// Linie("a", null, "", "b") gives "a\r\nb"; input with only null or empty strings gives an
		// empty string.
		return string.Join(RN, lines.Where(s => !string.IsNullOrEmpty(s)));
	}

	public static string Slowa(TSeparator sep = TSeparator.SPACJA, params string[] lines)
	{
		// SPACJA and SEP have no branch of their own and both fall to a single space.
		return string.Join(sep switch
		{
			TSeparator.TAB => "\t",
			TSeparator.RN => RN,
			TSeparator.LADNY_NEXT => LADNY_NEXT,
			_ => " ",
		}, lines.Where(s => !string.IsNullOrEmpty(s)));
	}
	/// <summary>
	/// This overload is chosen when only strings are passed, since a string cannot bind to the
	/// TSeparator parameter of the overload above.
	/// </summary>
	public static string Slowa(params string[] lines)
	{
		return string.Join(" ", lines.Where(s => !string.IsNullOrEmpty(s)));
	}

	public static bool ShowYesNo(string pytanie, bool defNo = false)
	{
		// defNo makes No the pre-selected button; the result is true only when Yes is clicked.
		return DialogResult.Yes == MessageBox.Show(pytanie, appNazwa + " - pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
			defNo ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
	}
}


/// <summary>
/// Chooses the joiner Slowa puts between pieces: space, tab, CRLF or " · ".
/// </summary>
public enum TSeparator { SPACJA, TAB, RN, LADNY_NEXT, SEP }
