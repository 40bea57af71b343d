namespace DYMO.RhinoPro {
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form {
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
            System.Windows.Forms.ToolStripMenuItem miInsertImage;
            System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
            System.Windows.Forms.ToolStripLabel toolStripLabel1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
            System.Windows.Forms.ToolStripLabel toolStripLabel2;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
            System.Windows.Forms.ToolStripLabel toolStripLabel3;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
            System.Windows.Forms.ToolStripButton DataToolbarButtonFirst;
            System.Windows.Forms.ToolStripButton DataToolbarButtonPrev;
            System.Windows.Forms.ToolStripButton DataToolbarButtonNext;
            System.Windows.Forms.ToolStripButton DataToolbarButtonLast;
            System.Windows.Forms.ToolStripButton DataToolbarButtonDelete;
            System.Windows.Forms.ToolStripButton DataToolbarButtonAdd;
            VisualHint.SmartPropertyGrid.PropertyComparerDefaultSort propertyComparerDefaultSort1 = new VisualHint.SmartPropertyGrid.PropertyComparerDefaultSort();
			this.miInsertImageLeader = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertImageTrailer = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertImageCell = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoom = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoom400 = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoom200 = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoom150 = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoom100 = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoom75 = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoom50 = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoomWholeLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileNewFromCurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileConvertLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.miFilePrinters = new System.Windows.Forms.ToolStripMenuItem();
			this.miFilePrint = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileImport = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileExport = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileRecent = new System.Windows.Forms.ToolStripMenuItem();
			this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miEditUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.miEditRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.miEditCut = new System.Windows.Forms.ToolStripMenuItem();
			this.miEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.miEditPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.miEditDeleteDataRow = new System.Windows.Forms.ToolStripMenuItem();
			this.miEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.miEditPref = new System.Windows.Forms.ToolStripMenuItem();
			this.miView = new System.Windows.Forms.ToolStripMenuItem();
			this.miViewPCMode = new System.Windows.Forms.ToolStripMenuItem();
			this.miViewDeviceMode = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertSymbol = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertBarcode = new System.Windows.Forms.ToolStripMenuItem();
			this.miLibrary = new System.Windows.Forms.ToolStripMenuItem();
			this.miLibraryAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.miTools = new System.Windows.Forms.ToolStripMenuItem();
			this.miToolsDeviceManager = new System.Windows.Forms.ToolStripMenuItem();
			this.miInsertSerialize = new System.Windows.Forms.ToolStripMenuItem();
			this.miToolsWizard = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpContent = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpDYMOSite = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpBuyLabels = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpTechnicalSupport = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpRegister = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.miHelpRhino6000UserGuide = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpRhino6500UserGuide = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpReadme = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.exportDataDialog = new System.Windows.Forms.SaveFileDialog();
			this.MainToolBar = new System.Windows.Forms.ToolStrip();
			this.tbNew = new System.Windows.Forms.ToolStripButton();
			this.tbOpen = new System.Windows.Forms.ToolStripButton();
			this.tbSave = new System.Windows.Forms.ToolStripButton();
			this.tbPrint = new System.Windows.Forms.ToolStripButton();
			this.tbCut = new System.Windows.Forms.ToolStripButton();
			this.tbCopy = new System.Windows.Forms.ToolStripButton();
			this.tbPaste = new System.Windows.Forms.ToolStripButton();
			this.tbUndo = new System.Windows.Forms.ToolStripButton();
			this.tcbFont = new System.Windows.Forms.ToolStripComboBox();
			this.tcbFontSize = new System.Windows.Forms.ToolStripComboBox();
			this.tbBold = new System.Windows.Forms.ToolStripButton();
			this.tbItalic = new System.Windows.Forms.ToolStripButton();
			this.tbUnderline = new System.Windows.Forms.ToolStripButton();
			this.tcbZoom = new System.Windows.Forms.ToolStripComboBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.previewView = new PreviewPane();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.dataGrid = new LabelDataGridView();
			this.dataGridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmiDataUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiDataCut = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiDataCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiDataPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiDataSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiDataDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiDataBarcode = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiDataSymbol = new System.Windows.Forms.ToolStripMenuItem();
			this.warningPanel = new WarningPanel();
			this.dataGridToolBar = new System.Windows.Forms.ToolStrip();
			this.warningsLabel = new System.Windows.Forms.ToolStripLabel();
			this.dataGridTitle = new System.Windows.Forms.ToolStrip();
			this.dataTitleHelpButton = new System.Windows.Forms.ToolStripButton();
			this.rhinoProGrid = new RhinoProGrid();
			this.propertyGridTitle = new System.Windows.Forms.ToolStrip();
			this.propertyTitleHelpButton = new System.Windows.Forms.ToolStripButton();
			this.RhinoToolBar = new System.Windows.Forms.ToolStrip();
			this.rtbLabelCombo = new RhinoLabelComboToolStripItem();
			this.rtbImage = new System.Windows.Forms.ToolStripDropDownButton();
			this.rtbInsertImageLeader = new System.Windows.Forms.ToolStripMenuItem();
			this.rtbInsertImageTrailer = new System.Windows.Forms.ToolStripMenuItem();
			this.rtbInsertImageCell = new System.Windows.Forms.ToolStripMenuItem();
			this.rtbBarcode = new System.Windows.Forms.ToolStripButton();
			this.rtbSymbol = new System.Windows.Forms.ToolStripButton();
			this.tbLibrary = new System.Windows.Forms.ToolStripDropDownButton();
			this.tbLibraryAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.rtbImport = new System.Windows.Forms.ToolStripButton();
			this.rtbSerialize = new System.Windows.Forms.ToolStripButton();
			this.rtbWizard = new System.Windows.Forms.ToolStripButton();
			this.rtbDeviceManager = new System.Windows.Forms.ToolStripButton();
			this.StatusBar = new StatusManager();
			this.previewClickWarning = new RhinoToolTip(this.components);
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            miInsertImage = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            DataToolbarButtonFirst = new System.Windows.Forms.ToolStripButton();
            DataToolbarButtonPrev = new System.Windows.Forms.ToolStripButton();
            DataToolbarButtonNext = new System.Windows.Forms.ToolStripButton();
            DataToolbarButtonLast = new System.Windows.Forms.ToolStripButton();
            DataToolbarButtonDelete = new System.Windows.Forms.ToolStripButton();
            DataToolbarButtonAdd = new System.Windows.Forms.ToolStripButton();
			this.MainMenu.SuspendLayout();
			this.MainToolBar.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.dataGridContextMenu.SuspendLayout();
			this.dataGridToolBar.SuspendLayout();
			this.dataGridTitle.SuspendLayout();
			this.propertyGridTitle.SuspendLayout();
			this.RhinoToolBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripSeparator5
			// 
			toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
			// 
			// toolStripSeparator6
			// 
			toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
			// 
			// miTools
			// 
			this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miToolsDeviceManager,
            this.miInsertSerialize,
            toolStripSeparator19,
            this.miToolsWizard});
			this.miTools.Name = "miTools";
			resources.ApplyResources(this.miTools, "miTools");
			// 
			// miToolsDeviceManager
			// 
			this.miToolsDeviceManager.Name = "miToolsDeviceManager";
			resources.ApplyResources(this.miToolsDeviceManager, "miToolsDeviceManager");
			this.miToolsDeviceManager.Click += new System.EventHandler(this.miToolsDeviceManager_Click);
			// 
			// miInsertImage
			// 
			miInsertImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miInsertImageLeader,
            this.miInsertImageTrailer,
            this.miInsertImageCell});
			miInsertImage.Image = global::DYMO.RhinoPro.Properties.Resources.insertImage;
			miInsertImage.Name = "miInsertImage";
			resources.ApplyResources(miInsertImage, "miInsertImage");
			miInsertImage.DropDownOpening += new System.EventHandler(this.miInsertImage_DropDownOpening);
			// 
			// miInsertImageLeader
			// 
			this.miInsertImageLeader.Name = "miInsertImageLeader";
			resources.ApplyResources(this.miInsertImageLeader, "miInsertImageLeader");
			this.miInsertImageLeader.Click += new System.EventHandler(this.miInsertImageLeader_Click);
			// 
			// miInsertImageTrailer
			// 
			this.miInsertImageTrailer.Name = "miInsertImageTrailer";
			resources.ApplyResources(this.miInsertImageTrailer, "miInsertImageTrailer");
			this.miInsertImageTrailer.Click += new System.EventHandler(this.miInsertImageTrailer_Click);
			// 
			// miInsertImageCell
			// 
			this.miInsertImageCell.Name = "miInsertImageCell";
			resources.ApplyResources(this.miInsertImageCell, "miInsertImageCell");
			this.miInsertImageCell.Click += new System.EventHandler(this.miInsertImageCell_CLick);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripSeparator4
			// 
			toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
			// 
			// toolStripSeparator7
			// 
			toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
			// 
			// toolStripSeparator8
			// 
			toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
			// 
			// toolStripSeparator9
			// 
			toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(toolStripSeparator9, "toolStripSeparator9");
			// 
			// toolStripSeparator10
			// 
			toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(toolStripSeparator10, "toolStripSeparator10");
			// 
			// toolStripSeparator11
			// 
			toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(toolStripSeparator11, "toolStripSeparator11");
			// 
			// toolStripSeparator13
			// 
			toolStripSeparator13.Name = "toolStripSeparator13";
			resources.ApplyResources(toolStripSeparator13, "toolStripSeparator13");
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripSeparator14
			// 
			toolStripSeparator14.Name = "toolStripSeparator14";
			resources.ApplyResources(toolStripSeparator14, "toolStripSeparator14");
			// 
			// toolStripSeparator15
			// 
			toolStripSeparator15.Name = "toolStripSeparator15";
			resources.ApplyResources(toolStripSeparator15, "toolStripSeparator15");
			// 
			// toolStripSeparator17
			// 
			toolStripSeparator17.Name = "toolStripSeparator17";
			resources.ApplyResources(toolStripSeparator17, "toolStripSeparator17");
			// 
			// toolStripSeparator16
			// 
			toolStripSeparator16.Name = "toolStripSeparator16";
			resources.ApplyResources(toolStripSeparator16, "toolStripSeparator16");
			// 
			// toolStripSeparator18
			// 
			toolStripSeparator18.Name = "toolStripSeparator18";
			resources.ApplyResources(toolStripSeparator18, "toolStripSeparator18");
			// 
			// toolStripMenuItem1
			// 
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// toolStripSeparator19
			// 
			toolStripSeparator19.Name = "toolStripSeparator19";
			resources.ApplyResources(toolStripSeparator19, "toolStripSeparator19");
			// 
			// toolStripSeparator12
			// 
			toolStripSeparator12.Name = "toolStripSeparator12";
			resources.ApplyResources(toolStripSeparator12, "toolStripSeparator12");
			// 
			// toolStripLabel1
			// 
			resources.ApplyResources(toolStripLabel1, "toolStripLabel1");
			toolStripLabel1.Name = "toolStripLabel1";
			// 
			// toolStripSeparator20
			// 
			toolStripSeparator20.Name = "toolStripSeparator20";
			resources.ApplyResources(toolStripSeparator20, "toolStripSeparator20");
			// 
			// toolStripSeparator21
			// 
			toolStripSeparator21.Name = "toolStripSeparator21";
			resources.ApplyResources(toolStripSeparator21, "toolStripSeparator21");
			// 
			// toolStripSeparator22
			// 
			toolStripSeparator22.Name = "toolStripSeparator22";
			resources.ApplyResources(toolStripSeparator22, "toolStripSeparator22");
			// 
			// toolStripSeparator23
			// 
			toolStripSeparator23.Name = "toolStripSeparator23";
			resources.ApplyResources(toolStripSeparator23, "toolStripSeparator23");
			// 
			// toolStripLabel2
			// 
			resources.ApplyResources(toolStripLabel2, "toolStripLabel2");
			toolStripLabel2.Name = "toolStripLabel2";
			// 
			// toolStripSeparator24
			// 
			toolStripSeparator24.Name = "toolStripSeparator24";
			resources.ApplyResources(toolStripSeparator24, "toolStripSeparator24");
			// 
			// toolStripSeparator25
			// 
			toolStripSeparator25.Name = "toolStripSeparator25";
			resources.ApplyResources(toolStripSeparator25, "toolStripSeparator25");
			// 
			// toolStripSeparator27
			// 
			toolStripSeparator27.Name = "toolStripSeparator27";
			resources.ApplyResources(toolStripSeparator27, "toolStripSeparator27");
			// 
			// toolStripLabel3
			// 
			resources.ApplyResources(toolStripLabel3, "toolStripLabel3");
			toolStripLabel3.Name = "toolStripLabel3";
			// 
			// toolStripSeparator28
			// 
			toolStripSeparator28.Name = "toolStripSeparator28";
			resources.ApplyResources(toolStripSeparator28, "toolStripSeparator28");
			// 
			// DataToolbarButtonFirst
			// 
			DataToolbarButtonFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			DataToolbarButtonFirst.Image = global::DYMO.RhinoPro.Properties.Resources.DataContainer_MoveFirsHS;
			resources.ApplyResources(DataToolbarButtonFirst, "DataToolbarButtonFirst");
			DataToolbarButtonFirst.Name = "DataToolbarButtonFirst";
			DataToolbarButtonFirst.Click += new System.EventHandler(this.DataToolbarButtonFirst_Click);
			// 
			// DataToolbarButtonPrev
			// 
			DataToolbarButtonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			DataToolbarButtonPrev.Image = global::DYMO.RhinoPro.Properties.Resources.DataContainer_MovePreviousHS;
			resources.ApplyResources(DataToolbarButtonPrev, "DataToolbarButtonPrev");
			DataToolbarButtonPrev.Name = "DataToolbarButtonPrev";
			DataToolbarButtonPrev.Click += new System.EventHandler(this.DataToolbarButtonPrev_Click);
			// 
			// DataToolbarButtonNext
			// 
			DataToolbarButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			DataToolbarButtonNext.Image = global::DYMO.RhinoPro.Properties.Resources.DataContainer_MoveNextHS;
			resources.ApplyResources(DataToolbarButtonNext, "DataToolbarButtonNext");
			DataToolbarButtonNext.Name = "DataToolbarButtonNext";
			DataToolbarButtonNext.Click += new System.EventHandler(this.DataToolbarButtonNext_Click);
			// 
			// DataToolbarButtonLast
			// 
			DataToolbarButtonLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			DataToolbarButtonLast.Image = global::DYMO.RhinoPro.Properties.Resources.DataContainer_MoveLastHS;
			resources.ApplyResources(DataToolbarButtonLast, "DataToolbarButtonLast");
			DataToolbarButtonLast.Name = "DataToolbarButtonLast";
			DataToolbarButtonLast.Click += new System.EventHandler(this.DataToolbarButtonLast_Click);
			// 
			// DataToolbarButtonDelete
			// 
			DataToolbarButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			DataToolbarButtonDelete.Image = global::DYMO.RhinoPro.Properties.Resources.DeleteHS;
			resources.ApplyResources(DataToolbarButtonDelete, "DataToolbarButtonDelete");
			DataToolbarButtonDelete.Name = "DataToolbarButtonDelete";
			DataToolbarButtonDelete.Click += new System.EventHandler(this.DataToolbarButtonDelete_Click);
			// 
			// DataToolbarButtonAdd
			// 
			DataToolbarButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			DataToolbarButtonAdd.Image = global::DYMO.RhinoPro.Properties.Resources.DataContainer_NewRecordHS;
			resources.ApplyResources(DataToolbarButtonAdd, "DataToolbarButtonAdd");
			DataToolbarButtonAdd.Name = "DataToolbarButtonAdd";
			DataToolbarButtonAdd.Click += new System.EventHandler(this.DataToolbarButtonAdd_Click);
			// 
			// miZoom
			// 
			this.miZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miZoom400,
            this.miZoom200,
            this.miZoom150,
            this.miZoom100,
            this.miZoom75,
            this.miZoom50,
            toolStripSeparator11,
            this.miZoomWholeLabel});
			this.miZoom.Name = "miZoom";
			resources.ApplyResources(this.miZoom, "miZoom");
			this.miZoom.DropDownOpening += new System.EventHandler(this.miZoom_DropDownOpening);
			// 
			// miZoom400
			// 
			this.miZoom400.Name = "miZoom400";
			resources.ApplyResources(this.miZoom400, "miZoom400");
			this.miZoom400.Click += new System.EventHandler(this.miZoom400_Click);
			// 
			// miZoom200
			// 
			this.miZoom200.Name = "miZoom200";
			resources.ApplyResources(this.miZoom200, "miZoom200");
			this.miZoom200.Click += new System.EventHandler(this.miZoom200_Click);
			// 
			// miZoom150
			// 
			this.miZoom150.Name = "miZoom150";
			resources.ApplyResources(this.miZoom150, "miZoom150");
			this.miZoom150.Click += new System.EventHandler(this.miZoom150_Click);
			// 
			// miZoom100
			// 
			this.miZoom100.Name = "miZoom100";
			resources.ApplyResources(this.miZoom100, "miZoom100");
			this.miZoom100.Click += new System.EventHandler(this.miZoom100_Click);
			// 
			// miZoom75
			// 
			this.miZoom75.Name = "miZoom75";
			resources.ApplyResources(this.miZoom75, "miZoom75");
			this.miZoom75.Click += new System.EventHandler(this.miZoom75_Click);
			// 
			// miZoom50
			// 
			this.miZoom50.Name = "miZoom50";
			resources.ApplyResources(this.miZoom50, "miZoom50");
			this.miZoom50.Click += new System.EventHandler(this.miZoom50_Click);
			// 
			// miZoomWholeLabel
			// 
			this.miZoomWholeLabel.Name = "miZoomWholeLabel";
			resources.ApplyResources(this.miZoomWholeLabel, "miZoomWholeLabel");
			this.miZoomWholeLabel.Click += new System.EventHandler(this.miZoomWholelabel_Click);
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.EditMenuItem,
            this.miView,
            this.miInsert,
            this.miTools,
            this.helpToolStripMenuItem});
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.Name = "MainMenu";
			// 
			// FileMenuItem
			// 
			this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFileNew,
            this.miFileNewFromCurrent,
            this.miFileConvertLabel,
            this.miFileOpen,
            this.miFileSave,
            this.miFileSaveAs,
            toolStripSeparator1,
            this.miFilePrinters,
            this.miFilePrint,
            toolStripSeparator2,
            this.miFileImport,
            this.miFileExport,
            toolStripSeparator4,
            this.miFileRecent,
            toolStripSeparator3,
            this.ExitMenuItem});
			this.FileMenuItem.Name = "FileMenuItem";
			resources.ApplyResources(this.FileMenuItem, "FileMenuItem");
			// 
			// miFileNew
			// 
			this.miFileNew.Image = global::DYMO.RhinoPro.Properties.Resources.DocumentHS;
			this.miFileNew.Name = "miFileNew";
			resources.ApplyResources(this.miFileNew, "miFileNew");
			this.miFileNew.Click += new System.EventHandler(this.miFileNew_Click);
			// 
			// miFileNewFromCurrent
			// 
			this.miFileNewFromCurrent.Name = "miFileNewFromCurrent";
			resources.ApplyResources(this.miFileNewFromCurrent, "miFileNewFromCurrent");
			this.miFileNewFromCurrent.Click += new System.EventHandler(this.miFileNewFromCurrent_Click);
			// 
			// miFileConvertLabel
			// 
			this.miFileConvertLabel.Name = "miFileConvertLabel";
			resources.ApplyResources(this.miFileConvertLabel, "miFileConvertLabel");
			this.miFileConvertLabel.Click += new System.EventHandler(this.miFileConvertLabel_Click);
			// 
			// miFileOpen
			// 
			this.miFileOpen.Image = global::DYMO.RhinoPro.Properties.Resources.openHS;
			this.miFileOpen.Name = "miFileOpen";
			resources.ApplyResources(this.miFileOpen, "miFileOpen");
			this.miFileOpen.Click += new System.EventHandler(this.miFileOpen_Click);
			// 
			// miFileSave
			// 
			this.miFileSave.Image = global::DYMO.RhinoPro.Properties.Resources.saveHS;
			this.miFileSave.Name = "miFileSave";
			resources.ApplyResources(this.miFileSave, "miFileSave");
			this.miFileSave.Click += new System.EventHandler(this.miFileSave_Click);
			// 
			// miFileSaveAs
			// 
			this.miFileSaveAs.Name = "miFileSaveAs";
			resources.ApplyResources(this.miFileSaveAs, "miFileSaveAs");
			this.miFileSaveAs.Click += new System.EventHandler(this.miFileSaveAs_Click);
			// 
			// miFilePrinters
			// 
			this.miFilePrinters.Name = "miFilePrinters";
			resources.ApplyResources(this.miFilePrinters, "miFilePrinters");
			// 
			// miFilePrint
			// 
			this.miFilePrint.Image = global::DYMO.RhinoPro.Properties.Resources.PrintHS;
			this.miFilePrint.Name = "miFilePrint";
			resources.ApplyResources(this.miFilePrint, "miFilePrint");
			this.miFilePrint.Click += new System.EventHandler(this.miFilePrint_Click);
			// 
			// miFileImport
			// 
			this.miFileImport.Name = "miFileImport";
			resources.ApplyResources(this.miFileImport, "miFileImport");
			this.miFileImport.Click += new System.EventHandler(this.miFileImport_Click);
			// 
			// miFileExport
			// 
			this.miFileExport.Name = "miFileExport";
			resources.ApplyResources(this.miFileExport, "miFileExport");
			this.miFileExport.Click += new System.EventHandler(this.miFileExport_Click);
			// 
			// miFileRecent
			// 
			this.miFileRecent.Name = "miFileRecent";
			resources.ApplyResources(this.miFileRecent, "miFileRecent");
			// 
			// ExitMenuItem
			// 
			this.ExitMenuItem.Name = "ExitMenuItem";
			resources.ApplyResources(this.ExitMenuItem, "ExitMenuItem");
			this.ExitMenuItem.Click += new System.EventHandler(this.miFileExit_Click);
			// 
			// EditMenuItem
			// 
			this.EditMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEditUndo,
            this.miEditRedo,
            toolStripSeparator7,
            this.miEditCut,
            this.miEditCopy,
            this.miEditPaste,
            this.miEditDeleteDataRow,
            toolStripSeparator8,
            this.miEditSelectAll,
            toolStripSeparator9,
            this.miEditPref});
			this.EditMenuItem.Name = "EditMenuItem";
			resources.ApplyResources(this.EditMenuItem, "EditMenuItem");
			this.EditMenuItem.DropDownOpening += new System.EventHandler(this.EditMenuItem_DropDownOpening);
			// 
			// miEditUndo
			// 
			this.miEditUndo.Image = global::DYMO.RhinoPro.Properties.Resources.Edit_UndoHS;
			this.miEditUndo.Name = "miEditUndo";
			resources.ApplyResources(this.miEditUndo, "miEditUndo");
			this.miEditUndo.Click += new System.EventHandler(this.miEditUndo_Click);
			// 
			// miEditRedo
			// 
			this.miEditRedo.Name = "miEditRedo";
			resources.ApplyResources(this.miEditRedo, "miEditRedo");
			this.miEditRedo.Click += new System.EventHandler(this.miEditRedo_Click);
			// 
			// miEditCut
			// 
			this.miEditCut.Image = global::DYMO.RhinoPro.Properties.Resources.CutHS;
			this.miEditCut.Name = "miEditCut";
			resources.ApplyResources(this.miEditCut, "miEditCut");
			this.miEditCut.Click += new System.EventHandler(this.miEditCut_Click);
			// 
			// miEditCopy
			// 
			this.miEditCopy.Image = global::DYMO.RhinoPro.Properties.Resources.CopyHS;
			this.miEditCopy.Name = "miEditCopy";
			resources.ApplyResources(this.miEditCopy, "miEditCopy");
			this.miEditCopy.Click += new System.EventHandler(this.miEditCopy_Click);
			// 
			// miEditPaste
			// 
			this.miEditPaste.Image = global::DYMO.RhinoPro.Properties.Resources.PasteHS;
			this.miEditPaste.Name = "miEditPaste";
			resources.ApplyResources(this.miEditPaste, "miEditPaste");
			this.miEditPaste.Click += new System.EventHandler(this.miEditPaste_Click);
			// 
			// miEditDeleteDataRow
			// 
			this.miEditDeleteDataRow.Name = "miEditDeleteDataRow";
			resources.ApplyResources(this.miEditDeleteDataRow, "miEditDeleteDataRow");
			this.miEditDeleteDataRow.Click += new System.EventHandler(this.miEditDeleteDataRow_Click);
			// 
			// miEditSelectAll
			// 
			this.miEditSelectAll.Name = "miEditSelectAll";
			resources.ApplyResources(this.miEditSelectAll, "miEditSelectAll");
			this.miEditSelectAll.Click += new System.EventHandler(this.mi_EditSelectAll_Click);
			// 
			// miEditPref
			// 
			this.miEditPref.Name = "miEditPref";
			resources.ApplyResources(this.miEditPref, "miEditPref");
			this.miEditPref.Click += new System.EventHandler(this.miEditPref_Click);
			// 
			// miView
			// 
			this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewPCMode,
            this.miViewDeviceMode,
            toolStripSeparator10,
            this.miZoom});
			this.miView.Name = "miView";
			resources.ApplyResources(this.miView, "miView");
			this.miView.DropDownOpening += new System.EventHandler(this.miView_DropDownOpening);
			// 
			// miViewPCMode
			// 
			this.miViewPCMode.Name = "miViewPCMode";
			resources.ApplyResources(this.miViewPCMode, "miViewPCMode");
			this.miViewPCMode.Click += new System.EventHandler(this.miViewPCMode_Click);
			// 
			// miViewDeviceMode
			// 
			this.miViewDeviceMode.Name = "miViewDeviceMode";
			resources.ApplyResources(this.miViewDeviceMode, "miViewDeviceMode");
			this.miViewDeviceMode.Click += new System.EventHandler(this.miViewDeviceMode_Click);
			// 
			// miInsert
			// 
			this.miInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            miInsertImage,
            this.miInsertSymbol,
            this.miInsertBarcode,
            this.miLibrary});
			this.miInsert.Name = "miInsert";
			resources.ApplyResources(this.miInsert, "miInsert");
			// 
			// miInsertSymbol
			// 
			this.miInsertSymbol.Image = global::DYMO.RhinoPro.Properties.Resources.SymbolHS;
			this.miInsertSymbol.Name = "miInsertSymbol";
			resources.ApplyResources(this.miInsertSymbol, "miInsertSymbol");
			this.miInsertSymbol.Click += new System.EventHandler(this.miInsertSymbol_Click);
			// 
			// miInsertBarcode
			// 
			this.miInsertBarcode.Image = global::DYMO.RhinoPro.Properties.Resources.BarCodeHS;
			this.miInsertBarcode.Name = "miInsertBarcode";
			resources.ApplyResources(this.miInsertBarcode, "miInsertBarcode");
			this.miInsertBarcode.Click += new System.EventHandler(this.miInsertBarcode_Click);
			// 
			// miLibrary
			// 
			this.miLibrary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLibraryAdd,
            toolStripSeparator13});
			this.miLibrary.Name = "miLibrary";
			resources.ApplyResources(this.miLibrary, "miLibrary");
			// 
			// miLibraryAdd
			// 
			this.miLibraryAdd.Name = "miLibraryAdd";
			resources.ApplyResources(this.miLibraryAdd, "miLibraryAdd");
			this.miLibraryAdd.Click += new System.EventHandler(this.miLibraryAdd_Click);
			// 
			// miInsertSerialize
			// 
			this.miInsertSerialize.Name = "miInsertSerialize";
			resources.ApplyResources(this.miInsertSerialize, "miInsertSerialize");
			this.miInsertSerialize.Click += new System.EventHandler(this.miInsertSerialize_Click);
			// 
			// miToolsWizard
			// 
			this.miToolsWizard.Name = "miToolsWizard";
			resources.ApplyResources(this.miToolsWizard, "miToolsWizard");
			this.miToolsWizard.Click += new System.EventHandler(this.miToolsWizard_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHelpContent,
            toolStripSeparator12,
            this.miHelpDYMOSite,
            this.miHelpBuyLabels,
            this.miHelpCheckForUpdates,
            this.miHelpTechnicalSupport,
            this.miHelpRegister,
            this.toolStripSeparator29,
            this.miHelpRhino6000UserGuide,
            this.miHelpRhino6500UserGuide,
            this.miHelpReadme,
            toolStripMenuItem1,
            this.miHelpAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			// 
			// miHelpContent
			// 
			this.miHelpContent.Name = "miHelpContent";
			resources.ApplyResources(this.miHelpContent, "miHelpContent");
			this.miHelpContent.Click += new System.EventHandler(this.miHelpContent_Click);
			// 
			// miHelpDYMOSite
			// 
			this.miHelpDYMOSite.Name = "miHelpDYMOSite";
			resources.ApplyResources(this.miHelpDYMOSite, "miHelpDYMOSite");
			this.miHelpDYMOSite.Click += new System.EventHandler(this.miHelpDYMOSite_Click);
			// 
			// miHelpBuyLabels
			// 
			this.miHelpBuyLabels.Name = "miHelpBuyLabels";
			resources.ApplyResources(this.miHelpBuyLabels, "miHelpBuyLabels");
			this.miHelpBuyLabels.Click += new System.EventHandler(this.miHelpBuyLabels_Click);
			// 
			// miHelpCheckForUpdates
			// 
			this.miHelpCheckForUpdates.Name = "miHelpCheckForUpdates";
			resources.ApplyResources(this.miHelpCheckForUpdates, "miHelpCheckForUpdates");
			this.miHelpCheckForUpdates.Click += new System.EventHandler(this.miHelpCheckForUpdates_Click);
			// 
			// miHelpTechnicalSupport
			// 
			this.miHelpTechnicalSupport.Name = "miHelpTechnicalSupport";
			resources.ApplyResources(this.miHelpTechnicalSupport, "miHelpTechnicalSupport");
			this.miHelpTechnicalSupport.Click += new System.EventHandler(this.miHelpTechnicalSupport_Click);
			// 
			// miHelpRegister
			// 
			this.miHelpRegister.Name = "miHelpRegister";
			resources.ApplyResources(this.miHelpRegister, "miHelpRegister");
			this.miHelpRegister.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
			// 
			// toolStripSeparator29
			// 
			this.toolStripSeparator29.Name = "toolStripSeparator29";
			resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
			// 
			// miHelpRhino6000UserGuide
			// 
			this.miHelpRhino6000UserGuide.Name = "miHelpRhino6000UserGuide";
			resources.ApplyResources(this.miHelpRhino6000UserGuide, "miHelpRhino6000UserGuide");
			this.miHelpRhino6000UserGuide.Click += new System.EventHandler(this.miHelpRhino6000UserGuide_Click);
			// 
			// miHelpRhino6500UserGuide
			// 
			this.miHelpRhino6500UserGuide.Name = "miHelpRhino6500UserGuide";
			resources.ApplyResources(this.miHelpRhino6500UserGuide, "miHelpRhino6500UserGuide");
			this.miHelpRhino6500UserGuide.Click += new System.EventHandler(this.miHelpRhino6500UserGuide_Click);
			// 
			// miHelpReadme
			// 
			this.miHelpReadme.Name = "miHelpReadme";
			resources.ApplyResources(this.miHelpReadme, "miHelpReadme");
			this.miHelpReadme.Click += new System.EventHandler(this.miHelpReadme_Click);
			// 
			// miHelpAbout
			// 
			this.miHelpAbout.Name = "miHelpAbout";
			resources.ApplyResources(this.miHelpAbout, "miHelpAbout");
			this.miHelpAbout.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			this.openFileDialog.RestoreDirectory = true;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "rhino";
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			this.saveFileDialog.RestoreDirectory = true;
			// 
			// exportDataDialog
			// 
			resources.ApplyResources(this.exportDataDialog, "exportDataDialog");
			this.exportDataDialog.RestoreDirectory = true;
			// 
			// MainToolBar
			// 
			this.MainToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.MainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbNew,
            this.tbOpen,
            this.tbSave,
            toolStripSeparator14,
            this.tbPrint,
            toolStripSeparator18,
            this.tbCut,
            this.tbCopy,
            this.tbPaste,
            toolStripSeparator15,
            this.tbUndo,
            toolStripSeparator16,
            this.tcbFont,
            this.tcbFontSize,
            toolStripSeparator28,
            this.tbBold,
            this.tbItalic,
            this.tbUnderline,
            toolStripSeparator17,
            this.tcbZoom});
			resources.ApplyResources(this.MainToolBar, "MainToolBar");
			this.MainToolBar.Name = "MainToolBar";
			// 
			// tbNew
			// 
			this.tbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbNew.Image = global::DYMO.RhinoPro.Properties.Resources.DocumentHS;
			resources.ApplyResources(this.tbNew, "tbNew");
			this.tbNew.Name = "tbNew";
			this.tbNew.Click += new System.EventHandler(this.miFileNew_Click);
			// 
			// tbOpen
			// 
			this.tbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbOpen.Image = global::DYMO.RhinoPro.Properties.Resources.openHS;
			resources.ApplyResources(this.tbOpen, "tbOpen");
			this.tbOpen.Name = "tbOpen";
			this.tbOpen.Click += new System.EventHandler(this.miFileOpen_Click);
			// 
			// tbSave
			// 
			this.tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbSave.Image = global::DYMO.RhinoPro.Properties.Resources.saveHS;
			resources.ApplyResources(this.tbSave, "tbSave");
			this.tbSave.Name = "tbSave";
			this.tbSave.Click += new System.EventHandler(this.miFileSave_Click);
			// 
			// tbPrint
			// 
			this.tbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbPrint.Image = global::DYMO.RhinoPro.Properties.Resources.PrintHS;
			resources.ApplyResources(this.tbPrint, "tbPrint");
			this.tbPrint.Name = "tbPrint";
			this.tbPrint.Click += new System.EventHandler(this.tbPrint_Click);
			// 
			// tbCut
			// 
			this.tbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbCut.Image = global::DYMO.RhinoPro.Properties.Resources.CutHS;
			resources.ApplyResources(this.tbCut, "tbCut");
			this.tbCut.Name = "tbCut";
			this.tbCut.Click += new System.EventHandler(this.miEditCut_Click);
			// 
			// tbCopy
			// 
			this.tbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbCopy.Image = global::DYMO.RhinoPro.Properties.Resources.CopyHS;
			resources.ApplyResources(this.tbCopy, "tbCopy");
			this.tbCopy.Name = "tbCopy";
			this.tbCopy.Click += new System.EventHandler(this.miEditCopy_Click);
			// 
			// tbPaste
			// 
			this.tbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbPaste.Image = global::DYMO.RhinoPro.Properties.Resources.PasteHS;
			resources.ApplyResources(this.tbPaste, "tbPaste");
			this.tbPaste.Name = "tbPaste";
			this.tbPaste.Click += new System.EventHandler(this.miEditPaste_Click);
			// 
			// tbUndo
			// 
			this.tbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbUndo.Image = global::DYMO.RhinoPro.Properties.Resources.Edit_UndoHS;
			resources.ApplyResources(this.tbUndo, "tbUndo");
			this.tbUndo.Name = "tbUndo";
			this.tbUndo.Click += new System.EventHandler(this.tbUndo_Click);
			// 
			// tcbFont
			// 
			this.tcbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbFont.Name = "tcbFont";
			resources.ApplyResources(this.tcbFont, "tcbFont");
			this.tcbFont.SelectedIndexChanged += new System.EventHandler(this.tcbFont_SelectedIndexChanged);
			// 
			// tcbFontSize
			// 
			resources.ApplyResources(this.tcbFontSize, "tcbFontSize");
			this.tcbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbFontSize.Name = "tcbFontSize";
			this.tcbFontSize.SelectedIndexChanged += new System.EventHandler(this.tcbFontSize_SelectedIndexChanged);
			// 
			// tbBold
			// 
			this.tbBold.CheckOnClick = true;
			this.tbBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbBold.Image = global::DYMO.RhinoPro.Properties.Resources.boldhs;
			resources.ApplyResources(this.tbBold, "tbBold");
			this.tbBold.Name = "tbBold";
			this.tbBold.CheckedChanged += new System.EventHandler(this.tbBold_CheckedChanged);
			// 
			// tbItalic
			// 
			this.tbItalic.CheckOnClick = true;
			this.tbItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbItalic.Image = global::DYMO.RhinoPro.Properties.Resources.ItalicHS;
			resources.ApplyResources(this.tbItalic, "tbItalic");
			this.tbItalic.Name = "tbItalic";
			this.tbItalic.CheckedChanged += new System.EventHandler(this.tbItalic_CheckedChanged);
			// 
			// tbUnderline
			// 
			this.tbUnderline.CheckOnClick = true;
			this.tbUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbUnderline.Image = global::DYMO.RhinoPro.Properties.Resources.underline;
			resources.ApplyResources(this.tbUnderline, "tbUnderline");
			this.tbUnderline.Name = "tbUnderline";
			this.tbUnderline.CheckedChanged += new System.EventHandler(this.tbUnderline_CheckedChanged);
			// 
			// tcbZoom
			// 
			resources.ApplyResources(this.tcbZoom, "tcbZoom");
			this.tcbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbZoom.Items.AddRange(new object[] {
            resources.GetString("tcbZoom.Items"),
            resources.GetString("tcbZoom.Items1"),
            resources.GetString("tcbZoom.Items2"),
            resources.GetString("tcbZoom.Items3"),
            resources.GetString("tcbZoom.Items4"),
            resources.GetString("tcbZoom.Items5"),
            resources.GetString("tcbZoom.Items6")});
			this.tcbZoom.Name = "tcbZoom";
			this.tcbZoom.SelectedIndexChanged += new System.EventHandler(this.tcbZoom_SelectedIndexChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.CausesValidation = false;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.previewView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			// 
			// previewView
			// 
			resources.ApplyResources(this.previewView, "previewView");
			this.previewView.Framework = null;
			this.previewView.Name = "previewView";
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
			this.splitContainer2.Panel1.Controls.Add(this.dataGridToolBar);
			this.splitContainer2.Panel1.Controls.Add(this.dataGridTitle);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.rhinoProGrid);
			this.splitContainer2.Panel2.Controls.Add(this.propertyGridTitle);
			// 
			// splitContainer3
			// 
			resources.ApplyResources(this.splitContainer3, "splitContainer3");
			this.splitContainer3.Name = "splitContainer3";
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.dataGrid);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.warningPanel);
			// 
			// dataGrid
			// 
			this.dataGrid.AllowUserToResizeRows = false;
			this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dataGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.ContextMenuStrip = this.dataGridContextMenu;
			resources.ApplyResources(this.dataGrid, "dataGrid");
			this.dataGrid.LabelDataSource = null;
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGrid.SymbolManager = null;
			this.dataGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGrid_CellBeginEdit);
			this.dataGrid.Enter += new System.EventHandler(this.dataGrid_GotFocus);
			this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
			this.dataGrid.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellLeave);
			this.dataGrid.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_RowHeaderMouseClick);
			this.dataGrid.Leave += new System.EventHandler(this.dataGrid_LostFocus);
			this.dataGrid.InsertKeyPressed += new System.EventHandler(this.dataGrid_InsertKeyPressed);
			this.dataGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEndEdit);
			this.dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);
			this.dataGrid.DeleteKeyPressed += new System.EventHandler(this.dataGrid_DeleteKeyPressed);
			// 
			// dataGridContextMenu
			// 
			this.dataGridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiDataUndo,
            toolStripSeparator23,
            this.cmiDataCut,
            this.cmiDataCopy,
            this.cmiDataPaste,
            toolStripSeparator20,
            this.cmiDataSelectAll,
            toolStripSeparator21,
            this.cmiDataDeleteRow,
            toolStripSeparator22,
            this.cmiDataBarcode,
            this.cmiDataSymbol});
			this.dataGridContextMenu.Name = "dataGridContextMenu";
			resources.ApplyResources(this.dataGridContextMenu, "dataGridContextMenu");
			this.dataGridContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.dataGridContextMenu_Opening);
			// 
			// cmiDataUndo
			// 
			this.cmiDataUndo.Image = global::DYMO.RhinoPro.Properties.Resources.Edit_UndoHS;
			this.cmiDataUndo.Name = "cmiDataUndo";
			resources.ApplyResources(this.cmiDataUndo, "cmiDataUndo");
			this.cmiDataUndo.Click += new System.EventHandler(this.miEditUndo_Click);
			// 
			// cmiDataCut
			// 
			this.cmiDataCut.Image = global::DYMO.RhinoPro.Properties.Resources.CutHS;
			this.cmiDataCut.Name = "cmiDataCut";
			resources.ApplyResources(this.cmiDataCut, "cmiDataCut");
			this.cmiDataCut.Click += new System.EventHandler(this.miEditCut_Click);
			// 
			// cmiDataCopy
			// 
			this.cmiDataCopy.Image = global::DYMO.RhinoPro.Properties.Resources.CopyHS;
			this.cmiDataCopy.Name = "cmiDataCopy";
			resources.ApplyResources(this.cmiDataCopy, "cmiDataCopy");
			this.cmiDataCopy.Click += new System.EventHandler(this.miEditCopy_Click);
			// 
			// cmiDataPaste
			// 
			this.cmiDataPaste.Image = global::DYMO.RhinoPro.Properties.Resources.PasteHS;
			this.cmiDataPaste.Name = "cmiDataPaste";
			resources.ApplyResources(this.cmiDataPaste, "cmiDataPaste");
			this.cmiDataPaste.Click += new System.EventHandler(this.miEditPaste_Click);
			// 
			// cmiDataSelectAll
			// 
			this.cmiDataSelectAll.Name = "cmiDataSelectAll";
			resources.ApplyResources(this.cmiDataSelectAll, "cmiDataSelectAll");
			this.cmiDataSelectAll.Click += new System.EventHandler(this.mi_EditSelectAll_Click);
			// 
			// cmiDataDeleteRow
			// 
			this.cmiDataDeleteRow.Name = "cmiDataDeleteRow";
			resources.ApplyResources(this.cmiDataDeleteRow, "cmiDataDeleteRow");
			this.cmiDataDeleteRow.Click += new System.EventHandler(this.miEditDeleteDataRow_Click);
			// 
			// cmiDataBarcode
			// 
			this.cmiDataBarcode.Image = global::DYMO.RhinoPro.Properties.Resources.BarCodeHS;
			this.cmiDataBarcode.Name = "cmiDataBarcode";
			resources.ApplyResources(this.cmiDataBarcode, "cmiDataBarcode");
			this.cmiDataBarcode.Click += new System.EventHandler(this.miInsertBarcode_Click);
			// 
			// cmiDataSymbol
			// 
			this.cmiDataSymbol.Image = global::DYMO.RhinoPro.Properties.Resources.SymbolHS;
			this.cmiDataSymbol.Name = "cmiDataSymbol";
			resources.ApplyResources(this.cmiDataSymbol, "cmiDataSymbol");
			this.cmiDataSymbol.Click += new System.EventHandler(this.miInsertSymbol_Click);
			// 
			// warningPanel
			// 
			resources.ApplyResources(this.warningPanel, "warningPanel");
			this.warningPanel.Name = "warningPanel";
			this.warningPanel.WarningChanged += new System.EventHandler(this.warningPanel_WarningChanged);
			// 
			// dataGridToolBar
			// 
			this.dataGridToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.dataGridToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            DataToolbarButtonFirst,
            DataToolbarButtonPrev,
            DataToolbarButtonNext,
            DataToolbarButtonLast,
            toolStripSeparator5,
            DataToolbarButtonDelete,
            DataToolbarButtonAdd,
            toolStripSeparator6,
            this.warningsLabel});
			resources.ApplyResources(this.dataGridToolBar, "dataGridToolBar");
			this.dataGridToolBar.Name = "dataGridToolBar";
			this.dataGridToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.dataGridToolBar.Click += new System.EventHandler(this.dataGridToolbar_Click);
			// 
			// warningsLabel
			// 
			this.warningsLabel.Image = global::DYMO.RhinoPro.Properties.Resources.WarningHS;
			this.warningsLabel.Name = "warningsLabel";
			resources.ApplyResources(this.warningsLabel, "warningsLabel");
			this.warningsLabel.Click += new System.EventHandler(this.DataToolbarWarningsLabel_Click);
			// 
			// dataGridTitle
			// 
			this.dataGridTitle.BackColor = System.Drawing.Color.LightSteelBlue;
			this.dataGridTitle.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.dataGridTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel1,
            this.dataTitleHelpButton});
			this.dataGridTitle.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			resources.ApplyResources(this.dataGridTitle, "dataGridTitle");
			this.dataGridTitle.Name = "dataGridTitle";
			this.dataGridTitle.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.dataGridTitle.Stretch = true;
			this.dataGridTitle.Click += new System.EventHandler(this.dataGridTitle_Click);
			// 
			// dataTitleHelpButton
			// 
			this.dataTitleHelpButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.dataTitleHelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.dataTitleHelpButton.Image = global::DYMO.RhinoPro.Properties.Resources.Help;
			resources.ApplyResources(this.dataTitleHelpButton, "dataTitleHelpButton");
			this.dataTitleHelpButton.Name = "dataTitleHelpButton";
			this.dataTitleHelpButton.Click += new System.EventHandler(this.dataTitleHelpButton_Click);
			// 
			// rhinoProGrid
			// 
			this.rhinoProGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rhinoProGrid.CommentsHeight = 70;
			this.rhinoProGrid.CommentsVisibility = true;
			resources.ApplyResources(this.rhinoProGrid, "rhinoProGrid");
			this.rhinoProGrid.EnableDropDownOnSelect = false;
			this.rhinoProGrid.LabelColumnWidth = 200;
			this.rhinoProGrid.Name = "rhinoProGrid";
			this.rhinoProGrid.PropertyComparer = propertyComparerDefaultSort1;
			this.rhinoProGrid.ToolTipMode = VisualHint.SmartPropertyGrid.PropertyGrid.ToolTipModes.ToolTipsOnLabelsAndValues;
			this.rhinoProGrid.Enter += new System.EventHandler(this.propGrid_GotFocus);
			this.rhinoProGrid.Leave += new System.EventHandler(this.propGrid_LostFocus);
			this.rhinoProGrid.PropertyChangedEvent += new System.EventHandler<VisualHint.SmartPropertyGrid.PropertyChangedEventArgs>(this.rhinoProGrid_PropertyChangedEvent);
			this.rhinoProGrid.PropertyCreatedEvent += new System.EventHandler<VisualHint.SmartPropertyGrid.PropertyCreatedEventArgs>(this.rhinoProGrid_PropertyCreatedEvent);
			// 
			// propertyGridTitle
			// 
			this.propertyGridTitle.BackColor = System.Drawing.Color.LightSteelBlue;
			this.propertyGridTitle.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.propertyGridTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel3,
            this.propertyTitleHelpButton});
			this.propertyGridTitle.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			resources.ApplyResources(this.propertyGridTitle, "propertyGridTitle");
			this.propertyGridTitle.Name = "propertyGridTitle";
			this.propertyGridTitle.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.propertyGridTitle.Stretch = true;
			this.propertyGridTitle.Click += new System.EventHandler(this.propertyGridTitle_Click);
			// 
			// propertyTitleHelpButton
			// 
			this.propertyTitleHelpButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.propertyTitleHelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.propertyTitleHelpButton.Image = global::DYMO.RhinoPro.Properties.Resources.Help;
			resources.ApplyResources(this.propertyTitleHelpButton, "propertyTitleHelpButton");
			this.propertyTitleHelpButton.Name = "propertyTitleHelpButton";
			this.propertyTitleHelpButton.Click += new System.EventHandler(this.propertyTitleHelpButton_Click);
			// 
			// RhinoToolBar
			// 
			this.RhinoToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.RhinoToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripLabel2,
            this.rtbLabelCombo,
            toolStripSeparator24,
            this.rtbImage,
            this.rtbBarcode,
            this.rtbSymbol,
            toolStripSeparator27,
            this.tbLibrary,
            toolStripSeparator25,
            this.rtbImport,
            this.rtbSerialize,
            this.rtbWizard,
            this.rtbDeviceManager});
			resources.ApplyResources(this.RhinoToolBar, "RhinoToolBar");
			this.RhinoToolBar.Name = "RhinoToolBar";
			// 
			// rtbLabelCombo
			// 
			this.rtbLabelCombo.Name = "rtbLabelCombo";
			this.rtbLabelCombo.SelectedLabel = typeof(DYMO.RhinoPro.SDK.GeneralLabel);
			resources.ApplyResources(this.rtbLabelCombo, "rtbLabelCombo");
			this.rtbLabelCombo.LabelSelectionChanged += new System.EventHandler(this.rtbLabelCombo_LabelSelectionChanged);
			// 
			// rtbImage
			// 
			this.rtbImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rtbImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rtbInsertImageLeader,
            this.rtbInsertImageTrailer,
            this.rtbInsertImageCell});
			this.rtbImage.Image = global::DYMO.RhinoPro.Properties.Resources.insertImage;
			resources.ApplyResources(this.rtbImage, "rtbImage");
			this.rtbImage.Name = "rtbImage";
			this.rtbImage.DropDownOpening += new System.EventHandler(this.rtbImage_DropDownOpening);
			// 
			// rtbInsertImageLeader
			// 
			this.rtbInsertImageLeader.Name = "rtbInsertImageLeader";
			resources.ApplyResources(this.rtbInsertImageLeader, "rtbInsertImageLeader");
			this.rtbInsertImageLeader.Click += new System.EventHandler(this.rtbInsertImageLeader_Click);
			// 
			// rtbInsertImageTrailer
			// 
			this.rtbInsertImageTrailer.Name = "rtbInsertImageTrailer";
			resources.ApplyResources(this.rtbInsertImageTrailer, "rtbInsertImageTrailer");
			this.rtbInsertImageTrailer.Click += new System.EventHandler(this.rtbInsertImageTrailer_Click);
			// 
			// rtbInsertImageCell
			// 
			this.rtbInsertImageCell.Name = "rtbInsertImageCell";
			resources.ApplyResources(this.rtbInsertImageCell, "rtbInsertImageCell");
			this.rtbInsertImageCell.Click += new System.EventHandler(this.rtbInsertImageCell_Click);
			// 
			// rtbBarcode
			// 
			this.rtbBarcode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rtbBarcode.Image = global::DYMO.RhinoPro.Properties.Resources.barcode;
			resources.ApplyResources(this.rtbBarcode, "rtbBarcode");
			this.rtbBarcode.Name = "rtbBarcode";
			this.rtbBarcode.Click += new System.EventHandler(this.miInsertBarcode_Click);
			// 
			// rtbSymbol
			// 
			this.rtbSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rtbSymbol.Image = global::DYMO.RhinoPro.Properties.Resources.symbol;
			resources.ApplyResources(this.rtbSymbol, "rtbSymbol");
			this.rtbSymbol.Name = "rtbSymbol";
			this.rtbSymbol.Click += new System.EventHandler(this.miInsertSymbol_Click);
			// 
			// tbLibrary
			// 
			this.tbLibrary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tbLibrary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbLibraryAdd,
            this.toolStripSeparator26});
			resources.ApplyResources(this.tbLibrary, "tbLibrary");
			this.tbLibrary.Name = "tbLibrary";
			// 
			// tbLibraryAdd
			// 
			this.tbLibraryAdd.Name = "tbLibraryAdd";
			resources.ApplyResources(this.tbLibraryAdd, "tbLibraryAdd");
			this.tbLibraryAdd.Click += new System.EventHandler(this.miLibraryAdd_Click);
			// 
			// toolStripSeparator26
			// 
			this.toolStripSeparator26.Name = "toolStripSeparator26";
			resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
			// 
			// rtbImport
			// 
			this.rtbImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rtbImport.Image = global::DYMO.RhinoPro.Properties.Resources.import;
			resources.ApplyResources(this.rtbImport, "rtbImport");
			this.rtbImport.Name = "rtbImport";
			this.rtbImport.Click += new System.EventHandler(this.miFileImport_Click);
			// 
			// rtbSerialize
			// 
			this.rtbSerialize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rtbSerialize.Image = global::DYMO.RhinoPro.Properties.Resources.serialization;
			resources.ApplyResources(this.rtbSerialize, "rtbSerialize");
			this.rtbSerialize.Name = "rtbSerialize";
			this.rtbSerialize.Click += new System.EventHandler(this.miInsertSerialize_Click);
			// 
			// rtbWizard
			// 
			this.rtbWizard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rtbWizard.Image = global::DYMO.RhinoPro.Properties.Resources.wizard;
			resources.ApplyResources(this.rtbWizard, "rtbWizard");
			this.rtbWizard.Name = "rtbWizard";
			this.rtbWizard.Click += new System.EventHandler(this.miToolsWizard_Click);
			// 
			// rtbDeviceManager
			// 
			this.rtbDeviceManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rtbDeviceManager.Image = global::DYMO.RhinoPro.Properties.Resources.printer;
			resources.ApplyResources(this.rtbDeviceManager, "rtbDeviceManager");
			this.rtbDeviceManager.Name = "rtbDeviceManager";
			this.rtbDeviceManager.Click += new System.EventHandler(this.miToolsDeviceManager_Click);
			// 
			// StatusBar
			// 
			resources.ApplyResources(this.StatusBar, "StatusBar");
			this.StatusBar.Name = "StatusBar";
			// 
			// previewClickWarning
			// 
			this.previewClickWarning.OwnerDraw = true;
			this.previewClickWarning.ToolTipFont = new System.Drawing.Font("Tahoma", 10F);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.RhinoToolBar);
			this.Controls.Add(this.MainToolBar);
			this.Controls.Add(this.MainMenu);
			this.Controls.Add(this.StatusBar);
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.MainToolBar.ResumeLayout(false);
			this.MainToolBar.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			this.splitContainer3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.dataGridContextMenu.ResumeLayout(false);
			this.dataGridToolBar.ResumeLayout(false);
			this.dataGridToolBar.PerformLayout();
			this.dataGridTitle.ResumeLayout(false);
			this.dataGridTitle.PerformLayout();
			this.propertyGridTitle.ResumeLayout(false);
			this.propertyGridTitle.PerformLayout();
			this.RhinoToolBar.ResumeLayout(false);
			this.RhinoToolBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
