// Stand-in for the KSeF client library (not served by NuGet): the data types the program uses,
// in the namespaces its using directives name.
using KSeF.Client.Core.Models;

namespace KSeF.Client.Core.Models
{
    public class TokenInfo
    {
        public string Token { get; set; }
        public DateTimeOffset ValidUntil { get; set; }
    }

    public class StatusInfo
    {
        public int Code { get; set; }
        public string Description { get; set; }
        public ICollection<string> Details { get; set; }
        public override string ToString() => $"{Code} {Description}";
    }

    public class RateLimitValues
    {
        public int PerSecond { get; set; }
        public int PerMinute { get; set; }
        public int PerHour { get; set; }
    }

    /// <summary>Limits per category of calls; the names are the categories.</summary>
    public class RateLimitsResponse
    {
        public RateLimitValues OnlineSession { get; set; }
        public RateLimitValues BatchSession { get; set; }
        public RateLimitValues InvoiceSend { get; set; }
        public RateLimitValues InvoiceStatus { get; set; }
        public RateLimitValues SessionList { get; set; }
        public RateLimitValues SessionInvoiceList { get; set; }
        public RateLimitValues SessionMisc { get; set; }
        public RateLimitValues InvoiceMetadata { get; set; }
        public RateLimitValues InvoiceExport { get; set; }
        public RateLimitValues InvoiceExportStatus { get; set; }
        public RateLimitValues InvoiceDownload { get; set; }
        public RateLimitValues Other { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Authorization
{
    public class AuthenticationChallengeResponse
    {
        public string Challenge { get; set; }
        public DateTimeOffset Timestamp { get; set; }
    }

    public enum AuthenticationTokenContextIdentifierType { Nip }

    public class AuthenticationTokenContextIdentifier
    {
        public AuthenticationTokenContextIdentifierType Type { get; set; }
        public string Value { get; set; }
    }

    public class AuthenticationKsefTokenRequest
    {
        public string Challenge { get; set; }
        public AuthenticationTokenContextIdentifier ContextIdentifier { get; set; }
        public string EncryptedToken { get; set; }
        public object AuthorizationPolicy { get; set; }
    }

    public class AuthenticationInitResponse
    {
        public string ReferenceNumber { get; set; }
        public TokenInfo AuthenticationToken { get; set; }
    }

    public class AuthenticationStatusResponse
    {
        public DateTimeOffset StartDate { get; set; }
        public StatusInfo Status { get; set; }
    }

    public class AuthenticationOperationStatusResponse
    {
        public TokenInfo AccessToken { get; set; }
        public TokenInfo RefreshToken { get; set; }
    }

    public class RefreshTokenResponse
    {
        public TokenInfo AccessToken { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Sessions
{
    public class EncryptionInfo
    {
        public string EncryptedSymmetricKey { get; set; }
        public string InitializationVector { get; set; }
    }

    public class EncryptionData
    {
        public byte[] CipherKey { get; set; }
        public byte[] CipherIv { get; set; }
        public EncryptionInfo EncryptionInfo { get; set; }
    }

    public class FileMetadata
    {
        public string HashSHA { get; set; }
        public long FileSize { get; set; }
    }

    public class UpoPageResponse
    {
        public string ReferenceNumber { get; set; }
        public Uri DownloadUrl { get; set; }
        public DateTimeOffset DownloadUrlExpirationDate { get; set; }
    }

    public class UpoResponse
    {
        public List<UpoPageResponse> Pages { get; set; } = [];
    }

    public class SessionStatusResponse
    {
        public StatusInfo Status { get; set; }
        public DateTimeOffset DateCreated { get; set; }
        public DateTimeOffset DateUpdated { get; set; }
        public DateTimeOffset? ValidUntil { get; set; }
        public UpoResponse Upo { get; set; }
        public int? InvoiceCount { get; set; }
        public int? SuccessfulInvoiceCount { get; set; }
        public int? FailedInvoiceCount { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Sessions.OnlineSession
{
    public class FormCode
    {
        public string SystemCode { get; set; }
        public string SchemaVersion { get; set; }
        public string Value { get; set; }
    }

    public class OpenOnlineSessionRequest
    {
        public FormCode FormCode { get; set; }
        public EncryptionInfo Encryption { get; set; }
    }

    public class OpenOnlineSessionResponse
    {
        public string ReferenceNumber { get; set; }
        public DateTimeOffset ValidUntil { get; set; }
    }

    public class SendInvoiceRequest
    {
        public string InvoiceHash { get; set; }
        public long InvoiceSize { get; set; }
        public string EncryptedInvoiceHash { get; set; }
        public long EncryptedInvoiceSize { get; set; }
        public string EncryptedInvoiceContent { get; set; }
    }

    public class SendInvoiceResponse
    {
        public string ReferenceNumber { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Sessions.ActiveSessions
{
    public class AuthenticationListItem
    {
        public string ReferenceNumber { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public StatusInfo Status { get; set; }
        public bool IsCurrent { get; set; }
        public bool IsTokenRedeemed { get; set; }
        public DateTimeOffset? RefreshTokenValidUntil { get; set; }
    }

    public class AuthenticationListResponse
    {
        public List<AuthenticationListItem> Items { get; set; } = [];
        public string ContinuationToken { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Permissions
{
    public class Permission
    {
        public string PermissionScope { get; set; }
        public string ContextIdentifier { get; set; }
        public string AuthorizedIdentifier { get; set; }
        public string Description { get; set; }
    }
}

namespace KSeF.Client.Core.Models.Invoices
{
    public class InvoiceMetadata
    {
        public string KsefNumber { get; set; }
        public string InvoiceNumber { get; set; }
        public string SellerNip { get; set; }
        public string BuyerNip { get; set; }
        public string IssueDate { get; set; }
        public DateTimeOffset AcquisitionDate { get; set; }
        public string GrossAmount { get; set; }
        public string InvoiceHash { get; set; }
    }

    public class InvoiceMetadataResponse
    {
        public bool HasMore { get; set; }
        public List<InvoiceMetadata> Invoices { get; set; } = [];
    }
}
