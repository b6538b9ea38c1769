/*
 * Shows a modeless progress window that fills itself to 90 on the calling thread before the
 * constructor returns. The caller can then adjust or add to the bar and close it with CloseWaiter.
 */
using System.Threading;
using System.Windows.Forms;

namespace PowerPointAddInHelper
{
    public partial class FormWaiter : Form
    {
        public FormWaiter(string message)
        {
            InitializeComponent();
            Thread.Sleep(10);
            this.Show();
            this.FormWaiter_Shown(message);
        }

        private void FormWaiter_Shown(string message)
        {
            this.label_ProcessName.Text = message;
            // Update forces an immediate repaint, because the sleeps below block the thread that
            // would otherwise paint.
            this.label_ProcessName.Update();

            for (int i = 0; i <= 90; i = i + 10) //아래코드에서 ProgressBar의 증가를 나타낸다. 
            {
                this.SetProgress(i);
                Thread.Sleep(10);
            }
        }
        public int ProgressBarValue => this.myProgressBar.Value;
       
        public void SetProgress(int value)
        {
            this.myProgressBar.Value = value;
        }
        /// <summary>
        /// The bar's Maximum is left at 100, so after the constructor reaches 90 any later
        /// additions must total 10 or less.
        /// </summary>
        public void Progressing(int value)
        {
            this.myProgressBar.Value += value;
        }
        public void CloseWaiter()
        {
            this.Close();
        }
    }
}
