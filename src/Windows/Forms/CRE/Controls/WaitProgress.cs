using System;
using System.Threading;
using System.Windows.Forms;

namespace Sage.Windows.Forms.CRE.Controls
{
	/// <summary>
	/// Arguments handed to the worker that a WaitProgress dialog waits on.
	/// </summary>
	public class WorkerEventArgs : EventArgs
	{
	}

	public delegate void WorkerDelegate(object sender, WorkerEventArgs args);

	/// <summary>
	/// A modal box showing a text while a worker runs on another thread; it closes when the worker
	/// returns.
	/// </summary>
	public class WaitProgress : System.Windows.Forms.Form
	{
		private WorkerDelegate mworker;
		private System.Windows.Forms.Label lblWait;

		private WaitProgress(WorkerDelegate worker, string strText)
		{
			InitializeComponent();
			mworker = worker;
			lblWait.Text = strText;
		}

		/// <summary>
		/// Shows the box until the worker returns; blocks the calling thread meanwhile.
		/// </summary>
		public static DialogResult ShowDialog(WorkerDelegate worker, string strText)
		{
			using (WaitProgress frmWait = new WaitProgress(worker, strText))
			{
				return frmWait.ShowDialog();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			Thread workerThread = new Thread(new ThreadStart(RunWorker));
			workerThread.IsBackground = true;
			workerThread.Start();
		}

		private void RunWorker()
		{
			mworker(this, new WorkerEventArgs());
			BeginInvoke(new MethodInvoker(Close));
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblWait = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblWait
			// 
			this.lblWait.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblWait.Name = "lblWait";
			this.lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// WaitProgress
			// 
			this.ClientSize = new System.Drawing.Size(300, 80);
			this.ControlBox = false;
			this.Controls.Add(this.lblWait);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WaitProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
