using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	/// <summary>
	/// Borderless window in the middle of the screen, shown while MainForm starts.
	/// </summary>
	public class SplashScreenForm : Form
	{
		private Label lblTitle;

		public SplashScreenForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    lblTitle = new System.Windows.Forms.Label();
		    SuspendLayout();
		    //
		    // lblTitle
		    //
		    lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
		    lblTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold );
		    lblTitle.Name = "lblTitle";
		    lblTitle.Text = "Klient pro WWW služby OBROVIA";
		    lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    //
		    // SplashScreenForm
		    //
		    AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
		    ClientSize = new System.Drawing.Size( 400, 150 );
		    Controls.Add( lblTitle );
		    FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		    Name = "SplashScreenForm";
		    ShowInTaskbar = false;
		    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    ResumeLayout( false );
		}
		#endregion
	}
}
