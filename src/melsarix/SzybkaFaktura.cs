  /*
   * Builds a single-line Polish VAT invoice in the FA(3) XML structure from a small form, then
   * saves it to the profile's outbox folder. Sprawdz is the hub: field events call it to recompute
   * net, VAT and gross into kwoty, set the payment due date, colour the number and NIP boxes, and
   * enable the buttons. "Przygotuj XML" builds the invoice object into faktura and shows its XML.
   * Only once faktura exists can "Zaakceptuj" pass, and it writes the file named after the seller
   * NIP, the invoice number and the buyer NIP. Buyer name and address are read-only and are filled
   * only by the white-list VAT lookup.
   */
  using System;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using LanneNia.IO;
  using LanneNia.IO.FA_3;
  using LanneNia.IO.FA_3.DefinicjeTypy;

  namespace lanneNia.melsarix
  {
      public class SzybkaFaktura : Form
      {
          /// <summary>
          /// Supplies the seller data written into the invoice and the Outbox and Sent folders used
          /// for file names and duplicate checks.
          /// </summary>
          private readonly TProfil _profil;
          /// <summary>
          /// Last amounts computed by Sprawdz, read when the invoice is built; all zero until
          /// Sprawdz first runs.
          /// </summary>
          private Kwoty kwoty;
          /// <summary>
          /// Due date set by every Sprawdz run as now plus eTerminDni days, so it has a value after
          /// the first run.
          /// </summary>
          private DateTime? termin;
          private bool OK;
          /// <summary>
          /// Stays null until PrzygotujXML succeeds and becomes null again if a later build fails;
          /// MoznaWyslac reads it to enable acceptance.
          /// </summary>
          public fakturaXML faktura;
          private TextBox eJM;
          private Label label7;
          private NumericUpDown eIlosc;
          private Label label21;
          private Button bPrzygotujXML;
          private TextBox eXML;
          private Button bAkceptuj;
          private TextBox eDataWystawienia;
          private Label label2;
          private TextBox eRodzajFaktury;
          private Label label3;
          private TextBox eKodWaluty;
          private Label label4;
          private TextBox eDataSprzedazy;
          private Label label5;
          private TextBox eNipNabywcy;
          private Label label8;
          private TextBox eStawkaVAT;
          private Label label9;
          private TextBox eNazwaTowaru;
          private Label label10;
          private TextBox eCenaNetto;
          private Label label11;
          private TextBox eKwotaVAT;
          private Label label12;
          private TextBox eRazemBrutto;
          private Label label13;
          private TextBox eRazemNetto;
          private Label label14;
          private TextBox eFormaPlatnosci;
          private Label label15;
          private NumericUpDown eTerminDni;
          private Label label16;
          private TextBox eTerminPlatnosci;
          private Label label17;
          private TextBox eNazwaNabywcy;
          private Label label18;
          private Label label19;
          private TextBox eAdres;
          private TextBox eKraj;
          private Label label20;
          private Button bZnajdzBL;
          private Label label1;
          private TextBox eNumerFaktury;
          private System.ComponentModel.IContainer components = null;

          public SzybkaFaktura(TProfil profil)
          {
              // Seller data must have a valid NIP, a company name of at least 10 characters and a
              // first address line of at least 10, and the profile must be logged in; each failure
              // is reported through Const.Err.
              if (!(Const.mf.WalidacjaNIP(profil.NIP) && profil.Firma.Length >= 10) || profil.Adres1.Length < 10)
                  Const.Err(Const.Linie("Nie możesz wystawić faktury! Trzeba uzupełnić dane wystawcy w profilu.",
                      profil.NazwaProfilu));
              if (!profil.Zalogowany)
                  Const.Err(Const.Linie("Aktualny status profilu nie umożliwia wysyłki faktur.",
                      "Potrzebujesz aktualnego dostępu...",
                      "Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur."));
              InitializeComponent();
              _profil = profil;
              kwoty = new Kwoty(0, 0, 0, 0, 0);
          }

          private void Sprawdz(object sender, EventArgs e) => Sprawdz();

          /// <summary>
          /// Recomputes the amounts and the due date, validates the fields and enables the buttons,
          /// and returns whether the invoice data is complete. Non-numeric price text parses as 0,
          /// which makes Netto 0 and OK false.
          /// </summary>
          private bool Sprawdz()
          {
              kwoty.Cena = Decimal.TryParse(eCenaNetto.Text, out var c) ? c : 0;
              kwoty.Ilosc = eIlosc.Value;
              // Amounts are rounded per step, and gross is the sum of the already rounded parts,
              // so Brutto always equals Netto + Vat exactly. Example: 19.99 × 3 = 59.97 net, 59.97
              // × 23 / 100 = 13.7931 → 13.79 VAT, 73.76 gross. A half-cent midpoint goes up, as
              // the tax rules round: 1.50 net gives 0.345 → 0.35 VAT.
              kwoty.Netto = Math.Round(kwoty.Cena * kwoty.Ilosc, 2, MidpointRounding.AwayFromZero);
              // The 23 percent rate is fixed here and matches the "23" shown in eStawkaVAT and
              // TStawkaPodatku.Item23 on the invoice line.
              kwoty.Vat = Math.Round(kwoty.Netto * 23 / 100, 2, MidpointRounding.AwayFromZero);
              kwoty.Brutto = kwoty.Netto + kwoty.Vat;
              eKwotaVAT.Text = kwoty.Vat.ToString("0.00");
              eRazemNetto.Text = kwoty.Netto.ToString("0.00");
              eRazemBrutto.Text = kwoty.Brutto.ToString("0.00");
              // eTerminDni is limited to 1–30 whole days, 6 by default, so the due date is 1 to 30
              // days after the current moment.
              var dni = (int)Math.Floor(eTerminDni.Value);
              termin = DateTime.Now.AddDays(dni);
              eTerminPlatnosci.Text = termin.Value.ToString("yyyy-MM-dd");
              var prawidlowyNipNabywcy = Const.mf.WalidacjaNIP(eNipNabywcy.Text);
              // The buyer NIP must be exactly 10 characters and pass the checksum. The name and
              // address must be over 10 characters, and since those boxes are read-only, only the
              // lookup in bZnajdzBL_Click can fill them.
              OK = kwoty.Netto > 0 && eNumerFaktury.Text.Length > 8 && termin.HasValue &&
                   eNipNabywcy.Text.Length == 10 && eNazwaNabywcy.Text.Length > 10 && eAdres.Text.Length > 10 &&
                   eNazwaTowaru.Text.Length > 3 && eIlosc.Value > 0 && eJM.Text.Length > 1 && prawidlowyNipNabywcy;
              eNumerFaktury.BackColor = DobryNumerFa ? Const.zielony_jasniejszy_365 : Const.zolty_365;
              eNipNabywcy.BackColor = prawidlowyNipNabywcy ? Const.zielony_jasniejszy_365 : Const.zolty_365;
              bPrzygotujXML.Enabled = OK;
              // Acceptance also needs MoznaWyslac, so it stays disabled until XML has been
              // prepared, even when OK is true.
              bAkceptuj.Enabled = OK && MoznaWyslac;
              return OK;
          }

          /// <summary>
          /// Fills the buyer's name and joins both address lines from the white-list VAT lookup for
          /// the entered NIP; without a successful lookup those fields stay empty and OK stays
          /// false.
          /// </summary>
          private async void bZnajdzBL_Click(object sender, EventArgs e)
          {
              if (!Const.mf.WalidacjaNIP(eNipNabywcy.Text))
                  throw new Exception("Trzeba podać prawidłowy NIP nabywcy.");
              Cursor.Current = Cursors.WaitCursor;
              var res = await Const.mf.SprawdzBialaListeVAT(eNipNabywcy.Text);
              Cursor.Current = Cursors.Default;
              if (res.OK)
              {
                  eNazwaNabywcy.Text = res.Firma;
                  eAdres.Text = Const.Slowa(res.Adres1, res.Adres2);
              }
              else
                  Const.Err(Const.Slowa($"Nie udało się pobrać danych dla NIP {eNipNabywcy.Text}. Nie możesz wystawić faktury."));
          }

          /// <summary>
          /// Characters that a file name cannot hold (slashes, colons, '&gt;' and the like) become
          /// spaces so the invoice number can be part of a file name. Example: NIP 1234567890 with
          /// number "A/12" gives "1234567890-A 12".
          /// </summary>
          private string idFaktury => _profil.NIP + "-" + System.Text.RegularExpressions.Regex.Replace(eNumerFaktury.Text, @"[\\/:*?""<>|]", " ");

          /// <summary>
          /// Outbox file path in the form seller NIP, cleaned number and buyer NIP, e.g.
          /// "1234567890-A 12-9876543210.xml".
          /// </summary>
          private string plikOut => $"{_profil.Outbox}\\{idFaktury}-{eNipNabywcy.Text}.xml";
          private string plikSent => $"{_profil.Sent}\\{idFaktury}-{eNipNabywcy.Text}.xml";

          /// <summary>
          /// Requires a '/' in the number and no file starting with the same id in either Outbox or
          /// Sent for any buyer, so one number cannot be reused. Numbers that differ only in
          /// characters turned into spaces, such as "A/12" and "A:12", share one id and count as
          /// the same. Each evaluation lists both folders on disk.
          /// </summary>
          private bool DobryNumerFa => eNumerFaktury.Text?.Length > 3 && eNumerFaktury.Text.Contains('/') &&
                                       Directory.GetFiles(_profil.Outbox, $"{idFaktury}-*.xml").Length == 0 &&
                                       Directory.GetFiles(_profil.Sent, $"{idFaktury}-*.xml").Length == 0;

          /// <summary>
          /// Besides a valid buyer NIP and an unused number, the exact target file must be absent
          /// from both folders and faktura must already be built.
          /// </summary>
          private bool MoznaWyslac => Const.mf.WalidacjaNIP(eNipNabywcy.Text) && faktura != null && DobryNumerFa && !File.Exists(plikOut) && !File.Exists(plikSent);

          /// <summary>
          /// Re-runs Sprawdz so edits made after the XML was prepared are validated again, asks for
          /// confirmation, and stops if the target file already exists in Sent or Outbox.
          /// </summary>
          private void bAkceptuj_Click(object sender, EventArgs e)
          {
              if (!Sprawdz() || faktura == null)
              {
                  Const.Err("Faktura nie jest kompletna. Nie można jej zaakceptować.");
                  return;
              }
              if (!Const.ShowYesNo(Const.Linie("Czy chcesz zaakceptować tę fakturę?", "Sprawdź dokładnie wyświetlony XML.",
                                       Path.GetFileName(plikOut)), false)) return;
              if (File.Exists(plikSent))
              {
                  Const.Err(Const.Linie("Taka faktura już istnieje. Nie mogę je zaakceptować.", plikSent));
                  return;
              }
              if (File.Exists(plikOut))
              {
                  Const.Err(Const.Linie("Taka faktura już istnieje. Nie mogę je zaakceptować.", plikOut));
                  return;
              }
              try
              {
                  // ZapiszDoPliku writes faktura first. PrzygotujXML then rebuilds faktura from
                  // the current fields, and WriteAllText replaces the file's content with that
                  // XML.
                  var ok = faktura.ZapiszDoPliku(plikOut, out var error);
                  if (!ok) throw new Exception(error);
                  var xml = PrzygotujXML(out var e2);
                  if (xml == null) throw new Exception(e2);
                  File.WriteAllText(plikOut, xml);
                  // Setting DialogResult closes the form when it is shown as a modal dialog,
                  // reporting that an invoice was saved.
                  this.DialogResult = DialogResult.OK;
              }
              catch (Exception exception)
              {
                  // A file written before the failure is not left in the outbox to be sent.
                  File.Delete(plikOut);
                  Const.ShowLog("Nie udało się zapisać pliku XML faktury KSEF.", exception.Message);
              }
          }

          /// <summary>
          /// Maps the form and profile onto the FA(3) structure. Issue and sale dates (P_1, P_6)
          /// are today's date, not the read-only text boxes. The totals come from kwoty, so Sprawdz
          /// must run first. Any exception, including a termin without a value, becomes Error and a
          /// null result.
          /// </summary>
          private fakturaXML PrzygotujFaktureXML(out string Error)
          {
              try
              {
                  var fak = new fakturaXML();
                  fak.Naglowek = new TNaglowek
                  {
                      KodFormularza = new TNaglowekKodFormularza
                      {
                          Value = TKodFormularza.FA,
                          kodSystemowy = "FA (3)"
                      },
                      WariantFormularza = TNaglowekWariantFormularza.Item3,
                      DataWytworzeniaFa = DateTime.Now,
                      SystemInfo = Const.appNazwa
                  };
                  fak.Podmiot1 = new FakturaPodmiot1
                  {
                      DaneIdentyfikacyjne = new TPodmiot1
                      {
                          Nazwa = _profil.Firma,
                          NIP = _profil.NIP
                      },
                      Adres = new TAdres
                      {
                          KodKraju = TKodKraju.PL,
                          AdresL1 = Const.Slowa(_profil.Adres1, _profil.Adres2)
                      }
                  };
                  fak.Podmiot2 = new FakturaPodmiot2
                  {
                      DaneIdentyfikacyjne = new TPodmiot2
                      {
                          NIP = eNipNabywcy.Text,
                          Nazwa = eNazwaNabywcy.Text
                      },
                      Adres = new TAdres
                      {
                          KodKraju = TKodKraju.PL,
                          AdresL1 = eAdres.Text
                      },
                      GV = FakturaPodmiot2GV.Item2,
                      JST = FakturaPodmiot2JST.Item2
                  };

                  // Currency, invoice kind and payment form (Item6, shown as "6=przelewem") are
                  // constants that match the read-only boxes on the form; the annotation flags
                  // below are also fixed and never depend on input.
                  fak.Fa = new FakturaFa
                  {
                      KodWaluty = TKodWaluty.PLN,
                      P_1 = DateTime.Today,
                      P_2 = eNumerFaktury.Text,
                      P_6 = DateTime.Today,
                      P_13_1 = kwoty.Netto,
                      P_14_1 = kwoty.Vat,
                      P_15 = kwoty.Brutto,
                      Adnotacje = new FakturaFaAdnotacje
                      {
                          NoweSrodkiTransportu = new FakturaFaAdnotacjeNoweSrodkiTransportu 
                          {
                              P_22N = TWybor1.Item1
                          },
                          Zwolnienie = new FakturaFaAdnotacjeZwolnienie
                          {
                              P_19N = TWybor1.Item1
                          },
                          PMarzy = new FakturaFaAdnotacjePMarzy
                          {
                              P_PMarzyN = TWybor1.Item1
                          },
                          P_16 = TWybor1_2.Item2,
                          P_17 = TWybor1_2.Item2,
                          P_18 = TWybor1_2.Item2,
                          P_18A = TWybor1_2.Item2,
                          P_23 = TWybor1_2.Item2
                      },
                      RodzajFaktury = TRodzajFaktury.VAT,
                      Platnosc = new FakturaFaPlatnosc
                      {
                          TerminPlatnosci = new FakturaFaPlatnoscTerminPlatnosci { Termin = termin.Value },
                          FormaPlatnosci = TFormaPlatnosci.Item6
                      }
                  };
                  // Exactly one line item, numbered 1, whose net and VAT equal the invoice totals
                  // above.
                  fak.Fa.FaWiersz.Add(new FakturaFaFaWiersz
                  {
                      NrWierszaFa = 1,
                      P_7 = eNazwaTowaru.Text,
                      P_8A = eJM.Text,
                      P_8B = kwoty.Ilosc,
                      P_9A = kwoty.Cena,
                      P_11 = kwoty.Netto,
                      P_11Vat = kwoty.Vat,
                      P_12 = TStawkaPodatku.Item23

                  });
                  Error = null;
                  return fak;
              }
              catch (Exception e) { Error = e.Message; return null; }
          }

          /// <summary>
          /// Assigns faktura as a side effect, so a failed build leaves it null and disables
          /// acceptance through MoznaWyslac.
          /// </summary>
          private string PrzygotujXML(out string Error)
          {
              try
              {
                  faktura = PrzygotujFaktureXML(out var error);
                  if (faktura == null) throw new Exception(error);
                  var xml = faktura.XML(out var error2);
                  if (xml == null) throw new Exception(error2);
                  Error = null;
                  return xml;
              }
              catch (Exception e) { Error = e.Message; return null; }
          }

          private void bPrzygotujXML_Click(object sender, EventArgs e)
          {
              string Error = null;
              // XML is built only when Sprawdz reports complete data; otherwise Error stays null
              // and only the general message is shown.
              var xml = Sprawdz() ? PrzygotujXML(out Error) : null;
              if (xml == null)
                  eXML.Text = Const.Linie("Nie udało się przygotować XML dla tej faktury. Być może faktura nie jest kompletna.", Error);
              else
              {
                  eXML.Text = xml;
                  // Sprawdz runs again because faktura is now set, which can enable bAkceptuj
                  // through MoznaWyslac.
                  Sprawdz();
              }
          }

          private void SzybkaFaktura_Load(object sender, EventArgs e)
          {
              // Proposes environment id, sequence 1, month without zero padding and year, e.g.
              // "X/1/3/…" for the third month; DobryNumerFa turns the box yellow if that number is
              // already used.
              eNumerFaktury.Text = $"{_profil.IdSrodowiska}/1/{DateTime.Now.Month}/{DateTime.Now.Year}";
              eDataWystawienia.Text = DateTime.Now.ToString("yyyy-MM-dd");
              eDataSprzedazy.Text = DateTime.Now.ToString("yyyy-MM-dd");
              // Runs once at load so totals, due date, colours and button states match the default
              // values.
              Sprawdz();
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
          /// Only the invoice number, sale date, buyer NIP, goods name and net price run Sprawdz on
          /// Leave, and the days control runs it on ValueChanged. Quantity and unit take effect at
          /// the next Sprawdz run.
          /// </summary>
          private void InitializeComponent()
          {
              label1 = new Label();
              eNumerFaktury = new TextBox();
              eDataWystawienia = new TextBox();
              label2 = new Label();
              eRodzajFaktury = new TextBox();
              label3 = new Label();
              eKodWaluty = new TextBox();
              label4 = new Label();
              eDataSprzedazy = new TextBox();
              label5 = new Label();
              eNipNabywcy = new TextBox();
              label8 = new Label();
              eStawkaVAT = new TextBox();
              label9 = new Label();
              eNazwaTowaru = new TextBox();
              label10 = new Label();
              eCenaNetto = new TextBox();
              label11 = new Label();
              eKwotaVAT = new TextBox();
              label12 = new Label();
              eRazemBrutto = new TextBox();
              label13 = new Label();
              eRazemNetto = new TextBox();
              label14 = new Label();
              eFormaPlatnosci = new TextBox();
              label15 = new Label();
              label16 = new Label();
              eTerminPlatnosci = new TextBox();
              label17 = new Label();
              eNazwaNabywcy = new TextBox();
              label18 = new Label();
              label19 = new Label();
              eAdres = new TextBox();
              eKraj = new TextBox();
              label20 = new Label();
              bZnajdzBL = new Button();
              bPrzygotujXML = new Button();
              eXML = new TextBox();
              bAkceptuj = new Button();
              eTerminDni = new NumericUpDown();
              eJM = new TextBox();
              label7 = new Label();
              eIlosc = new NumericUpDown();
              label21 = new Label();
              ((System.ComponentModel.ISupportInitialize)eTerminDni).BeginInit();
              ((System.ComponentModel.ISupportInitialize)eIlosc).BeginInit();
              SuspendLayout();
              // 
              // label1
              // 
              label1.AutoSize = true;
              label1.FlatStyle = FlatStyle.System;
              label1.Location = new System.Drawing.Point(22, 22);
              label1.Name = "label1";
              label1.Size = new System.Drawing.Size(87, 15);
              label1.TabIndex = 1;
              label1.Text = "Numer faktury:";
              // 
              // eNumerFaktury
              // 
              eNumerFaktury.Location = new System.Drawing.Point(22, 40);
              eNumerFaktury.MaxLength = 32;
              eNumerFaktury.Name = "eNumerFaktury";
              eNumerFaktury.Size = new System.Drawing.Size(206, 23);
              eNumerFaktury.TabIndex = 0;
              eNumerFaktury.Leave += Sprawdz;
              // 
              // eDataWystawienia
              // 
              eDataWystawienia.Location = new System.Drawing.Point(235, 40);
              eDataWystawienia.Name = "eDataWystawienia";
              eDataWystawienia.ReadOnly = true;
              eDataWystawienia.Size = new System.Drawing.Size(100, 23);
              eDataWystawienia.TabIndex = 4;
              eDataWystawienia.TabStop = false;
              // 
              // label2
              // 
              label2.AutoSize = true;
              label2.FlatStyle = FlatStyle.System;
              label2.Location = new System.Drawing.Point(235, 22);
              label2.Name = "label2";
              label2.Size = new System.Drawing.Size(101, 15);
              label2.TabIndex = 3;
              label2.Text = "Data wystawienia:";
              // 
              // eRodzajFaktury
              // 
              eRodzajFaktury.Location = new System.Drawing.Point(447, 40);
              eRodzajFaktury.Name = "eRodzajFaktury";
              eRodzajFaktury.ReadOnly = true;
              eRodzajFaktury.Size = new System.Drawing.Size(100, 23);
              eRodzajFaktury.TabIndex = 6;
              eRodzajFaktury.TabStop = false;
              eRodzajFaktury.Text = "VAT";
              // 
              // label3
              // 
              label3.AutoSize = true;
              label3.FlatStyle = FlatStyle.System;
              label3.Location = new System.Drawing.Point(447, 22);
              label3.Name = "label3";
              label3.Size = new System.Drawing.Size(85, 15);
              label3.TabIndex = 5;
              label3.Text = "Rodzaj faktury:";
              // 
              // eKodWaluty
              // 
              eKodWaluty.Location = new System.Drawing.Point(553, 40);
              eKodWaluty.Name = "eKodWaluty";
              eKodWaluty.ReadOnly = true;
              eKodWaluty.Size = new System.Drawing.Size(100, 23);
              eKodWaluty.TabIndex = 8;
              eKodWaluty.TabStop = false;
              eKodWaluty.Text = "PLN";
              // 
              // label4
              // 
              label4.AutoSize = true;
              label4.FlatStyle = FlatStyle.System;
              label4.Location = new System.Drawing.Point(553, 22);
              label4.Name = "label4";
              label4.Size = new System.Drawing.Size(47, 15);
              label4.TabIndex = 7;
              label4.Text = "Waluta:";
              // 
              // eDataSprzedazy
              // 
              eDataSprzedazy.Location = new System.Drawing.Point(341, 40);
              eDataSprzedazy.Name = "eDataSprzedazy";
              eDataSprzedazy.ReadOnly = true;
              eDataSprzedazy.Size = new System.Drawing.Size(100, 23);
              eDataSprzedazy.TabIndex = 10;
              eDataSprzedazy.TabStop = false;
              eDataSprzedazy.Leave += Sprawdz;
              // 
              // label5
              // 
              label5.AutoSize = true;
              label5.FlatStyle = FlatStyle.System;
              label5.Location = new System.Drawing.Point(341, 22);
              label5.Name = "label5";
              label5.Size = new System.Drawing.Size(88, 15);
              label5.TabIndex = 9;
              label5.Text = "Data sprzedaży:";
              // 
              // eNipNabywcy
              // 
              eNipNabywcy.Location = new System.Drawing.Point(22, 91);
              eNipNabywcy.MaxLength = 10;
              eNipNabywcy.Name = "eNipNabywcy";
              eNipNabywcy.Size = new System.Drawing.Size(100, 23);
              eNipNabywcy.TabIndex = 2;
              eNipNabywcy.Leave += Sprawdz;
              // 
              // label8
              // 
              label8.AutoSize = true;
              label8.FlatStyle = FlatStyle.System;
              label8.Location = new System.Drawing.Point(22, 73);
              label8.Name = "label8";
              label8.Size = new System.Drawing.Size(79, 15);
              label8.TabIndex = 15;
              label8.Text = "NIP nabywcy:";
              // 
              // eStawkaVAT
              // 
              eStawkaVAT.Location = new System.Drawing.Point(552, 215);
              eStawkaVAT.Name = "eStawkaVAT";
              eStawkaVAT.ReadOnly = true;
              eStawkaVAT.Size = new System.Drawing.Size(100, 23);
              eStawkaVAT.TabIndex = 18;
              eStawkaVAT.TabStop = false;
              eStawkaVAT.Text = "23";
              // 
              // label9
              // 
              label9.AutoSize = true;
              label9.FlatStyle = FlatStyle.System;
              label9.Location = new System.Drawing.Point(552, 197);
              label9.Name = "label9";
              label9.Size = new System.Drawing.Size(69, 15);
              label9.TabIndex = 17;
              label9.Text = "Stawka VAT:";
              // 
              // eNazwaTowaru
              // 
              eNazwaTowaru.Location = new System.Drawing.Point(23, 215);
              eNazwaTowaru.Name = "eNazwaTowaru";
              eNazwaTowaru.Size = new System.Drawing.Size(312, 23);
              eNazwaTowaru.TabIndex = 4;
              eNazwaTowaru.Leave += Sprawdz;
              // 
              // label10
              // 
              label10.AutoSize = true;
              label10.FlatStyle = FlatStyle.System;
              label10.Location = new System.Drawing.Point(23, 197);
              label10.Name = "label10";
              label10.Size = new System.Drawing.Size(140, 15);
              label10.TabIndex = 19;
              label10.Text = "Nazwa towaru lub usługi:";
              // 
              // eCenaNetto
              // 
              eCenaNetto.Location = new System.Drawing.Point(447, 265);
              eCenaNetto.Name = "eCenaNetto";
              eCenaNetto.Size = new System.Drawing.Size(100, 23);
              eCenaNetto.TabIndex = 7;
              eCenaNetto.Leave += Sprawdz;
              // 
              // label11
              // 
              label11.AutoSize = true;
              label11.FlatStyle = FlatStyle.System;
              label11.Location = new System.Drawing.Point(447, 247);
              label11.Name = "label11";
              label11.Size = new System.Drawing.Size(68, 15);
              label11.TabIndex = 21;
              label11.Text = "Cena netto:";
              // 
              // eKwotaVAT
              // 
              eKwotaVAT.Location = new System.Drawing.Point(553, 265);
              eKwotaVAT.Name = "eKwotaVAT";
              eKwotaVAT.ReadOnly = true;
              eKwotaVAT.Size = new System.Drawing.Size(100, 23);
              eKwotaVAT.TabIndex = 24;
              eKwotaVAT.TabStop = false;
              // 
              // label12
              // 
              label12.AutoSize = true;
              label12.FlatStyle = FlatStyle.System;
              label12.Location = new System.Drawing.Point(553, 247);
              label12.Name = "label12";
              label12.Size = new System.Drawing.Size(65, 15);
              label12.TabIndex = 23;
              label12.Text = "Kwota VAT:";
              // 
              // eRazemBrutto
              // 
              eRazemBrutto.Location = new System.Drawing.Point(552, 318);
              eRazemBrutto.Name = "eRazemBrutto";
              eRazemBrutto.ReadOnly = true;
              eRazemBrutto.Size = new System.Drawing.Size(100, 23);
              eRazemBrutto.TabIndex = 26;
              eRazemBrutto.TabStop = false;
              // 
              // label13
              // 
              label13.AutoSize = true;
              label13.FlatStyle = FlatStyle.System;
              label13.Location = new System.Drawing.Point(553, 300);
              label13.Name = "label13";
              label13.Size = new System.Drawing.Size(81, 15);
              label13.TabIndex = 25;
              label13.Text = "Razem brutto:";
              // 
              // eRazemNetto
              // 
              eRazemNetto.Location = new System.Drawing.Point(446, 318);
              eRazemNetto.Name = "eRazemNetto";
              eRazemNetto.ReadOnly = true;
              eRazemNetto.Size = new System.Drawing.Size(100, 23);
              eRazemNetto.TabIndex = 28;
              eRazemNetto.TabStop = false;
              // 
              // label14
              // 
              label14.AutoSize = true;
              label14.FlatStyle = FlatStyle.System;
              label14.Location = new System.Drawing.Point(447, 300);
              label14.Name = "label14";
              label14.Size = new System.Drawing.Size(76, 15);
              label14.TabIndex = 27;
              label14.Text = "Razem netto:";
              // 
              // eFormaPlatnosci
              // 
              eFormaPlatnosci.Location = new System.Drawing.Point(22, 264);
              eFormaPlatnosci.Name = "eFormaPlatnosci";
              eFormaPlatnosci.ReadOnly = true;
              eFormaPlatnosci.Size = new System.Drawing.Size(100, 23);
              eFormaPlatnosci.TabIndex = 30;
              eFormaPlatnosci.TabStop = false;
              eFormaPlatnosci.Text = "6=przelewem";
              // 
              // label15
              // 
              label15.AutoSize = true;
              label15.FlatStyle = FlatStyle.System;
              label15.Location = new System.Drawing.Point(22, 246);
              label15.Name = "label15";
              label15.Size = new System.Drawing.Size(95, 15);
              label15.TabIndex = 29;
              label15.Text = "Forma płatności:";
              // 
              // label16
              // 
              label16.AutoSize = true;
              label16.FlatStyle = FlatStyle.System;
              label16.Location = new System.Drawing.Point(341, 197);
              label16.Name = "label16";
              label16.Size = new System.Drawing.Size(34, 15);
              label16.TabIndex = 31;
              label16.Text = "Ilość:";
              // 
              // eTerminPlatnosci
              // 
              eTerminPlatnosci.Location = new System.Drawing.Point(235, 265);
              eTerminPlatnosci.Name = "eTerminPlatnosci";
              eTerminPlatnosci.ReadOnly = true;
              eTerminPlatnosci.Size = new System.Drawing.Size(100, 23);
              eTerminPlatnosci.TabIndex = 34;
              eTerminPlatnosci.TabStop = false;
              // 
              // label17
              // 
              label17.AutoSize = true;
              label17.FlatStyle = FlatStyle.System;
              label17.Location = new System.Drawing.Point(234, 246);
              label17.Name = "label17";
              label17.Size = new System.Drawing.Size(97, 15);
              label17.TabIndex = 33;
              label17.Text = "Termin płatności:";
              // 
              // eNazwaNabywcy
              // 
              eNazwaNabywcy.Location = new System.Drawing.Point(235, 91);
              eNazwaNabywcy.MaxLength = 512;
              eNazwaNabywcy.Name = "eNazwaNabywcy";
              eNazwaNabywcy.ReadOnly = true;
              eNazwaNabywcy.Size = new System.Drawing.Size(417, 23);
              eNazwaNabywcy.TabIndex = 35;
              eNazwaNabywcy.TabStop = false;
              // 
              // label18
              // 
              label18.AutoSize = true;
              label18.Location = new System.Drawing.Point(235, 73);
              label18.Name = "label18";
              label18.Size = new System.Drawing.Size(45, 15);
              label18.TabIndex = 36;
              label18.Text = "Nazwa:";
              // 
              // label19
              // 
              label19.AutoSize = true;
              label19.FlatStyle = FlatStyle.System;
              label19.Location = new System.Drawing.Point(340, 119);
              label19.Name = "label19";
              label19.Size = new System.Drawing.Size(40, 15);
              label19.TabIndex = 38;
              label19.Text = "Adres:";
              // 
              // eAdres
              // 
              eAdres.Location = new System.Drawing.Point(340, 137);
              eAdres.MaxLength = 512;
              eAdres.Name = "eAdres";
              eAdres.ReadOnly = true;
              eAdres.Size = new System.Drawing.Size(312, 23);
              eAdres.TabIndex = 37;
              eAdres.TabStop = false;
              // 
              // eKraj
              // 
              eKraj.Location = new System.Drawing.Point(235, 137);
              eKraj.Name = "eKraj";
              eKraj.ReadOnly = true;
              eKraj.Size = new System.Drawing.Size(100, 23);
              eKraj.TabIndex = 40;
              eKraj.TabStop = false;
              eKraj.Text = "PL";
              // 
              // label20
              // 
              label20.AutoSize = true;
              label20.FlatStyle = FlatStyle.System;
              label20.Location = new System.Drawing.Point(235, 119);
              label20.Name = "label20";
              label20.Size = new System.Drawing.Size(30, 15);
              label20.TabIndex = 39;
              label20.Text = "Kraj:";
              // 
              // bZnajdzBL
              // 
              bZnajdzBL.Location = new System.Drawing.Point(128, 90);
              bZnajdzBL.Name = "bZnajdzBL";
              bZnajdzBL.Size = new System.Drawing.Size(101, 25);
              bZnajdzBL.TabIndex = 3;
              bZnajdzBL.Text = "Znajdź »";
              bZnajdzBL.UseVisualStyleBackColor = true;
              bZnajdzBL.Click += bZnajdzBL_Click;
              // 
              // bPrzygotujXML
              // 
              bPrzygotujXML.FlatStyle = FlatStyle.System;
              bPrzygotujXML.Location = new System.Drawing.Point(22, 316);
              bPrzygotujXML.Name = "bPrzygotujXML";
              bPrzygotujXML.Size = new System.Drawing.Size(204, 25);
              bPrzygotujXML.TabIndex = 8;
              bPrzygotujXML.Text = "Przygotuj XML";
              bPrzygotujXML.UseVisualStyleBackColor = true;
              bPrzygotujXML.Click += bPrzygotujXML_Click;
              // 
              // eXML
              // 
              eXML.Location = new System.Drawing.Point(23, 347);
              eXML.Multiline = true;
              eXML.Name = "eXML";
              eXML.ReadOnly = true;
              eXML.ScrollBars = ScrollBars.Both;
              eXML.Size = new System.Drawing.Size(629, 267);
              eXML.TabIndex = 9;
              eXML.WordWrap = false;
              // 
              // bAkceptuj
              // 
              bAkceptuj.FlatStyle = FlatStyle.System;
              bAkceptuj.Location = new System.Drawing.Point(447, 620);
              bAkceptuj.Name = "bAkceptuj";
              bAkceptuj.Size = new System.Drawing.Size(205, 25);
              bAkceptuj.TabIndex = 9;
              bAkceptuj.Text = "Zaakceptuj i zapisz do wysłania";
              bAkceptuj.UseVisualStyleBackColor = true;
              bAkceptuj.Click += bAkceptuj_Click;
              // 
              // eTerminDni
              // 
              eTerminDni.Location = new System.Drawing.Point(129, 264);
              eTerminDni.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
              eTerminDni.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
              eTerminDni.Name = "eTerminDni";
              eTerminDni.Size = new System.Drawing.Size(100, 23);
              eTerminDni.TabIndex = 7;
              eTerminDni.Value = new decimal(new int[] { 6, 0, 0, 0 });
              eTerminDni.ValueChanged += Sprawdz;
              // 
              // eJM
              // 
              eJM.Location = new System.Drawing.Point(446, 215);
              eJM.Name = "eJM";
              eJM.Size = new System.Drawing.Size(100, 23);
              eJM.TabIndex = 6;
              eJM.Text = "szt.";
              // 
              // label7
              // 
              label7.AutoSize = true;
              label7.FlatStyle = FlatStyle.System;
              label7.Location = new System.Drawing.Point(128, 246);
              label7.Name = "label7";
              label7.Size = new System.Drawing.Size(79, 15);
              label7.TabIndex = 43;
              label7.Text = "Dni płatności:";
              // 
              // eIlosc
              // 
              eIlosc.Location = new System.Drawing.Point(340, 216);
              eIlosc.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
              eIlosc.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
              eIlosc.Name = "eIlosc";
              eIlosc.Size = new System.Drawing.Size(100, 23);
              eIlosc.TabIndex = 5;
              eIlosc.Value = new decimal(new int[] { 1, 0, 0, 0 });
              // 
              // label21
              // 
              label21.AutoSize = true;
              label21.FlatStyle = FlatStyle.System;
              label21.Location = new System.Drawing.Point(447, 197);
              label21.Name = "label21";
              label21.Size = new System.Drawing.Size(95, 15);
              label21.TabIndex = 45;
              label21.Text = "Jednostka miary:";
              // 
              // SzybkaFaktura
              // 
              AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
              AutoScaleMode = AutoScaleMode.Font;
              BackColor = System.Drawing.Color.White;
              ClientSize = new System.Drawing.Size(666, 657);
              Controls.Add(label21);
              Controls.Add(eIlosc);
              Controls.Add(label7);
              Controls.Add(eJM);
              Controls.Add(eTerminDni);
              Controls.Add(bAkceptuj);
              Controls.Add(eXML);
              Controls.Add(bPrzygotujXML);
              Controls.Add(bZnajdzBL);
              Controls.Add(eKraj);
              Controls.Add(label20);
              Controls.Add(label19);
              Controls.Add(eAdres);
              Controls.Add(label18);
              Controls.Add(eNazwaNabywcy);
              Controls.Add(eTerminPlatnosci);
              Controls.Add(label17);
              Controls.Add(label16);
              Controls.Add(eFormaPlatnosci);
              Controls.Add(label15);
              Controls.Add(eRazemNetto);
              Controls.Add(label14);
              Controls.Add(eRazemBrutto);
              Controls.Add(label13);
              Controls.Add(eKwotaVAT);
              Controls.Add(label12);
              Controls.Add(eCenaNetto);
              Controls.Add(label11);
              Controls.Add(eNazwaTowaru);
              Controls.Add(label10);
              Controls.Add(eStawkaVAT);
              Controls.Add(label9);
              Controls.Add(eNipNabywcy);
              Controls.Add(label8);
              Controls.Add(eDataSprzedazy);
              Controls.Add(label5);
              Controls.Add(eKodWaluty);
              Controls.Add(label4);
              Controls.Add(eRodzajFaktury);
              Controls.Add(label3);
              Controls.Add(eDataWystawienia);
              Controls.Add(label2);
              Controls.Add(eNumerFaktury);
              Controls.Add(label1);
              MaximizeBox = false;
              MinimizeBox = false;
              ShowInTaskbar = false;
              StartPosition = FormStartPosition.CenterParent;
              Text = "Szybka faktura";
              Load += SzybkaFaktura_Load;
              ((System.ComponentModel.ISupportInitialize)eTerminDni).EndInit();
              ((System.ComponentModel.ISupportInitialize)eIlosc).EndInit();
              ResumeLayout(false);
              PerformLayout();

          }
      }
  }
