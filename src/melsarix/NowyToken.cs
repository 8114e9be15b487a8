/*
 * Stores a KSEF token in the profile given to the constructor: both fields must be non-empty, then
 * the trimmed token and the untrimmed PIN go to profil.UstawToken, and only a true result closes
 * the dialog with OK; otherwise a message is logged and the dialog stays open.
 */
namespace lanneNia.melsarix;

/// <summary>
/// Zapisuje w profilu token KSEF zaszyfrowany PIN-em.
/// </summary>
public class NowyToken : Form
{
    private readonly TProfil profil;

    public NowyToken(TProfil _profil)
    {
        InitializeComponent();
        profil = _profil;
        Text = "Token KSEF - " + profil.NazwaProfilu;
    }

    private void bZapisz_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(eToken.Text) || string.IsNullOrEmpty(ePIN.Text)) { Const.ShowLog("Trzeba podać token i PIN."); return; }
        if (profil.UstawToken(eToken.Text.Trim(), ePIN.Text)) DialogResult = DialogResult.OK;
        else Const.ShowLog(Const.msgZapisanieTokenuNieudane);
    }

    private void InitializeComponent()
    {
        label1 = new Label();
        eToken = new TextBox();
        label2 = new Label();
        ePIN = new TextBox();
        bZapisz = new Button();
        SuspendLayout();
        label1.AutoSize = true;
        label1.Location = new Point(18, 18);
        label1.Name = "label1";
        label1.Text = "Token KSEF:";
        eToken.Location = new Point(18, 36);
        eToken.Name = "eToken";
        eToken.Size = new Size(480, 23);
        eToken.TabIndex = 0;
        label2.AutoSize = true;
        label2.Location = new Point(18, 70);
        label2.Name = "label2";
        label2.Text = "PIN, którym token zostanie zaszyfrowany:";
        ePIN.Location = new Point(18, 88);
        ePIN.Name = "ePIN";
        ePIN.PasswordChar = '*';
        ePIN.Size = new Size(148, 23);
        ePIN.TabIndex = 1;
        bZapisz.Location = new Point(372, 86);
        bZapisz.Name = "bZapisz";
        bZapisz.Size = new Size(126, 28);
        bZapisz.TabIndex = 2;
        bZapisz.Text = "Zapisz token";
        bZapisz.UseVisualStyleBackColor = true;
        bZapisz.Click += bZapisz_Click;
        AcceptButton = bZapisz;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(516, 130);
        Controls.Add(label1);
        Controls.Add(eToken);
        Controls.Add(label2);
        Controls.Add(ePIN);
        Controls.Add(bZapisz);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ResumeLayout(false);
        PerformLayout();
    }

    private Label label1;
    private TextBox eToken;
    private Label label2;
    private TextBox ePIN;
    private Button bZapisz;
}
