/*
 * Modal message box whose label text and window caption are read and written through the Message
 * and FormCaption properties, so callers set both before showing it. Dispose releases the designer
 * component container before the base form cleanup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	public partial class IgnoreDataDialog : Form
	{
		private Button btnshowData;
		private PictureBox pictureBox1; private Label lblMessage;
        private Button btnIgnoreData;
        private Button btnInterrupt;
	    private Container components = null;
		public IgnoreDataDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

	    //
	    // Clean up any resources being used.
	    //
	    protected override void Dispose( bool disposing )
	    {
	        // Managed components are released only on an explicit Dispose, not when called from a
	        // finalizer.
	        if (disposing)
	        {
	            components?.Dispose();
	        }
	        base.Dispose( disposing );
	    }

		private void IgnoreDataDialog_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Passes straight through to the label, so a get returns whatever was last set.
		/// </summary>
		public string Message
		{
			get
			{
				return lblMessage.Text;
			}
			set
			{
				lblMessage.Text = value;
			}
		}
		public string FormCaption
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}
	}
}
