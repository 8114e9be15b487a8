/*
 * Creates a profile from the NIP and the DEMO or PROD choice (DEMO is preselected; Test is never
 * offered): a NIP that WalidacjaNIP rejects, or a pair TProfil.MoznaNowy refuses, is logged and
 * the dialog stays open; otherwise a new TProfil joins Defs.profile and the dialog closes with OK.
 */
namespace lanneNia.melsarix;

/// <summary>
/// Nowy profil: NIP firmy i środowisko KSEF (DEMO albo PROD).
/// </summary>
public class NowyProfil : Form
{
    public NowyProfil()
    {
        InitializeComponent();
    }

    private void bUtworz_Click(object sender, EventArgs e)
    {
        var srodowisko = rbPROD.Checked ? SrodowiskoKSeF.Prod : SrodowiskoKSeF.Demo;
        if (!Const.mf.WalidacjaNIP(eNIP.Text)) { Const.ShowLog("Nieprawidłowy NIP " + eNIP.Text); return; }
        if (!TProfil.MoznaNowy(srodowisko, eNIP.Text)) { Const.ShowLog(Const.Slowa("Nie można utworzyć profilu", eNIP.Text, srodowisko.ToString(), "- taki profil już istnieje.")); return; }
        Defs.profile.Add(new TProfil(srodowisko, eNIP.Text, "", true));
        DialogResult = DialogResult.OK;
    }

    private void InitializeComponent()
    {
        label1 = new Label();
        eNIP = new TextBox();
        rbDEMO = new RadioButton();
        rbPROD = new RadioButton();
        bUtworz = new Button();
        SuspendLayout();
        label1.AutoSize = true;
        label1.Location = new Point(18, 18);
        label1.Name = "label1";
        label1.Text = "NIP firmy:";
        eNIP.Location = new Point(18, 36);
        eNIP.MaxLength = 10;
        eNIP.Name = "eNIP";
        eNIP.PlaceholderText = "NIP - same cyfry";
        eNIP.Size = new Size(148, 23);
        eNIP.TabIndex = 0;
        rbDEMO.AutoSize = true;
        rbDEMO.Checked = true;
        rbDEMO.Location = new Point(190, 26);
        rbDEMO.Name = "rbDEMO";
        rbDEMO.Text = "DEMO";
        rbDEMO.TabIndex = 1;
        rbPROD.AutoSize = true;
        rbPROD.Location = new Point(190, 50);
        rbPROD.Name = "rbPROD";
        rbPROD.Text = "PROD";
        rbPROD.TabIndex = 2;
        bUtworz.Location = new Point(190, 86);
        bUtworz.Name = "bUtworz";
        bUtworz.Size = new Size(126, 28);
        bUtworz.TabIndex = 3;
        bUtworz.Text = "Utwórz profil";
        bUtworz.UseVisualStyleBackColor = true;
        bUtworz.Click += bUtworz_Click;
        AcceptButton = bUtworz;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(334, 130);
        Controls.Add(label1);
        Controls.Add(eNIP);
        Controls.Add(rbDEMO);
        Controls.Add(rbPROD);
        Controls.Add(bUtworz);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Nowy profil KSEF";
        ResumeLayout(false);
        PerformLayout();
    }

    private Label label1;
    private TextBox eNIP;
    private RadioButton rbDEMO;
    private RadioButton rbPROD;
    private Button bUtworz;
}
