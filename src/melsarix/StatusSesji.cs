/*
 * Shows the status of an online invoice-sending session in a read-only dialog and lets the user
 * refresh it. The constructor stores the profile, the opened session and a first status.
 * PokazStatus copies whatever status is current into the controls; it runs on Load and again after
 * each successful refresh. A refresh re-checks the session through the profile, using the
 * reference number on screen, and then takes over the profile's statusSesji.
 */
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using System.Text.Json;

namespace lanneNia.melsarix;

public partial class StatusSesji : Form
{
    private readonly TProfil profil;
    private readonly OpenOnlineSessionResponse sesja;
    /// <summary>
    /// Not readonly, because a refresh replaces it with the profile's newer status.
    /// </summary>
    private SessionStatusResponse statusSesji;
    public StatusSesji(TProfil _profil, OpenOnlineSessionResponse _sesja , SessionStatusResponse _statusSesji)
    {
        InitializeComponent();
        profil = _profil;
        sesja = _sesja;
        statusSesji = _statusSesji;
    }

    void PokazStatus()
    {
        eNumerRef.Text = sesja.ReferenceNumber;
        eStatus.Text = statusSesji.Status.Description;
        eStatusCode.Text = statusSesji.Status.Code.ToString();
        // Null details clear the box; otherwise each detail string becomes one line.
        if (statusSesji.Status.Details == null)
            eStatusDetails.Text = "";
        else
            eStatusDetails.Lines = [.. statusSesji.Status.Details];
        eCreated.Text = statusSesji.DateCreated.ToString("yyyy-MM-dd HH:mm:ss");
        eUpdated.Text = statusSesji.DateUpdated.ToString("yyyy-MM-dd HH:mm:ss");
        eValidTo.Text = statusSesji.ValidUntil.ToString();
        // A zero or negative total shows a text instead of a number, while zero failed or
        // successful counts leave their boxes blank.
        eInvoices.Text = (statusSesji.InvoiceCount > 0) ? statusSesji.InvoiceCount.ToString() : "żadnych faktur";
        eFailed.Text = (statusSesji.FailedInvoiceCount > 0) ? statusSesji.FailedInvoiceCount.ToString() : "";
        eSuccess.Text = (statusSesji.SuccessfulInvoiceCount > 0) ? statusSesji.SuccessfulInvoiceCount.ToString() : "";

        bOdswiezStatus.Text = "Odśwież status";
        if( statusSesji.Upo == null )
        {
            lv.Visible = false;
            lbUpoSesji.Text = "Nie ma UPO dla tej sesji.";
        } else
        {
            // Any exception while listing UPO pages hides the list and adds the exception message
            // to the label.
            try
            {
                lv.BeginUpdate();
                lv.Items.Clear();
                foreach( UpoPageResponse p in statusSesji.Upo.Pages )
                {
                    ListViewItem i = lv.Items.Add(p.ReferenceNumber);
                    // Each row keeps its page object in Tag.
                    i.Tag = p;
                    i.SubItems.Add(p.DownloadUrl.ToString());
                    i.SubItems.Add(p.DownloadUrlExpirationDate.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                lv.EndUpdate();
                lv.Visible = true;
                lbUpoSesji.Text = $"UPO sesji: {statusSesji.Upo.Pages.Count} stron";
            } catch( Exception x )
            {
                lv.Visible = false;
                lbUpoSesji.Text = "Nie ma UPO dla tej sesji. " + x.Message;
            }
        }
    }
    private void StatusSesji_Load(object sender, EventArgs e)
    {
        PokazStatus();
    }

    private async void bOdswiezStatus_Click(object sender, EventArgs e)
    {
        bOdswiezStatus.Text = "Odświeżanie...";
        bool OK = await profil.SprawdzStatusSesji(eNumerRef.Text);
        // The new status is taken only when the call succeeds and both profile fields are set;
        // otherwise the old status stays on screen.
        if ( !OK || profil.statusSesji == null || profil.sesja == null)
            bOdswiezStatus.Text = "Nie ma informacji.";
        else
        {
            statusSesji = profil.statusSesji;
            PokazStatus();
        }
    }
}
