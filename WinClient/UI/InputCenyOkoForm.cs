/*
 * Dialog that collects a date range, a start and end hour and an EUR price flag. Callers fill the
 * two hour lists with the Clear and Add methods before showing it, then read the properties once
 * it closes. OK and Storno carry a DialogResult and are the accept and cancel buttons, so Enter or
 * Esc closes it with no handler code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	public class InputCenyOkoForm : Form
	{
		private DateTimePicker dtpStartDate;
        private Label lblEndDate;
        private Button btnCancel;

        private Button btnOK;

		private Label lblStartDate;
		private DateTimePicker dtpEndDate;
		private Label lblStartHour;
		private ComboBox cmbStartHour;
		private ComboBox cmbEndHour;
		private Label lblEndHour;
	    private CheckBox chkInEUR;

		public DateTime StartDate
		{
			get { return dtpStartDate.Value; }
			set { dtpStartDate.Value = value; }
		}
		public DateTime EndDate
		{
			get { return dtpEndDate.Value; }
			set { dtpEndDate.Value = value; }
		}
		public int StartHour
		{
			// Both hour combos are drop-down lists, so a value can only be one of the boxed ints
			// added, and an item must be selected before this cast.
			get { return (int) cmbStartHour.SelectedItem; }
			set { cmbStartHour.SelectedItem = value; }
		}
		public int EndHour
		{
			get { return (int) cmbEndHour.SelectedItem; }
			set { cmbEndHour.SelectedItem = value; }
		}
		public bool InEUR
		{
			// Read-only, so the box always opens in its designer state.
			get { return chkInEUR.Checked;  }
		}

		/// <summary>
		/// Adds to the end of the list, so calling order sets the display order and a repeated hour
		/// appears twice.
		/// </summary>
		public void AddStartHour(int hour)
		{
			cmbStartHour.Items.Add(hour);
		}
		public void AddEndHour(int hour)
		{
			cmbEndHour.Items.Add(hour);
		}
		/// <summary>
		/// Clearing the items also removes any selection, so StartHour needs a new selection before
		/// it is read.
		/// </summary>
		public void ClearStartHourCombobox()
		{
			cmbStartHour.Items.Clear();
		}
		public void ClearEndHourCombobox()
		{
			cmbEndHour.Items.Clear();
		}
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components = null;

		public InputCenyOkoForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // As in the other dialogs, managed components are released only when disposing is
            // true.
            if( disposing )
            {
                components?.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( InputCenyOkoForm ) );
		    lblStartDate = new System.Windows.Forms.Label();
		    dtpStartDate = new System.Windows.Forms.DateTimePicker();
		    lblEndDate = new System.Windows.Forms.Label();
		    dtpEndDate = new System.Windows.Forms.DateTimePicker();
		    lblStartHour = new System.Windows.Forms.Label();
		    cmbStartHour = new System.Windows.Forms.ComboBox();
		    cmbEndHour = new System.Windows.Forms.ComboBox();
		    lblEndHour = new System.Windows.Forms.Label();
		    btnCancel = new System.Windows.Forms.Button();
		    btnOK = new System.Windows.Forms.Button();
		    chkInEUR = new System.Windows.Forms.CheckBox();
		    SuspendLayout();
		    //
		    // lblStartDate
		    //
		    lblStartDate.Location = new System.Drawing.Point( 8, 40 );
		    lblStartDate.Name = "lblStartDate";
		    lblStartDate.Size = new System.Drawing.Size( 96, 16 );
		    lblStartDate.TabIndex = 7;
		    lblStartDate.Text = "Počáteční datum";
		    //
		    // dtpStartDate
		    //
		    dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		    dtpStartDate.Location = new System.Drawing.Point( 8, 56 );
		    dtpStartDate.Name = "dtpStartDate";
		    dtpStartDate.Size = new System.Drawing.Size( 104, 20 );
		    dtpStartDate.TabIndex = 8;
		    //
		    // lblEndDate
		    //
		    lblEndDate.Location = new System.Drawing.Point( 8, 104 );
		    lblEndDate.Name = "lblEndDate";
		    lblEndDate.Size = new System.Drawing.Size( 104, 16 );
		    lblEndDate.TabIndex = 9;
		    lblEndDate.Text = "Koncové datum";
		    //
		    // dtpEndDate
		    //
		    dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		    dtpEndDate.Location = new System.Drawing.Point( 8, 120 );
		    dtpEndDate.Name = "dtpEndDate";
		    dtpEndDate.Size = new System.Drawing.Size( 104, 20 );
		    dtpEndDate.TabIndex = 10;
		    //
		    // lblStartHour
		    //
		    lblStartHour.Location = new System.Drawing.Point( 168, 40 );
		    lblStartHour.Name = "lblStartHour";
		    lblStartHour.Size = new System.Drawing.Size( 120, 16 );
		    lblStartHour.TabIndex = 11;
		    lblStartHour.Text = "Počáteční hodina";
		    //
		    // cmbStartHour
		    //
		    cmbStartHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    cmbStartHour.Location = new System.Drawing.Point( 168, 56 );
		    cmbStartHour.Name = "cmbStartHour";
		    cmbStartHour.Size = new System.Drawing.Size( 121, 21 );
		    cmbStartHour.TabIndex = 12;
		    cmbStartHour.SelectedIndexChanged += new System.EventHandler( cmbStartHour_SelectedIndexChanged );
		    //
		    // cmbEndHour
		    //
		    cmbEndHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    cmbEndHour.Location = new System.Drawing.Point( 168, 120 );
		    cmbEndHour.Name = "cmbEndHour";
		    cmbEndHour.Size = new System.Drawing.Size( 121, 21 );
		    cmbEndHour.TabIndex = 14;
		    //
		    // lblEndHour
		    //
		    lblEndHour.Location = new System.Drawing.Point( 168, 104 );
		    lblEndHour.Name = "lblEndHour";
		    lblEndHour.Size = new System.Drawing.Size( 120, 16 );
		    lblEndHour.TabIndex = 13;
		    lblEndHour.Text = "Koncová hodina";
		    //
		    // btnCancel
		    //
		    btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    btnCancel.Location = new System.Drawing.Point( 168, 232 );
		    btnCancel.Name = "btnCancel";
		    btnCancel.Size = new System.Drawing.Size( 112, 23 );
		    btnCancel.TabIndex = 16;
		    btnCancel.Text = "Storno";
		    //
		    // btnOK
		    //
		    btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		    btnOK.Location = new System.Drawing.Point( 16, 232 );
		    btnOK.Name = "btnOK";
		    btnOK.Size = new System.Drawing.Size( 96, 23 );
		    btnOK.TabIndex = 15;
		    btnOK.Text = "OK";
		    btnOK.Click += new System.EventHandler( btnOK_Click );
		    //
		    // chkInEUR
		    //
		    chkInEUR.Location = new System.Drawing.Point( 8, 176 );
		    chkInEUR.Name = "chkInEUR";
		    chkInEUR.TabIndex = 17;
		    chkInEUR.Text = "Ceny v EUR";
		    //
		    // InputCenyOkoForm
		    //
		    AcceptButton = btnOK;
		    AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
		    CancelButton = btnCancel;
		    ClientSize = new System.Drawing.Size( 298, 273 );
		    Controls.Add( chkInEUR );
		    Controls.Add( btnCancel );
		    Controls.Add( btnOK );
		    Controls.Add( cmbEndHour );
		    Controls.Add( lblEndHour );
		    Controls.Add( cmbStartHour );
		    Controls.Add( lblStartHour );
		    Controls.Add( dtpEndDate );
		    Controls.Add( lblEndDate );
		    Controls.Add( dtpStartDate );
		    Controls.Add( lblStartDate );
		    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
		    MaximizeBox = false;
		    Name = "InputCenyOkoForm";
		    ShowInTaskbar = false;
		    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    Text = "Ceny a množství OKO";
		    Load += new System.EventHandler( InputCenyOkoForm_Load );
		    ResumeLayout( false );
		}
		#endregion

		private void InputCenyOkoForm_Load(object sender, EventArgs e)
		{
		}

		private void cmbStartHour_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
		}
	}
}
