/*
 * Shows a dialog where the user picks a Flow of a DsSystem and then one of its Real vertices, plus
 * an optional playback speed, and exposes the picks through SelectedReal and SelectedSpeed once OK
 * or Cancel sets DialogResult. The constructor loads the default flow's Reals sorted by name and
 * fills the lists. The selection-changed handlers keep both properties in step with the combo
 * boxes. Changing the flow refills the Real list from that flow, and the first entry is selected
 * automatically.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Engine.CodeGenCPU;
using Engine.Core;
using static Engine.Core.CoreModule;

namespace PowerPointAddInHelper
{
    public partial class FormSelectReal : Form
    {
        public Real SelectedReal { get; private set; }
        public float SelectedSpeed { get; private set; }

        Flow _selectedFlow;
        Real[] _reals;

        public FormSelectReal(DsSystem sys, Flow defaultFlow, bool bAnimation)
        {
            InitializeComponent();
            // Replaces the designer's font-based scaling with DPI scaling.
            this.AutoScaleMode = AutoScaleMode.Dpi;
            _selectedFlow = defaultFlow;
            _reals = (_selectedFlow.Graph.Vertices.OfType<Real>().OrderBy(s=>s.Name)).ToArray();
            // The dialog cannot open for a default flow with no Real vertices; the caller receives
            // the exception instead.
            if(!_reals.Any())
            {
                throw new Exception($"해당 Flow ({_selectedFlow}) Action 대상이 없습니다.");
            }

            // When hidden, the speed box is still set to its first item below, so SelectedSpeed
            // reads 0.5.
            this.comboBox_Speed.Visible = bAnimation;
            this.label_Speed.Visible = bAnimation;
            InitPageChanged(sys);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void InitPageChanged(DsSystem sys)
        {
            comboBox_Flow.Items.Clear();
            comboBox_Flow.Items.AddRange(sys.Flows.ToArray());
            comboBox_Flow.DisplayMember = "Name";
            // At this point comboBox_Real is still empty, so the designer-wired handler sets
            // SelectedReal to null; the lambda below is attached afterwards and does not run here.
            comboBox_Flow.SelectedItem = _selectedFlow;
            comboBox_Flow.SelectedIndexChanged += (s, e) =>
            {
                var flow = comboBox_Flow.SelectedItem as Flow;
                var reals = flow?.Graph.Vertices.OfType<Real>().OrderBy(f => f.Name).ToArray();
                comboBox_Real.Items.Clear();
                comboBox_Real.Items.AddRange(reals);
                // A flow without Reals leaves SelectedReal null, so a caller that gets OK must
                // check it.
                if(reals != null && reals.Any())
                    comboBox_Real.SelectedIndex = 0;
                else
                    SelectedReal = null;
            };
            comboBox_Real.Items.Clear();
            comboBox_Real.Items.AddRange(_reals);
            comboBox_Real.DisplayMember = "Name";
            // Raising the index from -1 to 0 fires comboBox_Real_SelectedIndexChanged, which sets
            // SelectedReal to the first Real by name.
            comboBox_Real.SelectedIndex = 0;
            comboBox_Speed.SelectedIndex = 0;

        }
        private void comboBox_Real_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedReal = comboBox_Real.SelectedItem as Real;
        }

        private void comboBox_Speed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // InvariantCulture makes "0.5" parse as 0.5 even where the locale's decimal separator
            // is a comma.
            SelectedSpeed = Convert.ToSingle(comboBox_Speed.SelectedItem.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
