namespace PowerPointAddInHelper
{
    partial class FormMainUI
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbPathPPT;
        private System.Windows.Forms.Button btnBrowsePPT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCheckLanguage;
        private System.Windows.Forms.Button btnSimulation;
        private System.Windows.Forms.Button button_DSExport;
        private System.Windows.Forms.Button btnCSV;
        private System.Windows.Forms.Button btnAni;
        private System.Windows.Forms.Button button_GenIOList;
        private System.Windows.Forms.Button button_GenPLC;
        private System.Windows.Forms.Button button_GenPC;
        private System.Windows.Forms.Button button_HWSetting;
        private System.Windows.Forms.Button btnTimeChart;
        private System.Windows.Forms.Button btnLayout;
        private System.Windows.Forms.Button button_GenPLCEmul;
        private System.Windows.Forms.Button button_DSImport;
        private System.Windows.Forms.TextBox tbPathDS;
        private System.Windows.Forms.Button btnBrowseDS;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_GenHMI;
        private System.Windows.Forms.Button button_CreateLibConfig;
        private System.Windows.Forms.Button button_pptNoteImport;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbPathPPT = new System.Windows.Forms.TextBox();
            this.btnBrowsePPT = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCheckLanguage = new System.Windows.Forms.Button();
            this.btnSimulation = new System.Windows.Forms.Button();
            this.button_DSExport = new System.Windows.Forms.Button();
            this.btnCSV = new System.Windows.Forms.Button();
            this.btnAni = new System.Windows.Forms.Button();
            this.button_GenIOList = new System.Windows.Forms.Button();
            this.button_GenPLC = new System.Windows.Forms.Button();
            this.button_GenPC = new System.Windows.Forms.Button();
            this.button_HWSetting = new System.Windows.Forms.Button();
            this.btnTimeChart = new System.Windows.Forms.Button();
            this.btnLayout = new System.Windows.Forms.Button();
            this.button_GenPLCEmul = new System.Windows.Forms.Button();
            this.button_DSImport = new System.Windows.Forms.Button();
            this.tbPathDS = new System.Windows.Forms.TextBox();
            this.btnBrowseDS = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.button_GenHMI = new System.Windows.Forms.Button();
            this.button_CreateLibConfig = new System.Windows.Forms.Button();
            this.button_pptNoteImport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbPathPPT
            // 
            this.tbPathPPT.Location = new System.Drawing.Point(73, 24);
            this.tbPathPPT.Margin = new System.Windows.Forms.Padding(2);
            this.tbPathPPT.Name = "tbPathPPT";
            this.tbPathPPT.Size = new System.Drawing.Size(402, 23);
            this.tbPathPPT.TabIndex = 0;
            // 
            // btnBrowsePPT
            // 
            this.btnBrowsePPT.Location = new System.Drawing.Point(479, 27);
            this.btnBrowsePPT.Margin = new System.Windows.Forms.Padding(2);
            this.btnBrowsePPT.Name = "btnBrowsePPT";
            this.btnBrowsePPT.Size = new System.Drawing.Size(70, 20);
            this.btnBrowsePPT.TabIndex = 1;
            this.btnBrowsePPT.Text = "Browse...";
            this.btnBrowsePPT.UseVisualStyleBackColor = true;
            this.btnBrowsePPT.Click += new System.EventHandler(this.btnBrowsePPT_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "PPT Path:";
            // 
            // btnCheckLanguage
            // 
            this.btnCheckLanguage.Location = new System.Drawing.Point(38, 82);
            this.btnCheckLanguage.Margin = new System.Windows.Forms.Padding(2);
            this.btnCheckLanguage.Name = "btnCheckLanguage";
            this.btnCheckLanguage.Size = new System.Drawing.Size(108, 35);
            this.btnCheckLanguage.TabIndex = 3;
            this.btnCheckLanguage.Text = "언어 체크";
            this.btnCheckLanguage.UseVisualStyleBackColor = true;
            // 
            // btnSimulation
            // 
            this.btnSimulation.Location = new System.Drawing.Point(39, 131);
            this.btnSimulation.Margin = new System.Windows.Forms.Padding(2);
            this.btnSimulation.Name = "btnSimulation";
            this.btnSimulation.Size = new System.Drawing.Size(108, 35);
            this.btnSimulation.TabIndex = 4;
            this.btnSimulation.Text = "시뮬레이션...";
            this.btnSimulation.UseVisualStyleBackColor = true;
            // 
            // button_DSExport
            // 
            this.button_DSExport.Location = new System.Drawing.Point(172, 184);
            this.button_DSExport.Margin = new System.Windows.Forms.Padding(2);
            this.button_DSExport.Name = "button_DSExport";
            this.button_DSExport.Size = new System.Drawing.Size(108, 35);
            this.button_DSExport.TabIndex = 5;
            this.button_DSExport.Text = "DS Text Export";
            this.button_DSExport.UseVisualStyleBackColor = true;
            // 
            // btnCSV
            // 
            this.btnCSV.Location = new System.Drawing.Point(172, 131);
            this.btnCSV.Margin = new System.Windows.Forms.Padding(2);
            this.btnCSV.Name = "btnCSV";
            this.btnCSV.Size = new System.Drawing.Size(108, 35);
            this.btnCSV.TabIndex = 6;
            this.btnCSV.Text = "IO Table";
            this.btnCSV.UseVisualStyleBackColor = true;
            // 
            // btnAni
            // 
            this.btnAni.Location = new System.Drawing.Point(305, 131);
            this.btnAni.Margin = new System.Windows.Forms.Padding(2);
            this.btnAni.Name = "btnAni";
            this.btnAni.Size = new System.Drawing.Size(108, 35);
            this.btnAni.TabIndex = 6;
            this.btnAni.Text = "애니메이션";
            this.btnAni.UseVisualStyleBackColor = true;
            // 
            // button_GenIOList
            // 
            this.button_GenIOList.Location = new System.Drawing.Point(172, 82);
            this.button_GenIOList.Margin = new System.Windows.Forms.Padding(2);
            this.button_GenIOList.Name = "button_GenIOList";
            this.button_GenIOList.Size = new System.Drawing.Size(108, 35);
            this.button_GenIOList.TabIndex = 6;
            this.button_GenIOList.Text = "IO리스트";
            this.button_GenIOList.UseVisualStyleBackColor = true;
            // 
            // button_GenPLC
            // 
            this.button_GenPLC.Location = new System.Drawing.Point(440, 131);
            this.button_GenPLC.Margin = new System.Windows.Forms.Padding(2);
            this.button_GenPLC.Name = "button_GenPLC";
            this.button_GenPLC.Size = new System.Drawing.Size(108, 35);
            this.button_GenPLC.TabIndex = 6;
            this.button_GenPLC.Text = "PLC";
            this.button_GenPLC.UseVisualStyleBackColor = true;
            // 
            // button_GenPC
            // 
            this.button_GenPC.Location = new System.Drawing.Point(440, 82);
            this.button_GenPC.Margin = new System.Windows.Forms.Padding(2);
            this.button_GenPC.Name = "button_GenPC";
            this.button_GenPC.Size = new System.Drawing.Size(108, 35);
            this.button_GenPC.TabIndex = 7;
            this.button_GenPC.Text = "PC";
            this.button_GenPC.UseVisualStyleBackColor = true;
            // 
            // button_HWSetting
            // 
            this.button_HWSetting.Location = new System.Drawing.Point(39, 184);
            this.button_HWSetting.Margin = new System.Windows.Forms.Padding(2);
            this.button_HWSetting.Name = "button_HWSetting";
            this.button_HWSetting.Size = new System.Drawing.Size(108, 35);
            this.button_HWSetting.TabIndex = 8;
            this.button_HWSetting.Text = "HW Setting";
            this.button_HWSetting.UseVisualStyleBackColor = true;
            // 
            // btnTimeChart
            // 
            this.btnTimeChart.Location = new System.Drawing.Point(305, 184);
            this.btnTimeChart.Margin = new System.Windows.Forms.Padding(2);
            this.btnTimeChart.Name = "btnTimeChart";
            this.btnTimeChart.Size = new System.Drawing.Size(108, 35);
            this.btnTimeChart.TabIndex = 9;
            this.btnTimeChart.Text = "타임차트";
            this.btnTimeChart.UseVisualStyleBackColor = true;
            // 
            // btnLayout
            // 
            this.btnLayout.Location = new System.Drawing.Point(306, 82);
            this.btnLayout.Margin = new System.Windows.Forms.Padding(2);
            this.btnLayout.Name = "btnLayout";
            this.btnLayout.Size = new System.Drawing.Size(108, 35);
            this.btnLayout.TabIndex = 9;
            this.btnLayout.Text = "레이아웃";
            this.btnLayout.UseVisualStyleBackColor = true;
            // 
            // button_GenPLCEmul
            // 
            this.button_GenPLCEmul.Location = new System.Drawing.Point(440, 183);
            this.button_GenPLCEmul.Margin = new System.Windows.Forms.Padding(2);
            this.button_GenPLCEmul.Name = "button_GenPLCEmul";
            this.button_GenPLCEmul.Size = new System.Drawing.Size(108, 35);
            this.button_GenPLCEmul.TabIndex = 6;
            this.button_GenPLCEmul.Text = "PLC Emulation";
            this.button_GenPLCEmul.UseVisualStyleBackColor = true;
            // 
            // button_DSImport
            // 
            this.button_DSImport.Location = new System.Drawing.Point(173, 230);
            this.button_DSImport.Margin = new System.Windows.Forms.Padding(2);
            this.button_DSImport.Name = "button_DSImport";
            this.button_DSImport.Size = new System.Drawing.Size(107, 34);
            this.button_DSImport.TabIndex = 5;
            this.button_DSImport.Text = "DS Text Import";
            this.button_DSImport.UseVisualStyleBackColor = true;
            // 
            // tbPathDS
            // 
            this.tbPathDS.Location = new System.Drawing.Point(73, 50);
            this.tbPathDS.Margin = new System.Windows.Forms.Padding(2);
            this.tbPathDS.Name = "tbPathDS";
            this.tbPathDS.Size = new System.Drawing.Size(402, 23);
            this.tbPathDS.TabIndex = 0;
            // 
            // btnBrowseDS
            // 
            this.btnBrowseDS.Location = new System.Drawing.Point(478, 52);
            this.btnBrowseDS.Margin = new System.Windows.Forms.Padding(2);
            this.btnBrowseDS.Name = "btnBrowseDS";
            this.btnBrowseDS.Size = new System.Drawing.Size(70, 20);
            this.btnBrowseDS.TabIndex = 1;
            this.btnBrowseDS.Text = "Browse...";
            this.btnBrowseDS.UseVisualStyleBackColor = true;
            this.btnBrowseDS.Click += new System.EventHandler(this.btnBrowseDS_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 53);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 10;
            this.label2.Text = "DS Path:";
            // 
            // button_GenHMI
            // 
            this.button_GenHMI.Location = new System.Drawing.Point(440, 229);
            this.button_GenHMI.Margin = new System.Windows.Forms.Padding(2);
            this.button_GenHMI.Name = "button_GenHMI";
            this.button_GenHMI.Size = new System.Drawing.Size(108, 35);
            this.button_GenHMI.TabIndex = 6;
            this.button_GenHMI.Text = "HMI";
            this.button_GenHMI.UseVisualStyleBackColor = true;
            // 
            // button_CreateLibConfig
            // 
            this.button_CreateLibConfig.Location = new System.Drawing.Point(40, 231);
            this.button_CreateLibConfig.Margin = new System.Windows.Forms.Padding(2);
            this.button_CreateLibConfig.Name = "button_CreateLibConfig";
            this.button_CreateLibConfig.Size = new System.Drawing.Size(107, 31);
            this.button_CreateLibConfig.TabIndex = 5;
            this.button_CreateLibConfig.Text = "Library.config";
            this.button_CreateLibConfig.UseVisualStyleBackColor = true;
            this.button_CreateLibConfig.Click += new System.EventHandler(this.button_CreateLibConfig_Click);
            // 
            // button_pptNoteImport
            // 
            this.button_pptNoteImport.Location = new System.Drawing.Point(305, 231);
            this.button_pptNoteImport.Margin = new System.Windows.Forms.Padding(2);
            this.button_pptNoteImport.Name = "button_pptNoteImport";
            this.button_pptNoteImport.Size = new System.Drawing.Size(107, 34);
            this.button_pptNoteImport.TabIndex = 5;
            this.button_pptNoteImport.Text = "PPT Note Import";
            this.button_pptNoteImport.UseVisualStyleBackColor = true;
            // 
            // FormMainUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 284);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnLayout);
            this.Controls.Add(this.btnTimeChart);
            this.Controls.Add(this.button_HWSetting);
            this.Controls.Add(this.button_GenPC);
            this.Controls.Add(this.button_GenHMI);
            this.Controls.Add(this.button_GenPLCEmul);
            this.Controls.Add(this.button_GenPLC);
            this.Controls.Add(this.button_GenIOList);
            this.Controls.Add(this.btnAni);
            this.Controls.Add(this.btnCSV);
            this.Controls.Add(this.button_CreateLibConfig);
            this.Controls.Add(this.button_pptNoteImport);
            this.Controls.Add(this.button_DSImport);
            this.Controls.Add(this.button_DSExport);
            this.Controls.Add(this.btnSimulation);
            this.Controls.Add(this.btnCheckLanguage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBrowseDS);
            this.Controls.Add(this.btnBrowsePPT);
            this.Controls.Add(this.tbPathDS);
            this.Controls.Add(this.tbPathPPT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMainUI";
            this.Text = "PPT 기능 테스트";
            this.Load += new System.EventHandler(this.FormMainUI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
