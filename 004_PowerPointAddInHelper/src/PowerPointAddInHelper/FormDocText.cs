/*
 * Shows read-only text in a dark rich-text box inside a resizable tool window, with two bottom
 * buttons that each open the folder of an export path read from GlobalHelper. Callers write
 * colored text through AppendTextColor or reach the box through TextEdit. On load, the form's own
 * location, size and font are multiplied by a DPI ratio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;


namespace PowerPointAddInHelper
{
    public class FormDocText : Form
    {

        private IContainer components;
        private Label label1;
        private Button button_Open;
        private Panel panel1;
        private RichTextBox _TextEdit;
        private Button button_OpenZip;

        public FormDocText()
        {
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Dpi;
            // This runs after InitializeComponent set CenterParent, so it replaces that value and
            // the window opens at its Location instead.
            StartPosition = FormStartPosition.Manual; // StartPosition 설정 변경
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // DPI 설정에 맞게 폼의 크기를 조정
            Graphics g = this.CreateGraphics();
            try
            {
                // DpiX over the DPI the layout is for gives the scale, e.g. 144 DPI on a 96 DPI
                // layout gives 1.5. AutoScaleMode.Dpi sets AutoScaleDimensions to the display's DPI
                // once it has scaled the form, so the scale is then 1. Only the form itself is
                // rescaled here, not each child control.
                float dpiScaleFactor = g.DpiX / AutoScaleDimensions.Width;
                ScaleControl(this, dpiScaleFactor);
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Each cast to int truncates, so a width of 105 at 1.5 becomes 157. A new Font is built at
        /// the scaled size.
        /// </summary>
        private void ScaleControl(Control control, float scale)
        {
            control.Location = new Point((int)(control.Location.X * scale), (int)(control.Location.Y * scale));
            control.Size = new Size((int)(control.Size.Width * scale), (int)(control.Size.Height * scale));
            control.Font = new Font(control.Font.FontFamily, control.Font.Size * scale, control.Font.Style);
        }
        public RichTextBox TextEdit
        {
            get { return _TextEdit; }
        }

        /// <summary>
        /// Moving the caret to the end with no selection makes the color apply only to the appended
        /// text. Resetting SelectionColor to ForeColor keeps later plain appends uncolored.
        /// </summary>
        public void AppendTextColor(string text, System.Drawing.Color color)
        {
            _TextEdit.SelectionStart = _TextEdit.TextLength;
            _TextEdit.SelectionLength = 0;
            _TextEdit.SelectionColor = color;
            _TextEdit.AppendText(text);
            _TextEdit.SelectionColor = _TextEdit.ForeColor;
        }
        /// <summary>
        /// The message box shows first. The shell then opens the folder from Path.GetDirectoryName,
        /// not the file itself.
        /// </summary>
        private void button_Open_Click(object sender, EventArgs e)
        {
            GlobalHelper.ShowMBox(GlobalHelper.LastExportPath + " 에 생성되 었습니다.", MessageBoxIcon.Information);
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
            {
                FileName = Path.GetDirectoryName(GlobalHelper.LastExportPath),
                UseShellExecute = true
            });
        }

        /// <summary>
        /// This does the same for LastExportZipPath.
        /// </summary>
        private void button_OpenZip_Click(object sender, EventArgs e)
        {
            GlobalHelper.ShowMBox(GlobalHelper.LastExportZipPath + " 에 생성되 었습니다.", MessageBoxIcon.Information);
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
            {
                FileName = Path.GetDirectoryName(GlobalHelper.LastExportZipPath),
                UseShellExecute = true
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The panel is docked to the bottom at 61 px high, and the text box fills the remaining
        /// 644x555 of the 644x616 client area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocText));
            button_Open = new Button();
            label1 = new Label();
            panel1 = new Panel();
            button_OpenZip = new Button();
            _TextEdit = new RichTextBox();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // button_Open
            // 
            button_Open.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            button_Open.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            button_Open.Image = (System.Drawing.Image)resources.GetObject("button_Open.Image");
            button_Open.ImageAlign = ContentAlignment.TopCenter;
            button_Open.Location = new Point(3, 3);
            button_Open.Name = "button_Open";
            button_Open.Size = new Size(105, 55);
            button_Open.TabIndex = 4;
            button_Open.Text = "OPEN Ds File";
            button_Open.TextAlign = ContentAlignment.BottomCenter;
            button_Open.UseVisualStyleBackColor = true;
            button_Open.Click += button_Open_Click;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("맑은 고딕", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label1.ForeColor = Color.CornflowerBlue;
            label1.Location = new Point(231, 15);
            label1.Name = "label1";
            label1.Size = new Size(272, 37);
            label1.TabIndex = 3;
            label1.Text = "Vallezo® Language";
            // 
            // panel1
            // 
            panel1.Controls.Add(button_OpenZip);
            panel1.Controls.Add(button_Open);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 555);
            panel1.Name = "panel1";
            panel1.Size = new Size(644, 61);
            panel1.TabIndex = 7;
            // 
            // button_OpenZip
            // 
            button_OpenZip.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            button_OpenZip.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            button_OpenZip.Image = (System.Drawing.Image)resources.GetObject("button_OpenZip.Image");
            button_OpenZip.ImageAlign = ContentAlignment.TopCenter;
            button_OpenZip.Location = new Point(120, 3);
            button_OpenZip.Name = "button_OpenZip";
            button_OpenZip.Size = new Size(105, 55);
            button_OpenZip.TabIndex = 5;
            button_OpenZip.Text = "OPEN Zip File";
            button_OpenZip.TextAlign = ContentAlignment.BottomCenter;
            button_OpenZip.UseVisualStyleBackColor = true;
            button_OpenZip.Click += button_OpenZip_Click;
            // 
            // _TextEdit
            // 
            _TextEdit.AcceptsTab = true;
            _TextEdit.BackColor = Color.FromArgb(33, 33, 33);
            _TextEdit.Dock = DockStyle.Fill;
            _TextEdit.ForeColor = Color.BlanchedAlmond;
            _TextEdit.Location = new Point(0, 0);
            _TextEdit.Name = "_TextEdit";
            _TextEdit.ReadOnly = true;
            _TextEdit.Size = new Size(644, 555);
            _TextEdit.TabIndex = 4;
            _TextEdit.Text = "";
            // 
            // FormDocText
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(644, 616);
            Controls.Add(_TextEdit);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormDocText";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Vallezo Language Text";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
