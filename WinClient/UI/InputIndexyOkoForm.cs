/*
 * A modal dialog that collects a date range and a choice of column tags. StartDate and EndDate
 * read and write the two date pickers directly, so values set before showing become the initial
 * selection. Columns is rebuilt from the check boxes on each read. OK and Cancel set DialogResult,
 * and Enter and Escape press them, so callers check the ShowDialog result before reading these
 * properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	public class InputIndexyOkoForm : Form
	{
		private GroupBox groupBox1;
		private CheckBox chkbEuro;
		private CheckBox chkbISP;
		private CheckBox chkbISV;
		private CheckBox chkbIDP;
		private CheckBox chkbIDV;
		private CheckBox chkbISPE;
		private CheckBox chkbISVE;
		private CheckBox chkbIDPE;
		private CheckBox chkbIDVE;
		private Button btnOK;
		private Button btnCancel;
		private DateTimePicker dtpStartDate;
		private DateTimePicker dtpEndDate;
		private CheckBox chkbDate;
		private Label lblStartDate;
		private Label lblEndDate;

		/// <summary>
		/// The Short format shows only the date, but Value still carries a time of day.
		/// DateTimePicker throws ArgumentOutOfRangeException for values outside its MinDate and
		/// MaxDate.
		/// </summary>
		public DateTime StartDate
		{
			get { return dtpStartDate.Value; }
			set { dtpStartDate.Value = value; }
		}
		/// <summary>
		/// Nothing in this form keeps EndDate on or after StartDate.
		/// </summary>
		public DateTime EndDate
		{
			get { return dtpEndDate.Value; }
			set { dtpEndDate.Value = value; }
		}
		/// <summary>
		/// Rebuilt on every read from the current check states. All boxes start checked, so by
		/// default every column is listed.
		/// </summary>
		public string Columns
		{
			get { return ReadColumnValues(); }
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public InputIndexyOkoForm(){InitializeComponent();}
		/// <summary>
		/// components stays null unless components are added to it, hence the null-conditional
		/// call. The base call disposes the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{components?.Dispose();}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( InputIndexyOkoForm ) );
		    dtpStartDate = new System.Windows.Forms.DateTimePicker();
		    dtpEndDate = new System.Windows.Forms.DateTimePicker();
		    groupBox1 = new System.Windows.Forms.GroupBox();
		    chkbIDVE = new System.Windows.Forms.CheckBox();
		    chkbIDPE = new System.Windows.Forms.CheckBox();
		    chkbISVE = new System.Windows.Forms.CheckBox();
		    chkbISPE = new System.Windows.Forms.CheckBox();
		    chkbIDV = new System.Windows.Forms.CheckBox();
		    chkbIDP = new System.Windows.Forms.CheckBox();
		    chkbISV = new System.Windows.Forms.CheckBox();
		    chkbISP = new System.Windows.Forms.CheckBox();
		    chkbEuro = new System.Windows.Forms.CheckBox();
		    chkbDate = new System.Windows.Forms.CheckBox();
		    btnOK = new System.Windows.Forms.Button();
		    btnCancel = new System.Windows.Forms.Button();
		    lblStartDate = new System.Windows.Forms.Label();
		    lblEndDate = new System.Windows.Forms.Label();
		    groupBox1.SuspendLayout();
		    SuspendLayout();
		    //
		    // dtpStartDate
		    //
		    dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		    dtpStartDate.Location = new System.Drawing.Point( 16, 48 );
		    dtpStartDate.Name = "dtpStartDate";
		    dtpStartDate.Size = new System.Drawing.Size( 96, 20 );
		    dtpStartDate.TabIndex = 0;
		    dtpStartDate.ValueChanged += new System.EventHandler( dtpStartDate_ValueChanged );
		    //
		    // dtpEndDate
		    //
		    dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		    dtpEndDate.Location = new System.Drawing.Point( 16, 160 );
		    dtpEndDate.Name = "dtpEndDate";
		    dtpEndDate.Size = new System.Drawing.Size( 96, 20 );
		    dtpEndDate.TabIndex = 1;
		    //
		    // groupBox1
		    //
		    groupBox1.Controls.AddRange( new System.Windows.Forms.Control[] {
		                                                                        chkbIDVE,
		                                                                        chkbIDPE,
		                                                                        chkbISVE,
		                                                                        chkbISPE,
		                                                                        chkbIDV,
		                                                                        chkbIDP,
		                                                                        chkbISV,
		                                                                        chkbISP,
		                                                                        chkbEuro,
		                                                                        chkbDate} );
		    groupBox1.Location = new System.Drawing.Point( 184, 24 );
		    groupBox1.Name = "groupBox1";
		    groupBox1.Size = new System.Drawing.Size( 296, 224 );
		    groupBox1.TabIndex = 2;
		    groupBox1.TabStop = false;
		    groupBox1.Text = "Výběr sloupců";
		    //
		    // chkbIDVE
		    //
		    chkbIDVE.Checked = true;
		    chkbIDVE.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbIDVE.Location = new System.Drawing.Point( 176, 192 );
		    chkbIDVE.Name = "chkbIDVE";
		    chkbIDVE.TabIndex = 9;
		    chkbIDVE.Tag = "IDV_E";
		    chkbIDVE.Text = "IDV_E";
		    //
		    // chkbIDPE
		    //
		    chkbIDPE.Checked = true;
		    chkbIDPE.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbIDPE.Location = new System.Drawing.Point( 176, 168 );
		    chkbIDPE.Name = "chkbIDPE";
		    chkbIDPE.TabIndex = 8;
		    chkbIDPE.Tag = "IDP_E";
		    chkbIDPE.Text = "IDP_E";
		    //
		    // chkbISVE
		    //
		    chkbISVE.Checked = true;
		    chkbISVE.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbISVE.Location = new System.Drawing.Point( 176, 144 );
		    chkbISVE.Name = "chkbISVE";
		    chkbISVE.TabIndex = 7;
		    chkbISVE.Tag = "ISV_E";
		    chkbISVE.Text = "ISV_E";
		    //
		    // chkbISPE
		    //
		    chkbISPE.Checked = true;
		    chkbISPE.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbISPE.Location = new System.Drawing.Point( 176, 120 );
		    chkbISPE.Name = "chkbISPE";
		    chkbISPE.TabIndex = 6;
		    chkbISPE.Tag = "ISP_E";
		    chkbISPE.Text = "ISP_E";
		    //
		    // chkbIDV
		    //
		    chkbIDV.Checked = true;
		    chkbIDV.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbIDV.Location = new System.Drawing.Point( 176, 96 );
		    chkbIDV.Name = "chkbIDV";
		    chkbIDV.TabIndex = 5;
		    chkbIDV.Tag = "IDV";
		    chkbIDV.Text = "IDV";
		    //
		    // chkbIDP
		    //
		    chkbIDP.Checked = true;
		    chkbIDP.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbIDP.Location = new System.Drawing.Point( 176, 72 );
		    chkbIDP.Name = "chkbIDP";
		    chkbIDP.TabIndex = 4;
		    chkbIDP.Tag = "IDP";
		    chkbIDP.Text = "IDP";
		    //
		    // chkbISV
		    //
		    chkbISV.Checked = true;
		    chkbISV.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbISV.Location = new System.Drawing.Point( 176, 48 );
		    chkbISV.Name = "chkbISV";
		    chkbISV.TabIndex = 3;
		    chkbISV.Tag = "ISV";
		    chkbISV.Text = "ISV";
		    //
		    // chkbISP
		    //
		    chkbISP.Checked = true;
		    chkbISP.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbISP.Location = new System.Drawing.Point( 176, 24 );
		    chkbISP.Name = "chkbISP";
		    chkbISP.TabIndex = 2;
		    chkbISP.Tag = "ISP";
		    chkbISP.Text = "ISP";
		    //
		    // chkbEuro
		    //
		    chkbEuro.Checked = true;
		    chkbEuro.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbEuro.Location = new System.Drawing.Point( 16, 48 );
		    chkbEuro.Name = "chkbEuro";
		    chkbEuro.TabIndex = 1;
		    chkbEuro.Tag = "Eur";
		    chkbEuro.Text = "Euro";
		    //
		    // chkbDate
		    //
		    chkbDate.Checked = true;
		    chkbDate.CheckState = System.Windows.Forms.CheckState.Checked;
		    chkbDate.Location = new System.Drawing.Point( 16, 24 );
		    chkbDate.Name = "chkbDate";
		    chkbDate.TabIndex = 0;
		    chkbDate.Tag = "Date";
		    chkbDate.Text = "Datum";
		    //
		    // btnOK
		    //
		    btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		    btnOK.Location = new System.Drawing.Point( 40, 288 );
		    btnOK.Name = "btnOK";
		    btnOK.Size = new System.Drawing.Size( 112, 23 );
		    btnOK.TabIndex = 3;
		    btnOK.Text = "OK";
		    //
		    // btnCancel
		    //
		    btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    btnCancel.Location = new System.Drawing.Point( 296, 288 );
		    btnCancel.Name = "btnCancel";
		    btnCancel.Size = new System.Drawing.Size( 112, 23 );
		    btnCancel.TabIndex = 5;
		    btnCancel.Text = "Storno";
		    //
		    // lblStartDate
		    //
		    lblStartDate.Location = new System.Drawing.Point( 16, 32 );
		    lblStartDate.Name = "lblStartDate";
		    lblStartDate.Size = new System.Drawing.Size( 96, 16 );
		    lblStartDate.TabIndex = 6;
		    lblStartDate.Text = "Počáteční datum";
		    lblStartDate.Click += new System.EventHandler( lblStartDate_Click );
		    //
		    // lblEndDate
		    //
		    lblEndDate.Location = new System.Drawing.Point( 16, 144 );
		    lblEndDate.Name = "lblEndDate";
		    lblEndDate.Size = new System.Drawing.Size( 96, 16 );
		    lblEndDate.TabIndex = 7;
		    lblEndDate.Text = "Koncové datum";
		    //
		    // InputIndexyOkoForm
		    //
		    AcceptButton = btnOK;
		    AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
		    CancelButton = btnCancel;
		    ClientSize = new System.Drawing.Size( 522, 327 );
		    Controls.AddRange( new System.Windows.Forms.Control[] {
		                                                             lblEndDate,
		                                                             lblStartDate,
		                                                             btnCancel,
		                                                             btnOK,
		                                                             groupBox1,
		                                                             dtpEndDate,
		                                                             dtpStartDate} );
		    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
		    MaximizeBox = false;
		    Name = "InputIndexyOkoForm";
		    ShowInTaskbar = false;
		    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    Text = "Vstupní údaje služby Indexy OKO";
		    Load += new System.EventHandler( InputIndexyOkoForm_Load );
		    groupBox1.ResumeLayout( false );
		    ResumeLayout( false );
		}
		#endregion

		private void InputIndexyOkoForm_Load(object sender, EventArgs e)
		{}

		/// <summary>
		/// Joins the Tags of checked boxes with '&amp;' in a fixed order, Date first and Eur last,
		/// whatever the layout order. For example, Date, ISP and Euro checked gives
		/// "Date&amp;ISP&amp;Eur".
		/// </summary>
		private string ReadColumnValues()
		{
			// Each Tag is an object, so + concatenates its ToString text.
			String value ="";
			if (chkbDate.Checked)
				value += chkbDate.Tag + "&";
			if (chkbISP.Checked)
				value += chkbISP.Tag + "&";
			if (chkbISV.Checked)
				value += chkbISV.Tag + "&";
			if (chkbIDP.Checked)
				value += chkbIDP.Tag + "&";
			if (chkbIDV.Checked)
				value += chkbIDV.Tag + "&";
			if (chkbISPE.Checked)
				value += chkbISPE.Tag + "&";
			if (chkbISVE.Checked)
				value += chkbISVE.Tag + "&";
			if (chkbIDPE.Checked)
				value += chkbIDPE.Tag + "&";
			if (chkbIDVE.Checked)
				value += chkbIDVE.Tag + "&";
			if (chkbEuro.Checked)
				value += chkbEuro.Tag + "&";
			// Drops the trailing '&'. The length check keeps Substring from getting -1 when
			// nothing is checked, so the result is then an empty string.
			return value.Length>0?value.Substring(0, value.Length-1):value;
		}

		private void dtpStartDate_ValueChanged(object sender, EventArgs e)
		{
		}

		private void lblStartDate_Click(object sender, EventArgs e)
		{
		}
	}
}
