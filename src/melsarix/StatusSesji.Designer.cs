namespace lanneNia.melsarix;

partial class StatusSesji
{
    private System.Windows.Forms.Button bOdswiezStatus;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ListView lv;
    private System.Windows.Forms.TextBox eStatusDetails;
    private System.Windows.Forms.TextBox eStatusCode;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.TextBox eSuccess;
    private System.Windows.Forms.TextBox eFailed;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label lbUpoSesji;
    private System.Windows.Forms.TextBox eInvoices;
    private System.Windows.Forms.TextBox eStatus;
    private System.Windows.Forms.TextBox eUpdated;
    private System.Windows.Forms.TextBox eValidTo;
    private System.Windows.Forms.TextBox eCreated;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox eNumerRef;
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
        if (disposing && (components != null))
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
        label1 = new System.Windows.Forms.Label();
        eNumerRef = new System.Windows.Forms.TextBox();
        eInvoices = new System.Windows.Forms.TextBox();
        eStatus = new System.Windows.Forms.TextBox();
        eUpdated = new System.Windows.Forms.TextBox();
        eValidTo = new System.Windows.Forms.TextBox();
        eCreated = new System.Windows.Forms.TextBox();
        label3 = new System.Windows.Forms.Label();
        label4 = new System.Windows.Forms.Label();
        label5 = new System.Windows.Forms.Label();
        label6 = new System.Windows.Forms.Label();
        lbUpoSesji = new System.Windows.Forms.Label();
        eSuccess = new System.Windows.Forms.TextBox();
        eFailed = new System.Windows.Forms.TextBox();
        label9 = new System.Windows.Forms.Label();
        label10 = new System.Windows.Forms.Label();
        label11 = new System.Windows.Forms.Label();
        eStatusCode = new System.Windows.Forms.TextBox();
        eStatusDetails = new System.Windows.Forms.TextBox();
        lv = new System.Windows.Forms.ListView();
        columnHeader1 = new System.Windows.Forms.ColumnHeader();
        columnHeader2 = new System.Windows.Forms.ColumnHeader();
        columnHeader3 = new System.Windows.Forms.ColumnHeader();
        label2 = new System.Windows.Forms.Label();
        label7 = new System.Windows.Forms.Label();
        bOdswiezStatus = new System.Windows.Forms.Button();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label1.Location = new System.Drawing.Point(12, 13);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(140, 15);
        label1.TabIndex = 0;
        label1.Text = "Numer referencyjny sesji:";
        // 
        // eNumerRef
        // 
        eNumerRef.Location = new System.Drawing.Point(12, 31);
        eNumerRef.Name = "eNumerRef";
        eNumerRef.ReadOnly = true;
        eNumerRef.Size = new System.Drawing.Size(243, 23);
        eNumerRef.TabIndex = 1;
        // 
        // eInvoices
        // 
        eInvoices.Location = new System.Drawing.Point(261, 78);
        eInvoices.Name = "eInvoices";
        eInvoices.ReadOnly = true;
        eInvoices.Size = new System.Drawing.Size(128, 23);
        eInvoices.TabIndex = 3;
        eInvoices.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // eStatus
        // 
        eStatus.Location = new System.Drawing.Point(12, 78);
        eStatus.Name = "eStatus";
        eStatus.ReadOnly = true;
        eStatus.Size = new System.Drawing.Size(182, 23);
        eStatus.TabIndex = 4;
        // 
        // eUpdated
        // 
        eUpdated.Location = new System.Drawing.Point(395, 31);
        eUpdated.Name = "eUpdated";
        eUpdated.ReadOnly = true;
        eUpdated.Size = new System.Drawing.Size(128, 23);
        eUpdated.TabIndex = 6;
        eUpdated.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // eValidTo
        // 
        eValidTo.Location = new System.Drawing.Point(529, 31);
        eValidTo.Name = "eValidTo";
        eValidTo.ReadOnly = true;
        eValidTo.Size = new System.Drawing.Size(155, 23);
        eValidTo.TabIndex = 8;
        eValidTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // eCreated
        // 
        eCreated.Location = new System.Drawing.Point(261, 31);
        eCreated.Name = "eCreated";
        eCreated.ReadOnly = true;
        eCreated.Size = new System.Drawing.Size(128, 23);
        eCreated.TabIndex = 9;
        eCreated.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label3.Location = new System.Drawing.Point(261, 13);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(67, 15);
        label3.TabIndex = 11;
        label3.Text = "Utworzona:";
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label4.Location = new System.Drawing.Point(395, 13);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(106, 15);
        label4.TabIndex = 12;
        label4.Text = "Ostatnie zdarzenie:";
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label5.Location = new System.Drawing.Point(529, 13);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(62, 15);
        label5.TabIndex = 13;
        label5.Text = "Ważna do:";
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label6.Location = new System.Drawing.Point(12, 60);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(67, 15);
        label6.TabIndex = 14;
        label6.Text = "Status sesji:";
        // 
        // lbUpoSesji
        // 
        lbUpoSesji.AutoSize = true;
        lbUpoSesji.FlatStyle = System.Windows.Forms.FlatStyle.System;
        lbUpoSesji.Location = new System.Drawing.Point(12, 199);
        lbUpoSesji.Name = "lbUpoSesji";
        lbUpoSesji.Size = new System.Drawing.Size(59, 15);
        lbUpoSesji.TabIndex = 16;
        lbUpoSesji.Text = "UPO sesji:";
        // 
        // eSuccess
        // 
        eSuccess.Location = new System.Drawing.Point(261, 125);
        eSuccess.Name = "eSuccess";
        eSuccess.ReadOnly = true;
        eSuccess.Size = new System.Drawing.Size(128, 23);
        eSuccess.TabIndex = 17;
        eSuccess.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // eFailed
        // 
        eFailed.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
        eFailed.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
        eFailed.Location = new System.Drawing.Point(261, 173);
        eFailed.Name = "eFailed";
        eFailed.ReadOnly = true;
        eFailed.Size = new System.Drawing.Size(128, 23);
        eFailed.TabIndex = 18;
        eFailed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // label9
        // 
        label9.AutoSize = true;
        label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label9.Location = new System.Drawing.Point(261, 60);
        label9.Name = "label9";
        label9.Size = new System.Drawing.Size(87, 15);
        label9.TabIndex = 19;
        label9.Text = "Faktur ogółem:";
        // 
        // label10
        // 
        label10.AutoSize = true;
        label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label10.Location = new System.Drawing.Point(261, 107);
        label10.Name = "label10";
        label10.Size = new System.Drawing.Size(72, 15);
        label10.TabIndex = 20;
        label10.Text = "- przyjętych:";
        // 
        // label11
        // 
        label11.AutoSize = true;
        label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label11.Location = new System.Drawing.Point(261, 155);
        label11.Name = "label11";
        label11.Size = new System.Drawing.Size(87, 15);
        label11.TabIndex = 21;
        label11.Text = "- odrzuconych:";
        // 
        // eStatusCode
        // 
        eStatusCode.Location = new System.Drawing.Point(200, 78);
        eStatusCode.Name = "eStatusCode";
        eStatusCode.ReadOnly = true;
        eStatusCode.Size = new System.Drawing.Size(55, 23);
        eStatusCode.TabIndex = 23;
        eStatusCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // eStatusDetails
        // 
        eStatusDetails.Location = new System.Drawing.Point(12, 107);
        eStatusDetails.Multiline = true;
        eStatusDetails.Name = "eStatusDetails";
        eStatusDetails.ReadOnly = true;
        eStatusDetails.Size = new System.Drawing.Size(243, 89);
        eStatusDetails.TabIndex = 25;
        // 
        // lv
        // 
        lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
        lv.FullRowSelect = true;
        lv.GridLines = true;
        lv.Location = new System.Drawing.Point(12, 217);
        lv.MultiSelect = false;
        lv.Name = "lv";
        lv.Size = new System.Drawing.Size(672, 97);
        lv.TabIndex = 26;
        lv.UseCompatibleStateImageBehavior = false;
        lv.View = System.Windows.Forms.View.Details;
        // 
        // columnHeader1
        // 
        columnHeader1.Name = "columnHeader1";
        columnHeader1.Text = "Numer UPO:";
        columnHeader1.Width = 120;
        // 
        // columnHeader2
        // 
        columnHeader2.Name = "columnHeader2";
        columnHeader2.Text = "Adres:";
        columnHeader2.Width = 445;
        // 
        // columnHeader3
        // 
        columnHeader3.Name = "columnHeader3";
        columnHeader3.Text = "Dostępne do:";
        columnHeader3.Width = 86;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label2.Location = new System.Drawing.Point(529, 60);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(160, 45);
        label2.TabIndex = 27;
        label2.Text = "+00:00 oznacza czas UTC\r\npamiętaj, że czas polski jest \r\nprzesunięty o 1 lub 2 godziny";
        // 
        // label7
        // 
        label7.AutoSize = true;
        label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
        label7.Location = new System.Drawing.Point(200, 60);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(31, 15);
        label7.TabIndex = 28;
        label7.Text = "Kod:";
        // 
        // bOdswiezStatus
        // 
        bOdswiezStatus.Location = new System.Drawing.Point(529, 173);
        bOdswiezStatus.Name = "bOdswiezStatus";
        bOdswiezStatus.Size = new System.Drawing.Size(155, 23);
        bOdswiezStatus.TabIndex = 29;
        bOdswiezStatus.Text = "Odśwież status sesji";
        bOdswiezStatus.UseVisualStyleBackColor = true;
        bOdswiezStatus.Click += bOdswiezStatus_Click;
        // 
        // StatusSesji
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(696, 327);
        Controls.Add(bOdswiezStatus);
        Controls.Add(label7);
        Controls.Add(label2);
        Controls.Add(lv);
        Controls.Add(eStatusDetails);
        Controls.Add(eStatusCode);
        Controls.Add(label11);
        Controls.Add(label10);
        Controls.Add(label9);
        Controls.Add(eFailed);
        Controls.Add(eSuccess);
        Controls.Add(lbUpoSesji);
        Controls.Add(label6);
        Controls.Add(label5);
        Controls.Add(label4);
        Controls.Add(label3);
        Controls.Add(eCreated);
        Controls.Add(eValidTo);
        Controls.Add(eUpdated);
        Controls.Add(eStatus);
        Controls.Add(eInvoices);
        Controls.Add(eNumerRef);
        Controls.Add(label1);
        DoubleBuffered = true;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Status sesji wysyłki faktur";
        Load += StatusSesji_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
