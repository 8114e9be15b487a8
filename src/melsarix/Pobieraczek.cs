/*
 * Starts an encrypted export of invoices for a time window and reads its status, then downloads,
 * decrypts and unzips the exported package. The profile supplies the API adapter and the access
 * token for every call. The encryption data created when an export starts is kept in a field, and
 * the download step needs that same data, so an export must be started before its package is
 * downloaded.
 */
using lanneNia.kSeF.Custom;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using KSeF.Client;
using KSeF.Client.Api.Builders.KsefQrCode;
using KSeF.Client.Api.Services;
using KSeF.Client.Api.Services.Internal;
using KSeF.Client.Api.Services.Models;
using KSeF.Client.Clients;
using KSeF.Client.Core.Exceptions;
using KSeF.Client.Core.Interfaces;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Models;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Invoices;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Extensions;
using System.Text.Json;
using System.Threading.Tasks;
using KSeF.Client.Core.Models.QRCode;
using System.Threading;
using lanneNia.kSeF.Custom.Formularze;
using KSeF.Client.Api.Services.ExporatBatchService;
using System.Xml.Serialization;

namespace lanneNia.melsarix;

public class Pobieraczek
    {
        private TProfil profil;
        /// <summary>
        /// Kept from the export request, whose parts only this data decrypts.
        /// </summary>
        private EncryptionData exportEncryption;

        public Pobieraczek(TProfil _profil)
        {
            this.profil = _profil;
        }

        /// <summary>
        /// Filters on the permanent-storage date for one subject type. If the window is empty or
        /// reversed, it returns null without calling the service; for example, a start and end both
        /// at 10:00 give null.
        /// </summary>
        private async Task<OperationResponse> InitiateInvoiceExportAsync(DateTime windowFromUtc, DateTime windowToUtc, InvoiceSubjectType subjectType)
        {
            if (windowToUtc <= windowFromUtc)
                return null;

            // The refresh runs before the encryption data is read. Each new export replaces the
            // stored data, so starting a second export discards the data for the first.
            await profil.adapter.API.cryptographyService.ForceRefreshAsync(CancellationToken.None);
            exportEncryption = profil.adapter.API.cryptographyService.GetEncryptionData();

            InvoiceQueryFilters filters = new()
            {
                SubjectType = subjectType,
                DateRange = new DateRange
                {
                    DateType = DateType.PermanentStorage,
                    From = windowFromUtc,
                    To = windowToUtc,
                    RestrictToPermanentStorageHwmDate = true
                }
            };

            var request = new InvoiceExportRequest
            {
                Filters = filters,
                Encryption = exportEncryption.EncryptionInfo
            };

            // If the profile has no access token, a null token is passed on as it is.
            return await this.profil.adapter.API.ksefClient.ExportInvoicesAsync(request, this.profil.accessToken?.Token, CancellationToken.None);
        }

        /// <summary>
        /// The reference number comes from the response that started the export.
        /// </summary>
        private async Task<InvoiceExportStatusResponse> GetExportStatusAsync(string referenceNumber)
        {
            return await this.profil.adapter.API.ksefClient.GetInvoiceExportStatusAsync(referenceNumber, this.profil.accessToken?.Token, CancellationToken.None);
        }

        /// <summary>
        /// Returns true once unzipping finishes. Errors from the download, decryption or unzip
        /// propagate to the caller.
        /// </summary>
        private async Task<bool> DownloadAndProcessPackageAsync(InvoiceExportPackage package, EncryptionData encryptionData)
        {
            var metadataSummaries = new List<InvoiceSummary>();
            var invoiceXmlFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            var decryptedArchiveStream = await BatchUtils.DownloadAndDecryptPackagePartsAsync(
               package.Parts,
               encryptionData,
               this.profil.adapter.API.cryptographyService,
               null,
               CancellationToken.None
           ).ConfigureAwait(false);

            // The try/finally disposes the decrypted stream even when unzipping throws.
            try
            {
                var unzippedFiles = await BatchUtils.UnzipAsync(decryptedArchiveStream, CancellationToken.None).ConfigureAwait(false);
                return true;
            }
            finally
            {
                decryptedArchiveStream?.Dispose();
            }
        }
    }
