namespace OutlookSyncDb.SynchronizeProfile.Forms
{
	partial class XmlEditorDialog
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private ActiproSoftware.SyntaxEditor.SyntaxEditor xmlEditor;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraBars.BarButtonItem formatXmlBarButtonItem;
		private System.Windows.Forms.ListView errorsListView;
		private System.Windows.Forms.ColumnHeader lineColumnHeader;
		private System.Windows.Forms.ColumnHeader columnColumnHeader;
		private System.Windows.Forms.ColumnHeader messageColumnHeader;
		private DevExpress.XtraLayout.LayoutControlItem errorLayoutControlItem;
		private DevExpress.XtraLayout.SplitterItem splitterItem1;
		private DevExpress.XtraBars.BarStaticItem positionBarStaticItem;
		private DevExpress.XtraBars.BarButtonItem searchAndReplaceBarButtonItem;
		private DevExpress.XtraBars.BarStaticItem messageBarStaticItem;
		private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
		private DevExpress.XtraBars.BarButtonItem openXmlFilebarButtonItem;
		private DevExpress.XtraBars.BarButtonItem loadXsdBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem saveAndExitBarButtonItem;
		private DevExpress.Utils.ImageCollection smallImageCollection;
		private DevExpress.Utils.ImageCollection largeImageCollection;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
		private DevExpress.XtraBars.BarButtonItem copyBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem cutBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem pasteBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem undoBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem redoBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem deleteBarButtonItem;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
		private DevExpress.XtraBars.BarButtonItem newXsltBarButtonItem;
		private DevExpress.XtraEditors.SimpleButton insertParameterButton;
		private DevExpress.XtraEditors.ComboBoxEdit parametersComboBoxEdit;
		private DevExpress.XtraLayout.LayoutControlItem parametersLayoutControlItem;
		private DevExpress.XtraLayout.LayoutControlItem parametersButtonLayoutControlItem;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlEditorDialog));
			ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
			this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
			this.newXsltBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.openXmlFilebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.loadXsdBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.saveAndExitBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.smallImageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.formatXmlBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.positionBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
			this.searchAndReplaceBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.messageBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
			this.copyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.cutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.pasteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.undoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.redoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.deleteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.largeImageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.insertParameterButton = new DevExpress.XtraEditors.SimpleButton();
			this.parametersComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
			this.errorsListView = new System.Windows.Forms.ListView();
			this.lineColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.columnColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.messageColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.xmlEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.errorLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
			this.parametersLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.parametersButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smallImageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.largeImageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parametersComboBoxEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersButtonLayoutControlItem)).BeginInit();
			this.SuspendLayout();
			// 
			// ribbon
			// 
			this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu1;
			this.ribbon.ExpandCollapseItem.Id = 0;
			this.ribbon.Images = this.smallImageCollection;
			this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.ribbon.ExpandCollapseItem,
			this.formatXmlBarButtonItem,
			this.positionBarStaticItem,
			this.searchAndReplaceBarButtonItem,
			this.messageBarStaticItem,
			this.openXmlFilebarButtonItem,
			this.loadXsdBarButtonItem,
			this.saveAndExitBarButtonItem,
			this.copyBarButtonItem,
			this.cutBarButtonItem,
			this.pasteBarButtonItem,
			this.undoBarButtonItem,
			this.redoBarButtonItem,
			this.deleteBarButtonItem,
			this.newXsltBarButtonItem});
			this.ribbon.LargeImages = this.largeImageCollection;
			resources.ApplyResources(this.ribbon, "ribbon");
			this.ribbon.MaxItemId = 12;
			this.ribbon.Name = "ribbon";
			this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
			this.ribbonPage1});
			this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
			this.ribbon.StatusBar = this.ribbonStatusBar;
			// 
			// applicationMenu1
			// 
			this.applicationMenu1.ItemLinks.Add(this.newXsltBarButtonItem);
			this.applicationMenu1.ItemLinks.Add(this.openXmlFilebarButtonItem, true);
			this.applicationMenu1.ItemLinks.Add(this.loadXsdBarButtonItem);
			this.applicationMenu1.ItemLinks.Add(this.saveAndExitBarButtonItem, true);
			this.applicationMenu1.Name = "applicationMenu1";
			this.applicationMenu1.Ribbon = this.ribbon;
			// 
			// newXsltBarButtonItem
			// 
			resources.ApplyResources(this.newXsltBarButtonItem, "newXsltBarButtonItem");
			this.newXsltBarButtonItem.Id = 10;
			this.newXsltBarButtonItem.ImageIndex = 11;
			this.newXsltBarButtonItem.LargeImageIndex = 6;
			this.newXsltBarButtonItem.Name = "newXsltBarButtonItem";
			this.newXsltBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newXsltBarButtonItem_ItemClick);
			// 
			// openXmlFilebarButtonItem
			// 
			resources.ApplyResources(this.openXmlFilebarButtonItem, "openXmlFilebarButtonItem");
			this.openXmlFilebarButtonItem.Id = 1;
			this.openXmlFilebarButtonItem.ImageIndex = 4;
			this.openXmlFilebarButtonItem.LargeImageIndex = 4;
			this.openXmlFilebarButtonItem.Name = "openXmlFilebarButtonItem";
			this.openXmlFilebarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openXmlFilebarButtonItem_ItemClick);
			// 
			// loadXsdBarButtonItem
			// 
			resources.ApplyResources(this.loadXsdBarButtonItem, "loadXsdBarButtonItem");
			this.loadXsdBarButtonItem.Id = 2;
			this.loadXsdBarButtonItem.ImageIndex = 3;
			this.loadXsdBarButtonItem.LargeImageIndex = 3;
			this.loadXsdBarButtonItem.Name = "loadXsdBarButtonItem";
			this.loadXsdBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadXsdBarButtonItem_ItemClick);
			// 
			// saveAndExitBarButtonItem
			// 
			resources.ApplyResources(this.saveAndExitBarButtonItem, "saveAndExitBarButtonItem");
			this.saveAndExitBarButtonItem.Id = 3;
			this.saveAndExitBarButtonItem.ImageIndex = 0;
			this.saveAndExitBarButtonItem.LargeImageIndex = 0;
			this.saveAndExitBarButtonItem.Name = "saveAndExitBarButtonItem";
			this.saveAndExitBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAndExitBarButtonItem_ItemClick);
			// 
			// smallImageCollection
			// 
			this.smallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallImageCollection.ImageStream")));
			this.smallImageCollection.Images.SetKeyName(0, "save-ok.png");
			this.smallImageCollection.Images.SetKeyName(1, "search.png");
			this.smallImageCollection.Images.SetKeyName(2, "paragraph_indent_left.png");
			this.smallImageCollection.Images.SetKeyName(3, "folder_open-gear.png");
			this.smallImageCollection.Images.SetKeyName(4, "folder_open.png");
			this.smallImageCollection.Images.SetKeyName(5, "clipboard_copy.png");
			this.smallImageCollection.Images.SetKeyName(6, "clipboard_paste.png");
			this.smallImageCollection.Images.SetKeyName(7, "clipboard_cut.png");
			this.smallImageCollection.Images.SetKeyName(8, "undo.png");
			this.smallImageCollection.Images.SetKeyName(9, "redo.png");
			this.smallImageCollection.Images.SetKeyName(10, "delete.png");
			this.smallImageCollection.Images.SetKeyName(11, "document-new.png");
			this.smallImageCollection.Images.SetKeyName(12, "text-add.png");
			// 
			// formatXmlBarButtonItem
			// 
			resources.ApplyResources(this.formatXmlBarButtonItem, "formatXmlBarButtonItem");
			this.formatXmlBarButtonItem.Id = 1;
			this.formatXmlBarButtonItem.ImageIndex = 2;
			this.formatXmlBarButtonItem.LargeImageIndex = 2;
			this.formatXmlBarButtonItem.Name = "formatXmlBarButtonItem";
			this.formatXmlBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.formatXmlBarButtonItem_ItemClick);
			// 
			// positionBarStaticItem
			// 
			this.positionBarStaticItem.Id = 2;
			this.positionBarStaticItem.Name = "positionBarStaticItem";
			this.positionBarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// searchAndReplaceBarButtonItem
			// 
			resources.ApplyResources(this.searchAndReplaceBarButtonItem, "searchAndReplaceBarButtonItem");
			this.searchAndReplaceBarButtonItem.Id = 3;
			this.searchAndReplaceBarButtonItem.ImageIndex = 1;
			this.searchAndReplaceBarButtonItem.LargeImageIndex = 1;
			this.searchAndReplaceBarButtonItem.Name = "searchAndReplaceBarButtonItem";
			this.searchAndReplaceBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchAndReplaceBarButtonItem_ItemClick);
			// 
			// messageBarStaticItem
			// 
			this.messageBarStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.messageBarStaticItem.Id = 5;
			this.messageBarStaticItem.Name = "messageBarStaticItem";
			this.messageBarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// copyBarButtonItem
			// 
			resources.ApplyResources(this.copyBarButtonItem, "copyBarButtonItem");
			this.copyBarButtonItem.Id = 4;
			this.copyBarButtonItem.ImageIndex = 5;
			this.copyBarButtonItem.Name = "copyBarButtonItem";
			this.copyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyBarButtonItem_ItemClick);
			// 
			// cutBarButtonItem
			// 
			resources.ApplyResources(this.cutBarButtonItem, "cutBarButtonItem");
			this.cutBarButtonItem.Id = 5;
			this.cutBarButtonItem.ImageIndex = 7;
			this.cutBarButtonItem.Name = "cutBarButtonItem";
			this.cutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cutBarButtonItem_ItemClick);
			// 
			// pasteBarButtonItem
			// 
			resources.ApplyResources(this.pasteBarButtonItem, "pasteBarButtonItem");
			this.pasteBarButtonItem.Id = 6;
			this.pasteBarButtonItem.ImageIndex = 6;
			this.pasteBarButtonItem.Name = "pasteBarButtonItem";
			this.pasteBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pasteBarButtonItem_ItemClick);
			// 
			// undoBarButtonItem
			// 
			resources.ApplyResources(this.undoBarButtonItem, "undoBarButtonItem");
			this.undoBarButtonItem.Enabled = false;
			this.undoBarButtonItem.Id = 7;
			this.undoBarButtonItem.ImageIndex = 8;
			this.undoBarButtonItem.Name = "undoBarButtonItem";
			this.undoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.undoBarButtonItem_ItemClick);
			// 
			// redoBarButtonItem
			// 
			resources.ApplyResources(this.redoBarButtonItem, "redoBarButtonItem");
			this.redoBarButtonItem.Enabled = false;
			this.redoBarButtonItem.Id = 8;
			this.redoBarButtonItem.ImageIndex = 9;
			this.redoBarButtonItem.Name = "redoBarButtonItem";
			this.redoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.redoBarButtonItem_ItemClick);
			// 
			// deleteBarButtonItem
			// 
			resources.ApplyResources(this.deleteBarButtonItem, "deleteBarButtonItem");
			this.deleteBarButtonItem.Id = 9;
			this.deleteBarButtonItem.ImageIndex = 10;
			this.deleteBarButtonItem.LargeImageIndex = 5;
			this.deleteBarButtonItem.Name = "deleteBarButtonItem";
			this.deleteBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteBarButtonItem_ItemClick);
			// 
			// largeImageCollection
			// 
			resources.ApplyResources(this.largeImageCollection, "largeImageCollection");
			this.largeImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImageCollection.ImageStream")));
			this.largeImageCollection.Images.SetKeyName(0, "save-ok.png");
			this.largeImageCollection.Images.SetKeyName(1, "search.png");
			this.largeImageCollection.Images.SetKeyName(2, "paragraph_indent_left.png");
			this.largeImageCollection.Images.SetKeyName(3, "folder_open-gear.png");
			this.largeImageCollection.Images.SetKeyName(4, "folder_open.png");
			this.largeImageCollection.Images.SetKeyName(5, "delete.png");
			this.largeImageCollection.Images.SetKeyName(6, "document-new.png");
			// 
			// ribbonPage1
			// 
			this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
			this.ribbonPageGroup2,
			this.ribbonPageGroup3,
			this.ribbonPageGroup1});
			this.ribbonPage1.Name = "ribbonPage1";
			resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
			// 
			// ribbonPageGroup2
			// 
			this.ribbonPageGroup2.ItemLinks.Add(this.saveAndExitBarButtonItem);
			this.ribbonPageGroup2.ItemLinks.Add(this.undoBarButtonItem, true);
			this.ribbonPageGroup2.ItemLinks.Add(this.redoBarButtonItem);
			this.ribbonPageGroup2.Name = "ribbonPageGroup2";
			this.ribbonPageGroup2.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
			// 
			// ribbonPageGroup3
			// 
			this.ribbonPageGroup3.ItemLinks.Add(this.copyBarButtonItem);
			this.ribbonPageGroup3.ItemLinks.Add(this.cutBarButtonItem);
			this.ribbonPageGroup3.ItemLinks.Add(this.pasteBarButtonItem);
			this.ribbonPageGroup3.Name = "ribbonPageGroup3";
			this.ribbonPageGroup3.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroup3, "ribbonPageGroup3");
			// 
			// ribbonPageGroup1
			// 
			this.ribbonPageGroup1.ItemLinks.Add(this.searchAndReplaceBarButtonItem);
			this.ribbonPageGroup1.ItemLinks.Add(this.formatXmlBarButtonItem, true);
			this.ribbonPageGroup1.ItemLinks.Add(this.deleteBarButtonItem, true);
			this.ribbonPageGroup1.Name = "ribbonPageGroup1";
			this.ribbonPageGroup1.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
			// 
			// ribbonStatusBar
			// 
			this.ribbonStatusBar.ItemLinks.Add(this.positionBarStaticItem);
			this.ribbonStatusBar.ItemLinks.Add(this.messageBarStaticItem);
			resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
			this.ribbonStatusBar.Name = "ribbonStatusBar";
			this.ribbonStatusBar.Ribbon = this.ribbon;
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.insertParameterButton);
			this.layoutControl1.Controls.Add(this.parametersComboBoxEdit);
			this.layoutControl1.Controls.Add(this.errorsListView);
			this.layoutControl1.Controls.Add(this.xmlEditor);
			resources.ApplyResources(this.layoutControl1, "layoutControl1");
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(872, 348, 250, 350);
			this.layoutControl1.Root = this.layoutControlGroup1;
			// 
			// insertParameterButton
			// 
			this.insertParameterButton.ImageIndex = 12;
			this.insertParameterButton.ImageList = this.smallImageCollection;
			resources.ApplyResources(this.insertParameterButton, "insertParameterButton");
			this.insertParameterButton.Name = "insertParameterButton";
			this.insertParameterButton.StyleController = this.layoutControl1;
			this.insertParameterButton.Click += new System.EventHandler(this.insertParameterButton_Click);
			// 
			// parametersComboBoxEdit
			// 
			resources.ApplyResources(this.parametersComboBoxEdit, "parametersComboBoxEdit");
			this.parametersComboBoxEdit.MenuManager = this.ribbon;
			this.parametersComboBoxEdit.Name = "parametersComboBoxEdit";
			this.parametersComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("parametersComboBoxEdit.Properties.Buttons"))))});
			this.parametersComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.parametersComboBoxEdit.StyleController = this.layoutControl1;
			// 
			// errorsListView
			// 
			this.errorsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.lineColumnHeader,
			this.columnColumnHeader,
			this.messageColumnHeader});
			this.errorsListView.FullRowSelect = true;
			this.errorsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			resources.ApplyResources(this.errorsListView, "errorsListView");
			this.errorsListView.MultiSelect = false;
			this.errorsListView.Name = "errorsListView";
			this.errorsListView.UseCompatibleStateImageBehavior = false;
			this.errorsListView.View = System.Windows.Forms.View.Details;
			// 
			// lineColumnHeader
			// 
			resources.ApplyResources(this.lineColumnHeader, "lineColumnHeader");
			// 
			// columnColumnHeader
			// 
			resources.ApplyResources(this.columnColumnHeader, "columnColumnHeader");
			// 
			// messageColumnHeader
			// 
			resources.ApplyResources(this.messageColumnHeader, "messageColumnHeader");
			// 
			// xmlEditor
			// 
			document1.Outlining.Mode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
			this.xmlEditor.Document = document1;
			resources.ApplyResources(this.xmlEditor, "xmlEditor");
			this.xmlEditor.Name = "xmlEditor";
			this.xmlEditor.DocumentUndoRedoStateChanged += new ActiproSoftware.SyntaxEditor.UndoRedoStateChangedEventHandler(this.xmlEditor_DocumentUndoRedoStateChanged);
			this.xmlEditor.SelectionChanged += new ActiproSoftware.SyntaxEditor.SelectionEventHandler(this.xmlEditor_SelectionChanged);
			this.xmlEditor.UserInterfaceUpdate += new System.EventHandler(this.xmlEditor_UserInterfaceUpdate);
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem1,
			this.errorLayoutControlItem,
			this.splitterItem1,
			this.parametersLayoutControlItem,
			this.parametersButtonLayoutControlItem});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(1700, 858);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.xmlEditor;
			resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 32);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(1670, 605);
			this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem1.TextSize = new System.Drawing.Size(73, 19);
			// 
			// errorLayoutControlItem
			// 
			this.errorLayoutControlItem.Control = this.errorsListView;
			resources.ApplyResources(this.errorLayoutControlItem, "errorLayoutControlItem");
			this.errorLayoutControlItem.Location = new System.Drawing.Point(0, 645);
			this.errorLayoutControlItem.Name = "errorLayoutControlItem";
			this.errorLayoutControlItem.Size = new System.Drawing.Size(1670, 183);
			this.errorLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
			this.errorLayoutControlItem.TextSize = new System.Drawing.Size(73, 19);
			// 
			// splitterItem1
			// 
			this.splitterItem1.AllowHotTrack = true;
			resources.ApplyResources(this.splitterItem1, "splitterItem1");
			this.splitterItem1.Location = new System.Drawing.Point(0, 637);
			this.splitterItem1.Name = "splitterItem1";
			this.splitterItem1.Size = new System.Drawing.Size(1670, 8);
			// 
			// parametersLayoutControlItem
			// 
			this.parametersLayoutControlItem.Control = this.parametersComboBoxEdit;
			resources.ApplyResources(this.parametersLayoutControlItem, "parametersLayoutControlItem");
			this.parametersLayoutControlItem.Location = new System.Drawing.Point(0, 0);
			this.parametersLayoutControlItem.Name = "parametersLayoutControlItem";
			this.parametersLayoutControlItem.Size = new System.Drawing.Size(1518, 32);
			this.parametersLayoutControlItem.TextSize = new System.Drawing.Size(73, 19);
			// 
			// parametersButtonLayoutControlItem
			// 
			this.parametersButtonLayoutControlItem.Control = this.insertParameterButton;
			resources.ApplyResources(this.parametersButtonLayoutControlItem, "parametersButtonLayoutControlItem");
			this.parametersButtonLayoutControlItem.Location = new System.Drawing.Point(1518, 0);
			this.parametersButtonLayoutControlItem.MaxSize = new System.Drawing.Size(152, 26);
			this.parametersButtonLayoutControlItem.MinSize = new System.Drawing.Size(152, 26);
			this.parametersButtonLayoutControlItem.Name = "parametersButtonLayoutControlItem";
			this.parametersButtonLayoutControlItem.Size = new System.Drawing.Size(152, 32);
			this.parametersButtonLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.parametersButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.parametersButtonLayoutControlItem.TextVisible = false;
			// 
			// XmlEditorDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Controls.Add(this.ribbonStatusBar);
			this.Controls.Add(this.ribbon);
			this.MinimizeBox = false;
			this.Name = "XmlEditorDialog";
			this.Ribbon = this.ribbon;
			this.ShowIcon = false;
			this.StatusBar = this.ribbonStatusBar;
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smallImageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.largeImageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.parametersComboBoxEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersButtonLayoutControlItem)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
