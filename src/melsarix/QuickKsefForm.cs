/*
 * A Windows Forms window that runs single KSeF reads for a profile: permissions, limits, invoice
 * metadata from about the last three months, and active online sessions. Each click handler awaits
 * its call, turns the result into indented JSON with Newtonsoft.Json, appends it to the log box,
 * and then passes the same JSON to the profile's SaveJson under a fixed name. The adapter is taken
 * from the profile once, in the constructor. Every handler catches its own errors and writes them
 * to the log.
 */
using lanneNia.Services;
using KSeF.Client.Core.Models.Authorization;
using System;
using System.Windows.Forms;

namespace lanneNia.melsarix
{
    public class QuickKsefForm : Form
    {
        private System.Windows.Forms.Label lblEnvironment;
        private System.Windows.Forms.Button btnReadPermissions;
        private System.Windows.Forms.Button btnReadLimits;
        private System.Windows.Forms.Button btnReadInvoiceMeta;
        private System.Windows.Forms.TextBox txtLog;

        /// <summary>
        /// Copied from profil.adapter when the form is built. If the profile's field is reassigned
        /// later, this form keeps using the old reference.
        /// </summary>
        private KsefClientAdapter _adapter;
        /// <summary>
        /// Supplies the access token for the sessions read and receives every saved JSON result
        /// through SaveJson.
        /// </summary>
        private readonly TProfil profil;
        private System.Windows.Forms.Button bSesjeOnline;
        private System.Windows.Forms.Button bSesjeWsadowe;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components = null;

        public QuickKsefForm(TProfil _profil)
        {
            InitializeComponent();
            profil = _profil;
            _adapter = profil.adapter;
        }

        /// <summary>
        /// The try/catch keeps exceptions inside this async void handler, so a failed read is
        /// logged and not raised on the UI thread. With no adapter, the click does nothing and logs
        /// nothing.
        /// </summary>
        private async void btnReadPermissions_Click(object sender, EventArgs e)
        {
            if (_adapter == null) return;
            try
            {
                var res = await _adapter.ReadPermissionsAsync();
                var json = Newtonsoft.Json.JsonConvert.SerializeObject(res, Newtonsoft.Json.Formatting.Indented);
                Log("Uprawnienia:\n" + json);
                // Saving comes after logging and only on success, so a failed read or
                // serialization saves no file.
                profil.SaveJson(json, "uprawnienia");
            }
            catch (Exception ex)
            {
                // The logged text holds the full exception text followed by its message again.
                Log("Błąd: " + ex.ToString() + ex.Message);
            }
        }

        private async void btnReadLimits_Click(object sender, EventArgs e)
        {
            if (_adapter == null) return;
            try
            {
                var res = await _adapter.ReadLimitsAsync();
                var json = Newtonsoft.Json.JsonConvert.SerializeObject(res, Newtonsoft.Json.Formatting.Indented);
                Log("Limity:\n" + json);

                profil.SaveJson(json, "limity");
            }
            catch (Exception ex)
            {
                Log("Błąd: " + ex.ToString() + ex.Message);
            }
        }

        private async void btnReadInvoiceMeta_Click(object sender, EventArgs e)
        {
            if (_adapter == null) return;
            try
            {
                // Pobranie metadanych faktur z ostatnich trzech miesięcy.
                // From is three months back plus one day, local time with the time of day kept.
                // For example, 31 May gives 28 Feb (29 in a leap year), then 1 Mar.
                var from = DateTime.Now.AddMonths(-3).AddDays(1);
                // Passed as is to the adapter, together with the start date.
                int pageSize = 250;

                var res = await _adapter.ReadInvoiceMetadataAsync(from, pageSize);

                var json = Newtonsoft.Json.JsonConvert.SerializeObject(res, Newtonsoft.Json.Formatting.Indented);
                Log("Metadane faktur:\n" + json);

                profil.SaveJson(json, "metadane_faktur");
            }
            catch (Exception ex)
            {
                Log("Błąd: " + ex.ToString() + ex.Message);
            }
        }

        /// <summary>
        /// Each entry is prefixed with the local time as HH:mm:ss and ends with a newline. The
        /// handlers' awaits resume on the UI context, so appending to txtLog here is done on the UI
        /// thread.
        /// </summary>
        private void Log(string text)
        {
            txtLog.AppendText($"[{DateTime.Now:HH:mm:ss}] {text}{Environment.NewLine}");
        }

