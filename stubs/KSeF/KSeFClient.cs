// Stand-in for KSeF and its client library (neither can be had here): an in-process server that
// keeps its state as JSON in KSEF_STUB_DIR (default: ksef-stub beside the exe), so logins and
// sessions outlive one run. Every answer is computed from what was sent and what was stored.
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using KSeF.Client.Core.Exceptions;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Models;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Invoices;
using KSeF.Client.Core.Models.Permissions;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.ActiveSessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using Newtonsoft.Json;

namespace KSeF.Client
{
    public class KSeFClient : IKSeFClient
    {
        private static readonly XNamespace Fa3 = "http://crd.gov.pl/wzor/2025/06/25/13775/";

        /// <summary>
        /// Every method of this stub ignores its cancellation token and runs synchronously under
        /// one lock, returning an already completed or faulted task; the library sends HTTP
        /// requests to KSeF and passes the token to them.
        /// </summary>
        public Task<AuthenticationChallengeResponse> GetAuthChallengeAsync(CancellationToken cancellationToken = default) =>
            KsefServer.Call("Other", s =>
            {
                var challenge = new Challenge { Id = KsefServer.Reference("CR"), Timestamp = DateTimeOffset.UtcNow };
                s.Challenges.RemoveAll(c => c.Timestamp < DateTimeOffset.UtcNow.AddMinutes(-10));
                s.Challenges.Add(challenge);
                return new AuthenticationChallengeResponse { Challenge = challenge.Id, Timestamp = challenge.Timestamp };
            });

        public Task<AuthenticationInitResponse> SubmitKsefTokenAuthRequestAsync(AuthenticationKsefTokenRequest request, CancellationToken cancellationToken = default) =>
            KsefServer.Call("Other", s =>
            {
                var nip = request.ContextIdentifier?.Value ?? "";
                var operation = new AuthOperation
                {
                    ReferenceNumber = KsefServer.Reference("AU"),
                    ContextNip = nip,
                    StartDate = DateTimeOffset.UtcNow,
                    AuthenticationToken = KsefServer.NewToken(),
                    AuthenticationTokenValidUntil = DateTimeOffset.UtcNow.AddMinutes(15),
                };
                var challenge = s.Challenges.FirstOrDefault(c => c.Id == request.Challenge);
                s.Challenges.Remove(challenge);
                string text;
                try { text = Encoding.UTF8.GetString(KsefServer.KeyPair().Decrypt(Convert.FromBase64String(request.EncryptedToken ?? ""), true)); }
                catch (Exception) { text = ""; }
                var separator = text.LastIndexOf('|');
                var token = separator < 0 ? "" : text.Substring(0, separator);
                // Any decrypted text that ends in the challenge time in milliseconds and contains
                // |nip-NIP| passes, so the token itself is never looked up; KSeF accepts only
                // tokens it has issued and not revoked.
                if (challenge == null || challenge.Timestamp < DateTimeOffset.UtcNow.AddMinutes(-10))
                    operation.Fail("Nieznane lub wygasłe wyzwanie autoryzacyjne.");
                else if (separator < 0 || text.Substring(separator + 1) != challenge.Timestamp.ToUnixTimeMilliseconds().ToString())
                    operation.Fail("Zaszyfrowany token nie zawiera czasu wyzwania.");
                else if (request.ContextIdentifier?.Type != AuthenticationTokenContextIdentifierType.Nip || !token.Contains($"|nip-{nip}|"))
                    operation.Fail($"Token nie uprawnia do kontekstu NIP {nip}.");
                else
                {
                    // The outcome is set at once, so the status never reports 100 (in progress) as
                    // KSeF does while it is still verifying the request.
                    operation.StatusCode = 200;
                    operation.Description = "Uwierzytelnianie zakończone sukcesem";
                }
                s.AuthOperations.Add(operation);
                return new AuthenticationInitResponse
                {
                    ReferenceNumber = operation.ReferenceNumber,
                    AuthenticationToken = new TokenInfo { Token = operation.AuthenticationToken, ValidUntil = operation.AuthenticationTokenValidUntil }
                };
            });

