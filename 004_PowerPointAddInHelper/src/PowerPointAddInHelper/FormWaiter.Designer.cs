using System.Windows.Forms;

namespace PowerPointAddInHelper
{
    public partial class FormWaiter : Form
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWaiter));
            this.label_ProcessName = new System.Windows.Forms.Label();
            this.myProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            //
            // label_ProcessName
            //
            this.label_ProcessName.AutoSize = true;
            this.label_ProcessName.Location = new System.Drawing.Point(37, 26);
            this.label_ProcessName.Name = "label_ProcessName";
            this.label_ProcessName.Size = new System.Drawing.Size(64, 15);
            this.label_ProcessName.TabIndex = 9;
            //
            // myProgressBar
            //
            this.myProgressBar.Location = new System.Drawing.Point(37, 62);
            this.myProgressBar.Name = "myProgressBar";
            this.myProgressBar.Size = new System.Drawing.Size(589, 35);
            this.myProgressBar.Step = 11;
            this.myProgressBar.TabIndex = 10;
            //
            // FormWaiter
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 119);
            this.Controls.Add(this.myProgressBar);
            this.Controls.Add(this.label_ProcessName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormWaiter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vallezo Processing";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label label_ProcessName;
        private ProgressBar myProgressBar;
    }
}
