using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	partial class IgnoreDataDialog
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    btnshowData = new System.Windows.Forms.Button();
		    btnIgnoreData = new System.Windows.Forms.Button();
		    btnInterrupt = new System.Windows.Forms.Button();
		    pictureBox1 = new System.Windows.Forms.PictureBox();
		    lblMessage = new System.Windows.Forms.Label();
		    SuspendLayout();
		    //
		    // pictureBox1
		    //
		    pictureBox1.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
		    pictureBox1.Location = new System.Drawing.Point( 12, 12 );
		    pictureBox1.Name = "pictureBox1";
		    pictureBox1.Size = new System.Drawing.Size( 32, 32 );
		    pictureBox1.TabStop = false;
		    //
		    // lblMessage
		    //
		    lblMessage.Location = new System.Drawing.Point( 56, 12 );
		    lblMessage.Name = "lblMessage";
		    lblMessage.Size = new System.Drawing.Size( 360, 64 );
		    lblMessage.TabIndex = 3;
		    //
		    // btnshowData
		    //
		    btnshowData.DialogResult = System.Windows.Forms.DialogResult.Yes;
		    btnshowData.Location = new System.Drawing.Point( 56, 88 );
		    btnshowData.Name = "btnshowData";
		    btnshowData.Size = new System.Drawing.Size( 110, 23 );
		    btnshowData.TabIndex = 0;
		    btnshowData.Text = "Zobrazit data";
		    //
		    // btnIgnoreData
		    //
		    btnIgnoreData.DialogResult = System.Windows.Forms.DialogResult.Ignore;
		    btnIgnoreData.Location = new System.Drawing.Point( 176, 88 );
		    btnIgnoreData.Name = "btnIgnoreData";
		    btnIgnoreData.Size = new System.Drawing.Size( 110, 23 );
		    btnIgnoreData.TabIndex = 1;
		    btnIgnoreData.Text = "Ignorovat data";
		    //
		    // btnInterrupt
		    //
		    btnInterrupt.DialogResult = System.Windows.Forms.DialogResult.Abort;
		    btnInterrupt.Location = new System.Drawing.Point( 296, 88 );
		    btnInterrupt.Name = "btnInterrupt";
		    btnInterrupt.Size = new System.Drawing.Size( 110, 23 );
		    btnInterrupt.TabIndex = 2;
		    btnInterrupt.Text = "Přerušit volání";
		    //
		    // IgnoreDataDialog
		    //
		    AcceptButton = btnshowData;
		    AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
		    ClientSize = new System.Drawing.Size( 424, 123 );
		    Controls.Add( lblMessage );
		    Controls.Add( pictureBox1 );
		    Controls.Add( btnInterrupt );
		    Controls.Add( btnIgnoreData );
		    Controls.Add( btnshowData );
		    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    Name = "IgnoreDataDialog";
		    ShowInTaskbar = false;
		    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    Load += new System.EventHandler( IgnoreDataDialog_Load );
		    ResumeLayout( false );
		}
		#endregion
	}
}
