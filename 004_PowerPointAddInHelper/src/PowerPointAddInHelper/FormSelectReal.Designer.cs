using System.Windows.Forms;

namespace PowerPointAddInHelper
{
    public partial class FormSelectReal : Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectReal));
            this.button_Reset = new System.Windows.Forms.Button();
            this.comboBox_Flow = new System.Windows.Forms.ComboBox();
            this.button_Start = new System.Windows.Forms.Button();
            this.comboBox_Speed = new System.Windows.Forms.ComboBox();
            this.label_Speed = new System.Windows.Forms.Label();
            this.label_Flow = new System.Windows.Forms.Label();
            this.comboBox_Real = new System.Windows.Forms.ComboBox();
            this.label_Real = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.button_Reset.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.button_Reset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Reset.Location = new System.Drawing.Point(204, 62);
            this.button_Reset.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new System.Drawing.Size(118, 27);
            this.button_Reset.TabIndex = 2;
            this.button_Reset.Text = "Cancel";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new System.EventHandler(this.button_Cancel_Click);
            //
            // comboBox_Flow
            //
            this.comboBox_Flow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Flow.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.comboBox_Flow.FormattingEnabled = true;
            this.comboBox_Flow.Location = new System.Drawing.Point(64, 13);
            this.comboBox_Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox_Flow.Name = "comboBox_Flow";
            this.comboBox_Flow.Size = new System.Drawing.Size(113, 25);
            this.comboBox_Flow.TabIndex = 6;
            this.comboBox_Flow.SelectedIndexChanged += new System.EventHandler(this.comboBox_Real_SelectedIndexChanged);
            //
            // button_Start
            //
            this.button_Start.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.button_Start.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Start.Location = new System.Drawing.Point(71, 62);
            this.button_Start.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(116, 27);
            this.button_Start.TabIndex = 0;
            this.button_Start.Text = "Ok";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_OK_Click);
            //
            // comboBox_Speed
            //
            this.comboBox_Speed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Speed.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.comboBox_Speed.FormattingEnabled = true;
            this.comboBox_Speed.Items.AddRange(new object[] {
            "0.5",
            "1",
            "2",
            "3"});
            this.comboBox_Speed.Location = new System.Drawing.Point(367, 13);
            this.comboBox_Speed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox_Speed.Name = "comboBox_Speed";
            this.comboBox_Speed.Size = new System.Drawing.Size(50, 25);
            this.comboBox_Speed.TabIndex = 7;
            this.comboBox_Speed.SelectedIndexChanged += new System.EventHandler(this.comboBox_Speed_SelectedIndexChanged);
            //
            // label_Speed
            //
            this.label_Speed.AutoSize = true;
            this.label_Speed.Location = new System.Drawing.Point(324, 17);
            this.label_Speed.Name = "label_Speed";
            this.label_Speed.Size = new System.Drawing.Size(40, 15);
            this.label_Speed.TabIndex = 8;
            this.label_Speed.Text = "Speed";
            //
            // label_Flow
            //
            this.label_Flow.AutoSize = true;
            this.label_Flow.Location = new System.Drawing.Point(26, 17);
            this.label_Flow.Name = "label_Flow";
            this.label_Flow.Size = new System.Drawing.Size(32, 15);
            this.label_Flow.TabIndex = 9;
            this.label_Flow.Text = "Flow";
            //
            // comboBox_Real
            //
            this.comboBox_Real.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Real.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.comboBox_Real.FormattingEnabled = true;
            this.comboBox_Real.Location = new System.Drawing.Point(217, 13);
            this.comboBox_Real.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox_Real.Name = "comboBox_Real";
            this.comboBox_Real.Size = new System.Drawing.Size(107, 25);
            this.comboBox_Real.TabIndex = 6;
            this.comboBox_Real.SelectedIndexChanged += new System.EventHandler(this.comboBox_Real_SelectedIndexChanged);
            //
            // label_Real
            //
            this.label_Real.AutoSize = true;
            this.label_Real.Location = new System.Drawing.Point(182, 17);
            this.label_Real.Name = "label_Real";
            this.label_Real.Size = new System.Drawing.Size(29, 15);
            this.label_Real.TabIndex = 9;
            this.label_Real.Text = "Real";
            //
            // FormSelectReal
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 112);
            this.Controls.Add(this.label_Real);
            this.Controls.Add(this.label_Flow);
            this.Controls.Add(this.label_Speed);
            this.Controls.Add(this.comboBox_Speed);
            this.Controls.Add(this.comboBox_Real);
            this.Controls.Add(this.comboBox_Flow);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.button_Reset);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormSelectReal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vallezo Select Flow, Work";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Button button_Reset;
        private ComboBox comboBox_Flow;
        private Button button_Start;
        private ComboBox comboBox_Speed;
        private Label label_Speed;
        private Label label_Flow;
        private ComboBox comboBox_Real;
        private Label label_Real;
    }
}
