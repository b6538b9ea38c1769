/*
 * Holds process-wide state shared by the helper: the open document view, export paths, the HMI
 * temp file name and the hardware input/output block data types. It also reports errors and places
 * forms on screen. ShowException writes the stack trace to the log, marks the failure in
 * RegistryPPTDS, then shows a message box.
 */
using Dual.Common.Core;
using Engine.Core;
using PowerPointAddInForVallezo;
using System;
using System.Windows.Forms;

namespace PowerPointAddInHelper
{
    public static class GlobalHelper
    {
        public static FormDocViewSim DocView = null;
        public static string LastExportPath = null;
        public static string HMITempName = "HelloDS_HMI_Temp.xpd";
        public static string LastExportZipPath = null;
        public static string ExistPLCPath = null;
        public static DsDataType.DataType HwBlockSizeIn = DsDataType.DataType.DuUINT64;
        public static DsDataType.DataType HwBlockSizeOut = DsDataType.DataType.DuUINT64;

        public static void ShowException(Exception ex)
        {
            LoggerHelper.Logger("From Helper:" + ex.StackTrace);

            // The failure is stored in RegistryPPTDS before the message box, which blocks until
            // the user closes it.
            RegistryPPTDS.PageCallPath = RegistryPPTDS.HelperFail;
            // Only one level of InnerException is unwrapped; a deeper cause is not shown.
            ShowMBox(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
        }

        /// <summary>
        /// Tabs become line breaks, so tab-separated text shows as separate lines.
        /// </summary>
        public static DialogResult ShowMBox(string msg, MessageBoxIcon icon = MessageBoxIcon.Information) =>
            MessageBoxHelper.Show(msg.Replace('\t', '\n') ?? "", "Vallezo addin Powerpoint", icon);

        public static System.Drawing.Point GetActiveMonitorPoint(Form form)
        {
            var point = Screen.FromPoint(Cursor.Position);
            // The form is centred on the monitor under the cursor: a form 400 wide on a monitor
            // with Left 1920 and Width 1920 gets X = 1920 + (1920 - 400) / 2 = 2680.
            return new System.Drawing.Point(point.Bounds.Left + (point.Bounds.Width - form.Width) / 2, point.Bounds.Top + (point.Bounds.Height - form.Height) / 2);
        }

    }
}
