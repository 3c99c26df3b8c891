/*
 * Main window of a Windows Forms MDI client that calls four web services through data managers and
 * shows their results in child forms. Main sets a Czech culture and an exception handler, then
 * Load shows a splash screen and builds the menu, tree, toolbar and manager collection in that
 * order. A menu item, tree node or toolbar button carries a DataManagersOrder value, and
 * CallWebService uses it to pick a manager and start FillData. The manager raises DataReady from a
 * secondary thread, and that handler marshals a pending result node into the tree. m_RetNode and
 * m_lastDREA hold at most one pending result until ShowData turns it into a ChildForm listed under
 * the results root, or it is discarded, while m_NowCallingWS blocks overlapping calls and mutes
 * status messages.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using CYVALOR.OBROVIA.WinClient.Managers;
using System.Globalization;
using System.IO;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
        System.Windows.Forms.MainMenu mainMenu1;
        System.Windows.Forms.MenuItem mnuWWW;
        System.Windows.Forms.MenuItem mnuWindows;
        System.Windows.Forms.MenuItem mnuWinTileHorizontally;
        System.Windows.Forms.MenuItem mnuWinTileVertical;
        System.Windows.Forms.MenuItem mnuWinTileCascade;
        System.Windows.Forms.Splitter splitter1;
        System.Windows.Forms.MenuItem mnuFile;
        System.Windows.Forms.MenuItem mnuEnd;
        System.Windows.Forms.ToolBar tlbMainBar;
        System.Windows.Forms.TreeView tvvMain;
        System.Windows.Forms.ToolBarButton btnIndexyOko;
        System.Windows.Forms.ToolBarButton btnCenyOko;
        System.Windows.Forms.ToolBarButton btnVicenaklady;
        System.Windows.Forms.ToolBarButton btnRUTList;
        System.Windows.Forms.ToolBarButton sep1;
        System.Windows.Forms.ToolBarButton btnExport;
        System.Windows.Forms.ImageList imgToolbar;
		private System.Windows.Forms.ImageList imgTreeview;
        System.Windows.Forms.Label lblMessage;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each WSMenu is built with its DataManagersOrder value, which MnuWS_Click reads back to
        /// choose the manager to call.
        /// </summary>
        WSMenu mnuWWWIndexy;
        WSMenu mnuWWWCeny;
        WSMenu mnuWWWVicenaklady;
        WSMenu mnuWWWRUTList;
        /// <summary>
        /// Number of open ChildForms: incremented in ShowData, decremented in
        /// DecrementChildFormCount; ShowData refuses new forms at 10, and at 0 the export button is
        /// disabled.
        /// </summary>
        int m_ChildFormCount;
        /// <summary>
        /// One manager per service, filled in FillManagerCollection and indexed by the integer
        /// value of DataManagersOrder in CallWebService.
        /// </summary>
        DataManagerCollection m_DMCol = new DataManagerCollection();
        /// <summary>
        /// Event data of the last result not yet shown; set together with m_RetNode and cleared
        /// together with it.
        /// </summary>
        DataReadyEventArgs m_lastDREA ;
        /// <summary>
        /// True from just before FillData until DataReady, CancelledByUser or a failed FillData
        /// clears it; while true, CallWebService refuses new calls and DisplayAppMessage ignores
        /// messages.
        /// </summary>
        bool m_NowCallingWS;
        /// <summary>
        /// Set only in DataManager_DataReady and never reset, so once any result has arrived
        /// ShowData always goes on to inspect the pending node.
        /// </summary>
        bool m_WSDataReady;
        /// <summary>
        /// Pending result node, added as a third top-level node of the tree; its Tag is a
        /// WSReturnStatus that picks both its image and the branch ShowData takes.
        /// </summary>
        TreeNode m_RetNode;
        

        //Children of tree view root 
        private enum RootNodeOrder
        {
            /// <summary>
            /// Values are positions in tvvMain.Nodes and match the order in which BuildTreeView
            /// adds the two roots.
            /// </summary>
            ServiceList = 0,
            ResultList = 1
        }
        private enum WSReturnStatus
        {
            /// <summary>
            /// Stored in the Tag of the pending result node; a node whose Tag is not a
            /// DataManagersOrder or Guid is routed by tvvMain_Click to ShowData.
            /// </summary>
            OK = 0,
            NoData = 1,
            ErrorOccured = 2
        }



		/// <summary>
		/// Hidden until Load has shown the splash screen and maximized the window.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            //hide form
            this.Visible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the two image lists created in InitializeComponent, so disposing
				// it releases them.
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuEnd = new System.Windows.Forms.MenuItem();
			this.mnuWWW = new System.Windows.Forms.MenuItem();
			this.mnuWindows = new System.Windows.Forms.MenuItem();
			this.mnuWinTileHorizontally = new System.Windows.Forms.MenuItem();
			this.mnuWinTileVertical = new System.Windows.Forms.MenuItem();
			this.mnuWinTileCascade = new System.Windows.Forms.MenuItem();
			this.tlbMainBar = new System.Windows.Forms.ToolBar();
			this.btnIndexyOko = new System.Windows.Forms.ToolBarButton();
			this.btnCenyOko = new System.Windows.Forms.ToolBarButton();
			this.btnVicenaklady = new System.Windows.Forms.ToolBarButton();
			this.btnRUTList = new System.Windows.Forms.ToolBarButton();
			this.sep1 = new System.Windows.Forms.ToolBarButton();
			this.btnExport = new System.Windows.Forms.ToolBarButton();
			this.imgToolbar = new System.Windows.Forms.ImageList(this.components);
			this.tvvMain = new System.Windows.Forms.TreeView();
			this.imgTreeview = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuWWW,
																					  this.mnuWindows});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuEnd});
			this.mnuFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.mnuFile.Text = "&Soubor";
			// 
			// mnuEnd
			// 
			this.mnuEnd.Index = 0;
			this.mnuEnd.MergeOrder = 2;
			this.mnuEnd.Shortcut = System.Windows.Forms.Shortcut.CtrlK;
			this.mnuEnd.Text = "Konec";
			this.mnuEnd.Click += new System.EventHandler(this.mnuEnd_Click);
			// 
			// mnuWWW
			// 
			this.mnuWWW.Index = 1;
			this.mnuWWW.Text = "&WWW služby";
			// 
			// mnuWindows
			// 
			this.mnuWindows.Index = 2;
			this.mnuWindows.MdiList = true;
			this.mnuWindows.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuWinTileHorizontally,
																					   this.mnuWinTileVertical,
																					   this.mnuWinTileCascade});
			this.mnuWindows.Text = "&Okna";
			// 
			// mnuWinTileHorizontally
			// 
			this.mnuWinTileHorizontally.Index = 0;
			this.mnuWinTileHorizontally.Text = "Uspořádat horizontálně";
			this.mnuWinTileHorizontally.Click += new System.EventHandler(this.mnuWinTileHorizontally_Click);
			// 
			// mnuWinTileVertical
			// 
			this.mnuWinTileVertical.Index = 1;
			this.mnuWinTileVertical.Text = "Uspořádat vertikálně";
			this.mnuWinTileVertical.Click += new System.EventHandler(this.mnuWinTileVertical_Click);
			// 
			// mnuWinTileCascade
			// 
			this.mnuWinTileCascade.Index = 2;
			this.mnuWinTileCascade.Text = "Uspořádat do kaskády";
			this.mnuWinTileCascade.Click += new System.EventHandler(this.mnuWinTileCascade_Click);
			// 
			// tlbMainBar
			// 
			this.tlbMainBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tlbMainBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						  this.btnIndexyOko,
																						  this.btnCenyOko,
																						  this.btnVicenaklady,
																						  this.btnRUTList,
																						  this.sep1,
																						  this.btnExport});
			this.tlbMainBar.DropDownArrows = true;
			this.tlbMainBar.ImageList = this.imgToolbar;
			this.tlbMainBar.Location = new System.Drawing.Point(0, 0);
			this.tlbMainBar.Name = "tlbMainBar";
			this.tlbMainBar.ShowToolTips = true;
			this.tlbMainBar.Size = new System.Drawing.Size(792, 44);
			this.tlbMainBar.TabIndex = 0;
			this.tlbMainBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlbMainBar_ButtonClick);
			// 
			// btnIndexyOko
			// 
			this.btnIndexyOko.ImageIndex = 2;
			this.btnIndexyOko.ToolTipText = "WWW služba Indexy OKO";
			// 
			// btnCenyOko
			// 
			this.btnCenyOko.ImageIndex = 0;
			this.btnCenyOko.ToolTipText = "WWW služba Ceny a množství OKO";
			// 
			// btnVicenaklady
			// 
			this.btnVicenaklady.ImageIndex = 1;
			this.btnVicenaklady.ToolTipText = "WWW služba Vícenáklady";
			// 
			// btnRUTList
			// 
			this.btnRUTList.ImageIndex = 4;
			this.btnRUTList.ToolTipText = "WWW služba Seznam RÚT";
			// 
			// sep1
			// 
			this.sep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnExport
			// 
			this.btnExport.Enabled = false;
			this.btnExport.ImageIndex = 3;
			this.btnExport.ToolTipText = "Exportovat data do CSV formátu";
			// 
			// imgToolbar
			// 
			this.imgToolbar.ImageSize = new System.Drawing.Size(32, 32);
			this.imgToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgToolbar.ImageStream")));
			this.imgToolbar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tvvMain
			// 
			this.tvvMain.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tvvMain.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvvMain.HideSelection = false;
			this.tvvMain.HotTracking = true;
			this.tvvMain.ImageIndex = 1;
			this.tvvMain.ImageList = this.imgTreeview;
			this.tvvMain.Location = new System.Drawing.Point(0, 44);
			this.tvvMain.Name = "tvvMain";
			this.tvvMain.SelectedImageIndex = 3;
			this.tvvMain.Size = new System.Drawing.Size(200, 509);
			this.tvvMain.TabIndex = 2;
			this.tvvMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvvMain_MouseDown);
			this.tvvMain.Click += new System.EventHandler(this.tvvMain_Click);
			// 
			// imgTreeview
			// 
			this.imgTreeview.ImageSize = new System.Drawing.Size(16, 16);
			this.imgTreeview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTreeview.ImageStream")));
			this.imgTreeview.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 44);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 509);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.lblMessage.Location = new System.Drawing.Point(472, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(312, 32);
			this.lblMessage.TabIndex = 6;
			this.lblMessage.Text = "label1";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.lblMessage.UseMnemonic = false;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 553);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvvMain);
			this.Controls.Add(this.tlbMainBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form1";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The form is constructed before the culture is switched, so only code that runs
			// afterwards, from Load on, formats with cs-CZ.
			MainForm oUI = new MainForm();
            CultureInfo oCulture = new CultureInfo("cs-CZ");
            // Overrides the culture's short date format so short dates come out as a two-digit
            // day, a two-digit month and a four-digit year, separated by dots.
            oCulture.DateTimeFormat.ShortDatePattern = "dd.MM.yyyy";
            Thread.CurrentThread.CurrentCulture = oCulture;
            Thread.CurrentThread.CurrentUICulture = oCulture;
            // Hooked before Run so unhandled exceptions raised in UI-thread event handlers reach
            // OnThreadException, which logs them and ends the application.
            Application.ThreadException += new ThreadExceptionEventHandler(oUI.OnThreadException);
			Application.Run(oUI);
		}

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            //create and show the Splash Screen
            SplashScreenForm s = new SplashScreenForm();
            // Replaces the BottomRight alignment set by the designer.
            lblMessage.TextAlign = ContentAlignment.MiddleRight;
            s.Show();
            // Lets the splash screen paint before the blocking initialization below starts.
            Application.DoEvents();
            // Shown because m_NowCallingWS is still false at this point.
            DisplayAppMessage("Připraven.");
            
            //design decision - show Splash Screen for min. 5 seconds
            DateTime stopUntil = DateTime.Now;
            // The deadline is taken before initialization, so its time counts toward the 5
            // seconds: if building the UI takes 2 s, the loop below waits about 3 s more.
            stopUntil = stopUntil.AddSeconds(5);
            
            InitializeUserComponent();
            
            //maximize instance of MainForm
            this.WindowState = FormWindowState.Maximized;

            //wait for 5 seconds
            while (stopUntil > DateTime.Now)
            {
                //keep UI responsive while waiting
                Application.DoEvents();
            }
            
            //close Splash Screen
            s.Close();
        }

        /// <summary>
        /// Runs once from Load; BuildTreeView must come before anything that indexes tvvMain.Nodes
        /// by RootNodeOrder.
        /// </summary>
        private void InitializeUserComponent()
        {
            m_ChildFormCount = 0;
            m_NowCallingWS = false;
            // ProductVersion comes from the assembly's version attributes.
            this.Text = "Klient pro WWW služby OBROVIA verze " + Application.ProductVersion;
            BuildWSMenu();
            BuildTreeView();
            BuildToolbar();
            FillManagerCollection();
        }

        /// <summary>
        /// The tags are boxed DataManagersOrder values; tlbMainBar_ButtonClick unboxes them as that
        /// exact type, so a tag of any other type would throw there.
        /// </summary>
        private void BuildToolbar()
        {
            // The separator and the export button are left without a Tag; tlbMainBar_ButtonClick
            // relies on that.
            btnIndexyOko.Tag = DataManagersOrder.DataManagerIndexyOko;
            btnCenyOko.Tag = DataManagersOrder.DataManagerCenyOko;
            btnVicenaklady.Tag = DataManagersOrder.DataManagerVicenaklady;
            btnRUTList.Tag = DataManagersOrder.DataManagerRUTList;
        }

        /// <summary>
        /// Lets DataManager_DataReady marshal DisplayAppMessage and its string argument to the UI
        /// thread through Invoke.
        /// </summary>
        private delegate void MessageHandler(string message);

        private  void DisplayAppMessage(string message)
        {
            // Messages are dropped during a call so the "calling service" text stays visible until
            // the result or a cancellation arrives.
            if ( !m_NowCallingWS )
            {
                lblMessage.Text = message;
                // Repaints the label at once, since callers often continue with blocking work.
                Application.DoEvents();
            }
        }

        private void FillManagerCollection()
        {
            // Cleared first so a repeated call does not leave duplicate managers at the indexes
            // CallWebService reads.
            m_DMCol.Clear();
            // All four managers share this single controller instance.
            WSControl.WSController oWSCtrlr= new WSControl.WSController();
            DataManagerBase iMgr = new DataManagerIndexyOko(oWSCtrlr);
            // Every manager is wired to the same two handlers; DataManager_DataReady tells
            // services apart only through ServiceName in the event data.
            iMgr.DataReady += new DataManagerBase.DataReadyHandler (this.DataManager_DataReady);
            iMgr.CancelledByUser += new EventHandler (this.DataManager_CancelledByUser);
            // The add order (Indexy OKO, Ceny OKO, Vícenáklady, RÚT list) sets each manager's
            // index, which CallWebService reaches through (int)DataManagersOrder.
            m_DMCol.Add(iMgr);
            iMgr = new DataManagerCenyOKO (oWSCtrlr);
            iMgr.DataReady += new DataManagerBase.DataReadyHandler (this.DataManager_DataReady);
            iMgr.CancelledByUser += new EventHandler (this.DataManager_CancelledByUser);
            m_DMCol.Add(iMgr);
            iMgr = new DataManagerVicenaklady (oWSCtrlr);
            iMgr.DataReady += new DataManagerBase.DataReadyHandler (this.DataManager_DataReady);
            iMgr.CancelledByUser += new EventHandler(this.DataManager_CancelledByUser);
            m_DMCol.Add(iMgr);
            iMgr = new DataManagerRUTList(oWSCtrlr);
            iMgr.DataReady += new DataManagerBase.DataReadyHandler(DataManager_DataReady);
            iMgr.CancelledByUser += new EventHandler(DataManager_CancelledByUser);
            m_DMCol.Add(iMgr);
        }

        /// <summary>
        /// Builds the four service items under the WWW menu; Index gives positions 0 to 3 in the
        /// same service order used by the toolbar and the tree.
        /// </summary>
        private void BuildWSMenu()
        {
            //create menu items 
            mnuWWWVicenaklady = new WSMenu(DataManagersOrder.DataManagerVicenaklady);
            mnuWWWCeny = new WSMenu(DataManagersOrder.DataManagerCenyOko);
            mnuWWWIndexy = new WSMenu(DataManagersOrder.DataManagerIndexyOko);
            mnuWWWRUTList = new WSMenu(DataManagersOrder.DataManagerRUTList);

            //set menu things
            mnuWWWRUTList.Index = 3;
            // Ctrl+I, Ctrl+M, Ctrl+N and Ctrl+J are taken by the services here; Ctrl+K belongs to
            // the End item.
            mnuWWWRUTList.Shortcut = Shortcut.CtrlJ;
            mnuWWWRUTList.Text = "Seznam RÚT";
            mnuWWWRUTList.Click +=new EventHandler (this.MnuWS_Click );
            
            mnuWWWVicenaklady.Index = 2;
            mnuWWWVicenaklady.Shortcut = Shortcut.CtrlN;
            mnuWWWVicenaklady.Text = "Vícenáklady";
            mnuWWWVicenaklady.Click += new EventHandler(this.MnuWS_Click );

            mnuWWWCeny.Index = 1;
            mnuWWWCeny.Shortcut = Shortcut.CtrlM;
            mnuWWWCeny.Text = "Ceny a množství OKO";
            mnuWWWCeny.Click += new EventHandler(this.MnuWS_Click );

            mnuWWWIndexy.Index = 0;
            mnuWWWIndexy.Shortcut = Shortcut.CtrlI;
            mnuWWWIndexy.Text = "Indexy OKO";
            mnuWWWIndexy.Click += new EventHandler(this.MnuWS_Click );

            //add them to collection
            mnuWWW.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
                        mnuWWWIndexy,
														mnuWWWCeny,
														mnuWWWVicenaklady,
                                                        mnuWWWRUTList});
        }

        /// <summary>
        /// The roots are added in the order given by RootNodeOrder: service list first, then
        /// results.
        /// </summary>
        private void BuildTreeView()
        {
            //root node - list of services
            TreeNode oWSNode = new TreeNode("Seznam WWW služeb");
            tvvMain.Nodes.Add(oWSNode);
            // Image 6 marks both roots; the roots have no Tag, so tvvMain_Click ignores them.
            oWSNode.ImageIndex = 6;
            oWSNode.SelectedImageIndex = 6;

            //root node - result node
            TreeNode oResultNode = new TreeNode("Výsledky z WWW služeb");
            tvvMain.Nodes.Add(oResultNode);
            oResultNode.ImageIndex = 6;
            oResultNode.SelectedImageIndex = 6;

            //add WS items
            //add Indexy OKO to WS Tree Node
            TreeNode oTreeNode = new TreeNode("Indexy OKO");
            //assign DataManagerOrder to node tag
            oTreeNode.Tag = DataManagersOrder.DataManagerIndexyOko;
            //assign image index to node
            oTreeNode.ImageIndex = 0;
            oTreeNode.SelectedImageIndex = 0;
            // Service nodes are tagged with DataManagersOrder, which tvvMain_Click turns into a
            // web service call; their image indexes 0, 1, 2 and 7 are the ones ShowData gives the
            // result nodes of the same services.
            oWSNode.Nodes.Add(oTreeNode);
            //add Ceny a Mn. OKO to WS Tree Node
            oTreeNode = new TreeNode("Ceny a množství OKO");
            oTreeNode.Tag = DataManagersOrder.DataManagerCenyOko;
            oTreeNode.ImageIndex = 1;
            oTreeNode.SelectedImageIndex = 1;
            oWSNode.Nodes.Add(oTreeNode);
            //add Vícenáklady to WS Tree Node
            oTreeNode = new TreeNode("Vícenáklady");
            oTreeNode.Tag = DataManagersOrder.DataManagerVicenaklady;
            oTreeNode.ImageIndex = 2;
            oTreeNode.SelectedImageIndex = 2;
            oWSNode.Nodes.Add(oTreeNode);
            //add RUTList to WS Tree Node
            oTreeNode = new TreeNode("Seznam RÚT");
            oTreeNode.Tag = DataManagersOrder.DataManagerRUTList;
            oTreeNode.ImageIndex = 7;
            oTreeNode.SelectedImageIndex = 7;
            oWSNode.Nodes.Add(oTreeNode);
        }

        /// <summary>
        /// ShowData docks every new child with Fill, so the Dock is reset first; otherwise a filled
        /// form would still cover the client area after LayoutMdi.
        /// </summary>
        private void ResetChildFormFillStyle()
        {
            foreach ( System.Windows.Forms.Form iChildFrm in this.MdiChildren)
                iChildFrm.Dock = DockStyle.None;
        }
        
        private void mnuWinTileHorizontally_Click(object sender, System.EventArgs e)
        {
            ResetChildFormFillStyle();
            this.LayoutMdi (System.Windows.Forms.MdiLayout.TileHorizontal);
        }

        private void mnuWinTileVertical_Click(object sender, System.EventArgs e)
        {
            ResetChildFormFillStyle();
            this.LayoutMdi (System.Windows.Forms.MdiLayout.TileVertical);	
        }

        private void mnuWinTileCascade_Click(object sender, System.EventArgs e)
        {
            ResetChildFormFillStyle();
            this.LayoutMdi (System.Windows.Forms.MdiLayout.Cascade);
        }

        /// <summary>
        /// Only an explicit Yes returns true; MainForm_Closing cancels the close otherwise.
        /// </summary>
        private bool ReallyExit()
        {
            System.Windows.Forms.DialogResult iDRslt;
            iDRslt = MessageBox.Show (this, "Opravdu si přejete ukončit aplikaci?",
                "Klient pro WWW služby OBROVIA", MessageBoxButtons.YesNo , MessageBoxIcon.Question);
            return (iDRslt == DialogResult.Yes);
        }

        private void mnuEnd_Click(object sender, System.EventArgs e)
        {
            // Goes through MainForm_Closing, so the exit confirmation still applies.
            Close();
        }

        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Logged first, so the details reach error.log even though the application then exits.
            LogError (e.Exception );
            string message = "Při běhu aplikace došlo ke kritické chybě a program bude ukončen. Za způsobené problémy se velmi omlouváme. \n";
            message += e.Exception.Message;
            MessageBox.Show(message , "Klient pro WWW služby OBROVIA",MessageBoxButtons.OK ,MessageBoxIcon.Error );
            Application.Exit();
        }

        //secondary thread - call UI thread - UI sucks now, fight!!!!
        private void AddNode()
        {
            // Runs on the UI thread through Invoke from DataManager_DataReady; Invoke blocks until
            // it returns, so m_RetNode cannot change while it is being added.
            tvvMain.Nodes.Add(m_RetNode);
        }

        private void DataManager_DataReady(object sender, DataReadyEventArgs e)
        {
            //this is called from secondary thread
            m_WSDataReady = true;
            // Kept for ShowData and CallWebService, which read the service name, table, dataset
            // and exception from it.
            m_lastDREA = e;

            // The node is built while still outside the tree, so only adding it needs the UI
            // thread.
            m_RetNode = new TreeNode();
            m_RetNode.Text = e.ServiceName + " - výsledky";

            // Checked first, so a result with an exception counts as an error even if its
            // RecordCount is 0.
            if (e.Exception != null)
            {
                LogError (e.Exception );
                m_RetNode.Tag = WSReturnStatus.ErrorOccured;
                m_RetNode.ImageIndex = 5;
                m_RetNode.SelectedImageIndex = 5;
            }
            else if (e.RecordCount == 0)
            {
                m_RetNode.Tag = WSReturnStatus.NoData;
                m_RetNode.ImageIndex = 4;
                m_RetNode.SelectedImageIndex = 4;
            }
            else
            {
                m_RetNode.Tag = WSReturnStatus.OK;
                m_RetNode.ImageIndex = 3;
                // For example, ServiceName "Indexy OKO" with 12 records gives the text "Indexy OKO
                // - výsledky (12 záznamů)".
                m_RetNode.Text += " (" + e.RecordCount.ToString()
                + " záznamů)";
                m_RetNode.SelectedImageIndex = 3;
            }
            string message = "Výsledky ze služby " + e.ServiceName;
            // Argument array for MessageHandler; Invoke passes its single element as the message
            // string.
            object[] args = {message};
            // MethodInvoker takes no arguments, so AddNode reads the node from m_RetNode. The node
            // goes in as a top-level tree node, after the two roots, so they keep their places.
            this.Invoke(new MethodInvoker(AddNode), null);
            // Cleared once the node is complete and in the tree, so a new call can take it as
            // the pending result, and before the message so DisplayAppMessage does not suppress it.
            m_NowCallingWS = false;
            this.Invoke(new MessageHandler(DisplayAppMessage), args);
        }

        private void DataManager_CancelledByUser(object source, EventArgs e)
        {
            /*
             * Handles requests by WS to cancel operation.
             */
            string message = "Akce zrušena uživatelem. Připraven.";
            // Cleared before the message so DisplayAppMessage shows it; the pending result node is
            // left as it was.
            m_NowCallingWS = false;
            DisplayAppMessage( message);
        }

        private void MnuWS_Click(object sender , EventArgs e)
        {
            // Only WSMenu items are wired to this handler in BuildWSMenu, so the cast holds.
            WSMenu iMnuWS = (WSMenu) sender;
            CallWebService((int)iMnuWS.DataManagerOrder);
        }

        /// <summary>
        /// Called from the menu, the tree and the toolbar with a DataManagersOrder value; deals
        /// with any pending result, then starts the manager at that index.
        /// </summary>
        private void CallWebService(int managerIndex)
        {
            if (m_NowCallingWS)
            {
                string message = "Volání WWW služby právě probíhá, počkejte, prosím na výsledky.";
                MessageBox.Show(message, "Klient pro WWW služby OBROVIA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A previous result is still pending in the tree.
            if (m_RetNode != null && m_lastDREA != null)
            {
                //ask whether to call WS and delete data
                WSReturnStatus status = (WSReturnStatus)m_RetNode.Tag;
                // Only an OK result triggers the dialog; error and no-data nodes are removed
                // without asking.
                if (status != WSReturnStatus.ErrorOccured && status != WSReturnStatus.NoData)
                {
                    IgnoreDataDialog oDataIgnoreDlg = new IgnoreDataDialog();
                    oDataIgnoreDlg.FormCaption = "Klient pro WWW služby OBROVIA";
                    oDataIgnoreDlg.Message = "Data z předchozího volání WWW služby " + m_lastDREA.ServiceName + " ";
                    oDataIgnoreDlg.Message += "budou ztracena, pokud je nyní nezobrazíte na formuláři nebo nepřerušíte volání WWW služby. \n";
                    oDataIgnoreDlg.Message += "Co chcete s daty udělat?";
                    switch (oDataIgnoreDlg.ShowDialog())
                    {
                        // Abort, or closing the dialog without a choice, keeps the old result and
                        // skips the new call. Ignore drops it. Yes shows it first, and the call is
                        // skipped if ShowData refuses, for example at the 10-form limit.
                        case DialogResult.Abort:
                        default:
                            return;
                        case DialogResult.Ignore:	//ignore data
                            // Removes the pending node from the tree before both fields are
                            // cleared.
                            m_RetNode.Remove();
                            m_RetNode = null;
                            m_lastDREA = null;
                            break;
                        case DialogResult.Yes:
                            if (ShowData(true) == false)
                                return;
                            break;
                    }
                }
                else
                {
                    //when service returned no data or error, remove node from collection
                    m_RetNode.Remove();
                    m_RetNode = null;
                    m_lastDREA = null;
                }
            }
            
            // Processes pending messages so the closed dialog is repainted before the call starts.
            Application.DoEvents();
            //invoke WS call - which is to be realized in separate thread
            DataManagerBase iMgr = m_DMCol[managerIndex];
            
            try
            {
                // Shown before the flag is set, because DisplayAppMessage ignores messages once
                // m_NowCallingWS is true.
                DisplayAppMessage("Volám službu " + iMgr.ServiceName + "...");
                m_NowCallingWS = true;
                // The outcome comes back later through DataReady or CancelledByUser, which clear
                // m_NowCallingWS again.
                iMgr.FillData();
            }
            catch(Exception e)
            {
                // Reset so the failed call does not block later ones and the "Připraven." message
                // below is shown.
                m_NowCallingWS = false;
                LogError (e);
                string message = "Při pokusu zavolat WWW službu došlo k následující chybě \n";
                message += e.Message;
                MessageBox.Show(message,"Klient pro WWW služby OBROVIA",MessageBoxButtons.OK ,MessageBoxIcon.Error);
                DisplayAppMessage("Připraven.");
            }
        }

        /// <summary>
        /// Routes by the type of the selected node's Tag: DataManagersOrder starts a call, Guid
        /// activates an open result form, and the WSReturnStatus of the pending node goes to
        /// ShowData.
        /// </summary>
        private void tvvMain_Click(object sender, System.EventArgs e)
        {
            //get the tag that was sen on button
            TreeNode selectedNode = tvvMain.SelectedNode;
            // Root nodes have no Tag and do nothing; tvvMain_MouseDown has already made the
            // clicked node the selected one.
            if (selectedNode.Tag != null && selectedNode.Tag.ToString() != string.Empty)
            {
                if (selectedNode.Tag is DataManagersOrder)
                {
                    CallWebService((int)(DataManagersOrder)selectedNode.Tag);
                }
                else if (selectedNode.Tag is Guid)
                {
                    ActivateChildForm((System.Guid)selectedNode.Tag);
                }
                else ShowData(false);
            }
        }

        /// <summary>
        /// If no form carries the Guid, nothing happens and no message is shown.
        /// </summary>
        private void ActivateChildForm(System.Guid formGuid)
        {
            //find Child form
            ChildForm oForm = FindChildForm(formGuid);
            if (oForm != null)
            {
                oForm.Activate();
                //show message
                DisplayAppMessage("Formulář aktivován.");
            }
        }

        /// <summary>
        /// Casts every MDI child to ChildForm; ShowData is the only place here that gives this form
        /// MDI children.
        /// </summary>
        private ChildForm FindChildForm(System.Guid formGuid)
        {
            //find Child form
            ChildForm oForm = null;
            ChildForm oLoopForm;
            foreach (System.Windows.Forms.Form frmItem in this.MdiChildren)
            {
                oLoopForm = (ChildForm)frmItem;
                // Returns the first form whose Guid matches, or null when none does.
                if (oLoopForm.FormGuid == formGuid)
                {
                    oForm = oLoopForm;
                    break;
                }
            }
            return oForm;

        }

        private void SwitchWWWFunction(bool enabled)
        {
            // Disables the tree and the WWW menu, the main ways of starting a call from this form;
            // ShowData turns them off while it works.
            tvvMain.Enabled = enabled;
            mnuWWW.Enabled = enabled;
            // Under Mono the menu of an MDI child merged with this one is a copy made once, which
            // must follow too.
            foreach (Form oChild in this.MdiChildren)
                if (oChild.MergedMenu != null)
                    oChild.MergedMenu.MenuItems[1].Enabled = enabled;
        }

        /// <summary>
        /// Turns the pending result into a ChildForm (OK), or reports it (error, no data), and in
        /// every case except the form limit removes the pending node; true means the pending result
        /// was handled.
        /// </summary>
        private bool ShowData(bool dataOnly)
        {
            /*
             * Creates SchildForm with new data in it. Sets Caption, Icon and places Node in TreeView
             * Returns true, when data were shown
             * Rteturns false, when data were not shown
             */
            DisplayAppMessage("Připraven.");
            SwitchWWWFunction(false);
            bool ret = true;

            // m_WSDataReady is set by the first result and stays set.
            if (m_WSDataReady)
            {
                if (m_RetNode != null && m_lastDREA != null)
                {
                    switch ((WSReturnStatus)m_RetNode.Tag)
                    {
                        case WSReturnStatus.ErrorOccured:
                            // dataOnly is true when CallWebService asks for the data before a new
                            // call; then error and no-data results are dropped without a message
                            // box.
                            if (!dataOnly) MessageBox.Show("Při práci s WWW službou došlo k následující chybě: \n"
                                + m_lastDREA.Exception.Message,
                                "Klient pro WWW služby OBROVIA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case WSReturnStatus.NoData:
                            if (!dataOnly) MessageBox.Show("WWW služba " + m_lastDREA.ServiceName + " nevrátila žádná data",
                                "Klient pro WWW služby OBROVIA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case WSReturnStatus.OK:
                            //if 10 ChildForms are opened, don't allow to create new ones
                            if (m_ChildFormCount >= 10)
                            {
                                MessageBox.Show("Je otevřeno příliš mnoho formulářů s daty z WWW služeb. Prosím, nejprve alespoň jeden uzavřete.",
                                    "Klient pro WWW služby OBROVIA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // The pending node and data are kept, so CallWebService skips its
                                // new call and the user can close a form and try again.
                                ret = false;
                                SwitchWWWFunction(true);
                                return ret;
                            }

                            //create and display frmChild
                            //note that if there are more WWW services, different attributes for data binding are needed
                            
                            ChildForm oChild = new ChildForm();
                            // Counted as soon as the form is created; DecrementChildFormCount
                            // lowers it when the form closes.
                            m_ChildFormCount++;
                            oChild.MdiParent = this;
                            // Stamp in the long date and time formats of the current culture, used
                            // in both the form caption and the tree node text.
                            string dataTimeString = System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString();
                            TreeNode oTreeNode = new TreeNode();
                            
                            //display Vícenáklady Columns from 1 to the end - without the first one which is data interval
                            if (m_lastDREA.ServiceName.ToLower() == "vícenáklady")
                            {
                                oChild.Text = "Výsledky volání služby " + m_lastDREA.ServiceName + " - "
                                    + m_lastDREA.Dataset.Tables[m_lastDREA.TableName].Rows[0][0] + " - " + dataTimeString;
                                oTreeNode.Text = m_lastDREA.ServiceName + " - " + m_lastDREA.Dataset.Tables[m_lastDREA.TableName].Rows[0][0] + " - " + dataTimeString;
                                m_lastDREA.Dataset.Tables[m_lastDREA.TableName].Columns.RemoveAt(0);
                                //reduce font size in Grid caption
                                oChild.GridCaptionFontSize = 6.5f;
                            }
                            else
                            {
                                oChild.Text = "Výsledky volání služby " + m_lastDREA.ServiceName + " - " + dataTimeString;
                                oTreeNode.Text = m_lastDREA.ServiceName + " - " + dataTimeString;
                            }
                            oChild.DataSource = m_lastDREA.Dataset;
                            oChild.DataMember = m_lastDREA.TableName;


                            //assign correct image to tree node
                            switch (m_lastDREA.ServiceName.ToLower())
                            {
                                case "indexy oko":
                                    oTreeNode.ImageIndex = 0;
                                    oTreeNode.SelectedImageIndex = 0;
                                    break;
                                case "ceny a množství oko":
                                    oTreeNode.ImageIndex = 1;
                                    oTreeNode.SelectedImageIndex = 1;
                                    break;
                                case "vícenáklady":
                                    oTreeNode.ImageIndex = 2;
                                    oTreeNode.SelectedImageIndex = 2;
                                    break;
                                case "seznam rút":
                                    oTreeNode.ImageIndex = 7;
                                    oTreeNode.SelectedImageIndex = 7;
                                    break;
                            }
                            //assign new GUID to created form
                            oChild.FormGuid = Guid.NewGuid();
                            // The Guid links the tree node, the form and DecrementChildFormCount.
                            // FindFormNode casts every child of the results root to Guid, so
                            // only Guid-tagged nodes may be added there.
                            oTreeNode.Tag = oChild.FormGuid;
                            //insert Node into TreeView - Results node
                            tvvMain.Nodes[(int)RootNodeOrder.ResultList].Nodes.Add(oTreeNode);

                            //show form after everything else is done
                            oChild.Show();
                            DisplayAppMessage("Data z WWW služby " + m_lastDREA.ServiceName + " zobrazena.");

                            // Docked with Fill after Show; the Windows menu items undock the forms
                            // before arranging them.
                            oChild.Dock = DockStyle.Fill;
                            // The export button is disabled again when the form count drops to zero.
                            btnExport.Enabled = true;   //enable export button
                            break;
                    }

                    // ret is still true after the error, no-data and OK branches, so the pending
                    // result is dropped in each.
                    if (ret)
                    {
                        m_RetNode.Remove();
                        m_RetNode = null;
                        m_lastDREA = null;
                    }
                    SwitchWWWFunction(true);
                    return ret;
                }
                else
                {
                    // Reached when m_WSDataReady is set but no result is pending, such as after
                    // one has been shown or discarded.
                    System.Diagnostics.Debug.Assert(false, "Do této větve by to nemělo dojít");
                    SwitchWWWFunction(true);
                    return false;
                }
            }
            else return true;
        }

        private void tlbMainBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Service buttons carry a DataManagersOrder Tag set in BuildToolbar.
            if (e.Button.Tag != null)
            {
                CallWebService((int)(DataManagersOrder)e.Button.Tag);
            }
            else
            {
                //only btnExport butting doesn't have any Tag data
                if (e.Button == btnExport)
                {
                    //if there is any child form, export it
                    if (this.ActiveMdiChild != null)
                    {
                        // Every MDI child is a ChildForm created by ShowData.
                        ChildForm oChldForm = (ChildForm)this.ActiveMdiChild;
                        oChldForm.ExportData();
                    }
                }
            }
        }

        /// <summary>
        /// Appends an entry to error.log in the application's startup folder, creating the file if
        /// needed; a null exception writes nothing.
        /// </summary>
        private void LogError (Exception e)
        {
            if (e == null) return;
            System.IO.FileStream fileStrm = new FileStream(Application.StartupPath + "\\error.log", FileMode.Append, FileAccess.Write);
            System.IO.StreamWriter strmWrtr = new StreamWriter(fileStrm);
            strmWrtr.WriteLine();
            strmWrtr.WriteLine (new string('*', 25));
            // Only the long date is written, without the time, followed by the message and the
            // stack trace.
            strmWrtr.WriteLine(System.DateTime.Now.ToLongDateString());
            strmWrtr.WriteLine (e.Message);
            strmWrtr.WriteLine (e.StackTrace);
            strmWrtr.WriteLine(new string('*', 25));
            try
            {
                // Errors while closing are ignored so logging does not raise a second exception
                // from OnThreadException.
                strmWrtr.Close();
                fileStrm.Close();
            }
            catch {}
        }

        private void tvvMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Selects the node under the pointer on mouse down so that tvvMain_Click, which reads
            // SelectedNode, acts on the clicked node.
            TreeNode selectedNode = tvvMain.GetNodeAt(e.X, e.Y);
            if (selectedNode != null)
                tvvMain.SelectedNode = selectedNode;
        }

        private void RemoveFrmFromTreeview(System.Guid formGuid)
        {
            TreeNode node = FindFormNode(formGuid);
            // Closing a form whose node is already gone leaves the tree unchanged.
            if (node != null)	//only remove when node was found
                node.Remove();
        }

        /// <summary>
        /// Searches only the direct children of the results root and returns null if no Guid
        /// matches.
        /// </summary>
        private TreeNode FindFormNode(System.Guid formGuid)
        {
            TreeNode node = null;
            foreach (TreeNode nodeItem in tvvMain.Nodes[(int)RootNodeOrder.ResultList].Nodes)
                if ((System.Guid)nodeItem.Tag == formGuid)
                {
                    node = nodeItem;
                    break;
                }
            return node;
        }

        /// <summary>
        /// The Guid ties the closed form to its tree node under the results root.
        /// </summary>
        public void DecrementChildFormCount(System.Guid formGuid)
        {
            /*
             * Public member called from ChildForm, when closed
             */
            m_ChildFormCount--;
            // Disables export only when the last result form is closed.
            if (m_ChildFormCount == 0)
                btnExport.Enabled = false;  //disable export button
            RemoveFrmFromTreeview(formGuid);
            DisplayAppMessage("Formulář zavřen uživatelem");
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs for every close of the main form, including the End menu item.
            if (!ReallyExit())
                e.Cancel = true;
        }


        

	}
}
