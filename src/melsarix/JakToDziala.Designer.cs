namespace lanneNia.melsarix
{
    partial class JakToDziala
    {
        private System.ComponentModel.IContainer components = null;

        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private System.Windows.Forms.Label lbPoczekaj;
        private System.Windows.Forms.Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            lbPoczekaj = new System.Windows.Forms.Label();
            timer1 = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)webView21).BeginInit();
            SuspendLayout();
            // 
            // webView21
            // 
            webView21.AllowExternalDrop = false;
            webView21.CreationProperties = null;
            webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            webView21.Location = new System.Drawing.Point(8, 8);
            webView21.Name = "webView21";
            webView21.Size = new System.Drawing.Size(633, 743);
            webView21.TabIndex = 11;
            webView21.ZoomFactor = 1D;
            webView21.CoreWebView2InitializationCompleted += webView21_CoreWebView2InitializationCompleted;
            webView21.NavigationCompleted += webView21_NavigationCompleted;
            // 
            // lbPoczekaj
            // 
            lbPoczekaj.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lbPoczekaj.AutoSize = true;
            lbPoczekaj.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lbPoczekaj.Location = new System.Drawing.Point(245, 1);
            lbPoczekaj.Name = "lbPoczekaj";
            lbPoczekaj.Padding = new System.Windows.Forms.Padding(8);
            lbPoczekaj.Size = new System.Drawing.Size(200, 31);
            lbPoczekaj.TabIndex = 12;
            lbPoczekaj.Text = "Poczekaj na wczytanie instrukcji...";
            lbPoczekaj.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timer1
            // 
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            // 
            // JakToDziala
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(649, 759);
            Controls.Add(lbPoczekaj);
            Controls.Add(webView21);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "JakToDziala";
            Padding = new System.Windows.Forms.Padding(8);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Jak to działa?";
            Load += JakToDziala_Load;
            ((System.ComponentModel.ISupportInitialize)webView21).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
