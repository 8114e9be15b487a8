namespace lanneNia.melsarix
{
	partial class WybierzProfil
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WybierzProfil));
			lv = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			columnHeader3 = new ColumnHeader();
			columnHeader4 = new ColumnHeader();
			columnHeader5 = new ColumnHeader();
			columnHeader6 = new ColumnHeader();
			pictureBox1 = new PictureBox();
			bNowy = new Button();
			bEdytuj = new Button();
			bZaloguj = new Button();
			bWyloguj = new Button();
			label1 = new Label();
			bWysylkaFaktur = new Button();
			lbWersja = new Label();
			bPrzedluzDostep = new Button();
			eSesjaZalogowania = new TextBox();
			eSesjaWysylki = new TextBox();
			label3 = new Label();
			label4 = new Label();
			bOtworzSesje = new Button();
			bZamknijSesje = new Button();
			bStatusSesji = new Button();
			gbProfil = new GroupBox();
			lbIleFakturCzeka = new Label();
			bSzybkaFaktura = new Button();
			bHistoriaFaktur = new Button();
			iPROD = new PictureBox();
			iDEMO = new PictureBox();
			label2 = new Label();
			trayIcon = new NotifyIcon(components);
			trayMenu = new ContextMenuStrip(components);
			miProgram = new ToolStripMenuItem();
			toolStripSeparator3 = new ToolStripSeparator();
			miNazwaProfilu = new ToolStripMenuItem();
			miStatusProfilu = new ToolStripMenuItem();
			miDostepDo = new ToolStripMenuItem();
			miOdswiezDostep = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			miStatusSesji = new ToolStripMenuItem();
			miFakturyOczekujace = new ToolStripMenuItem();
			miWyslijFaktury = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			zamknijToolStripMenuItem = new ToolStripMenuItem();
			watcher = new System.IO.FileSystemWatcher();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			gbProfil.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)iPROD).BeginInit();
			((System.ComponentModel.ISupportInitialize)iDEMO).BeginInit();
			trayMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)watcher).BeginInit();
			SuspendLayout();
			// 
			// lv
			// 
			lv.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6 });
			lv.FullRowSelect = true;
			lv.GridLines = true;
			lv.LabelEdit = true;
			lv.Location = new Point(10, 138);
			lv.MultiSelect = false;
			lv.Name = "lv";
			lv.Size = new Size(678, 120);
			lv.TabIndex = 0;
			lv.UseCompatibleStateImageBehavior = false;
			lv.View = View.Details;
			lv.SelectedIndexChanged += lv_SelectedIndexChanged;
			// 
			// columnHeader1
			// 
			columnHeader1.Name = "columnHeader1";
			columnHeader1.Text = "NIP";
			columnHeader1.Width = 80;
			// 
			// columnHeader2
			// 
			columnHeader2.Name = "columnHeader2";
			columnHeader2.Text = "Firma";
			columnHeader2.Width = 200;
			// 
			// columnHeader3
			// 
			columnHeader3.Name = "columnHeader3";
			columnHeader3.Text = "KSEF";
			// 
			// columnHeader4
			// 
			columnHeader4.Name = "columnHeader4";
			columnHeader4.Text = "Zalogowany";
			columnHeader4.Width = 120;
			// 
			// columnHeader5
			// 
			columnHeader5.Name = "columnHeader5";
			columnHeader5.Text = "Dostęp";
			columnHeader5.Width = 96;
			// 
			// columnHeader6
			// 
			columnHeader6.Name = "columnHeader6";
			columnHeader6.Text = "Wysyłka";
			columnHeader6.Width = 96;
			// 
			// pictureBox1
			// 
			pictureBox1.Cursor = Cursors.Hand;
			pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
			pictureBox1.Location = new Point(568, 12);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(120, 120);
			pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBox1.TabIndex = 1;
			pictureBox1.TabStop = false;
			pictureBox1.Click += pictureBox1_Click;
			// 
			// bNowy
			// 
			bNowy.BackColor = Color.FromArgb(185, 208, 91);
			bNowy.FlatStyle = FlatStyle.Flat;
			bNowy.Location = new Point(335, 107);
			bNowy.Name = "bNowy";
			bNowy.Size = new Size(116, 25);
			bNowy.TabIndex = 2;
			bNowy.Text = "+ Nowy";
			bNowy.UseVisualStyleBackColor = false;
			bNowy.Click += bNowy_Click;
			// 
			// bEdytuj
			// 
			bEdytuj.FlatStyle = FlatStyle.Flat;
			bEdytuj.Location = new Point(457, 107);
			bEdytuj.Name = "bEdytuj";
			bEdytuj.Size = new Size(88, 25);
			bEdytuj.TabIndex = 4;
			bEdytuj.Text = "Edytuj";
			bEdytuj.UseVisualStyleBackColor = true;
			bEdytuj.Click += bEdytuj_Click;
			// 
			// bZaloguj
			// 
			bZaloguj.BackColor = Color.FromArgb(185, 208, 91);
			bZaloguj.FlatStyle = FlatStyle.Flat;
			bZaloguj.Location = new Point(16, 96);
			bZaloguj.Name = "bZaloguj";
			bZaloguj.Size = new Size(75, 25);
			bZaloguj.TabIndex = 5;
			bZaloguj.Text = "Zaloguj";
			bZaloguj.UseVisualStyleBackColor = false;
			bZaloguj.Click += bZaloguj_Click;
			// 
			// bWyloguj
			// 
			bWyloguj.BackColor = Color.White;
			bWyloguj.FlatStyle = FlatStyle.Flat;
			bWyloguj.Location = new Point(232, 96);
			bWyloguj.Name = "bWyloguj";
			bWyloguj.Size = new Size(75, 25);
			bWyloguj.TabIndex = 6;
			bWyloguj.Text = "Wyloguj";
			bWyloguj.UseVisualStyleBackColor = false;
			bWyloguj.Click += bWyloguj_Click;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(10, 120);
			label1.Name = "label1";
			label1.Size = new Size(155, 15);
			label1.TabIndex = 7;
			label1.Text = "Zarejestrowane profile KSEF:";
			// 
			// bWysylkaFaktur
			// 
			bWysylkaFaktur.BackColor = Color.FromArgb(185, 208, 91);
			bWysylkaFaktur.FlatStyle = FlatStyle.Flat;
			bWysylkaFaktur.Location = new Point(447, 147);
			bWysylkaFaktur.Name = "bWysylkaFaktur";
			bWysylkaFaktur.Size = new Size(169, 25);
			bWysylkaFaktur.TabIndex = 10;
			bWysylkaFaktur.Text = "Wysyłka faktur »";
			bWysylkaFaktur.UseVisualStyleBackColor = false;
			bWysylkaFaktur.Click += bWysylkaFakturClick;
			// 
			// lbWersja
			// 
			lbWersja.AutoSize = true;
			lbWersja.FlatStyle = FlatStyle.System;
			lbWersja.Location = new Point(12, 56);
			lbWersja.Name = "lbWersja";
			lbWersja.Size = new Size(64, 15);
			lbWersja.TabIndex = 11;
			lbWersja.Text = "wersja XXX";
			lbWersja.Click += pictureBox1_Click;
			// 
			// bPrzedluzDostep
			// 
			bPrzedluzDostep.BackColor = Color.FromArgb(224, 234, 181);
			bPrzedluzDostep.FlatStyle = FlatStyle.Flat;
			bPrzedluzDostep.Location = new Point(97, 96);
			bPrzedluzDostep.Name = "bPrzedluzDostep";
			bPrzedluzDostep.Size = new Size(129, 25);
			bPrzedluzDostep.TabIndex = 12;
			bPrzedluzDostep.Text = "Przedłuż dostęp";
			bPrzedluzDostep.UseVisualStyleBackColor = false;
			bPrzedluzDostep.Click += bPrzedluzDostep_Click;
			// 
			// eSesjaZalogowania
			// 
			eSesjaZalogowania.Location = new Point(16, 67);
			eSesjaZalogowania.Name = "eSesjaZalogowania";
			eSesjaZalogowania.ReadOnly = true;
			eSesjaZalogowania.Size = new Size(291, 23);
			eSesjaZalogowania.TabIndex = 13;
			// 
			// eSesjaWysylki
			// 
			eSesjaWysylki.Location = new Point(325, 67);
			eSesjaWysylki.Name = "eSesjaWysylki";
			eSesjaWysylki.ReadOnly = true;
			eSesjaWysylki.Size = new Size(291, 23);
			eSesjaWysylki.TabIndex = 14;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.FlatStyle = FlatStyle.System;
			label3.Location = new Point(16, 49);
			label3.Name = "label3";
			label3.Size = new Size(105, 15);
			label3.TabIndex = 15;
			label3.Text = "Sesja zalogowania:";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.FlatStyle = FlatStyle.System;
			label4.Location = new Point(325, 49);
			label4.Name = "label4";
			label4.Size = new Size(77, 15);
			label4.TabIndex = 16;
			label4.Text = "Sesja wysyłki:";
			// 
			// bOtworzSesje
			// 
			bOtworzSesje.BackColor = Color.FromArgb(224, 234, 181);
			bOtworzSesje.FlatStyle = FlatStyle.Flat;
			bOtworzSesje.Location = new Point(325, 96);
			bOtworzSesje.Name = "bOtworzSesje";
			bOtworzSesje.Size = new Size(116, 25);
			bOtworzSesje.TabIndex = 17;
			bOtworzSesje.Text = "Otwórz sesję";
			bOtworzSesje.UseVisualStyleBackColor = false;
			bOtworzSesje.Click += bOtworzSesje_Click;
			// 
			// bZamknijSesje
			// 
			bZamknijSesje.BackColor = Color.White;
			bZamknijSesje.FlatStyle = FlatStyle.Flat;
			bZamknijSesje.Location = new Point(541, 96);
			bZamknijSesje.Name = "bZamknijSesje";
			bZamknijSesje.Size = new Size(75, 25);
			bZamknijSesje.TabIndex = 18;
			bZamknijSesje.Text = "Zamknij";
			bZamknijSesje.UseVisualStyleBackColor = false;
			bZamknijSesje.Click += bZamknijSesje_Click;
			// 
			// bStatusSesji
			// 
			bStatusSesji.FlatStyle = FlatStyle.Flat;
			bStatusSesji.Location = new Point(447, 96);
			bStatusSesji.Name = "bStatusSesji";
			bStatusSesji.Size = new Size(88, 25);
			bStatusSesji.TabIndex = 19;
			bStatusSesji.Text = "Pokaż status";
			bStatusSesji.UseVisualStyleBackColor = true;
			bStatusSesji.Click += bStatusSesji_Click;
			// 
			// gbProfil
			// 
			gbProfil.BackColor = Color.FromArgb(250, 250, 245);
			gbProfil.Controls.Add(lbIleFakturCzeka);
			gbProfil.Controls.Add(bSzybkaFaktura);
			gbProfil.Controls.Add(bHistoriaFaktur);
			gbProfil.Controls.Add(iPROD);
			gbProfil.Controls.Add(iDEMO);
			gbProfil.Controls.Add(bWysylkaFaktur);
			gbProfil.Controls.Add(bZamknijSesje);
			gbProfil.Controls.Add(bStatusSesji);
			gbProfil.Controls.Add(bWyloguj);
			gbProfil.Controls.Add(eSesjaZalogowania);
			gbProfil.Controls.Add(bOtworzSesje);
			gbProfil.Controls.Add(label3);
			gbProfil.Controls.Add(eSesjaWysylki);
			gbProfil.Controls.Add(label4);
			gbProfil.Controls.Add(bPrzedluzDostep);
			gbProfil.Controls.Add(bZaloguj);
			gbProfil.Location = new Point(10, 261);
			gbProfil.Name = "gbProfil";
			gbProfil.Size = new Size(678, 188);
			gbProfil.TabIndex = 20;
			gbProfil.TabStop = false;
			gbProfil.Text = "Wybrany profil";
			// 
			// lbIleFakturCzeka
			// 
			lbIleFakturCzeka.AutoSize = true;
			lbIleFakturCzeka.FlatStyle = FlatStyle.System;
			lbIleFakturCzeka.Location = new Point(325, 19);
			lbIleFakturCzeka.Name = "lbIleFakturCzeka";
			lbIleFakturCzeka.Size = new Size(207, 15);
			lbIleFakturCzeka.TabIndex = 25;
			lbIleFakturCzeka.Text = "- ilość faktur oczekujących na wysyłkę";
			// 
			// bSzybkaFaktura
			// 
			bSzybkaFaktura.BackColor = Color.White;
			bSzybkaFaktura.FlatStyle = FlatStyle.Flat;
			bSzybkaFaktura.Location = new Point(97, 147);
			bSzybkaFaktura.Name = "bSzybkaFaktura";
			bSzybkaFaktura.Size = new Size(129, 25);
			bSzybkaFaktura.TabIndex = 24;
			bSzybkaFaktura.Text = "+ Szybka faktura";
			bSzybkaFaktura.UseVisualStyleBackColor = false;
			bSzybkaFaktura.Click += bSzybkaFaktura_Click;
			// 
			// bHistoriaFaktur
			// 
			bHistoriaFaktur.FlatStyle = FlatStyle.Flat;
			bHistoriaFaktur.Location = new Point(325, 147);
			bHistoriaFaktur.Name = "bHistoriaFaktur";
			bHistoriaFaktur.Size = new Size(116, 25);
			bHistoriaFaktur.TabIndex = 23;
			bHistoriaFaktur.Text = "Historia faktur";
			bHistoriaFaktur.UseVisualStyleBackColor = true;
			bHistoriaFaktur.Click += bHistoriaFakturClick;
			// 
			// iPROD
			// 
			iPROD.Image = (Image)resources.GetObject("iPROD.Image");
			iPROD.Location = new Point(255, 46);
			iPROD.Name = "iPROD";
			iPROD.Size = new Size(52, 18);
			iPROD.SizeMode = PictureBoxSizeMode.AutoSize;
			iPROD.TabIndex = 21;
			iPROD.TabStop = false;
			// 
			// iDEMO
			// 
			iDEMO.Image = (Image)resources.GetObject("iDEMO.Image");
			iDEMO.Location = new Point(198, 46);
			iDEMO.Name = "iDEMO";
			iDEMO.Size = new Size(51, 18);
			iDEMO.SizeMode = PictureBoxSizeMode.AutoSize;
			iDEMO.TabIndex = 22;
			iDEMO.TabStop = false;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(10, 12);
			label2.Name = "label2";
			label2.Size = new Size(399, 30);
			label2.TabIndex = 21;
			label2.Text = "Program lanneNia służy do podstawowych operacji asynchronicznych. \r\nDostęp do pozostałych funkcji API KSEF znajdziesz w programie Druczek®.";
			// 
			// trayIcon
			// 
			trayIcon.BalloonTipIcon = ToolTipIcon.Info;
			trayIcon.BalloonTipText = "Informacja";
			trayIcon.BalloonTipTitle = "lanneNia";
			trayIcon.ContextMenuStrip = trayMenu;
			trayIcon.Icon = (Icon)resources.GetObject("trayIcon.Icon");
			trayIcon.Text = "lanneNia";
			trayIcon.Visible = true;
			// 
			// trayMenu
			// 
			trayMenu.Items.AddRange(new ToolStripItem[] { miProgram, toolStripSeparator3, miNazwaProfilu, miStatusProfilu, miDostepDo, miOdswiezDostep, toolStripSeparator1, miStatusSesji, miFakturyOczekujace, miWyslijFaktury, toolStripSeparator2, zamknijToolStripMenuItem });
			trayMenu.Name = "trayMenu";
			trayMenu.Size = new Size(181, 220);
			trayMenu.Opening += trayMenu_Opening;
			// 
			// miProgram
			// 
			miProgram.Name = "miProgram";
			miProgram.Size = new Size(180, 22);
			miProgram.Text = "- program lanneNia";
			miProgram.Click += miProgram_Click;
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new Size(177, 6);
			// 
			// miNazwaProfilu
			// 
			miNazwaProfilu.Enabled = false;
			miNazwaProfilu.Name = "miNazwaProfilu";
			miNazwaProfilu.Size = new Size(180, 22);
			miNazwaProfilu.Text = "- nazwa profilu";
			// 
			// miStatusProfilu
			// 
			miStatusProfilu.Enabled = false;
			miStatusProfilu.Name = "miStatusProfilu";
			miStatusProfilu.Size = new Size(180, 22);
			miStatusProfilu.Text = "- status profilu";
			// 
			// miDostepDo
			// 
			miDostepDo.Enabled = false;
			miDostepDo.Name = "miDostepDo";
			miDostepDo.Size = new Size(180, 22);
			miDostepDo.Text = "- dostęp do";
			// 
			// miOdswiezDostep
			// 
			miOdswiezDostep.Name = "miOdswiezDostep";
			miOdswiezDostep.Size = new Size(180, 22);
			miOdswiezDostep.Text = "Odśwież dostęp";
			miOdswiezDostep.Click += bPrzedluzDostep_Click;
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(177, 6);
			// 
			// miStatusSesji
			// 
			miStatusSesji.Enabled = false;
			miStatusSesji.Name = "miStatusSesji";
			miStatusSesji.Size = new Size(180, 22);
			miStatusSesji.Text = "- status sesji";
			// 
			// miFakturyOczekujace
			// 
			miFakturyOczekujace.Enabled = false;
			miFakturyOczekujace.Name = "miFakturyOczekujace";
			miFakturyOczekujace.Size = new Size(180, 22);
			miFakturyOczekujace.Text = "- oczekujące faktury";
			// 
			// miWyslijFaktury
			// 
			miWyslijFaktury.Name = "miWyslijFaktury";
			miWyslijFaktury.Size = new Size(180, 22);
			miWyslijFaktury.Text = "Wyślij faktury";
			miWyslijFaktury.Click += bWysylkaFakturClick;
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(177, 6);
			// 
			// zamknijToolStripMenuItem
			// 
			zamknijToolStripMenuItem.Name = "zamknijToolStripMenuItem";
			zamknijToolStripMenuItem.Size = new Size(180, 22);
			zamknijToolStripMenuItem.Text = "Zamknij";
			zamknijToolStripMenuItem.Click += zamknijToolStripMenuItem_Click;
			// 
			// watcher
			// 
			watcher.Filter = "*.xml";
			watcher.NotifyFilter = NotifyFilters.FileName;
			watcher.SynchronizingObject = this;
			watcher.Created += watcher_Created;
			// 
			// WybierzProfil
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(701, 459);
			ContextMenuStrip = trayMenu;
			Controls.Add(label2);
			Controls.Add(gbProfil);
			Controls.Add(lbWersja);
			Controls.Add(label1);
			Controls.Add(bEdytuj);
			Controls.Add(bNowy);
			Controls.Add(pictureBox1);
			Controls.Add(lv);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			SizeGripStyle = SizeGripStyle.Hide;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Jak Zawsze KSEF - Wybierz profil";
			FormClosing += WybierzProfil_FormClosing;
			Load += WybierzProfil_Load;
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			gbProfil.ResumeLayout(false);
			gbProfil.PerformLayout();
			((System.ComponentModel.ISupportInitialize)iPROD).EndInit();
			((System.ComponentModel.ISupportInitialize)iDEMO).EndInit();
			trayMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)watcher).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private ColumnHeader columnHeader6;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private ListView lv;
		private PictureBox pictureBox1;
		private Button bNowy;
		private Button bEdytuj;
		private Button bZaloguj;
		private Button bWyloguj;
		private Label label1;
		private Button bWysylkaFaktur;
		private Label lbWersja;
		private Button bPrzedluzDostep;
		private TextBox eSesjaZalogowania;
		private TextBox eSesjaWysylki;
		private Label label3;
		private Label label4;
		private Button bOtworzSesje;
		private Button bZamknijSesje;
		private Button bStatusSesji;
		private GroupBox gbProfil;
		private PictureBox iPROD;
		private PictureBox iDEMO;
		private NotifyIcon trayIcon;
		private ContextMenuStrip trayMenu;
		private ToolStripMenuItem zamknijToolStripMenuItem;
		private Button bHistoriaFaktur;
		private Label label2;
		private ToolStripMenuItem miDostepDo;
		private ToolStripMenuItem miStatusSesji;
		private ToolStripMenuItem miFakturyOczekujace;
		private ToolStripMenuItem miNazwaProfilu;
		private ToolStripMenuItem miStatusProfilu;
		private ToolStripMenuItem miOdswiezDostep;
		private ToolStripMenuItem miWyslijFaktury;
		private Button bSzybkaFaktura;
		private ToolStripMenuItem miProgram;
		private Label lbIleFakturCzeka;
		private ToolStripSeparator toolStripSeparator1;
		private System.IO.FileSystemWatcher watcher;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
	}
}
