/*
 * Types for working with KSeF through the KSeF.Client library. apiRateLimitsJson groups one
 * apiRateLimit per kind of operation, each giving allowed calls per second, minute and hour, and
 * Info turns a limit into a readable line. ksefApi owns one KSeF client and one cryptography
 * service and offers a generic loop that repeats a call until its result is ready. The other
 * classes are plain containers: per-category limit types with the same three counters, a Profile
 * class reached only through static methods, and a challenge response extended with the client IP
 * address.
 */
using KSeF.Client;
using KSeF.Client.Api.Services;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.Core.Models.Authorization;

namespace lanneNia.melsarix
{
	/// <summary>
	/// Every category is nullable, so a missing one stays null rather than becoming an all-zero
	/// limit.
	/// </summary>
	public class apiRateLimitsJson
	{
		public bool? _swieze;
		public apiRateLimit? OnlineSession { get; set; }
		public apiRateLimit? BatchSession { get; set; }
		public apiRateLimit? InvoiceSend { get; set; }
		public apiRateLimit? InvoiceStatus { get; set; }
		public apiRateLimit? SessionList { get; set; }
		public apiRateLimit? SessionInvoiceList { get; set; }
		public apiRateLimit? SessionMisc { get; set; }
		public apiRateLimit? InvoiceMetadata { get; set; }
		public apiRateLimit? InvoiceExport { get; set; }
		public apiRateLimit? InvoiceExportStatus { get; set; }
		public apiRateLimit? InvoiceDownload { get; set; }
		public apiRateLimit? Other { get; set; }
	}

	public class apiRateLimit
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
		public string Info
		{
			get
			{
				try
				{
					// The interval uses integer division: PerHour 120 gives 3600/120 = 30 seconds,
					// PerHour above 3600 gives 0, and PerHour 0 is guarded to print 0 instead of
					// dividing by zero.
					return $"{PerSecond}/sek, {PerMinute}/min i {PerHour}/godz. - czyli co {(PerHour > 0 ? 3600 / PerHour : 0)} sekund.\n";
				}
				catch (Exception ex)
				{
					return ex.Message ?? "";
				}
			}
		}
	}
	/// <summary>
	/// These classes have the same three counters as apiRateLimit, one class per category, while
	/// apiRateLimitsJson uses apiRateLimit for every category.
	/// </summary>
	public class Onlinesession
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Batchsession
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Invoicesend
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Invoicestatus
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Sessionlist
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Sessioninvoicelist
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Sessionmisc
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Invoicemetadata
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Invoiceexport
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Invoiceexportstatus
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Invoicedownload
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}

	public class Other
	{
		public int PerSecond { get; set; }
		public int PerMinute { get; set; }
		public int PerHour { get; set; }
	}
	public class Profile
	{
		static public void Odswiez()
		{
		}

		static public void Start()
		{
		}

		/// <summary>
		/// Private constructor: outside code cannot create a Profile and reaches it only through
		/// the static methods.
		/// </summary>
		Profile()
		{
		}
	}

	public class ksefApi
	{
		public IKSeFClient ksefClient { get; }
		public ICryptographyService cryptographyService { get; }

		public ksefApi()
		{
			// Created once per ksefApi; both properties are get-only, so they stay the same for
			// the object's lifetime.
			ksefClient = new KSeFClient();
			cryptographyService = new CryptographyService();
		}

		/// <summary>
		/// Pyta co chwilę o wynik, aż done uzna go za gotowy.
		/// </summary>
		public async Task<T> CzekajNaWynikAsync<T>(Func<Task<T>> get, Func<T, bool> done, CancellationToken cancellationToken)
		{
			// There is no attempt limit: the loop ends only when done returns true, when get
			// throws, or when the token is cancelled during the delay, which raises
			// TaskCanceledException. The token is not passed to get, so a call already running is
			// not interrupted. If the result is ready on the third call, the method returns after
			// two 500 ms waits.
			while (true)
			{
				T wynik = await get();
				if (done(wynik)) return wynik;
				await Task.Delay(500, cancellationToken);
			}
		}
	}
	
	/// <summary>
	/// Same name as the library's type; inside lanneNia.melsarix the unqualified name refers to
	/// this subclass, which adds ClientIp.
	/// </summary>
	public class AuthenticationChallengeResponse : KSeF.Client.Core.Models.Authorization.AuthenticationChallengeResponse
	{
		public string? ClientIp { get; set; }
	}
}
