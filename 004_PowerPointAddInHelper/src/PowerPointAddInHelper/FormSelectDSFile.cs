/*
 * A modal dialog for choosing a .ds file path, starting from the path the caller passes in. The
 * path box is read-only, so apart from that starting path it changes only through the Select
 * button, whose file dialog fills it and stores the chosen path under the current user's registry.
 * The confirm button accepts the text only if it ends in ".ds", copies it to PathDS and closes
 * with OK. The cancel button closes with Cancel, and with the control box hidden these buttons are
 * the only way out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using PowerPointAddInForVallezo;

namespace PowerPointAddInHelper
{
    public class FormSelectDSFile : Form
    {
        private IContainer components;
        private Button button_Reset;
        private Label label2;
        private TextBox textBox_Path;
        private Button button_Browser;
        private Button button_OK;

        public FormSelectDSFile(string initPath)
        {
            InitializeComponent();
            // Set after InitializeComponent, so DPI scaling replaces the font scaling mode chosen
            // there.
            this.AutoScaleMode = AutoScaleMode.Dpi;
            textBox_Path.Text = initPath;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The check is case-sensitive, so "plant.DS" is refused and the message box is shown
            // instead.
            if (this.textBox_Path.Text.EndsWith(".ds"))
            {
                this.PathDS = this.textBox_Path.Text;
                this.DialogResult = DialogResult.OK;
            }
            else
                GlobalHelper.ShowMBox("Select 버튼을 눌러 ds 파일을 선택하세요", MessageBoxIcon.Information);
        }

        /// <summary>
        /// Stays empty unless the confirm button accepted a path.
        /// </summary>
        public string PathDS { get; set; } = "";

        private void button_Browser_Click(object sender, EventArgs e)
        {
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "ds files (*.ds)|*.ds|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBox_Path.Text = openFileDialog.FileName;

                using RegistryKey regKey = Registry.CurrentUser.CreateSubKey(@"Software\Vallezo\DSModeler");
                // CreateSubKey opens the key or creates it, and each confirmed selection
                // overwrites the previous value. Cancelling the file dialog leaves the registry
                // untouched.
                regKey.SetValue("LastFilesDS", this.textBox_Path.Text, RegistryValueKind.String);
            }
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
            this.label2 = new Label();
            this.textBox_Path = new TextBox();
            this.button_Browser = new Button();
            this.button_OK = new Button();
            this.SuspendLayout();
            // 
            // button_Reset
            // 
            this.button_Reset.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_Reset.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Reset.Location = new Point(233, 59);
            this.button_Reset.Margin = new Padding(3, 4, 3, 4);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new Size(146, 27);
            this.button_Reset.TabIndex = 2;
            this.button_Reset.Text = "취소";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new EventHandler(this.button_Cancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 26);
            this.label2.Name = "label2";
            this.label2.Size = new Size(75, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "DS 파일경로";
            // 
            // textBox_Path
            // 
            this.textBox_Path.Location = new Point(84, 22);
            this.textBox_Path.Name = "textBox_Path";
            this.textBox_Path.ReadOnly = true;
            this.textBox_Path.Size = new Size(317, 23);
            this.textBox_Path.TabIndex = 10;
            // 
            // button_Browser
            // 
            this.button_Browser.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_Browser.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Browser.Location = new Point(409, 20);
            this.button_Browser.Margin = new Padding(3, 4, 3, 4);
            this.button_Browser.Name = "button_Browser";
            this.button_Browser.Size = new Size(57, 27);
            this.button_Browser.TabIndex = 2;
            this.button_Browser.Text = "Select";
            this.button_Browser.UseVisualStyleBackColor = true;
            this.button_Browser.Click += new EventHandler(this.button_Browser_Click);
            // 
            // button_OK
            // 
            this.button_OK.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_OK.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_OK.Location = new Point(83, 58);
            this.button_OK.Margin = new Padding(3, 4, 3, 4);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(146, 27);
            this.button_OK.TabIndex = 11;
            this.button_OK.Text = "확인";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // FormSelectDSFile
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 101);
            this.ControlBox = false;
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Path);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button_Browser);
            this.Controls.Add(this.button_Reset);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FormSelectDSFile";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vallezo PLC Select";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
