/*
 * A WinForms dialog that checks a chosen XML file against an XSD schema, which defaults to
 * schemat-fa3.xsd beside the executable. The check button collects every other .xsd file in that
 * folder as extra schemas and runs Validator.WalidujXml on a pool thread. Progress lines and
 * warnings from its callbacks go to the list box, and errors are appended to the multiline text
 * box. Each callback re-invokes itself on the dialog's thread when it is called from the worker. A
 * summary with the error and warning counts is shown when the run finishes.
 */
using System.Xml.Schema;

namespace lanneNia.melsarix

{
    public class WalidacjaXML : Form
    {
        readonly string exeDir = AppContext.BaseDirectory;
        private TextBox eBledy;
        private Label label3;
        private Label label1;
        private Label label2;
        private TextBox plikXSD;
        private Button bWaliduj;
        private ListBox lbWynik;
        private TextBox plikXML;
        private Button bWybierzPlik;
        private System.ComponentModel.IContainer components = null;

        public WalidacjaXML()
        {
            InitializeComponent();
            plikXSD.Text = Path.Combine(exeDir, "schemat-fa3.xsd");
        }
        private void Postep(string text, int? line, int? pos, int? Depth = null)
        {
            // When called from another thread, the same method is wrapped as a Validator.OnPostep
            // delegate, run through Invoke, and this call returns, so controls are touched only on
            // the dialog's thread.
            if (InvokeRequired) { Invoke(new Validator.OnPostep(Postep), text, line, pos, Depth); return; }
            // The position prefix appears only when both line and pos are given; otherwise the
            // bare text is listed.
            if (line.HasValue && pos.HasValue)
                lbWynik.Items.Add($"linia {line} poz. {pos} - [{Depth}] - {text}");
            else
                lbWynik.Items.Add(text);
        }
        private void Uwaga(string text, int? line, int? pos, int? Depth = null)
        {
            if (InvokeRequired) { Invoke(new Validator.OnPostep(Uwaga), text, line, pos, Depth); return; }
            lbWynik.Items.Add($"[uwaga - {line}/{pos}] {text}");
        }
        private void Blad(string text, int? line, int? pos, int? Depth = null)
        {
            if (InvokeRequired) { Invoke(new Validator.OnPostep(Blad), text, line, pos, Depth); return; }
            // Every error is preceded by a newline, so the box starts with an empty first line
            // after clearing.
            eBledy.Text = eBledy.Text + Environment.NewLine + $"[{line}/{pos}] {text}";
        }
        private async void bWaliduj_Click(object sender, EventArgs e)
        {
            // If either path is missing, a message lists both paths and the earlier results stay
            // untouched.
            if (!File.Exists(plikXML.Text) || !File.Exists(plikXSD.Text))
            {
                Const.ShowLog(["Plik XML lub XSD nie istnieje", plikXML.Text, plikXSD.Text]);
                return;
            }
            // Output from a previous click is cleared before the new run starts writing.
            eBledy.Text = "";
            lbWynik.Items.Clear();

            // wszystkie *.xsd obok exe oprócz głównego pliku (żeby nie zdublować targetNamespace i nie podmienić głównego XSD)
            var mainFull = Path.GetFullPath(plikXSD.Text);
            // Paths are compared as full paths and ignore case, so "Schemat-FA3.xsd" still matches
            // the main schema and is left out.
            var extra = Directory.GetFiles(exeDir, "*.xsd")
                .Where(p => !string.Equals(Path.GetFullPath(p), mainFull, StringComparison.OrdinalIgnoreCase))
                .ToArray();
            // Validation runs on a pool thread so the dialog stays responsive while it waits; the
            // callbacks hand their results over to the dialog's thread.
            var wynik = await Task.Run(() => Validator.WalidujXml(plikXML.Text, plikXSD.Text, extra, Postep, Blad, Uwaga));
            Const.ShowLog(Const.Linie(
            [
                wynik.OK ? "Walidacja w porządku. Plik jest OK" : "Walidacja nie powiodła się!",
                $"Błędów: {wynik.bledow} - uwag: {wynik.uwag}",
                plikXML.Text
            ]));
        }
        private void bWybierzPlik_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog
            {
                Filter = "Pliki XML|*.xml",
                Title = "Wybierz plik XML do walidacji",
                CheckFileExists = true
            };
            dlg.InitialDirectory = exeDir;
            if (dlg.ShowDialog() == DialogResult.OK)
                plikXML.Text = dlg.FileName;
        }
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
            bWaliduj = new Button();
            lbWynik = new ListBox();
            plikXML = new TextBox();
            bWybierzPlik = new Button();
            plikXSD = new TextBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            eBledy = new TextBox();
            SuspendLayout();
            // 
            // bWaliduj
            // 
            bWaliduj.Location = new Point(406, 150);
            bWaliduj.Name = "bWaliduj";
            bWaliduj.Size = new Size(152, 23);
            bWaliduj.TabIndex = 0;
            bWaliduj.Text = "Sprawdź!";
            bWaliduj.UseVisualStyleBackColor = true;
            bWaliduj.Click += bWaliduj_Click;
            // 
            // lbWynik
            // 
            lbWynik.FormattingEnabled = true;
            lbWynik.Location = new Point(23, 201);
            lbWynik.Name = "lbWynik";
            lbWynik.Size = new Size(199, 259);
            lbWynik.TabIndex = 1;
            // 
            // plikXML
            // 
            plikXML.Location = new Point(23, 108);
            plikXML.Name = "plikXML";
            plikXML.ReadOnly = true;
            plikXML.Size = new Size(535, 23);
            plikXML.TabIndex = 2;
            // 
            // bWybierzPlik
            // 
            bWybierzPlik.Location = new Point(564, 108);
            bWybierzPlik.Name = "bWybierzPlik";
            bWybierzPlik.Size = new Size(150, 23);
            bWybierzPlik.TabIndex = 3;
            bWybierzPlik.Text = "Wybierz plik";
            bWybierzPlik.UseVisualStyleBackColor = true;
            bWybierzPlik.Click += bWybierzPlik_Click;
            // 
            // plikXSD
            // 
            plikXSD.Location = new Point(23, 46);
            plikXSD.Name = "plikXSD";
            plikXSD.ReadOnly = true;
            plikXSD.Size = new Size(532, 23);
            plikXSD.TabIndex = 4;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(23, 28);
            label1.Name = "label1";
            label1.Size = new Size(53, 15);
            label1.TabIndex = 5;
            label1.Text = "Plik XSD:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(23, 90);
            label2.Name = "label2";
            label2.Size = new Size(56, 15);
            label2.TabIndex = 6;
            label2.Text = "Plik XML:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(23, 183);
            label3.Name = "label3";
            label3.Size = new Size(92, 15);
            label3.TabIndex = 7;
            label3.Text = "Wynik walidacji:";
            // 
            // eBledy
            // 
            eBledy.Location = new Point(228, 201);
            eBledy.Multiline = true;
            eBledy.Name = "eBledy";
            eBledy.ReadOnly = true;
            eBledy.ScrollBars = ScrollBars.Both;
            eBledy.Size = new Size(486, 259);
            eBledy.TabIndex = 8;
            // 
            // WalidacjaXML
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(731, 481);
            Controls.Add(eBledy);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(plikXSD);
            Controls.Add(bWybierzPlik);
            Controls.Add(plikXML);
            Controls.Add(lbWynik);
            Controls.Add(bWaliduj);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WalidacjaXML";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Walidacja pliku faktury KSEF";
            ResumeLayout(false);
            PerformLayout();
        }
       
    }
}
