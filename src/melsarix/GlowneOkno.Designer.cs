namespace lanneNia.melsarix
{
    partial class GlowneOkno
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlowneOkno));
            bWysylanie = new System.Windows.Forms.Button();
            bSzybkaFaktura = new System.Windows.Forms.Button();
            lvDoWyslania = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            lvWyslane = new System.Windows.Forms.ListView();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader6 = new System.Windows.Forms.ColumnHeader();
            columnHeader7 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            bPobierzUPO = new System.Windows.Forms.Button();
            eUPO = new System.Windows.Forms.TextBox();
            bRefillFaktury = new System.Windows.Forms.Button();
            eNumerFa = new System.Windows.Forms.TextBox();
            eNumerRefFa = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // bWysylanie
            // 
            bWysylanie.BackColor = System.Drawing.Color.FromArgb(185, 208, 91);
            bWysylanie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bWysylanie.Location = new System.Drawing.Point(12, 194);
            bWysylanie.Name = "bWysylanie";
            bWysylanie.Size = new System.Drawing.Size(198, 25);
            bWysylanie.TabIndex = 113;
            bWysylanie.Text = "Wysyłanie faktur | Ctrl+W";
            bWysylanie.UseVisualStyleBackColor = false;
            bWysylanie.Click += bWysylanie_Click;
            // 
            // bSzybkaFaktura
            // 
            bSzybkaFaktura.BackColor = System.Drawing.Color.White;
            bSzybkaFaktura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bSzybkaFaktura.Location = new System.Drawing.Point(12, 17);
            bSzybkaFaktura.Name = "bSzybkaFaktura";
            bSzybkaFaktura.Size = new System.Drawing.Size(198, 25);
            bSzybkaFaktura.TabIndex = 121;
            bSzybkaFaktura.Text = "+ Szybka faktura";
            bSzybkaFaktura.UseVisualStyleBackColor = false;
            bSzybkaFaktura.Click += bSzybkaFakturaClick;
            // 
            // lvDoWyslania
            // 
            lvDoWyslania.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
            lvDoWyslania.GridLines = true;
            lvDoWyslania.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lvDoWyslania.Location = new System.Drawing.Point(12, 48);
            lvDoWyslania.MultiSelect = false;
            lvDoWyslania.Name = "lvDoWyslania";
            lvDoWyslania.Size = new System.Drawing.Size(477, 140);
            lvDoWyslania.TabIndex = 122;
            lvDoWyslania.UseCompatibleStateImageBehavior = false;
            lvDoWyslania.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Name = "columnHeader1";
            columnHeader1.Text = "OUTBOX | Faktury do wysłania:";
            columnHeader1.Width = 280;
            // 
            // columnHeader2
            // 
            columnHeader2.Name = "columnHeader2";
            columnHeader2.Text = "Rozmiar";
            columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader3
            // 
            columnHeader3.Name = "columnHeader3";
            columnHeader3.Text = "Data";
            columnHeader3.Width = 120;
            // 
            // lvWyslane
            // 
            lvWyslane.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader4, columnHeader6, columnHeader7, columnHeader5 });
            lvWyslane.GridLines = true;
            lvWyslane.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lvWyslane.Location = new System.Drawing.Point(495, 48);
            lvWyslane.MultiSelect = false;
            lvWyslane.Name = "lvWyslane";
            lvWyslane.Size = new System.Drawing.Size(477, 140);
            lvWyslane.TabIndex = 123;
            lvWyslane.UseCompatibleStateImageBehavior = false;
            lvWyslane.View = System.Windows.Forms.View.Details;
            lvWyslane.SelectedIndexChanged += lvWyslane_SelectedIndexChanged;
            // 
            // columnHeader4
            // 
            columnHeader4.Name = "columnHeader4";
            columnHeader4.Text = "SENT | Faktury wysłane:";
            columnHeader4.Width = 220;
            // 
            // columnHeader6
            // 
            columnHeader6.Name = "columnHeader6";
            columnHeader6.Text = "Data";
            columnHeader6.Width = 120;
            // 
            // columnHeader7
            // 
            columnHeader7.Name = "columnHeader7";
            columnHeader7.Text = "Status";
            // 
            // columnHeader5
            // 
            columnHeader5.Name = "columnHeader5";
            columnHeader5.Text = "UPO";
            columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // bPobierzUPO
            // 
            bPobierzUPO.BackColor = System.Drawing.Color.White;
            bPobierzUPO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bPobierzUPO.Location = new System.Drawing.Point(866, 193);
            bPobierzUPO.Name = "bPobierzUPO";
            bPobierzUPO.Size = new System.Drawing.Size(106, 25);
            bPobierzUPO.TabIndex = 125;
            bPobierzUPO.Text = "Pobierz UPO";
            bPobierzUPO.UseVisualStyleBackColor = false;
            bPobierzUPO.Click += bPobierzUpoClick;
            // 
            // eUPO
            // 
            eUPO.Location = new System.Drawing.Point(493, 223);
            eUPO.Multiline = true;
            eUPO.Name = "eUPO";
            eUPO.ReadOnly = true;
            eUPO.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            eUPO.Size = new System.Drawing.Size(479, 218);
            eUPO.TabIndex = 126;
            // 
            // bRefillFaktury
            // 
            bRefillFaktury.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bRefillFaktury.Location = new System.Drawing.Point(866, 17);
            bRefillFaktury.Name = "bRefillFaktury";
            bRefillFaktury.Size = new System.Drawing.Size(106, 25);
            bRefillFaktury.TabIndex = 127;
            bRefillFaktury.Text = "Odśwież listę";
            bRefillFaktury.UseVisualStyleBackColor = true;
            bRefillFaktury.Click += bRefillFaktury_Click;
            // 
            // eNumerFa
            // 
            eNumerFa.Location = new System.Drawing.Point(495, 194);
            eNumerFa.Name = "eNumerFa";
            eNumerFa.ReadOnly = true;
            eNumerFa.Size = new System.Drawing.Size(116, 23);
            eNumerFa.TabIndex = 128;
            // 
            // eNumerRefFa
            // 
            eNumerRefFa.Location = new System.Drawing.Point(617, 194);
            eNumerRefFa.Name = "eNumerRefFa";
            eNumerRefFa.ReadOnly = true;
            eNumerRefFa.Size = new System.Drawing.Size(243, 23);
            eNumerRefFa.TabIndex = 129;
            // 
            // GlowneOkno
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            ClientSize = new System.Drawing.Size(990, 460);
            Controls.Add(eNumerRefFa);
            Controls.Add(eNumerFa);
            Controls.Add(bRefillFaktury);
            Controls.Add(eUPO);
            Controls.Add(bPobierzUPO);
            Controls.Add(lvWyslane);
            Controls.Add(lvDoWyslania);
            Controls.Add(bSzybkaFaktura);
            Controls.Add(bWysylanie);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MaximizeBox = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Faktury";
            Load += GlowneOkno_Load;
            Shown += GlowneOkno_Shown;
            KeyDown += GlowneOkno_KeyDown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