        public Task<AuthenticationStatusResponse> GetAuthStatusAsync(string referenceNumber, string authenticationToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("Other", s =>
            {
                var operation = s.AuthOperations.FirstOrDefault(o => o.ReferenceNumber == referenceNumber && o.AuthenticationToken == authenticationToken)
                    ?? throw new KsefApiException("Nieprawidłowy token uwierzytelniania.", 401);
                return new AuthenticationStatusResponse { StartDate = operation.StartDate, Status = operation.Status() };
            });

        public Task<AuthenticationOperationStatusResponse> GetAccessTokenAsync(string authenticationToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("Other", s =>
            {
                var operation = s.AuthOperations.FirstOrDefault(o => o.AuthenticationToken == authenticationToken && o.AuthenticationTokenValidUntil > DateTimeOffset.UtcNow)
                    ?? throw new KsefApiException("Nieprawidłowy lub wygasły token uwierzytelniania.", 401);
                if (operation.StatusCode != 200) throw new KsefApiException("Uwierzytelnianie nie zakończyło się sukcesem: " + operation.Description, 400);
                if (operation.RefreshToken != null) throw new KsefApiException("Tokeny tego uwierzytelniania zostały już pobrane.", 400);
                operation.RefreshToken = KsefServer.NewToken();
                operation.RefreshTokenValidUntil = DateTimeOffset.UtcNow.AddDays(7);
                return new AuthenticationOperationStatusResponse
                {
                    AccessToken = operation.NewAccessToken(),
                    RefreshToken = new TokenInfo { Token = operation.RefreshToken, ValidUntil = operation.RefreshTokenValidUntil }
                };
            });

        public Task<RefreshTokenResponse> RefreshAccessTokenAsync(string refreshToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("Other", s =>
            {
                var operation = s.AuthOperations.FirstOrDefault(o => o.RefreshToken == refreshToken && o.RefreshTokenValidUntil > DateTimeOffset.UtcNow)
                    ?? throw new KsefApiException("Nieprawidłowy lub wygasły token odświeżania.", 401);
                return new RefreshTokenResponse { AccessToken = operation.NewAccessToken() };
            });

        public Task<AuthenticationListResponse> GetActiveSessions(string accessToken, int? pageSize, string continuationToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("SessionList", s =>
            {
                var current = s.Authorize(accessToken);
                // The continuation token here is the number of items already returned, as a
                // decimal string (after the first page of 10 out of 25 it is "10"), and one that
                // does not parse restarts at 0; KSeF's tokens are opaque.
                int.TryParse(continuationToken, out var skip);
                var all = s.AuthOperations.Where(o => o.ContextNip == current.ContextNip).OrderByDescending(o => o.StartDate).ToList();
                var page = all.Skip(skip).Take(pageSize ?? 10).ToList();
                return new AuthenticationListResponse
                {
                    Items = page.Select(o => new AuthenticationListItem
                    {
                        ReferenceNumber = o.ReferenceNumber,
                        StartDate = o.StartDate,
                        Status = o.Status(),
                        IsCurrent = o == current,
                        IsTokenRedeemed = o.RefreshToken != null,
                        RefreshTokenValidUntil = o.RefreshToken == null ? null : o.RefreshTokenValidUntil
                    }).ToList(),
                    ContinuationToken = skip + page.Count < all.Count ? (skip + page.Count).ToString() : null
                };
            });

        /// <summary>
        /// upoVersion is ignored here; the library sends it to KSeF to choose the version of the
        /// UPO schema.
        /// </summary>
        public Task<OpenOnlineSessionResponse> OpenOnlineSessionAsync(OpenOnlineSessionRequest request, string accessToken, string upoVersion = null, CancellationToken cancellationToken = default) =>
            KsefServer.Call("OnlineSession", s =>
            {
                var context = s.Authorize(accessToken);
                var form = request.FormCode;
                if (form?.SystemCode != "FA (3)" || form.SchemaVersion != "1-0E" || form.Value != "FA")
                    throw new KsefApiException($"Nieobsługiwany formularz {form?.SystemCode} {form?.SchemaVersion} {form?.Value}.", 400);
                byte[] key, iv;
                try
                {
                    key = KsefServer.KeyPair().Decrypt(Convert.FromBase64String(request.Encryption.EncryptedSymmetricKey), true);
                    iv = Convert.FromBase64String(request.Encryption.InitializationVector);
                }
                catch (Exception) { throw new KsefApiException("Nie udało się odczytać klucza symetrycznego sesji.", 400); }
                if (key.Length != 32 || iv.Length != 16) throw new KsefApiException("Klucz sesji musi mieć 256 bitów, a wektor IV 128 bitów.", 400);
                var session = new Session
                {
                    ReferenceNumber = KsefServer.Reference("SO"),
                    ContextNip = context.ContextNip,
                    Key = key,
                    Iv = iv,
                    DateCreated = DateTimeOffset.UtcNow,
                    DateUpdated = DateTimeOffset.UtcNow,
                    ValidUntil = DateTimeOffset.UtcNow.AddHours(12)
                };
                s.Sessions.Add(session);
                return new OpenOnlineSessionResponse { ReferenceNumber = session.ReferenceNumber, ValidUntil = session.ValidUntil };
            });

        public Task<SendInvoiceResponse> SendOnlineSessionInvoiceAsync(SendInvoiceRequest request, string sessionReferenceNumber, string accessToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("InvoiceSend", s =>
            {
                var session = s.Session(sessionReferenceNumber, s.Authorize(accessToken));
                if (session.Closed || session.ValidUntil < DateTimeOffset.UtcNow) throw new KsefApiException("Sesja jest zamknięta.", 400);
                byte[] encrypted, content;
                try
                {
                    encrypted = Convert.FromBase64String(request.EncryptedInvoiceContent);
                    KsefServer.CheckHash(encrypted, request.EncryptedInvoiceHash, request.EncryptedInvoiceSize, "zaszyfrowanej faktury");
                    using var aes = Aes.Create();
                    using var decryptor = aes.CreateDecryptor(session.Key, session.Iv);
                    content = decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);
                }
                catch (KsefApiException) { throw; }
                catch (Exception) { throw new KsefApiException("Nie udało się odszyfrować faktury kluczem sesji.", 400); }
                KsefServer.CheckHash(content, request.InvoiceHash, request.InvoiceSize, "faktury");

                var invoice = new StoredInvoice
                {
                    ReferenceNumber = KsefServer.Reference("EE"),
                    SessionReference = session.ReferenceNumber,
                    AcquisitionDate = DateTimeOffset.UtcNow,
                    InvoiceHash = request.InvoiceHash,
                    StatusCode = 450,
                };
                // The invoice is judged at once from a few FA (3) fields and its status is final
                // when the send returns; KSeF validates the whole document against the schema and
                // processes it after the send.
                try
                {
                    var root = XDocument.Parse(Encoding.UTF8.GetString(content).TrimStart('\uFEFF')).Root;
                    string Value(params string[] path) => path.Aggregate(root, (e, name) => e?.Element(Fa3 + name))?.Value;
                    invoice.SellerNip = Value("Podmiot1", "DaneIdentyfikacyjne", "NIP");
                    invoice.BuyerNip = Value("Podmiot2", "DaneIdentyfikacyjne", "NIP");
                    invoice.InvoiceNumber = Value("Fa", "P_2");
                    invoice.IssueDate = Value("Fa", "P_1");
                    invoice.GrossAmount = Value("Fa", "P_15");
                    if (root.Name != Fa3 + "Faktura" || (string)root.Element(Fa3 + "Naglowek")?.Element(Fa3 + "KodFormularza")?.Attribute("kodSystemowy") != "FA (3)")
                        invoice.Description = "Dokument nie jest fakturą FA (3).";
                    else if (invoice.SellerNip != session.ContextNip)
                        invoice.Description = $"NIP sprzedawcy {invoice.SellerNip} nie jest NIP-em kontekstu {session.ContextNip}.";
                    else if (string.IsNullOrEmpty(invoice.InvoiceNumber))
                        invoice.Description = "Faktura nie ma numeru (P_2).";
                    else if (s.Invoices.Any(i => i.StatusCode == 200 && i.SellerNip == invoice.SellerNip && i.InvoiceNumber == invoice.InvoiceNumber))
                    {
                        invoice.StatusCode = 440;
                        invoice.Description = $"Duplikat faktury: numer {invoice.InvoiceNumber} został już użyty przez sprzedawcę.";
                    }
                    else
                    {
                        invoice.StatusCode = 200;
                        invoice.Description = "Sukces";
                        invoice.KsefNumber = KsefServer.KsefNumber(invoice.SellerNip, invoice.AcquisitionDate);
                    }
                }
                catch (System.Xml.XmlException e) { invoice.Description = "Dokument nie jest poprawnym XML: " + e.Message; }
                s.Invoices.Add(invoice);
                session.DateUpdated = DateTimeOffset.UtcNow;
                return new SendInvoiceResponse { ReferenceNumber = invoice.ReferenceNumber };
            });

        public Task CloseOnlineSessionAsync(string sessionReferenceNumber, string accessToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("OnlineSession", s =>
            {
                var session = s.Session(sessionReferenceNumber, s.Authorize(accessToken));
                if (session.Closed) throw new KsefApiException("Sesja jest już zamknięta.", 400);
                session.Closed = true;
                session.DateUpdated = DateTimeOffset.UtcNow;
                // The UPO is built and saved under the state folder as the session closes, and
                // GetSessionStatusAsync gives a file URI to it; KSeF generates the UPO after
                // processing and serves it over HTTPS.
                var accepted = s.Invoices.Where(i => i.SessionReference == session.ReferenceNumber && i.StatusCode == 200).ToList();
                if (accepted.Count > 0)
                {
                    var upo = new XElement("UPO",
                        new XElement("NumerReferencyjnySesji", session.ReferenceNumber),
                        new XElement("NipKontekstu", session.ContextNip),
                        new XElement("DataWytworzeniaUPO", session.DateUpdated.ToString("O")),
                        accepted.Select(i => i.UpoDocument()));
                    var file = Path.Combine(KsefServer.StateDir, "upo", session.ReferenceNumber + ".xml");
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    upo.Save(file);
                    session.UpoFile = file;
                }
                return true;
            });

        public Task<SessionStatusResponse> GetSessionStatusAsync(string sessionReferenceNumber, string accessToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("SessionMisc", s =>
            {
                var session = s.Session(sessionReferenceNumber, s.Authorize(accessToken));
                var invoices = s.Invoices.Where(i => i.SessionReference == session.ReferenceNumber).ToList();
                return new SessionStatusResponse
                {
                    Status = session.Closed
                        ? new StatusInfo { Code = 200, Description = "Sesja interaktywna przetworzona pomyślnie" }
                        : new StatusInfo { Code = 100, Description = "Sesja interaktywna otwarta" },
                    DateCreated = session.DateCreated,
                    DateUpdated = session.DateUpdated,
                    ValidUntil = session.ValidUntil,
                    InvoiceCount = invoices.Count,
                    SuccessfulInvoiceCount = invoices.Count(i => i.StatusCode == 200),
                    FailedInvoiceCount = invoices.Count(i => i.StatusCode != 200),
                    Upo = session.UpoFile == null ? null : new UpoResponse
                    {
                        Pages = [new UpoPageResponse
                        {
                            ReferenceNumber = Path.GetFileNameWithoutExtension(session.UpoFile),
                            DownloadUrl = new Uri(session.UpoFile),
                            DownloadUrlExpirationDate = session.DateUpdated.AddDays(3)
                        }]
                    }
                };
            });

        public Task<string> GetSessionInvoiceUpoByReferenceNumberAsync(string sessionReferenceNumber, string invoiceReferenceNumber, string accessToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("SessionMisc", s =>
            {
                var session = s.Session(sessionReferenceNumber, s.Authorize(accessToken));
                var invoice = s.Invoices.FirstOrDefault(i => i.SessionReference == session.ReferenceNumber && i.ReferenceNumber == invoiceReferenceNumber)
                    ?? throw new KsefApiException($"Nie znaleziono faktury {invoiceReferenceNumber} w sesji {sessionReferenceNumber}.", 404);
                if (invoice.StatusCode != 200) throw new KsefApiException($"Faktura została odrzucona ({invoice.StatusCode}), nie ma UPO: {invoice.Description}", 400);
                return new XElement("UPO", new XElement("NumerReferencyjnySesji", session.ReferenceNumber), invoice.UpoDocument()).ToString();
            });

        public Task<List<Permission>> GetPermissionsAsync(string accessToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("Other", s =>
            {
                var nip = s.Authorize(accessToken).ContextNip;
                // Every authorized context gets the same five scopes as its owner; KSeF returns
                // the permissions actually granted to the authenticated identity.
                return new[] { "InvoiceRead", "InvoiceWrite", "Introspection", "CredentialsRead", "CredentialsManage" }
                    .Select(scope => new Permission { PermissionScope = scope, ContextIdentifier = nip, AuthorizedIdentifier = nip, Description = "Właściciel kontekstu" })
                    .ToList();
            });

        public Task<RateLimitsResponse> GetRateLimitsAsync(string accessToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("Other", s =>
            {
                s.Authorize(accessToken);
                // The limits come from limits.json in the state folder, or the stub's default of
                // 10 per second, 60 per minute and 1200 per hour for each category; the library
                // reads them from KSeF.
                return KsefServer.Limits();
            });

        public Task<InvoiceMetadataResponse> QueryInvoiceMetadataAsync(DateTime from, int pageSize, string accessToken, CancellationToken cancellationToken = default) =>
            KsefServer.Call("InvoiceMetadata", s =>
            {
                var nip = s.Authorize(accessToken).ContextNip;
                // Only accepted invoices sold by the context and acquired from the given time on
                // are found, oldest first; KSeF's query takes a filter with subject type and date
                // range, so buyers can search as well.
                var found = s.Invoices.Where(i => i.StatusCode == 200 && i.SellerNip == nip && i.AcquisitionDate >= from).OrderBy(i => i.AcquisitionDate).ToList();
                return new InvoiceMetadataResponse
                {
                    HasMore = found.Count > pageSize,
                    Invoices = found.Take(pageSize).Select(i => new InvoiceMetadata
                    {
                        KsefNumber = i.KsefNumber,
                        InvoiceNumber = i.InvoiceNumber,
                        SellerNip = i.SellerNip,
                        BuyerNip = i.BuyerNip,
                        IssueDate = i.IssueDate,
                        AcquisitionDate = i.AcquisitionDate,
                        GrossAmount = i.GrossAmount,
                        InvoiceHash = i.InvoiceHash
                    }).ToList()
                };
            });
    }

    internal static class KsefServer
    {
        private static readonly object guard = new();
        private static readonly Dictionary<string, RSACryptoServiceProvider> keys = new();
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        public static string StateDir => Environment.GetEnvironmentVariable("KSEF_STUB_DIR") is { Length: > 0 } dir
            ? dir : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ksef-stub");

        /// <summary>Counts the call against its category's limits, then runs it on the stored state and saves it.</summary>
        public static Task<T> Call<T>(string category, Func<ServerState, T> work)
        {
            try
            {
                lock (guard)
                {
                    Directory.CreateDirectory(StateDir);
                    var file = Path.Combine(StateDir, "state.json");
                    var state = File.Exists(file) ? JsonConvert.DeserializeObject<ServerState>(File.ReadAllText(file)) : new ServerState();
                    try
                    {
                        state.Count(category, Limits());
                        return Task.FromResult(work(state));
                    }
                    finally { File.WriteAllText(file, JsonConvert.SerializeObject(state, Formatting.Indented)); }
                }
            }
            catch (Exception e) { return Task.FromException<T>(e); }
        }

        /// <summary>Limits from limits.json in the state folder; a category it leaves out gets the default.</summary>
        public static RateLimitsResponse Limits()
        {
            var file = Path.Combine(StateDir, "limits.json");
            var limits = File.Exists(file) ? JsonConvert.DeserializeObject<RateLimitsResponse>(File.ReadAllText(file)) : new RateLimitsResponse();
            foreach (var property in typeof(RateLimitsResponse).GetProperties())
                if (property.GetValue(limits) == null)
                    property.SetValue(limits, new RateLimitValues { PerSecond = 10, PerMinute = 60, PerHour = 1200 });
            return limits;
        }

        public static RSACryptoServiceProvider KeyPair()
        {
            lock (keys)
            {
                var file = Path.Combine(StateDir, "rsa-key.xml");
                if (keys.TryGetValue(file, out var known) && File.Exists(file)) return known;
                var rsa = new RSACryptoServiceProvider(2048) { PersistKeyInCsp = false };
                if (File.Exists(file)) rsa.FromXmlString(File.ReadAllText(file));
                else
                {
                    Directory.CreateDirectory(StateDir);
                    File.WriteAllText(file, rsa.ToXmlString(true));
                }
                return keys[file] = rsa;
            }
        }

        public static string Hex(int bytes)
        {
            var data = new byte[bytes];
            random.GetBytes(data);
            return string.Concat(data.Select(b => b.ToString("X2")));
        }

        public static string NewToken()
        {
            var data = new byte[96];
            random.GetBytes(data);
            return Convert.ToBase64String(data);
        }

        public static string Reference(string kind) => $"{DateTime.UtcNow:yyyyMMdd}-{kind}-{Hex(5)}-{Hex(5)}-{Hex(1)}";

        /// <summary>NIP-YYYYMMDD-12 hex digits, then the CRC-8 (polynomial 0x07) of those 32 characters.</summary>
        public static string KsefNumber(string nip, DateTimeOffset date)
        {
            var number = $"{nip}-{date:yyyyMMdd}-{Hex(6)}";
            byte crc = 0;
            foreach (var b in Encoding.ASCII.GetBytes(number))
            {
                crc ^= b;
                for (var bit = 0; bit < 8; bit++) crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return $"{number}-{crc:X2}";
        }

        public static void CheckHash(byte[] content, string hash, long size, string what)
        {
            using var sha = SHA256.Create();
            if (content.Length != size || Convert.ToBase64String(sha.ComputeHash(content)) != hash)
                throw new KsefApiException($"Skrót lub rozmiar {what} nie zgadza się z przesłaną treścią.", 400);
        }
    }

    internal class ServerState
    {
        public List<Challenge> Challenges { get; set; } = [];
        public List<AuthOperation> AuthOperations { get; set; } = [];
        public List<Session> Sessions { get; set; } = [];
        public List<StoredInvoice> Invoices { get; set; } = [];
        public Dictionary<string, List<DateTimeOffset>> Calls { get; set; } = [];

        public AuthOperation Authorize(string accessToken) =>
            AuthOperations.FirstOrDefault(o => accessToken != null && o.AccessToken == accessToken && o.AccessTokenValidUntil > DateTimeOffset.UtcNow)
            ?? throw new KsefApiException("Brak ważnego tokena dostępu.", 401);

        public Session Session(string referenceNumber, AuthOperation context) =>
            Sessions.FirstOrDefault(s => s.ReferenceNumber == referenceNumber && s.ContextNip == context.ContextNip)
            ?? throw new KsefApiException($"Nie znaleziono sesji {referenceNumber}.", 404);

        /// <summary>Throws while the category has used up a second, minute or hour; the delay is until the window frees.</summary>
        public void Count(string category, RateLimitsResponse limits)
        {
            var limit = (RateLimitValues)typeof(RateLimitsResponse).GetProperty(category).GetValue(limits);
            var now = DateTimeOffset.UtcNow;
            if (!Calls.TryGetValue(category, out var calls)) Calls[category] = calls = [];
            calls.RemoveAll(t => t <= now.AddHours(-1));
            foreach (var (window, allowed) in new[] { (TimeSpan.FromSeconds(1), limit.PerSecond), (TimeSpan.FromMinutes(1), limit.PerMinute), (TimeSpan.FromHours(1), limit.PerHour) })
            {
                var inWindow = calls.Where(t => t > now - window).ToList();
                if (allowed > 0 && inWindow.Count >= allowed)
                    throw new KsefRateLimitException($"Przekroczono limit {allowed} wywołań {category} na {window}.", inWindow.Min() + window - now);
            }
            calls.Add(now);
        }
    }

    internal class Challenge
    {
        public string Id { get; set; }
        public DateTimeOffset Timestamp { get; set; }
    }

    internal class AuthOperation
    {
        public string ReferenceNumber { get; set; }
        public string ContextNip { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public int StatusCode { get; set; }
        public string Description { get; set; }
        public string Reason { get; set; }
        public string AuthenticationToken { get; set; }
        public DateTimeOffset AuthenticationTokenValidUntil { get; set; }
        public string AccessToken { get; set; }
        public DateTimeOffset AccessTokenValidUntil { get; set; }
        public string RefreshToken { get; set; }
        public DateTimeOffset RefreshTokenValidUntil { get; set; }

        public void Fail(string reason)
        {
            StatusCode = 450;
            Description = "Uwierzytelnianie zakończone niepowodzeniem z powodu błędnego tokenu";
            Reason = reason;
        }

        public StatusInfo Status() => new() { Code = StatusCode, Description = Description, Details = Reason == null ? null : [Reason] };

        public TokenInfo NewAccessToken()
        {
            AccessToken = KsefServer.NewToken();
            AccessTokenValidUntil = DateTimeOffset.UtcNow.AddMinutes(15);
            return new TokenInfo { Token = AccessToken, ValidUntil = AccessTokenValidUntil };
        }
    }

    internal class Session
    {
        public string ReferenceNumber { get; set; }
        public string ContextNip { get; set; }
        public byte[] Key { get; set; }
        public byte[] Iv { get; set; }
        public DateTimeOffset DateCreated { get; set; }
        public DateTimeOffset DateUpdated { get; set; }
        public DateTimeOffset ValidUntil { get; set; }
        public bool Closed { get; set; }
        public string UpoFile { get; set; }
    }

    internal class StoredInvoice
    {
        public string ReferenceNumber { get; set; }
        public string SessionReference { get; set; }
        public string KsefNumber { get; set; }
        public string InvoiceNumber { get; set; }
        public string SellerNip { get; set; }
        public string BuyerNip { get; set; }
        public string IssueDate { get; set; }
        public string GrossAmount { get; set; }
        public string InvoiceHash { get; set; }
        public DateTimeOffset AcquisitionDate { get; set; }
        public int StatusCode { get; set; }
        public string Description { get; set; }

        public XElement UpoDocument() => new("Dokument",
            new XElement("NumerKSeFDokumentu", KsefNumber),
            new XElement("NumerFaktury", InvoiceNumber),
            new XElement("NipSprzedawcy", SellerNip),
            new XElement("SkrotDokumentu", InvoiceHash),
            new XElement("DataPrzeslaniaDokumentu", AcquisitionDate.ToString("O")),
            new XElement("DataNadaniaNumeruKSeF", AcquisitionDate.ToString("O")));
    }
}
