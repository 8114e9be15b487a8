// Stand-in for the KSeF client library (not served by NuGet): exceptions, request builders and
// client interfaces the program calls. KSeFClient.cs holds the in-process KSeF behind them.
using KSeF.Client.Core.Models;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Invoices;
using KSeF.Client.Core.Models.Permissions;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.ActiveSessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;

namespace KSeF.Client.Core.Exceptions
{
    public class ApiExceptionContent
    {
        public int ExceptionCode { get; set; }
        public string ExceptionDescription { get; set; }
    }

    public class ApiErrorResponse
    {
        public ApiExceptionContent Exception { get; set; }
    }

    [Serializable]
    public class KsefApiException(string message, int statusCode)
        : Exception(message)
    {
        public int StatusCode { get; } = statusCode;
        /// <summary>
        /// In this stub the error body is made from the message, with the HTTP status as its code;
        /// the library fills it from the error JSON that KSeF returns, whose codes are KSeF's own.
        /// </summary>
        public ApiErrorResponse ErrorResponse { get; } = new() { Exception = new() { ExceptionCode = statusCode, ExceptionDescription = message } };
    }

    [Serializable]
    public class KsefRateLimitException(string message, TimeSpan recommendedDelay)
        : KsefApiException(message, 429)
    {
        public TimeSpan RecommendedDelay { get; } = recommendedDelay;
    }
}

namespace KSeF.Client.Core.Interfaces.Clients
{
    public interface ISessionStatusClient
    {
        Task<SessionStatusResponse> GetSessionStatusAsync(string sessionReferenceNumber, string accessToken, CancellationToken cancellationToken = default);
        Task<string> GetSessionInvoiceUpoByReferenceNumberAsync(string sessionReferenceNumber, string invoiceReferenceNumber, string accessToken, CancellationToken cancellationToken = default);
    }

    public interface IKSeFClient : ISessionStatusClient
    {
        Task<AuthenticationChallengeResponse> GetAuthChallengeAsync(CancellationToken cancellationToken = default);
        Task<AuthenticationInitResponse> SubmitKsefTokenAuthRequestAsync(AuthenticationKsefTokenRequest request, CancellationToken cancellationToken = default);
        Task<AuthenticationStatusResponse> GetAuthStatusAsync(string referenceNumber, string authenticationToken, CancellationToken cancellationToken = default);
        Task<AuthenticationOperationStatusResponse> GetAccessTokenAsync(string authenticationToken, CancellationToken cancellationToken = default);
        Task<RefreshTokenResponse> RefreshAccessTokenAsync(string refreshToken, CancellationToken cancellationToken = default);
        Task<AuthenticationListResponse> GetActiveSessions(string accessToken, int? pageSize, string continuationToken, CancellationToken cancellationToken = default);
        Task<OpenOnlineSessionResponse> OpenOnlineSessionAsync(OpenOnlineSessionRequest request, string accessToken, string upoVersion = null, CancellationToken cancellationToken = default);
        Task<SendInvoiceResponse> SendOnlineSessionInvoiceAsync(SendInvoiceRequest request, string sessionReferenceNumber, string accessToken, CancellationToken cancellationToken = default);
        Task CloseOnlineSessionAsync(string sessionReferenceNumber, string accessToken, CancellationToken cancellationToken = default);
        Task<List<Permission>> GetPermissionsAsync(string accessToken, CancellationToken cancellationToken = default);
        Task<RateLimitsResponse> GetRateLimitsAsync(string accessToken, CancellationToken cancellationToken = default);
        Task<InvoiceMetadataResponse> QueryInvoiceMetadataAsync(DateTime from, int pageSize, string accessToken, CancellationToken cancellationToken = default);
    }
}

namespace KSeF.Client.Api.Builders.Online
{
    public class OpenOnlineSessionRequestBuilder
    {
        private readonly OpenOnlineSessionRequest request = new();

        public static OpenOnlineSessionRequestBuilder Create() => new();

        public OpenOnlineSessionRequestBuilder WithFormCode(string systemCode, string schemaVersion, string value)
        {
            request.FormCode = new FormCode { SystemCode = systemCode, SchemaVersion = schemaVersion, Value = value };
            return this;
        }

        public OpenOnlineSessionRequestBuilder WithEncryption(string encryptedSymmetricKey, string initializationVector)
        {
            request.Encryption = new EncryptionInfo { EncryptedSymmetricKey = encryptedSymmetricKey, InitializationVector = initializationVector };
            return this;
        }

        public OpenOnlineSessionRequest Build() => request;
    }

    public class SendInvoiceOnlineSessionRequestBuilder
    {
        private readonly SendInvoiceRequest request = new();

        public static SendInvoiceOnlineSessionRequestBuilder Create() => new();

        public SendInvoiceOnlineSessionRequestBuilder WithInvoiceHash(string hash, long size)
        {
            request.InvoiceHash = hash;
            request.InvoiceSize = size;
            return this;
        }

        public SendInvoiceOnlineSessionRequestBuilder WithEncryptedDocumentHash(string hash, long size)
        {
            request.EncryptedInvoiceHash = hash;
            request.EncryptedInvoiceSize = size;
            return this;
        }

        public SendInvoiceOnlineSessionRequestBuilder WithEncryptedDocumentContent(string base64Content)
        {
            request.EncryptedInvoiceContent = base64Content;
            return this;
        }

        public SendInvoiceRequest Build() => request;
    }
}
