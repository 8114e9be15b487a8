/*
 * Windows Forms dialog that loads an X.509 certificate together with its password-protected PEM
 * private key and uses it to sign an XML file. The left column picks a .crt file (the key path is
 * derived from it), takes the password and loads the certificate into the shared cert field,
 * printing a summary into mCert. The right column picks the XML file, derives the output path, and
 * signing runs through PodpiszMiPlik, which writes the signed text to disk and shows it in mTresc.
 * A certificate must be loaded before signing, and the form owns a private service provider that
 * it disposes with itself.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using KSeF.Client.Api.Services;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.DI;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace lanneNia.melsarix;

public class Certyfikat : Form
{
    private readonly TProfil profil;
    /// <summary>
    /// Null until bWczytajCert_Click loads a certificate; bPodpisz_Click passes it to the signer.
    /// </summary>
    public X509Certificate2 cert = null;
    private readonly ICryptographyService cryptographyService;
    /// <summary>
    /// Built by this form alone, so Dispose releases it.
    /// </summary>
    private readonly ServiceProvider serviceProvider;

    private TextBox mTresc;
    private Button bWybierzDoPodpisu;
    private TextBox eDoPodpisania;
    private Label label4;
    private TextBox ePodpisany;
    private Label label5;
    private Button bPodpisz;
    private TextBox mCert;
    private Button bWybierzPlik;
    private Label label1;
    private TextBox ePlikCert;
    private Button bWczytajCert;
    private TextBox ePlikPK;
    private Label label2;
    private TextBox eHaslo;
    private Label label3;
    private System.ComponentModel.IContainer components = null;

    public Certyfikat(TProfil _profil)
    {
        InitializeComponent();
        profil = _profil;

        var services = new ServiceCollection();
        // NonBlocking warmup lets the form open without waiting; PodpiszMiPlik awaits WarmupAsync
        // before the first signature.
        services.AddCryptographyClient(KSeF.Client.Api.Services.CryptographyServiceWarmupMode.NonBlocking);
        serviceProvider = services.BuildServiceProvider();

        cryptographyService = serviceProvider.GetRequiredService<ICryptographyService>();

        Text = $"Certyfikat - profil {profil.NazwaProfilu} {profil.Srodowisko}";
    }

    private void bWybierzPlik_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlgOpen = new OpenFileDialog();
        dlgOpen.Filter = "Pliki certyfikatów .crt|*.crt";
        dlgOpen.Title = $"Wybierz plik certyfikatu";
        dlgOpen.RestoreDirectory = true;
        dlgOpen.Multiselect = false;
        dlgOpen.CheckFileExists = true;
        dlgOpen.CheckPathExists = true;
        dlgOpen.DefaultExt = "crt";
        dlgOpen.FileName = "*.crt";
        dlgOpen.InitialDirectory = profil.Folder;
        if (dlgOpen.ShowDialog() == DialogResult.OK)
        {
            ePlikCert.Text = dlgOpen.FileName;
            // The key file is expected beside the certificate under the same name, e.g.
            // "firma.crt" gives "firma.key"; every ".crt" in the path is replaced.
            ePlikPK.Text = dlgOpen.FileName.Replace(".crt", ".key");
        }
    }


    private void bWczytajCert_Click(object sender, EventArgs e)
    {
        if (!File.Exists(ePlikCert.Text))
            Const.Err(Const.Linie("Nie znaleziono pliku certyfikatu.", ePlikCert.Text));

        if (!File.Exists(ePlikPK.Text))
            Const.Err(Const.Linie("Nie znaleziono pliku klucza prywatnego.", ePlikPK.Text));

        // Passwords shorter than 15 characters are rejected before the key is decrypted.
        if (eHaslo.Text.Length < 15)
            Const.Err(Const.Linie("Trzeba podać hasło klucza prywatnego. Ma przynajmniej 15 znaków."));

        try
        {
            // Reads the PEM certificate and decrypts the PEM private key with the password,
            // returning a certificate that carries that key; a wrong password or mismatched pair
            // throws into the catch below.
            cert = X509Certificate2.CreateFromEncryptedPemFile(ePlikCert.Text, eHaslo.Text, ePlikPK.Text);

            string przeznaczenie = "Nie określono";
            // Only the first enhanced key usage extension is read; without one the text stays "Nie
            // określono".
            X509EnhancedKeyUsageExtension eku = cert.Extensions.OfType<X509EnhancedKeyUsageExtension>().FirstOrDefault();
            if (eku != null)
            {
                List<string> listaPrzeznaczen = [];
                foreach (Oid oid in eku.EnhancedKeyUsages)
                {
                    // Falls back from the readable name to the dotted OID value, then to
                    // "Nieznany".
                    listaPrzeznaczen.Add(oid.FriendlyName ?? oid.Value ?? "Nieznany");
                }
                przeznaczenie = string.Join(", ", listaPrzeznaczen);
            }

            mCert.Text = Const.Linie(
                "Certyfikat - " + cert.GetNameInfo(X509NameType.SimpleName, false) + "",
                "użycie: "+ przeznaczenie+ "",
                "Ważny od " + cert.NotBefore.ToString("dd.MM.yyyy HH:mm:ss") + " do " + cert.NotAfter.ToString("dd.MM.yyyy HH:mm:ss"),
                cert.HasPrivateKey ? "SUPER! Jest prawidłowy klucz prywatny." : "Brak klucza prywatnego.",
                "Wydany przez: " + cert.GetNameInfo(X509NameType.DnsName, true),
                "Wydany dla: " + cert.Subject + " - ",
                "Wydany dla: " + cert.SubjectName.Name,
                "Przeznaczenie: " + przeznaczenie,
                "ID: " + cert.Thumbprint
            );
        }
        catch (Exception ex)
        {
            Const.Err(Const.Linie("Nie udało się wczytać certyfikatu.", ex.Message, "Może nie pasować hasło do klucza prywatnego.", ePlikCert.Text));
        }

    }

    private void eHaslo_DoubleClick(object sender, EventArgs e)
    {
        // Double-click toggles masking: '\0' shows the password in plain text, '*' hides it again.
        eHaslo.PasswordChar = eHaslo.PasswordChar == '*' ? '\0' : '*';
    }

    /// <summary>
    /// Returns the signed XML, or null when the source file is missing or signing fails; on success
    /// the same text is also written to the podpisany path, overwriting any existing file.
    /// </summary>
    private async Task<string?> PodpiszMiPlik(string plik, string podpisany, X509Certificate2 cert)
    {
        if (!File.Exists(plik)) return null;

        // Sits outside the try, so a warmup failure is not caught by the handler below.
        await cryptographyService.WarmupAsync();
        try
        {
            string xml = await File.ReadAllTextAsync(plik);

            // The whole file is read into a string, signed in memory and only then written out.
            var signed = SignatureService.Sign(xml, cert);
            await File.WriteAllTextAsync(podpisany, signed);

            return signed;
        }
        catch (Exception ex)
        {
            Const.Err(Const.Linie("Nie udało się podpisać", ex.Message));
        }
        return null;
    }

    private async void bPodpisz_Click(object sender, EventArgs e)
    {
        if (cert is null) Const.Err("Nie mogę podpisać. Najpierw trzeba załadować certyfikat.");
        if (!File.Exists(eDoPodpisania.Text)) Const.Err("Musisz wskazać plik XML, który mam podpisać wybranym certyfikatem.");
        string? podpisany = await PodpiszMiPlik(eDoPodpisania.Text, ePodpisany.Text, cert);
        // Shows the signed XML, or clears the box when PodpiszMiPlik returned null.
        mTresc.Text = podpisany;
    }

    private async void bWybierzDoPodpisu_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlgOpen = new OpenFileDialog();
        dlgOpen.Filter = "Pliki XML|*.xml";
        dlgOpen.Title = $"Wybierz plik XML do podpisania";
        dlgOpen.RestoreDirectory = true;
        dlgOpen.Multiselect = false;
        dlgOpen.CheckFileExists = true;
        dlgOpen.CheckPathExists = true;
        dlgOpen.DefaultExt = "xml";
        dlgOpen.FileName = "*.xml";
        dlgOpen.InitialDirectory = profil.Folder;
        if (dlgOpen.ShowDialog() == DialogResult.OK)
        {
            eDoPodpisania.Text = dlgOpen.FileName;
            // The signed file goes next to the source with an extra extension, e.g. "faktura.xml"
            // becomes "faktura.xml.xades", so it never overwrites the source.
            ePodpisany.Text = dlgOpen.FileName + ".xades";
            // Previews the unsigned source so the user can check it before signing; the box is
            // replaced by the signed result after bPodpisz.
            mTresc.Text = await File.ReadAllTextAsync(eDoPodpisania.Text) ?? "";

        }

    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        // Disposes the provider created in the constructor, which also releases the cryptography
        // service it resolved.
        if (disposing) serviceProvider.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: certificate file, key file, password and certificate summary on the left;
    /// XML source, output path, sign button and content preview on the right. Path boxes are
    /// read-only, so paths change only through the Wybierz buttons.
    /// </summary>
    private void InitializeComponent()
    {
        label1 = new Label();
        ePlikCert = new TextBox();
        bWczytajCert = new Button();
        ePlikPK = new TextBox();
        label2 = new Label();
        eHaslo = new TextBox();
        label3 = new Label();
        bWybierzPlik = new Button();
        mCert = new TextBox();
        bWybierzDoPodpisu = new Button();
        eDoPodpisania = new TextBox();
        label4 = new Label();
        ePodpisany = new TextBox();
        label5 = new Label();
        bPodpisz = new Button();
        mTresc = new TextBox();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(22, 23);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(88, 15);
        label1.TabIndex = 0;
        label1.Text = "Plik certyfikatu:";
        // 
        // ePlikCert
        // 
        ePlikCert.Location = new System.Drawing.Point(22, 41);
        ePlikCert.Name = "ePlikCert";
        ePlikCert.ReadOnly = true;
        ePlikCert.Size = new System.Drawing.Size(386, 23);
        ePlikCert.TabIndex = 1;
        // 
        // bWczytajCert
        // 
        bWczytajCert.BackColor = System.Drawing.Color.FromArgb(184, 217, 241);
        bWczytajCert.FlatStyle = FlatStyle.Popup;
        bWczytajCert.ForeColor = System.Drawing.Color.Black;
        bWczytajCert.Location = new System.Drawing.Point(272, 195);
        bWczytajCert.Name = "bWczytajCert";
        bWczytajCert.Size = new System.Drawing.Size(136, 23);
        bWczytajCert.TabIndex = 2;
        bWczytajCert.Text = "Wczytaj certyfikat";
        bWczytajCert.UseVisualStyleBackColor = false;
        bWczytajCert.Click += bWczytajCert_Click;
        // 
        // ePlikPK
        // 
        ePlikPK.Location = new System.Drawing.Point(22, 134);
        ePlikPK.Name = "ePlikPK";
        ePlikPK.ReadOnly = true;
        ePlikPK.Size = new System.Drawing.Size(386, 23);
        ePlikPK.TabIndex = 4;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(22, 116);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(131, 15);
        label2.TabIndex = 3;
        label2.Text = "Plik klucza prywatnego:";
        // 
        // eHaslo
        // 
        eHaslo.Location = new System.Drawing.Point(22, 195);
        eHaslo.Name = "eHaslo";
        eHaslo.PasswordChar = '*';
        eHaslo.Size = new System.Drawing.Size(152, 23);
        eHaslo.TabIndex = 6;
        eHaslo.DoubleClick += eHaslo_DoubleClick;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(22, 177);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(40, 15);
        label3.TabIndex = 5;
        label3.Text = "Hasło:";
        // 
        // bWybierzPlik
        // 
        bWybierzPlik.Location = new System.Drawing.Point(272, 68);
        bWybierzPlik.Name = "bWybierzPlik";
        bWybierzPlik.Size = new System.Drawing.Size(136, 23);
        bWybierzPlik.TabIndex = 7;
        bWybierzPlik.Text = "Wybierz...";
        bWybierzPlik.UseVisualStyleBackColor = true;
        bWybierzPlik.Click += bWybierzPlik_Click;
        // 
        // mCert
        // 
        mCert.Location = new System.Drawing.Point(23, 250);
        mCert.Multiline = true;
        mCert.Name = "mCert";
        mCert.ReadOnly = true;
        mCert.ScrollBars = ScrollBars.Both;
        mCert.Size = new System.Drawing.Size(384, 242);
        mCert.TabIndex = 8;
        // 
        // bWybierzDoPodpisu
        // 
        bWybierzDoPodpisu.Location = new System.Drawing.Point(695, 68);
        bWybierzDoPodpisu.Name = "bWybierzDoPodpisu";
        bWybierzDoPodpisu.Size = new System.Drawing.Size(136, 23);
        bWybierzDoPodpisu.TabIndex = 11;
        bWybierzDoPodpisu.Text = "Wybierz...";
        bWybierzDoPodpisu.UseVisualStyleBackColor = true;
        bWybierzDoPodpisu.Click += bWybierzDoPodpisu_Click;
        // 
        // eDoPodpisania
        // 
        eDoPodpisania.Location = new System.Drawing.Point(445, 41);
        eDoPodpisania.Name = "eDoPodpisania";
        eDoPodpisania.ReadOnly = true;
        eDoPodpisania.Size = new System.Drawing.Size(386, 23);
        eDoPodpisania.TabIndex = 10;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(445, 23);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(107, 15);
        label4.TabIndex = 9;
        label4.Text = "Plik do podpisania:";
        // 
        // ePodpisany
        // 
        ePodpisany.Location = new System.Drawing.Point(445, 134);
        ePodpisany.Name = "ePodpisany";
        ePodpisany.ReadOnly = true;
        ePodpisany.Size = new System.Drawing.Size(386, 23);
        ePodpisany.TabIndex = 13;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new System.Drawing.Point(445, 116);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(87, 15);
        label5.TabIndex = 12;
        label5.Text = "Plik podpisany:";
        // 
        // bPodpisz
        // 
        bPodpisz.BackColor = System.Drawing.Color.FromArgb(184, 217, 241);
        bPodpisz.FlatStyle = FlatStyle.Popup;
        bPodpisz.ForeColor = System.Drawing.Color.Black;
        bPodpisz.Location = new System.Drawing.Point(623, 194);
        bPodpisz.Name = "bPodpisz";
        bPodpisz.Size = new System.Drawing.Size(208, 23);
        bPodpisz.TabIndex = 14;
        bPodpisz.Text = "Podpisz tym certyfikatem";
        bPodpisz.UseVisualStyleBackColor = false;
        bPodpisz.Click += bPodpisz_Click;
        // 
        // mTresc
        // 
        mTresc.Location = new System.Drawing.Point(445, 250);
        mTresc.Multiline = true;
        mTresc.Name = "mTresc";
        mTresc.ReadOnly = true;
        mTresc.ScrollBars = ScrollBars.Both;
        mTresc.Size = new System.Drawing.Size(384, 242);
        mTresc.TabIndex = 15;
        // 
        // Certyfikat
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(849, 511);
        Controls.Add(mTresc);
        Controls.Add(bPodpisz);
        Controls.Add(ePodpisany);
        Controls.Add(label5);
        Controls.Add(bWybierzDoPodpisu);
        Controls.Add(eDoPodpisania);
        Controls.Add(label4);
        Controls.Add(mCert);
        Controls.Add(bWybierzPlik);
        Controls.Add(eHaslo);
        Controls.Add(label3);
        Controls.Add(ePlikPK);
        Controls.Add(label2);
        Controls.Add(bWczytajCert);
        Controls.Add(ePlikCert);
        Controls.Add(label1);
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Certyfikat";
        ResumeLayout(false);
        PerformLayout();
    }
}
