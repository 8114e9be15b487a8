/*
 * Fixed dialog showing Const.appNazwa and a one-line description; OK is the accept button and
 * closes it.
 */
namespace lanneNia.melsarix;

/// <summary>
/// O programie: nazwa i wersja.
/// </summary>
public class About : Form
{
    public About()
    {
        InitializeComponent();
        lbNazwa.Text = Const.appNazwa;
    }

    private void InitializeComponent()
    {
        lbNazwa = new Label();
        label1 = new Label();
        bOK = new Button();
        SuspendLayout();
        lbNazwa.AutoSize = true;
        lbNazwa.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
        lbNazwa.Location = new Point(18, 18);
        lbNazwa.Name = "lbNazwa";
        label1.AutoSize = true;
        label1.Location = new Point(18, 56);
        label1.Name = "label1";
        label1.Text = "Wysyłka faktur FA (3) do KSEF.";
        bOK.DialogResult = DialogResult.OK;
        bOK.Location = new Point(190, 86);
        bOK.Name = "bOK";
        bOK.Size = new Size(126, 28);
        bOK.Text = "OK";
        bOK.UseVisualStyleBackColor = true;
        AcceptButton = bOK;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(334, 130);
        Controls.Add(lbNazwa);
        Controls.Add(label1);
        Controls.Add(bOK);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "O programie";
        ResumeLayout(false);
        PerformLayout();
    }

    private Label lbNazwa;
    private Label label1;
    private Button bOK;
}
