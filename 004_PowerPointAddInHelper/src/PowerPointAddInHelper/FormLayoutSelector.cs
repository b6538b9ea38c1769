/*
 * Dialog that lets the user pick a subset of a DsSystem's flows and a screen type. The constructor
 * loads every flow into the left list. The four arrow buttons and double-clicks move items between
 * the two lists through MoveSelectedItems and MoveAll. After Ok, the caller reads SelectedFlows
 * (the right list in its current order) and IsCCTV.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using Engine.Core;
using static Engine.Core.CoreModule;

namespace PowerPointAddInHelper
{
    public class FormLayoutSelector : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_CANCEL;
        private Label label2;
        private ListBox listBoxA;
        private ListBox listBoxB;
        private Button moveItemButton;
        private Button backItemButton;
        private Button backItemsButton;
        private Button moveItemsButton;
        private Label label1;
        private Label label3;
        private RadioButton radioButton_img;
        private RadioButton radioButton_cctv;
        /// <summary>
        /// Items are the Flow objects themselves, so this returns them in the right list's display
        /// order, or an empty array when nothing was moved.
        /// </summary>
        public Flow[] SelectedFlows => listBoxB.Items.OfType<Flow>().ToArray();
        /// <summary>
        /// False unless the CCTV option was chosen, since the image option starts checked.
        /// </summary>
        public bool IsCCTV => radioButton_cctv.Checked;

        public FormLayoutSelector(DsSystem sys)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets Font scaling; this replaces it with DPI
            // scaling.
            this.AutoScaleMode = AutoScaleMode.Dpi;

            InitializeListBoxes(sys);
            InitializeButton();
        }
        private void InitializeListBoxes(DsSystem sys)
        {
            listBoxA.SelectionMode = SelectionMode.MultiExtended;
            listBoxB.SelectionMode = SelectionMode.MultiExtended;

            // Lists show each Flow's Name while keeping the Flow object itself as the item.
            listBoxA.DisplayMember = "Name";
            listBoxB.DisplayMember = "Name";
            listBoxA.Items.AddRange(sys.Flows.ToArray());
        }
        private void InitializeButton()
        {
            moveItemButton.Click += MoveItems;
            moveItemsButton.Click += MoveAllItems;
            backItemButton.Click += BackItems;
            backItemsButton.Click += BackAllItems;
        }
        private void MoveItems(object sender, EventArgs e) =>
            MoveSelectedItems(listBoxA, listBoxB);

        private void MoveAllItems(object sender, EventArgs e) =>
            MoveAll(listBoxA, listBoxB);

        private void BackItems(object sender, EventArgs e) =>
            MoveSelectedItems(listBoxB, listBoxA);

        private void BackAllItems(object sender, EventArgs e) =>
            MoveAll(listBoxB, listBoxA);

        private void MoveSelectedItems(ListBox source, ListBox destination)
        {
            // The selection is copied to a list first because removing items from source changes
            // SelectedItems, which would break the enumeration. Moved items are appended after
            // whatever destination already holds.
            foreach (var item in source.SelectedItems.Cast<object>().ToList())
            {
                destination.Items.Add(item);
                source.Items.Remove(item);
            }
        }
        private void MoveAll(ListBox source, ListBox destination)
        {
            // Uses the same snapshot for the same reason; an empty source moves nothing.
            foreach (var item in source.Items.Cast<object>().ToList())
            {
                destination.Items.Add(item);
                source.Items.Remove(item);
            }
        }
        private void button_OK_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.OK;
        private void button_Cancel_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.Cancel;

        private void listBoxA_MouseDoubleClick(object sender, MouseEventArgs e) => MoveSelectedItems(listBoxA, listBoxB);

        private void listBoxB_MouseDoubleClick(object sender, MouseEventArgs e) => MoveSelectedItems(listBoxB, listBoxA);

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLayoutSelector));
            this.button_CANCEL = new Button();
            this.button_OK = new Button();
            this.label2 = new Label();
            this.listBoxA = new ListBox();
            this.listBoxB = new ListBox();
            this.moveItemButton = new Button();
            this.backItemButton = new Button();
            this.backItemsButton = new Button();
            this.moveItemsButton = new Button();
            this.label1 = new Label();
            this.label3 = new Label();
            this.radioButton_img = new RadioButton();
            this.radioButton_cctv = new RadioButton();
            this.SuspendLayout();
            this.button_CANCEL.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_CANCEL.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_CANCEL.Location = new Point(194, 265);
            this.button_CANCEL.Margin = new Padding(3, 4, 3, 4);
            this.button_CANCEL.Name = "button_CANCEL";
            this.button_CANCEL.Size = new Size(118, 27);
            this.button_CANCEL.TabIndex = 2;
            this.button_CANCEL.Text = "Cancel";
            this.button_CANCEL.UseVisualStyleBackColor = true;
            this.button_CANCEL.Click += new EventHandler(this.button_Cancel_Click);
            this.button_OK.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.button_OK.ImageAlign = ContentAlignment.MiddleRight;
            this.button_OK.Location = new Point(69, 265);
            this.button_OK.Margin = new Padding(3, 4, 3, 4);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(116, 27);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "Ok";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(217, 16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(73, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "Select Flows";
            this.listBoxA.FormattingEnabled = true;
            this.listBoxA.ItemHeight = 15;
            this.listBoxA.Location = new Point(9, 40);
            this.listBoxA.Name = "listBoxA";
            this.listBoxA.Size = new Size(152, 184);
            this.listBoxA.TabIndex = 10;
            this.listBoxA.MouseDoubleClick += new MouseEventHandler(this.listBoxA_MouseDoubleClick);
            this.listBoxB.FormattingEnabled = true;
            this.listBoxB.ItemHeight = 15;
            this.listBoxB.Location = new Point(217, 40);
            this.listBoxB.Name = "listBoxB";
            this.listBoxB.Size = new Size(152, 184);
            this.listBoxB.TabIndex = 10;
            this.listBoxB.MouseDoubleClick += new MouseEventHandler(this.listBoxB_MouseDoubleClick);
            this.moveItemButton.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.moveItemButton.ImageAlign = ContentAlignment.MiddleRight;
            this.moveItemButton.Location = new Point(167, 104);
            this.moveItemButton.Margin = new Padding(3, 4, 3, 4);
            this.moveItemButton.Name = "moveItemButton";
            this.moveItemButton.Size = new Size(41, 27);
            this.moveItemButton.TabIndex = 0;
            this.moveItemButton.Text = ">";
            this.moveItemButton.UseVisualStyleBackColor = true;
            this.backItemButton.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.backItemButton.ImageAlign = ContentAlignment.MiddleRight;
            this.backItemButton.Location = new Point(167, 139);
            this.backItemButton.Margin = new Padding(3, 4, 3, 4);
            this.backItemButton.Name = "backItemButton";
            this.backItemButton.Size = new Size(41, 27);
            this.backItemButton.TabIndex = 0;
            this.backItemButton.Text = "<";
            this.backItemButton.UseVisualStyleBackColor = true;
            this.backItemsButton.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.backItemsButton.ImageAlign = ContentAlignment.MiddleRight;
            this.backItemsButton.Location = new Point(167, 174);
            this.backItemsButton.Margin = new Padding(3, 4, 3, 4);
            this.backItemsButton.Name = "backItemsButton";
            this.backItemsButton.Size = new Size(41, 27);
            this.backItemsButton.TabIndex = 0;
            this.backItemsButton.Text = "<<";
            this.backItemsButton.UseVisualStyleBackColor = true;
            this.moveItemsButton.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.moveItemsButton.ImageAlign = ContentAlignment.MiddleRight;
            this.moveItemsButton.Location = new Point(167, 69);
            this.moveItemsButton.Margin = new Padding(3, 4, 3, 4);
            this.moveItemsButton.Name = "moveItemsButton";
            this.moveItemsButton.Size = new Size(41, 27);
            this.moveItemsButton.TabIndex = 0;
            this.moveItemsButton.Text = ">>";
            this.moveItemsButton.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 15);
            this.label1.TabIndex = 11;
            this.label1.Text = "List Flows";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(26, 235);
            this.label3.Name = "label3";
            this.label3.Size = new Size(115, 15);
            this.label3.TabIndex = 9;
            this.label3.Text = "Select ScreenType : ";
            this.radioButton_img.AutoSize = true;
            this.radioButton_img.Checked = true;
            this.radioButton_img.Location = new Point(151, 233);
            this.radioButton_img.Name = "radioButton_img";
            this.radioButton_img.Size = new Size(88, 19);
            this.radioButton_img.TabIndex = 12;
            this.radioButton_img.TabStop = true;
            this.radioButton_img.Text = "Slide Image";
            this.radioButton_img.UseVisualStyleBackColor = true;
            this.radioButton_cctv.AutoSize = true;
            this.radioButton_cctv.Location = new Point(253, 233);
            this.radioButton_cctv.Name = "radioButton_cctv";
            this.radioButton_cctv.Size = new Size(104, 19);
            this.radioButton_cctv.TabIndex = 13;
            this.radioButton_cctv.Text = "CCTV (IPCAM)";
            this.radioButton_cctv.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(381, 310);
            this.Controls.Add(this.radioButton_cctv);
            this.Controls.Add(this.radioButton_img);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxB);
            this.Controls.Add(this.listBoxA);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.backItemsButton);
            this.Controls.Add(this.backItemButton);
            this.Controls.Add(this.moveItemsButton);
            this.Controls.Add(this.moveItemButton);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_CANCEL);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FormLayoutSelector";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vallezo Select Flows";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
