namespace lanneNia.melsarix {
    partial class WysylkaFaktur {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lv = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.bUsun = new System.Windows.Forms.Button();
            this.bWyslijTeraz = new System.Windows.Forms.Button();
            this.eTypFaktury = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.cbAutoWysylka = new System.Windows.Forms.CheckBox();
            this.tbKarencja = new System.Windows.Forms.TrackBar();
            this.lbKarencja = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbKarencja)).BeginInit();
            this.SuspendLayout();
            // 
            // lv
            // 
            this.lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lv.FullRowSelect = true;
            this.lv.GridLines = true;
            this.lv.Location = new System.Drawing.Point(12, 15);
            this.lv.MultiSelect = false;
            this.lv.Name = "lv";
            this.lv.Size = new System.Drawing.Size(611, 203);
            this.lv.TabIndex = 20;
            this.lv.UseCompatibleStateImageBehavior = false;
            this.lv.View = System.Windows.Forms.View.Details;
            this.lv.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lv_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.Text = "OUTBOX | Faktury do wysłania:";
            this.columnHeader1.Width = 400;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.Text = "Rozmiar";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            this.columnHeader3.Text = "Data";
            this.columnHeader3.Width = 120;
            // 
            // bUsun
            // 
            this.bUsun.Location = new System.Drawing.Point(629, 15);
            this.bUsun.Name = "bUsun";
            this.bUsun.Size = new System.Drawing.Size(100, 25);
            this.bUsun.TabIndex = 23;
            this.bUsun.Text = "Usuń tę fakturę";
            this.bUsun.UseVisualStyleBackColor = true;
            this.bUsun.Click += new System.EventHandler(this.bUsun_Click);
            // 
            // bWyslijTeraz
            // 
            this.bWyslijTeraz.Location = new System.Drawing.Point(630, 222);
            this.bWyslijTeraz.Name = "bWyslijTeraz";
            this.bWyslijTeraz.Size = new System.Drawing.Size(100, 25);
            this.bWyslijTeraz.TabIndex = 24;
            this.bWyslijTeraz.Text = "Wyślij teraz";
            this.bWyslijTeraz.UseVisualStyleBackColor = true;
            this.bWyslijTeraz.Click += new System.EventHandler(this.bWyslijTeraz_Click);
            // 
            // eTypFaktury
            // 
            this.eTypFaktury.Location = new System.Drawing.Point(12, 224);
            this.eTypFaktury.Multiline = true;
            this.eTypFaktury.Name = "eTypFaktury";
            this.eTypFaktury.ReadOnly = true;
            this.eTypFaktury.Size = new System.Drawing.Size(611, 114);
            this.eTypFaktury.TabIndex = 38;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(442, 344);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(181, 19);
            this.progressBar1.TabIndex = 42;
            // 
            // cbAutoWysylka
            // 
            this.cbAutoWysylka.Enabled = false;
            this.cbAutoWysylka.Location = new System.Drawing.Point(12, 344);
            this.cbAutoWysylka.Name = "cbAutoWysylka";
            this.cbAutoWysylka.Size = new System.Drawing.Size(179, 24);
            this.cbAutoWysylka.TabIndex = 43;
            this.cbAutoWysylka.Text = "wysyłaj automatycznie";
            this.cbAutoWysylka.UseVisualStyleBackColor = true;
            // 
            // tbKarencja
            // 
            this.tbKarencja.Enabled = false;
            this.tbKarencja.Location = new System.Drawing.Point(159, 344);
            this.tbKarencja.Name = "tbKarencja";
            this.tbKarencja.Size = new System.Drawing.Size(104, 45);
            this.tbKarencja.TabIndex = 44;
            this.tbKarencja.ValueChanged += new System.EventHandler(this.tbKarencja_ValueChanged);
            // 
            // lbKarencja
            // 
            this.lbKarencja.AutoSize = true;
            this.lbKarencja.Enabled = false;
            this.lbKarencja.Location = new System.Drawing.Point(269, 348);
            this.lbKarencja.Name = "lbKarencja";
            this.lbKarencja.Size = new System.Drawing.Size(108, 15);
            this.lbKarencja.TabIndex = 45;
            this.lbKarencja.Text = "- teraz niedostępna";
            // 
            // WysylkaFaktur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(742, 376);
            this.Controls.Add(this.lbKarencja);
            this.Controls.Add(this.tbKarencja);
            this.Controls.Add(this.cbAutoWysylka);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.eTypFaktury);
            this.Controls.Add(this.bWyslijTeraz);
            this.Controls.Add(this.bUsun);
            this.Controls.Add(this.lv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wysyłanie faktur do KSEF";
            this.Load += new System.EventHandler(this.WysylkaFaktur_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbKarencja)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar tbKarencja;
        private System.Windows.Forms.Label lbKarencja;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox cbAutoWysylka;
        private TextBox eTypFaktury;
        private ColumnHeader columnHeader3;
        private Label label10;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader1;
        private ListView lv;
        private Button bUsun;
        private Button bWyslijTeraz;
    }
}
