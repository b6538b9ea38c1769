/*
 * A modal dialog that asks whether to add to an existing PLC .xml file or to create a new one. The
 * path box starts from RegistryPPTDS.PageCallExistPLC and changes only through the Select button's
 * file dialog. The caller reads the outcome from DialogResult: OK with PathPLC set for an existing
 * file, No for a new file, Cancel to abort. Unlike the .ds dialog, browsing here writes nothing to
 * the registry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PowerPointAddInForVallezo;

namespace PowerPointAddInHelper
{
    public class FormSelectExistPLC : Form
    {
        private IContainer components;
        private Button button_Start;
        private Button button_Reset;
        private Label label2;
        private TextBox textBox_Path;
        private Button button_Browser;
        private Label label1;
        private Button button_newFile;

        public FormSelectExistPLC()
        {
            InitializeComponent();
            this.AutoScaleMode = AutoScaleMode.Dpi;
            textBox_Path.Text = RegistryPPTDS.PageCallExistPLC;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Accepts only a path ending in ".xml" (case-sensitive). Otherwise the dialog stays
            // open and shows the message.
            if (this.textBox_Path.Text.EndsWith(".xml"))
            {
                this.PathPLC = this.textBox_Path.Text;
                this.DialogResult = DialogResult.OK;
            }
            else
                GlobalHelper.ShowMBox("Select 버튼을 눌러 xml 파일을 선택하세요", MessageBoxIcon.Information);
        }

        /// <summary>
        /// Holds a value only after an OK result; on No or Cancel it keeps its empty default.
        /// </summary>
        public string PathPLC { get; set; } = "";

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void button_newFile_Click(object sender, EventArgs e)
        {
            // No is returned to mean "create a new file", so the caller must check for it
            // separately from Cancel.
            this.DialogResult = DialogResult.No;
        }

        private void button_Browser_Click(object sender, EventArgs e)
        {
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                this.textBox_Path.Text = openFileDialog.FileName;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSelectDSFile));
            this.button_Reset = new Button();
            this.button_Start = new Button();
            this.label2 = new Label();
            this.textBox_Path = new TextBox();
            this.button_Browser = new Button();
            this.label1 = new Label();
            this.button_newFile = new Button();
            this.SuspendLayout();
            // 
            // button_Reset
            // 
            this.button_Reset.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_Reset.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Reset.Location = new Point(320, 74);
            this.button_Reset.Margin = new Padding(3, 4, 3, 4);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new Size(146, 27);
            this.button_Reset.TabIndex = 2;
            this.button_Reset.Text = "취소";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new EventHandler(this.button_Cancel_Click);
            // 
            // button_Start
            // 
            this.button_Start.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_Start.ImageAlign = ContentAlignment.MiddleRight;
            this.button_Start.Location = new Point(18, 73);
            this.button_Start.Margin = new Padding(3, 4, 3, 4);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new Size(146, 27);
            this.button_Start.TabIndex = 0;
            this.button_Start.Text = "기존파일에 추가생성";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new EventHandler(this.button_OK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(2, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(108, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "기존 PLC 파일경로";
            // 
            // textBox_Path
            // 
            this.textBox_Path.Location = new Point(114, 13);
            this.textBox_Path.Name = "textBox_Path";
            this.textBox_Path.ReadOnly = true;
            this.textBox_Path.Size = new Size(286, 23);
            this.textBox_Path.TabIndex = 10;
            // 
            // button_Browser
            // 
            this.button_Browser.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_Browser.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Browser.Location = new Point(408, 11);
            this.button_Browser.Margin = new Padding(3, 4, 3, 4);
            this.button_Browser.Name = "button_Browser";
            this.button_Browser.Size = new Size(57, 27);
            this.button_Browser.TabIndex = 2;
            this.button_Browser.Text = "Select";
            this.button_Browser.UseVisualStyleBackColor = true;
            this.button_Browser.Click += new EventHandler(this.button_Browser_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 49);
            this.label1.Name = "label1";
            this.label1.Size = new Size(427, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "*기존파일 활용시 xgwx프로젝트를 하위버전 xml로 다른이름 저장 해야합니다.";
            // 
            // button_newFile
            // 
            this.button_newFile.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_newFile.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_newFile.Location = new Point(170, 73);
            this.button_newFile.Margin = new Padding(3, 4, 3, 4);
            this.button_newFile.Name = "button_newFile";
            this.button_newFile.Size = new Size(146, 27);
            this.button_newFile.TabIndex = 11;
            this.button_newFile.Text = "신규파일에 생성";
            this.button_newFile.UseVisualStyleBackColor = true;
            this.button_newFile.Click += new EventHandler(this.button_newFile_Click);
            // 
            // FormSelectExistPLC
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 113);
            this.ControlBox = false;
            this.Controls.Add(this.button_newFile);
            this.Controls.Add(this.textBox_Path);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.button_Browser);
            this.Controls.Add(this.button_Reset);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FormSelectExistPLC";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vallezo PLC Select";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
