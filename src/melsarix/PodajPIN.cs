/*
 * Passes the typed PIN to profil.UzyjPIN; the dialog closes with OK only if the profile then has a
 * Token, while a missing token or any exception from UzyjPIN puts its message in lbBlad and keeps
 * the dialog open for another try.
 */
namespace lanneNia.melsarix;

/// <summary>
/// PIN do tokena zapisanego w profilu; okno zamyka się, gdy PIN otworzy token.
/// </summary>
public class PodajPIN : Form
{
    private readonly TProfil profil;

    public PodajPIN(TProfil _profil)
    {
        InitializeComponent();
        profil = _profil;
        Text = "PIN - " + profil.NazwaProfilu;
    }

    private void bOK_Click(object sender, EventArgs e)
    {
        try
        {
            profil.UzyjPIN(ePIN.Text);
            if (profil.Token == null) { lbBlad.Text = Const.msgBrakujeTokena; return; }
            DialogResult = DialogResult.OK;
        }
        catch (Exception ex) { lbBlad.Text = ex.Message; }
    }

    private void InitializeComponent()
    {
        label1 = new Label();
        ePIN = new TextBox();
        bOK = new Button();
        lbBlad = new Label();
        SuspendLayout();
        label1.AutoSize = true;
        label1.Location = new Point(18, 18);
        label1.Name = "label1";
        label1.Text = "PIN do tokena KSEF:";
        ePIN.Location = new Point(18, 36);
        ePIN.Name = "ePIN";
        ePIN.PasswordChar = '*';
        ePIN.Size = new Size(148, 23);
        ePIN.TabIndex = 0;
        bOK.Location = new Point(190, 34);
        bOK.Name = "bOK";
        bOK.Size = new Size(126, 28);
        bOK.TabIndex = 1;
        bOK.Text = "Użyj PIN";
        bOK.UseVisualStyleBackColor = true;
        bOK.Click += bOK_Click;
        lbBlad.ForeColor = Const.czerwony_365;
        lbBlad.Location = new Point(18, 70);
        lbBlad.Name = "lbBlad";
        lbBlad.Size = new Size(298, 36);
        AcceptButton = bOK;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(334, 112);
        Controls.Add(label1);
        Controls.Add(ePIN);
        Controls.Add(bOK);
        Controls.Add(lbBlad);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ResumeLayout(false);
        PerformLayout();
    }

    private Label label1;
    private TextBox ePIN;
    private Button bOK;
    private Label lbBlad;
}