        private async void bSesjeOnline_Click(object sender, EventArgs e)
        {
            try
            {
                // This check runs before the _adapter check, so a missing token is logged even without
                // an adapter. Errors are logged like those of the other reads.
                if (profil.accessToken == null)
                {
                    throw new InvalidOperationException(
                       "Nie mogę pobrać uprawnień. Profil musi zawierać token dostępu");
                }
                if (_adapter == null) return;
                // This read goes straight to the client behind the adapter and passes the
                // profile's token string. It makes a single request and does not follow any
                // continuation token.
                KSeF.Client.Core.Models.Sessions.ActiveSessions.AuthenticationListResponse res =
                    await _adapter.API.ksefClient.GetActiveSessions(
                        accessToken: profil.accessToken.Token,
                        pageSize: 50,
                        continuationToken: ""
                        );
                var json = Newtonsoft.Json.JsonConvert.SerializeObject(res, Newtonsoft.Json.Formatting.Indented);
                Log("Sesje online:\n" + json);
                profil.SaveJson(json, "sesje_online");
            }
            catch (Exception ex)
            {
                Log("Błąd: " + ex.ToString() + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the controls at fixed positions, with the buttons on the left and the log on the
        /// right. Click handlers are attached here for four of the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEnvironment = new System.Windows.Forms.Label();
            this.btnReadPermissions = new System.Windows.Forms.Button();
            this.btnReadLimits = new System.Windows.Forms.Button();
            this.btnReadInvoiceMeta = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bSesjeOnline = new System.Windows.Forms.Button();
            this.bSesjeWsadowe = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEnvironment
            // 
            this.lblEnvironment.Location = new System.Drawing.Point(31, 181);
            this.lblEnvironment.Name = "lblEnvironment";
            this.lblEnvironment.Size = new System.Drawing.Size(100, 23);
            this.lblEnvironment.TabIndex = 1;
            // 
            // btnReadPermissions
            // 
            this.btnReadPermissions.Location = new System.Drawing.Point(31, 280);
            this.btnReadPermissions.Name = "btnReadPermissions";
            this.btnReadPermissions.Size = new System.Drawing.Size(159, 23);
            this.btnReadPermissions.TabIndex = 8;
            this.btnReadPermissions.Text = "Odczyt uprawnień";
            this.btnReadPermissions.Click += new System.EventHandler(this.btnReadPermissions_Click);
            // 
            // btnReadLimits
            // 
            this.btnReadLimits.Location = new System.Drawing.Point(31, 319);
            this.btnReadLimits.Name = "btnReadLimits";
            this.btnReadLimits.Size = new System.Drawing.Size(159, 23);
            this.btnReadLimits.TabIndex = 9;
            this.btnReadLimits.Text = "Odczyt limitów";
            this.btnReadLimits.Click += new System.EventHandler(this.btnReadLimits_Click);
            // 
            // btnReadInvoiceMeta
            // 
            this.btnReadInvoiceMeta.Location = new System.Drawing.Point(31, 360);
            this.btnReadInvoiceMeta.Name = "btnReadInvoiceMeta";
            this.btnReadInvoiceMeta.Size = new System.Drawing.Size(159, 23);
            this.btnReadInvoiceMeta.TabIndex = 10;
            this.btnReadInvoiceMeta.Text = "Pobierz metadane faktur";
            this.btnReadInvoiceMeta.Click += new System.EventHandler(this.btnReadInvoiceMeta_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(490, 90);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(672, 557);
            this.txtLog.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(490, 72);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 15);
            this.label3.TabIndex = 16;
            this.label3.Text = "Logowanie:";
            // 
            // bSesjeOnline
            // 
            this.bSesjeOnline.Location = new System.Drawing.Point(31, 478);
            this.bSesjeOnline.Name = "bSesjeOnline";
            this.bSesjeOnline.Size = new System.Drawing.Size(159, 23);
            this.bSesjeOnline.TabIndex = 17;
            this.bSesjeOnline.Text = "Lista sesji online";
            this.bSesjeOnline.Click += new System.EventHandler(this.bSesjeOnline_Click);
            // 
            // bSesjeWsadowe
            // 
            this.bSesjeWsadowe.Location = new System.Drawing.Point(31, 520);
            this.bSesjeWsadowe.Name = "bSesjeWsadowe";
            this.bSesjeWsadowe.Size = new System.Drawing.Size(159, 23);
            this.bSesjeWsadowe.TabIndex = 18;
            this.bSesjeWsadowe.Text = "Lista sesji wsadowych";
            // 
            // QuickKsefForm
            // 
            this.ClientSize = new System.Drawing.Size(1206, 697);
            this.Controls.Add(this.bSesjeWsadowe);
            this.Controls.Add(this.bSesjeOnline);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblEnvironment);
            this.Controls.Add(this.btnReadPermissions);
            this.Controls.Add(this.btnReadLimits);
            this.Controls.Add(this.btnReadInvoiceMeta);
            this.Controls.Add(this.txtLog);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "KSeF Quick";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
