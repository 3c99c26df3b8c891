/*
 * Modal input dialog for the extra-cost call. The caller fills the two hour lists and sets the
 * selections, then shows the dialog and reads the dates, hours and Version after OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using global::WSControl.cz.obrovia_cr.www;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	/// <summary>
	/// Input of the Vícenáklady service: the date range, the hour range and the version of the
	/// extra costs.
	/// </summary>
	public class InputVicenakladyForm : Form
	{
		private DateTimePicker dtpStartDate;
		private DateTimePicker dtpEndDate;
		private Label lblStartDate;
		private Label lblEndDate;
		private Label lblStartHour;
		private ComboBox cmbStartHour;
		private Label lblEndHour;
		private ComboBox cmbEndHour;
		private Label lblVersion;
		private ComboBox cmbVersion;
		private Button btnOK;
		private Button btnCancel;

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
			// Unboxes the selected item, so it throws when nothing is selected; the caller must
			// add the hours and set a value first.
			get { return (int) cmbStartHour.SelectedItem; }
			set { cmbStartHour.SelectedItem = value; }
		}
		public int EndHour
		{
			get { return (int) cmbEndHour.SelectedItem; }
			set { cmbEndHour.SelectedItem = value; }
		}
		/// <summary>
		/// Has no setter: the version is chosen only in the list, which InitializeComponent fills
		/// with the three ViceNakladyVersion values.
		/// </summary>
		public ViceNakladyVersion Version
		{
			get { return (ViceNakladyVersion) cmbVersion.SelectedItem; }
		}

		/// <summary>
		/// Items are stored as boxed ints, which the hour getters unbox; adding another type would
		/// make that cast fail.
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
		/// Clearing first keeps the hours from being listed twice if the caller fills the list
		/// again.
		/// </summary>
		public void ClearStartHourCombobox()
		{
			cmbStartHour.Items.Clear();
		}
		public void ClearEndHourCombobox()
		{
			cmbEndHour.Items.Clear();
		}

		public InputVicenakladyForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Selects the first version, DVersion, so that Version has a value even if the user
			// never touches the list; it must follow InitializeComponent, which fills the list.
			cmbVersion.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    lblStartDate = new System.Windows.Forms.Label();
		    dtpStartDate = new System.Windows.Forms.DateTimePicker();
		    lblEndDate = new System.Windows.Forms.Label();
		    dtpEndDate = new System.Windows.Forms.DateTimePicker();
		    lblStartHour = new System.Windows.Forms.Label();
		    cmbStartHour = new System.Windows.Forms.ComboBox();
		    lblEndHour = new System.Windows.Forms.Label();
		    cmbEndHour = new System.Windows.Forms.ComboBox();
		    lblVersion = new System.Windows.Forms.Label();
		    cmbVersion = new System.Windows.Forms.ComboBox();
		    btnOK = new System.Windows.Forms.Button();
		    btnCancel = new System.Windows.Forms.Button();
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
		    //
		    // lblEndHour
		    //
		    lblEndHour.Location = new System.Drawing.Point( 168, 104 );
		    lblEndHour.Name = "lblEndHour";
		    lblEndHour.Size = new System.Drawing.Size( 120, 16 );
		    lblEndHour.TabIndex = 13;
		    lblEndHour.Text = "Koncová hodina";
		    //
		    // cmbEndHour
		    //
		    cmbEndHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    cmbEndHour.Location = new System.Drawing.Point( 168, 120 );
		    cmbEndHour.Name = "cmbEndHour";
		    cmbEndHour.Size = new System.Drawing.Size( 121, 21 );
		    cmbEndHour.TabIndex = 14;
		    //
		    // lblVersion
		    //
		    lblVersion.Location = new System.Drawing.Point( 8, 160 );
		    lblVersion.Name = "lblVersion";
		    lblVersion.Size = new System.Drawing.Size( 104, 16 );
		    lblVersion.TabIndex = 15;
		    lblVersion.Text = "Verze";
		    //
		    // cmbVersion
		    //
		    cmbVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    cmbVersion.Items.AddRange( new object[] {
		                                                ViceNakladyVersion.DVersion,
		                                                ViceNakladyVersion.MVersion,
		                                                ViceNakladyVersion.EVersion} );
		    cmbVersion.Location = new System.Drawing.Point( 8, 176 );
		    cmbVersion.Name = "cmbVersion";
		    cmbVersion.Size = new System.Drawing.Size( 104, 21 );
		    cmbVersion.TabIndex = 16;
		    //
		    // btnOK
		    //
		    btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		    btnOK.Location = new System.Drawing.Point( 16, 232 );
		    btnOK.Name = "btnOK";
		    btnOK.Size = new System.Drawing.Size( 96, 23 );
		    btnOK.TabIndex = 17;
		    btnOK.Text = "OK";
		    //
		    // btnCancel
		    //
		    btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    btnCancel.Location = new System.Drawing.Point( 168, 232 );
		    btnCancel.Name = "btnCancel";
		    btnCancel.Size = new System.Drawing.Size( 112, 23 );
		    btnCancel.TabIndex = 18;
		    btnCancel.Text = "Storno";
		    //
		    // InputVicenakladyForm
		    //
		    AcceptButton = btnOK;
		    AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
		    CancelButton = btnCancel;
		    ClientSize = new System.Drawing.Size( 298, 273 );
		    Controls.Add( btnCancel );
		    Controls.Add( btnOK );
		    Controls.Add( cmbVersion );
		    Controls.Add( lblVersion );
		    Controls.Add( cmbEndHour );
		    Controls.Add( lblEndHour );
		    Controls.Add( cmbStartHour );
		    Controls.Add( lblStartHour );
		    Controls.Add( dtpEndDate );
		    Controls.Add( lblEndDate );
		    Controls.Add( dtpStartDate );
		    Controls.Add( lblStartDate );
		    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    MaximizeBox = false;
		    Name = "InputVicenakladyForm";
		    ShowInTaskbar = false;
		    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    Text = "Vícenáklady";
		    ResumeLayout( false );
		}
		#endregion
	}
}
