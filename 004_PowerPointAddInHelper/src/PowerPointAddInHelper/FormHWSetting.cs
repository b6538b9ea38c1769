/*
 * Modal dialog that edits an action timeout in milliseconds: the constructor fills the text boxes,
 * Ok parses the timeout into TimeOutMsec and closes with DialogResult.OK, and Cancel closes
 * without changing either property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerPointAddInHelper
{
    public class FormHWSetting : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_Start;
        private Button button_Reset;
        private Label label2;
        private TextBox textBox_IP;
        private Label label1;
        private TextBox textBox_TimeOut;
        private Label label3;
        public string IP { get; set; } = "";
        public UInt16 TimeOutMsec { get; set; } = 15000;
        public FormHWSetting(string ip, ushort hWActionTimeOut)
        {
            InitializeComponent();
 
            // Set after InitializeComponent so it replaces the designer's Font scaling with DPI
            // scaling.
            this.AutoScaleMode = AutoScaleMode.Dpi;

            textBox_IP.Text = ip;
            textBox_TimeOut.Text = hWActionTimeOut.ToString();
        }
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The IP box is hidden, so this copies back the ip given to the constructor.
            IP = textBox_IP.Text;
            UInt16 temp;
            // TryParse fails for non-numeric text or values outside 0–65535, e.g. "abc" or
            // "70000"; the dialog then stays open and TimeOutMsec keeps its previous value.
            if(!UInt16.TryParse(textBox_TimeOut.Text, out temp)  ||  temp > UInt16.MaxValue)
            {
                GlobalHelper.ShowMBox("숫자가 아니거나 허용범위를 넘었습니다.\n(max " + UInt16.MaxValue + ") " + textBox_TimeOut.Text, MessageBoxIcon.Information);
                return;
            }
            TimeOutMsec = temp;
            this.DialogResult = DialogResult.OK;
        }
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHWSetting));
            this.button_Reset = new Button();
            this.button_Start = new Button();
            this.label2 = new Label();
            this.textBox_IP = new TextBox();
            this.label1 = new Label();
            this.textBox_TimeOut = new TextBox();
            this.label3 = new Label();
            this.SuspendLayout();
            this.button_Reset.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_Reset.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Reset.Location = new Point(203, 69);
            this.button_Reset.Margin = new Padding(3, 4, 3, 4);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new Size(118, 27);
            this.button_Reset.TabIndex = 2;
            this.button_Reset.Text = "Cancel";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new EventHandler(this.button_Cancel_Click);
            this.button_Start.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_Start.ImageAlign = ContentAlignment.MiddleRight;
            this.button_Start.Location = new Point(78, 69);
            this.button_Start.Margin = new Padding(3, 4, 3, 4);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new Size(116, 27);
            this.button_Start.TabIndex = 0;
            this.button_Start.Text = "Ok";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new EventHandler(this.button_OK_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(17, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "IP";
            this.label2.Visible = false;
            this.textBox_IP.Location = new Point(111, 40);
            this.textBox_IP.Name = "textBox_IP";
            this.textBox_IP.Size = new Size(217, 23);
            this.textBox_IP.TabIndex = 10;
            this.textBox_IP.Visible = false;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Action TimeOut";
            this.textBox_TimeOut.Location = new Point(111, 11);
            this.textBox_TimeOut.Name = "textBox_TimeOut";
            this.textBox_TimeOut.Size = new Size(217, 23);
            this.textBox_TimeOut.TabIndex = 10;
            this.textBox_TimeOut.Text = "15000";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(334, 16);
            this.label3.Name = "label3";
            this.label3.Size = new Size(35, 15);
            this.label3.TabIndex = 9;
            this.label3.Text = "msec";
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(407, 103);
            this.Controls.Add(this.textBox_TimeOut);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_IP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.button_Reset);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FormHWSetting";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vallezo Setting";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
