/*
 * Shows a live simulation of a DS system in a modal window. The constructor builds one tab per
 * flow, with a row per real and Start/Reset buttons. Clicks only queue storages in pulses. Each
 * timer tick runs Step, which passes the queue to one cpu.Scan, clears it and repaints every row.
 * The rows list links each ListViewItem to its real, so ShowStates refreshes all tabs in one pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Engine.CodeGenCPU;
using Engine.Core.Interface;
using static Engine.Core.CoreModule;
using static PowerPointAddInHelper.MSG.MSGUtils;

namespace PowerPointAddInHelper
{
    /// <summary>
    /// The simulation window: a tab a flow with Start and Reset buttons and each real with its state
    /// (R ready, G going, F finish, E error), or with its device signals (G output, ET input); a
    /// timer steps the CPU, with device emulation, one scan at a time.
    /// </summary>
    public class FormDocViewSim : Form
    {
        /// <summary>
        /// One CPU lives for the whole window, so tag values carry over from scan to scan.
        /// </summary>
        readonly SimCpu cpu;
        /// <summary>
        /// Filled by button clicks and drained by Step; both run on the UI thread, so a queued
        /// click is applied in exactly one scan.
        /// </summary>
        readonly List<IStorage> pulses = new List<IStorage>();
        readonly List<(ListViewItem item, Real real)> rows = new List<(ListViewItem, Real)>();
        readonly SimViewEnum view;
        /// <summary>
        /// One tick per scan period, with one scan per tick.
        /// </summary>
        readonly Timer timer = new Timer { Interval = SimCpu.ScanMs };

        public FormDocViewSim(DsSystem sys, IEnumerable<Flow> flows, SimViewEnum view)
        {
            this.view = view;
            cpu = new SimCpu(sys, true);
            Text = $"Vallezo Simulation - {sys.Name}";
            ClientSize = new Size(480, 360);
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (var flow in flows)
            {
                var page = new TabPage(flow.Name);
                var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
                list.Columns.Add("Real", 200);
                if (view == SimViewEnum.FromDSDevice)
                {
                    list.Columns.Add("G (output)", 100);
                    list.Columns.Add("ET (input)", 100);
                }
                else
                    list.Columns.Add("State", 100);
                foreach (var real in flow.Graph.Vertices)
                {
                    // Always three texts cut to the column count. The state view gets two subitems
                    // and the device view three, which matches the indexes ShowStates writes.
                    var item = new ListViewItem(new[] { real.Name, "", "" }.Take(list.Columns.Count).ToArray());
                    list.Items.Add(item);
                    rows.Add((item, real));
                }
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
                foreach (var name in new[] { "START", "RESET" })
                {
                    var button = new Button { Text = name == "START" ? "Start" : "Reset" };
                    // Looked up once per button, so every click queues the same storage.
                    var tag = cpu.Storages[CpuLoader.TagName(flow, name)];
                    // A click takes effect only at the next tick's scan.
                    button.Click += (s, e) => pulses.Add(tag);
                    buttons.Controls.Add(button);
                }
                // WinForms docks the last-added control first, so the top button panel is placed
                // before the Fill list takes the remaining space.
                page.Controls.Add(list);
                page.Controls.Add(buttons);
                tabs.TabPages.Add(page);
            }
            Controls.Add(tabs);
            // The timer starts only once the form is shown and is disposed when it closes, so
            // ticks stop with the window.
            timer.Tick += (s, e) => Step();
            Shown += (s, e) => timer.Start();
            FormClosed += (s, e) => timer.Dispose();
            // Shows the CPU's initial values before the first tick.
            ShowStates();
        }

        /// <summary>One scan with the pulses asked for since the last one, then the rows refreshed.</summary>
        public void Step()
        {
            // All queued pulses go into this one scan; a button clicked twice between ticks
            // appears twice in the array.
            cpu.Scan(pulses.ToArray());
            pulses.Clear();
            ShowStates();
        }

        void ShowStates()
        {
            string on(Real r, string suffix) => cpu[CpuLoader.TagName(r, suffix)] ? "ON" : "off";
            foreach (var (item, real) in rows)
                if (view == SimViewEnum.FromDSDevice)
                {
                    item.SubItems[1].Text = on(real, "G");
                    item.SubItems[2].Text = on(real, "ET");
                }
                else
                    item.SubItems[1].Text =
                        cpu[CpuLoader.TagName(real, "ERR")] ? "E" : cpu[CpuLoader.TagName(real, "F")] ? "F" : cpu[CpuLoader.TagName(real, "G")] ? "G" : "R";
        }
    }
}
