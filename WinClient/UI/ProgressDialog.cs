using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	/// <summary>
	/// Small window shown without blocking while a long operation reports its progress.
	/// </summary>
	public class ProgressDialog : Form
	{
		private Label lblMessage;
		private ProgressBar prbProgress;

		public ProgressDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public string FormCaption
		{
			get { return Text; }
			set { Text = value; }
		}
		public string Message
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}
		public int MinValue
		{
			get { return prbProgress.Minimum; }
			set { prbProgress.Minimum = value; }
		}
		public int MaxValue
		{
			get { return prbProgress.Maximum; }
			set { prbProgress.Maximum = value; }
		}
		public int ActualProgressValue
		{
			get { return prbProgress.Value; }
			set { prbProgress.Value = value; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    lblMessage = new System.Windows.Forms.Label();
		    prbProgress = new System.Windows.Forms.ProgressBar();
		    SuspendLayout();
		    //
		    // lblMessage
		    //
		    lblMessage.Location = new System.Drawing.Point( 8, 8 );
		    lblMessage.Name = "lblMessage";
		    lblMessage.Size = new System.Drawing.Size( 280, 24 );
		    lblMessage.TabIndex = 0;
		    //
		    // prbProgress
		    //
		    prbProgress.Location = new System.Drawing.Point( 8, 40 );
		    prbProgress.Name = "prbProgress";
		    prbProgress.Size = new System.Drawing.Size( 280, 23 );
		    prbProgress.TabIndex = 1;
		    //
		    // ProgressDialog
		    //
		    AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
		    ClientSize = new System.Drawing.Size( 296, 72 );
		    Controls.Add( prbProgress );
		    Controls.Add( lblMessage );
		    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    Name = "ProgressDialog";
		    ShowInTaskbar = false;
		    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    ResumeLayout( false );
		}
		#endregion
	}
}
