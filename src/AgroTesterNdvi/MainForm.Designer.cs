namespace AgroTesterNdvi
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    partial class MainForm
    {
        /// <summary>
        /// Variabili di progettazione necessarie.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_cNdviChart = new Chart();
            this.m_cPctSource = new PictureBox();
            this.m_cPctNDVI = new PictureBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.btnGenerateChart = new System.Windows.Forms.Button();
            this.btnResetList = new System.Windows.Forms.Button();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.m_cCheckBoxNdvi = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_btnExportCsv = new System.Windows.Forms.Button();
            this.btnHelpButton = new System.Windows.Forms.Button();
            this.c_lblMeters = new System.Windows.Forms.Label();
            this.c_nudMeters = new System.Windows.Forms.NumericUpDown();
            this.lblPercBands = new System.Windows.Forms.Label();
            this.c_nudPercBands = new System.Windows.Forms.NumericUpDown();
            this.lblBands = new System.Windows.Forms.Label();
            this.c_nudBands = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_lblNdviPoint = new System.Windows.Forms.Label();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnCurrentFolder = new System.Windows.Forms.Button();
            this.m_ckbReverse = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_cNdviChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cPctSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cPctNDVI)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudMeters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudPercBands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudBands)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cNdviChart
            // 
            this.m_cNdviChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cNdviChart.BackColor = Color.Gray;
            chartArea1.Name = "ChartArea1";
            this.m_cNdviChart.ChartAreas.Add(chartArea1);
            legend1.BackColor = Color.Gray;
            legend1.Name = "Legend1";
            this.m_cNdviChart.Legends.Add(legend1);
            this.m_cNdviChart.Location = new Point(2, 72);
            this.m_cNdviChart.Name = "m_cNdviChart";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.m_cNdviChart.Series.Add(series1);
            this.m_cNdviChart.Size = new Size(942, 327);
            this.m_cNdviChart.TabIndex = 1;
            this.m_cNdviChart.Text = "NDVI";
            // 
            // m_cPctSource
            // 
            this.m_cPctSource.Anchor = AnchorStyles.None;
            this.m_cPctSource.Location = new Point(152, 3);
            this.m_cPctSource.Name = "m_cPctSource";
            this.m_cPctSource.Size = new Size(640, 360);
            this.m_cPctSource.SizeMode = PictureBoxSizeMode.CenterImage;
            this.m_cPctSource.TabIndex = 6;
            this.m_cPctSource.TabStop = false;
            // 
            // m_cPctNDVI
            // 
            this.m_cPctNDVI.Anchor = AnchorStyles.None;
            this.m_cPctNDVI.Location = new Point(152, 3);
            this.m_cPctNDVI.Name = "m_cPctNDVI";
            this.m_cPctNDVI.Size = new Size(640, 360);
            this.m_cPctNDVI.SizeMode = PictureBoxSizeMode.CenterImage;
            this.m_cPctNDVI.TabIndex = 7;
            this.m_cPctNDVI.TabStop = false;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnOpenFolder.FlatAppearance.BorderColor = Color.Black;
            this.btnOpenFolder.FlatStyle = FlatStyle.Flat;
            this.btnOpenFolder.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenFolder.ForeColor = Color.White;
            this.btnOpenFolder.Location = new Point(12, 19);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new Size(90, 29);
            this.btnOpenFolder.TabIndex = 8;
            this.btnOpenFolder.Text = "Open Folder";
            this.btnOpenFolder.UseVisualStyleBackColor = false;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnGenerateChart
            // 
            this.btnGenerateChart.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnGenerateChart.FlatAppearance.BorderColor = Color.Black;
            this.btnGenerateChart.FlatStyle = FlatStyle.Flat;
            this.btnGenerateChart.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerateChart.ForeColor = Color.White;
            this.btnGenerateChart.Location = new Point(183, 19);
            this.btnGenerateChart.Name = "btnGenerateChart";
            this.btnGenerateChart.Size = new Size(116, 29);
            this.btnGenerateChart.TabIndex = 10;
            this.btnGenerateChart.Text = "Generate Chart";
            this.btnGenerateChart.UseVisualStyleBackColor = false;
            this.btnGenerateChart.Click += new System.EventHandler(this.btnGenerateChart_Click);
            // 
            // btnResetList
            // 
            this.btnResetList.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnResetList.FlatAppearance.BorderColor = Color.Black;
            this.btnResetList.FlatStyle = FlatStyle.Flat;
            this.btnResetList.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnResetList.ForeColor = Color.White;
            this.btnResetList.Location = new Point(77, 49);
            this.btnResetList.Name = "btnResetList";
            this.btnResetList.Size = new Size(59, 29);
            this.btnResetList.TabIndex = 11;
            this.btnResetList.Text = "Reset";
            this.btnResetList.UseVisualStyleBackColor = false;
            this.btnResetList.Click += new System.EventHandler(this.btnResetList_Click);
           
            // 
            // checkedListBox1
            //
            this.checkedListBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left));
            this.checkedListBox1.BackColor = Color.Gray;
            this.checkedListBox1.BorderStyle = BorderStyle.None;
            this.checkedListBox1.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.checkedListBox1.ForeColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.IntegralHeight = false;
            this.checkedListBox1.Location = new Point(12, 91);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(287, 700);
            this.checkedListBox1.TabIndex = 12;
            // 
            // m_cCheckBoxNdvi
            // 
            this.m_cCheckBoxNdvi.AutoSize = true;
            this.m_cCheckBoxNdvi.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_cCheckBoxNdvi.Location = new Point(3, 1);
            this.m_cCheckBoxNdvi.Name = "m_cCheckBoxNdvi";
            this.m_cCheckBoxNdvi.Size = new Size(62, 23);
            this.m_cCheckBoxNdvi.TabIndex = 13;
            this.m_cCheckBoxNdvi.Text = "NDVI";
            this.m_cCheckBoxNdvi.UseVisualStyleBackColor = true;
            this.m_cCheckBoxNdvi.CheckedChanged += new System.EventHandler(this.checkBoxNdvi_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panel1.Controls.Add(this.m_btnExportCsv);
            this.panel1.Controls.Add(this.btnHelpButton);
            this.panel1.Controls.Add(this.c_lblMeters);
            this.panel1.Controls.Add(this.c_nudMeters);
            this.panel1.Controls.Add(this.lblPercBands);
            this.panel1.Controls.Add(this.c_nudPercBands);
            this.panel1.Controls.Add(this.lblBands);
            this.panel1.Controls.Add(this.c_nudBands);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.m_cNdviChart);
            this.panel1.Location = new Point(305, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(958, 772);
            this.panel1.TabIndex = 15;
            // 
            //m_btnExportCSV
            // 
            this.m_btnExportCsv.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_btnExportCsv.FlatAppearance.BorderSize = 0;
            this.m_btnExportCsv.FlatStyle = FlatStyle.Flat;
            this.m_btnExportCsv.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnExportCsv.Location = new Point(786, 9);
            this.m_btnExportCsv.Name = "m_btnExportCsv";
            this.m_btnExportCsv.Size = new Size(99, 45);
            this.m_btnExportCsv.TabIndex = 22;
            this.m_btnExportCsv.Text = "Export Data to CSV";
            this.m_btnExportCsv.UseVisualStyleBackColor = false;
            this.m_btnExportCsv.Click += new System.EventHandler(this.m_btnExportCsv_Click);
            //
            // btnHelpButton
            // 
            this.btnHelpButton.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.btnHelpButton.BackgroundImage = ((Image)(resources.GetObject("btnHelpButton.BackgroundImage")));
            this.btnHelpButton.BackgroundImageLayout = ImageLayout.Center;
            this.btnHelpButton.FlatAppearance.BorderSize = 0;
            this.btnHelpButton.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnHelpButton.FlatAppearance.MouseOverBackColor = Color.Black;
            this.btnHelpButton.FlatStyle = FlatStyle.Flat;
            this.btnHelpButton.Location = new Point(906, 11);
            this.btnHelpButton.Margin = new Padding(0);
            this.btnHelpButton.Name = "btnHelpButton";
            this.btnHelpButton.Size = new Size(38, 39);
            this.btnHelpButton.TabIndex = 21;
            this.btnHelpButton.UseVisualStyleBackColor = true;
            this.btnHelpButton.Click += new System.EventHandler(this.btnHelpButton_Click);
            // 
            // c_lblMeters
            // 
            this.c_lblMeters.AutoSize = true;
            this.c_lblMeters.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.c_lblMeters.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.c_lblMeters.ForeColor = Color.White;
            this.c_lblMeters.Location = new Point(346, 9);
            this.c_lblMeters.Name = "c_lblMeters";
            this.c_lblMeters.Size = new Size(86, 20);
            this.c_lblMeters.TabIndex = 20;
            this.c_lblMeters.Text = "   Meters    ";
            // 
            // c_nudMeters
            // 
            this.c_nudMeters.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.c_nudMeters.BorderStyle = BorderStyle.None;
            this.c_nudMeters.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.c_nudMeters.ForeColor = Color.White;
            this.c_nudMeters.Location = new Point(346, 29);
            this.c_nudMeters.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.c_nudMeters.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.c_nudMeters.Name = "c_nudMeters";
            this.c_nudMeters.Size = new Size(86, 25);
            this.c_nudMeters.TabIndex = 19;
            this.c_nudMeters.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblPercBands
            // 
            this.lblPercBands.AutoSize = true;
            this.lblPercBands.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPercBands.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPercBands.ForeColor = Color.White;
            this.lblPercBands.Location = new Point(212, 9);
            this.lblPercBands.Name = "lblPercBands";
            this.lblPercBands.Size = new Size(94, 20);
            this.lblPercBands.TabIndex = 18;
            this.lblPercBands.Text = "Bands for %";
            // 
            // c_nudPercBands
            // 
            this.c_nudPercBands.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.c_nudPercBands.BorderStyle = BorderStyle.None;
            this.c_nudPercBands.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.c_nudPercBands.ForeColor = Color.White;
            this.c_nudPercBands.Location = new Point(212, 29);
            this.c_nudPercBands.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.c_nudPercBands.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.c_nudPercBands.Name = "c_nudPercBands";
            this.c_nudPercBands.Size = new Size(94, 25);
            this.c_nudPercBands.TabIndex = 17;
            this.c_nudPercBands.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.c_nudPercBands.ValueChanged += new System.EventHandler(this.nudPercBands_ValueChanged);
            // 
            // lblBands
            // 
            this.lblBands.AutoSize = true;
            this.lblBands.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblBands.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblBands.ForeColor = Color.White;
            this.lblBands.Location = new Point(78, 9);
            this.lblBands.Name = "lblBands";
            this.lblBands.Size = new Size(94, 20);
            this.lblBands.TabIndex = 16;
            this.lblBands.Text = "NDVI Bands";
            // 
            // c_nudBands
            // 
            this.c_nudBands.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.c_nudBands.BorderStyle = BorderStyle.None;
            this.c_nudBands.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.c_nudBands.ForeColor = Color.White;
            this.c_nudBands.Location = new Point(78, 29);
            this.c_nudBands.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.c_nudBands.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.c_nudBands.Name = "c_nudBands";
            this.c_nudBands.Size = new Size(94, 25);
            this.c_nudBands.TabIndex = 15;
            this.c_nudBands.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.c_nudBands.ValueChanged += new System.EventHandler(this.nudBands_ValueChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panel2.BackColor = Color.Gray;
            this.panel2.Controls.Add(this.m_lblNdviPoint);
            this.panel2.Controls.Add(this.m_cPctNDVI);
            this.panel2.Controls.Add(this.m_cCheckBoxNdvi);
            this.panel2.Controls.Add(this.m_cPctSource);
            this.panel2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new Point(2, 407);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(942, 378);
            this.panel2.TabIndex = 14;
            // 
            // m_lblNdviPoint
            // 
            this.m_lblNdviPoint.AutoSize = true;
            this.m_lblNdviPoint.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblNdviPoint.Location = new Point(19, 21);
            this.m_lblNdviPoint.Name = "m_lblNdviPoint";
            this.m_lblNdviPoint.Size = new Size(45, 19);
            this.m_lblNdviPoint.TabIndex = 14;
            this.m_lblNdviPoint.Text = "Value";
            // 
            // btnPlay
            // 
            this.btnPlay.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnPlay.FlatAppearance.BorderColor = Color.Black;
            this.btnPlay.FlatStyle = FlatStyle.Flat;
            this.btnPlay.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPlay.ForeColor = Color.White;
            this.btnPlay.Location = new Point(12, 49);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new Size(59, 29);
            this.btnPlay.TabIndex = 18;
            this.btnPlay.Text = "Play";
            this.btnPlay.UseVisualStyleBackColor = false;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            //btnCurrentFolder
            // 
            this.btnCurrentFolder.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnCurrentFolder.FlatAppearance.BorderColor = Color.Black;
            this.btnCurrentFolder.FlatStyle = FlatStyle.Flat;
            this.btnCurrentFolder.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCurrentFolder.ForeColor = Color.White;
            this.btnCurrentFolder.Location = new Point(108, 19);
            this.btnCurrentFolder.Name = "btnCurrentFolder";
            this.btnCurrentFolder.Size = new Size(28, 29);
            this.btnCurrentFolder.TabIndex = 19;
            this.btnCurrentFolder.Text = "...";
            this.btnCurrentFolder.UseVisualStyleBackColor = false;
            this.btnCurrentFolder.Click += new System.EventHandler(this.btnCurrentFolder_Click);
            // 
            //m_ckbReverse
            // 
            this.m_ckbReverse.AutoSize = true;
            this.m_ckbReverse.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_ckbReverse.Location = new Point(183, 55);
            this.m_ckbReverse.Name = "m_ckbReverse";
            this.m_ckbReverse.Size = new Size(123, 23);
            this.m_ckbReverse.TabIndex = 20;
            this.m_ckbReverse.Text = "Filari Alternati";
            this.m_ckbReverse.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(1263, 808);
            this.Controls.Add(this.m_ckbReverse);
            this.Controls.Add(this.btnCurrentFolder);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnResetList);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.btnGenerateChart);
            this.ForeColor = Color.White;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(840, 600);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Melbelix - AgroSmart";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_cNdviChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cPctSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cPctNDVI)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudMeters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudPercBands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_nudBands)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Chart m_cNdviChart;
        private PictureBox m_cPctSource;
        private PictureBox m_cPctNDVI;
        private Button btnOpenFolder;
        private Button btnGenerateChart;
        private Button btnResetList;
        private CheckedListBox checkedListBox1;
        private CheckBox m_cCheckBoxNdvi;
        private Panel panel1;
        private Panel panel2;
        private Label lblBands;
        private NumericUpDown c_nudBands;
        private Label lblPercBands;
        private NumericUpDown c_nudPercBands;
        private Button btnPlay;
        private Label c_lblMeters;
        private NumericUpDown c_nudMeters;
        private Button btnHelpButton;
        private Button m_btnExportCsv;
        private Button btnCurrentFolder;
        private Label m_lblNdviPoint;
        private CheckBox m_ckbReverse;
    }
}
