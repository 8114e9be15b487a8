/*
 * A modal settings dialog that edits the company, address and payment details of a TProfil passed
 * in. The constructor copies profile fields into the text boxes, and bGotowe writes all of them
 * back except the read-only NIP, then calls Zapisz. UstawUI colours the NIP box by its validity
 * and enables the token buttons from profil.JestToken. It runs when the form is shown, when any
 * edit box loses focus, and after either token button. The white-list button fills the fields from
 * an asynchronous lookup by NIP.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanneNia.IO;
using System;

namespace lanneNia.melsarix;

public class Ustawienia : Form
{
  // ------------------------------------------------------------------ Metody
  public Ustawienia(TProfil _profil)
  {
    // The null check comes before InitializeComponent, so no controls are built for a missing
    // profile.
    if (_profil == null) throw new Exception("Nie wybrano profilu!");
    InitializeComponent();
    profil = _profil;

    // Ogólne
    eNIP.Text = profil.NIP;
    eFirma.Text = profil.Firma;
    eKraj.Text = profil.Kraj;
    eAdres1.Text = profil.Adres1;
    eAdres2.Text = profil.Adres2;
    eTelefon.Text = profil.Telefon;
    eEmail.Text = profil.Email;
    eKonto.Text = profil.Konto;
  } // Ustawienia

  private void bGotowe_Click(object sender, EventArgs e)
  {
    // Zapisanie danych adresowych kontekstu
    profil.Firma = eFirma.Text;
    profil.Adres1 = eAdres1.Text;
    profil.Adres2 = eAdres2.Text;
    profil.Kraj = eKraj.Text;
    profil.Telefon = eTelefon.Text;
    profil.Email = eEmail.Text;
    profil.Konto = eKonto.Text;
    // DialogResult becomes OK only when Zapisz returns true; otherwise it is left unchanged and an
    // exception is raised.
    if (profil.Zapisz()) DialogResult = DialogResult.OK;
    else throw new Exception("Nie udało się zapisać zmian.");
  } // bGotowe_Click

  private void eNIP_Validating(object sender, CancelEventArgs e)
  {
    UstawUI();
  } // eNIP_Validating

  private void UstawUI()
  {
    // An empty NIP short-circuits here, so WalidacjaNIP is not called for it.
    if ((string.IsNullOrEmpty(eNIP.Text)) || (!Const.mf.WalidacjaNIP(eNIP.Text))) eNIP.BackColor = Const.czerwony_365;
    else eNIP.BackColor = Const.zielony_jasny_365;
    bPobierzBialaLista.Enabled = Const.mf.WalidacjaNIP(eNIP.Text);
    // Exactly one of the two token buttons is enabled at a time, depending on whether a token
    // exists.
    bUsunToken.Enabled = profil.JestToken;
    bZapiszToken.Enabled = !profil.JestToken;
  } // UstawUI

  private async void bPobierzBialaLista_Click(object sender, EventArgs e)
  {
    // The NIP is checked again, even though UstawUI disables the button for an invalid NIP.
    if (!Const.mf.WalidacjaNIP(eNIP.Text)) throw new Exception("Trzeba podać prawidłowy NIP.");
    Cursor.Current = Cursors.WaitCursor;
    MF.resultBL res = await Const.mf.SprawdzBialaListeVAT(eNIP.Text);
    Cursor.Current = Cursors.Default;
    // Wypełnienie pól
    if (res.OK)
    {
      eFirma.Text = res.Firma;
      eAdres1.Text = res.Adres1;
      eAdres2.Text = res.Adres2;
      eKonto.Text = res.Konto;
      // The lookup result carries no country, so the country is set to PL.
      eKraj.Text = "PL";
    }
    else Const.ShowLog(new string[] { "Nie udało się pobrać danych z Białej Listy VAT.", eNIP.Text });
  } // bPobierzBialaLista_Click

  private void Ustaw(object sender, EventArgs e)
  {
    // Ustawienie UI
    UstawUI();
  } // Ustaw

  private void Ustawienia_Shown(object sender, EventArgs e)
  {
    Text = "Ustawienia - " + profil.NazwaProfilu;
    // Ustawienie UI
    UstawUI();
  } // Ustawienia_Shown

  private void bZapiszToken_Click(object sender, EventArgs e)
  {
    // Okno do podania danych tokenu
    new NowyToken(profil).ShowDialog();
    UstawUI();
  } // bZapiszToken_Click

  private void bUsunToken_Click(object sender, EventArgs e)
  {
    profil.UsunToken(false);
    UstawUI();
  } // bUsunToken_Click

  // ------------------------------------------------------------------ Zmienne
	private TProfil profil;
	// ------------------------------------------------------------------ Czynności okna

	protected override void Dispose(bool disposing)
	{
		// The components container stays null unless the designer adds components that need it.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
    bUsunToken = new Button();
    bZapiszToken = new Button();
    gbKontekst = new GroupBox();
    label15 = new Label();
    eKraj = new TextBox();
    label13 = new Label();
    label12 = new Label();
    eKonto = new TextBox();
    label11 = new Label();
    eEmail = new TextBox();
    label10 = new Label();
    eTelefon = new TextBox();
    eAdres2 = new TextBox();
    label9 = new Label();
    eAdres1 = new TextBox();
    bPobierzBialaLista = new Button();
    label8 = new Label();
    eFirma = new TextBox();
    label1 = new Label();
    eNIP = new TextBox();
    bGotowe = new Button();
    gbKontekst.SuspendLayout();
    SuspendLayout();
    // 
    // bUsunToken
    // 
    bUsunToken.Location = new Point(409, 11);
    bUsunToken.Name = "bUsunToken";
    bUsunToken.Size = new Size(126, 28);
    bUsunToken.TabIndex = 70;
    bUsunToken.Text = "Usuń token";
    bUsunToken.UseVisualStyleBackColor = true;
    bUsunToken.Click += bUsunToken_Click;
    // 
    // bZapiszToken
    // 
    bZapiszToken.Location = new Point(11, 11);
    bZapiszToken.Name = "bZapiszToken";
    bZapiszToken.Size = new Size(126, 28);
    bZapiszToken.TabIndex = 66;
    bZapiszToken.Text = "Zapisz token";
    bZapiszToken.UseVisualStyleBackColor = true;
    bZapiszToken.Click += bZapiszToken_Click;
    // 
    // gbKontekst
    // 
    gbKontekst.Controls.Add(label15);
    gbKontekst.Controls.Add(eKraj);
    gbKontekst.Controls.Add(label13);
    gbKontekst.Controls.Add(label12);
    gbKontekst.Controls.Add(eKonto);
    gbKontekst.Controls.Add(label11);
    gbKontekst.Controls.Add(eEmail);
    gbKontekst.Controls.Add(label10);
    gbKontekst.Controls.Add(eTelefon);
    gbKontekst.Controls.Add(eAdres2);
    gbKontekst.Controls.Add(label9);
    gbKontekst.Controls.Add(eAdres1);
    gbKontekst.Controls.Add(bPobierzBialaLista);
    gbKontekst.Controls.Add(label8);
    gbKontekst.Controls.Add(eFirma);
    gbKontekst.Controls.Add(label1);
    gbKontekst.Controls.Add(eNIP);
    gbKontekst.Location = new Point(11, 45);
    gbKontekst.Name = "gbKontekst";
    gbKontekst.Size = new Size(524, 390);
    gbKontekst.TabIndex = 70;
    gbKontekst.TabStop = false;
    gbKontekst.Text = "Dane Twojej firmy:";
    // 
    // label15
    // 
    label15.AutoSize = true;
    label15.FlatStyle = FlatStyle.Flat;
    label15.Location = new Point(18, 146);
    label15.Margin = new Padding(0);
    label15.Name = "label15";
    label15.Size = new Size(30, 15);
    label15.TabIndex = 51;
    label15.Text = "Kraj:";
    // 
    // eKraj
    // 
    eKraj.Location = new Point(20, 164);
    eKraj.MaxLength = 2;
    eKraj.Name = "eKraj";
    eKraj.PlaceholderText = "PL";
    eKraj.Size = new Size(31, 23);
    eKraj.TabIndex = 50;
    eKraj.Leave += Ustaw;
    // 
    // label13
    // 
    label13.AutoSize = true;
    label13.FlatStyle = FlatStyle.Flat;
    label13.ForeColor = Color.Gray;
    label13.Location = new Point(18, 341);
    label13.Margin = new Padding(0);
    label13.Name = "label13";
    label13.Size = new Size(449, 30);
    label13.TabIndex = 49;
    label13.Text = "Informacje w tym miejscu są tylko dla potrzeb wystawienia najprostszej faktury.\r\nJeśli potrzebujesz innych opcji, przygotuj pełną fakturę XML w programie Druczek®.";
    // 
    // label12
    // 
    label12.AutoSize = true;
    label12.FlatStyle = FlatStyle.Flat;
    label12.Location = new Point(18, 288);
    label12.Margin = new Padding(0);
    label12.Name = "label12";
    label12.Size = new Size(148, 15);
    label12.TabIndex = 48;
    label12.Text = "Numer konta do płatności:";
    // 
    // eKonto
    // 
    eKonto.Location = new Point(18, 306);
    eKonto.MaxLength = 48;
    eKonto.Name = "eKonto";
    eKonto.PlaceholderText = "Same cyfry, numer polskiego rachunku bankowego";
    eKonto.Size = new Size(480, 23);
    eKonto.TabIndex = 47;
    eKonto.Leave += Ustaw;
    // 
    // label11
    // 
    label11.AutoSize = true;
    label11.FlatStyle = FlatStyle.Flat;
    label11.Location = new Point(211, 235);
    label11.Margin = new Padding(0);
    label11.Name = "label11";
    label11.Size = new Size(77, 15);
    label11.TabIndex = 46;
    label11.Text = "Adres e-mail:";
    // 
    // eEmail
    // 
    eEmail.Location = new Point(211, 253);
    eEmail.MaxLength = 120;
    eEmail.Name = "eEmail";
    eEmail.PlaceholderText = "Adres e-mail w formie adres@domena.pl";
    eEmail.Size = new Size(287, 23);
    eEmail.TabIndex = 45;
    eEmail.Leave += Ustaw;
    // 
    // label10
    // 
    label10.AutoSize = true;
    label10.FlatStyle = FlatStyle.Flat;
    label10.Location = new Point(18, 235);
    label10.Margin = new Padding(0);
    label10.Name = "label10";
    label10.Size = new Size(94, 15);
    label10.TabIndex = 44;
    label10.Text = "Numer telefonu:";
    // 
    // eTelefon
    // 
    eTelefon.Location = new Point(18, 253);
    eTelefon.MaxLength = 30;
    eTelefon.Name = "eTelefon";
    eTelefon.PlaceholderText = "np. 22 1234567";
    eTelefon.Size = new Size(179, 23);
    eTelefon.TabIndex = 43;
    eTelefon.Leave += Ustaw;
    // 
    // eAdres2
    // 
    eAdres2.Location = new Point(18, 193);
    eAdres2.MaxLength = 256;
    eAdres2.Name = "eAdres2";
    eAdres2.PlaceholderText = "Druga linia adresu, np. kod pocztowy i miejscowość";
    eAdres2.Size = new Size(480, 23);
    eAdres2.TabIndex = 42;
    eAdres2.Leave += Ustaw;
    // 
    // label9
    // 
    label9.AutoSize = true;
    label9.FlatStyle = FlatStyle.Flat;
    label9.Location = new Point(57, 146);
    label9.Margin = new Padding(0);
    label9.Name = "label9";
    label9.Size = new Size(101, 15);
    label9.TabIndex = 41;
    label9.Text = "Adres na fakturze:";
    // 
    // eAdres1
    // 
    eAdres1.Location = new Point(57, 164);
    eAdres1.MaxLength = 256;
    eAdres1.Name = "eAdres1";
    eAdres1.PlaceholderText = "Ulica, numer domu itd. lub pełny adres";
    eAdres1.Size = new Size(441, 23);
    eAdres1.TabIndex = 40;
    eAdres1.Leave += Ustaw;
    // 
    // bPobierzBialaLista
    // 
    bPobierzBialaLista.Location = new Point(172, 48);
    bPobierzBialaLista.Name = "bPobierzBialaLista";
    bPobierzBialaLista.Size = new Size(148, 23);
    bPobierzBialaLista.TabIndex = 39;
    bPobierzBialaLista.Text = "Pobierz z Białej Listy";
    bPobierzBialaLista.UseVisualStyleBackColor = true;
    bPobierzBialaLista.Click += bPobierzBialaLista_Click;
    // 
    // label8
    // 
    label8.AutoSize = true;
    label8.FlatStyle = FlatStyle.Flat;
    label8.Location = new Point(18, 88);
    label8.Margin = new Padding(0);
    label8.Name = "label8";
    label8.Size = new Size(76, 15);
    label8.TabIndex = 38;
    label8.Text = "Nazwa firmy:";
    // 
    // eFirma
    // 
    eFirma.Location = new Point(18, 106);
    eFirma.MaxLength = 256;
    eFirma.Name = "eFirma";
    eFirma.PlaceholderText = "Nazwa taka, jaka ma być na fakturach";
    eFirma.Size = new Size(480, 23);
    eFirma.TabIndex = 37;
    eFirma.Leave += Ustaw;
    // 
    // label1
    // 
    label1.AutoSize = true;
    label1.FlatStyle = FlatStyle.Flat;
    label1.Location = new Point(18, 30);
    label1.Margin = new Padding(0);
    label1.Name = "label1";
    label1.Size = new Size(84, 15);
    label1.TabIndex = 36;
    label1.Text = "NIP kontekstu:";
    // 
    // eNIP
    // 
    eNIP.Location = new Point(18, 48);
    eNIP.MaxLength = 10;
    eNIP.Name = "eNIP";
    eNIP.PlaceholderText = "NIP - same cyfry";
    eNIP.ReadOnly = true;
    eNIP.Size = new Size(148, 23);
    eNIP.TabIndex = 35;
    eNIP.Validating += eNIP_Validating;
    // 
    // bGotowe
    // 
    bGotowe.Location = new Point(409, 441);
    bGotowe.Name = "bGotowe";
    bGotowe.Size = new Size(126, 32);
    bGotowe.TabIndex = 71;
    bGotowe.Text = "Gotowe";
    bGotowe.UseVisualStyleBackColor = true;
    bGotowe.Click += bGotowe_Click;
    // 
    // Ustawienia
    // 
    AutoScaleDimensions = new SizeF(7F, 15F);
    AutoScaleMode = AutoScaleMode.Font;
    BackColor = Color.White;
    ClientSize = new Size(549, 485);
    Controls.Add(bUsunToken);
    Controls.Add(bZapiszToken);
    Controls.Add(bGotowe);
    Controls.Add(gbKontekst);
    MaximizeBox = false;
    MinimizeBox = false;
    Padding = new Padding(8);
    ShowIcon = false;
    ShowInTaskbar = false;
    StartPosition = FormStartPosition.CenterParent;
    Text = "Ustawienia";
    Shown += Ustawienia_Shown;
    gbKontekst.ResumeLayout(false);
    gbKontekst.PerformLayout();
    ResumeLayout(false);
  }

	#endregion

	private Button bUsunToken;
	private Button bZapiszToken;
	private GroupBox gbKontekst;
	private Label label15;
	private TextBox eKraj;
	private Label label13;
	private Label label12;
	private TextBox eKonto;
	private Label label11;
	private TextBox eEmail;
	private Label label10;
	private TextBox eTelefon;
	private TextBox eAdres2;
	private Label label9;
	private TextBox eAdres1;
	private Button bPobierzBialaLista;
	private Label label8;
	private TextBox eFirma;
	private Label label1;
	private TextBox eNIP;
	private Button bGotowe;

  private IContainer components = null;
}
