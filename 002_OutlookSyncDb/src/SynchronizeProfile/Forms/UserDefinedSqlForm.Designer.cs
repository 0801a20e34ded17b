namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    partial class UserDefinedSqlForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDefinedSqlForm));
            ActiproSoftware.SyntaxEditor.Document document2 = new ActiproSoftware.SyntaxEditor.Document();
            ActiproSoftware.SyntaxEditor.Document document3 = new ActiproSoftware.SyntaxEditor.Document();
            ActiproSoftware.SyntaxEditor.Document document4 = new ActiproSoftware.SyntaxEditor.Document();
            this.UserDefinedSqlFormConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.deleteCmdEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.updateCmdEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.insertCmdEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.selectCmdEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.addDeleteExampleButton = new DevExpress.XtraEditors.SimpleButton();
            this.smallImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.addUpdateExampleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addInsertExampleButton = new DevExpress.XtraEditors.SimpleButton();
            this.sqlParaDropDownButton3 = new DevExpress.XtraEditors.DropDownButton();
            this.sqlParaPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.sqlParaAndFieldBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.fieldBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.saveAndExitBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.searchAndReplaceBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.largeImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.sqlParaDropDownButton2 = new DevExpress.XtraEditors.DropDownButton();
            this.sqlParaDropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.textSubstitionsLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.textSubstitutionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dynParaComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.addTextSubstitionsButton = new DevExpress.XtraEditors.SimpleButton();
            this.addDynParaButton = new DevExpress.XtraEditors.SimpleButton();
            this.previewButton = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.previewGridControl = new DevExpress.XtraGrid.GridControl();
            this.previewGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.updateParameterComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.deleteParameterComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.insertParameterComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.insertLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.insertParameterLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.selectLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.updateLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.updateParameterLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.deleteLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.deleteParameterLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.addDynLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.addConstLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.UserDefinedSqlFormConvertedLayout)).BeginInit();
            this.UserDefinedSqlFormConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlParaPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSubstitionsLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSubstitutionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynParaComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateParameterComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteParameterComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertParameterComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertParameterLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateParameterLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteParameterLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addDynLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addConstLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            this.SuspendLayout();
            // 
            // UserDefinedSqlFormConvertedLayout
            // 
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.deleteCmdEditor);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.updateCmdEditor);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.insertCmdEditor);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.selectCmdEditor);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.addDeleteExampleButton);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.addUpdateExampleButton);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.addInsertExampleButton);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.sqlParaDropDownButton3);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.sqlParaDropDownButton2);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.sqlParaDropDownButton1);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.textSubstitionsLookUpEdit);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.dynParaComboBoxEdit);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.addTextSubstitionsButton);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.addDynParaButton);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.previewButton);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.previewGridControl);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.updateParameterComboBoxEdit);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.deleteParameterComboBoxEdit);
            this.UserDefinedSqlFormConvertedLayout.Controls.Add(this.insertParameterComboBoxEdit);
            resources.ApplyResources(this.UserDefinedSqlFormConvertedLayout, "UserDefinedSqlFormConvertedLayout");
            this.UserDefinedSqlFormConvertedLayout.Name = "UserDefinedSqlFormConvertedLayout";
            this.UserDefinedSqlFormConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(272, 387, 250, 350);
            this.UserDefinedSqlFormConvertedLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            this.UserDefinedSqlFormConvertedLayout.Root = this.layoutControlGroup1;
            // 
            // deleteCmdEditor
            // 
            document1.Outlining.Mode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
            this.deleteCmdEditor.Document = document1;
            resources.ApplyResources(this.deleteCmdEditor, "deleteCmdEditor");
            this.deleteCmdEditor.Name = "deleteCmdEditor";
            // 
            // updateCmdEditor
            // 
            document2.Outlining.Mode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
            this.updateCmdEditor.Document = document2;
            resources.ApplyResources(this.updateCmdEditor, "updateCmdEditor");
            this.updateCmdEditor.Name = "updateCmdEditor";
            // 
            // insertCmdEditor
            // 
            document3.Outlining.Mode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
            this.insertCmdEditor.Document = document3;
            resources.ApplyResources(this.insertCmdEditor, "insertCmdEditor");
            this.insertCmdEditor.Name = "insertCmdEditor";
            // 
            // selectCmdEditor
            // 
            document4.Outlining.Mode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
            this.selectCmdEditor.Document = document4;
            resources.ApplyResources(this.selectCmdEditor, "selectCmdEditor");
            this.selectCmdEditor.Name = "selectCmdEditor";
            // 
            // addDeleteExampleButton
            // 
            this.addDeleteExampleButton.ImageOptions.ImageIndex = 13;
            this.addDeleteExampleButton.ImageOptions.ImageList = this.smallImageCollection;
            resources.ApplyResources(this.addDeleteExampleButton, "addDeleteExampleButton");
            this.addDeleteExampleButton.Name = "addDeleteExampleButton";
            this.addDeleteExampleButton.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.addDeleteExampleButton.Click += new System.EventHandler(this.addDeleteExampleButton_Click);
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
            this.smallImageCollection.Images.SetKeyName(13, "document_text-add.png");
            // 
            // addUpdateExampleButton
            // 
            this.addUpdateExampleButton.ImageOptions.ImageIndex = 13;
            this.addUpdateExampleButton.ImageOptions.ImageList = this.smallImageCollection;
            resources.ApplyResources(this.addUpdateExampleButton, "addUpdateExampleButton");
            this.addUpdateExampleButton.Name = "addUpdateExampleButton";
            this.addUpdateExampleButton.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.addUpdateExampleButton.Click += new System.EventHandler(this.addUpdateExampleButton_Click);
            // 
            // addInsertExampleButton
            // 
            this.addInsertExampleButton.ImageOptions.ImageIndex = 13;
            this.addInsertExampleButton.ImageOptions.ImageList = this.smallImageCollection;
            resources.ApplyResources(this.addInsertExampleButton, "addInsertExampleButton");
            this.addInsertExampleButton.Name = "addInsertExampleButton";
            this.addInsertExampleButton.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.addInsertExampleButton.Click += new System.EventHandler(this.addInsertExampleButton_Click);
            // 
            // sqlParaDropDownButton3
            // 
            this.sqlParaDropDownButton3.DropDownControl = this.sqlParaPopupMenu;
            this.sqlParaDropDownButton3.ImageOptions.ImageIndex = 12;
            this.sqlParaDropDownButton3.ImageOptions.ImageList = this.smallImageCollection;
            resources.ApplyResources(this.sqlParaDropDownButton3, "sqlParaDropDownButton3");
            this.sqlParaDropDownButton3.Name = "sqlParaDropDownButton3";
            this.sqlParaDropDownButton3.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.sqlParaDropDownButton3.Click += new System.EventHandler(this.parameterButton_Click);
            // 
            // sqlParaPopupMenu
            // 
            this.sqlParaPopupMenu.ItemLinks.Add(this.sqlParaAndFieldBarButtonItem);
            this.sqlParaPopupMenu.ItemLinks.Add(this.fieldBarButtonItem);
            this.sqlParaPopupMenu.Name = "sqlParaPopupMenu";
            this.sqlParaPopupMenu.Ribbon = this.ribbonControl1;
            // 
            // sqlParaAndFieldBarButtonItem
            // 
            resources.ApplyResources(this.sqlParaAndFieldBarButtonItem, "sqlParaAndFieldBarButtonItem");
            this.sqlParaAndFieldBarButtonItem.Id = 0;
            this.sqlParaAndFieldBarButtonItem.Name = "sqlParaAndFieldBarButtonItem";
            this.sqlParaAndFieldBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sqlParaAndFieldBarButtonItem_ItemClick);
            // 
            // fieldBarButtonItem
            // 
            resources.ApplyResources(this.fieldBarButtonItem, "fieldBarButtonItem");
            this.fieldBarButtonItem.Id = 1;
            this.fieldBarButtonItem.Name = "fieldBarButtonItem";
            this.fieldBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fieldBarButtonItem_ItemClick);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.smallImageCollection;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.sqlParaAndFieldBarButtonItem,
            this.fieldBarButtonItem,
            this.saveAndExitBarButtonItem,
            this.searchAndReplaceBarButtonItem});
            this.ribbonControl1.LargeImages = this.largeImageCollection;
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.MaxItemId = 5;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.ItemLinks.Add(this.saveAndExitBarButtonItem);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbonControl1;
            // 
            // saveAndExitBarButtonItem
            // 
            resources.ApplyResources(this.saveAndExitBarButtonItem, "saveAndExitBarButtonItem");
            this.saveAndExitBarButtonItem.Id = 1;
            this.saveAndExitBarButtonItem.ImageOptions.ImageIndex = 0;
            this.saveAndExitBarButtonItem.ImageOptions.LargeImageIndex = 0;
            this.saveAndExitBarButtonItem.Name = "saveAndExitBarButtonItem";
            this.saveAndExitBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAndExitBarButtonItem_ItemClick);
            // 
            // searchAndReplaceBarButtonItem
            // 
            resources.ApplyResources(this.searchAndReplaceBarButtonItem, "searchAndReplaceBarButtonItem");
            this.searchAndReplaceBarButtonItem.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.searchAndReplaceBarButtonItem.Id = 4;
            this.searchAndReplaceBarButtonItem.ImageOptions.ImageIndex = 1;
            this.searchAndReplaceBarButtonItem.ImageOptions.LargeImageIndex = 1;
            this.searchAndReplaceBarButtonItem.Name = "searchAndReplaceBarButtonItem";
            this.searchAndReplaceBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchAndReplaceBarButtonItem_ItemClick);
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
            this.ribbonPageGroup1,
            this.ribbonPageGroup4});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.saveAndExitBarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.searchAndReplaceBarButtonItem);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup4, "ribbonPageGroup4");
            // 
            // sqlParaDropDownButton2
            // 
            this.sqlParaDropDownButton2.DropDownControl = this.sqlParaPopupMenu;
            this.sqlParaDropDownButton2.ImageOptions.ImageIndex = 12;
            this.sqlParaDropDownButton2.ImageOptions.ImageList = this.smallImageCollection;
            resources.ApplyResources(this.sqlParaDropDownButton2, "sqlParaDropDownButton2");
            this.sqlParaDropDownButton2.Name = "sqlParaDropDownButton2";
            this.sqlParaDropDownButton2.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.sqlParaDropDownButton2.Click += new System.EventHandler(this.parameterButton_Click);
            // 
            // sqlParaDropDownButton1
            // 
            this.sqlParaDropDownButton1.DropDownControl = this.sqlParaPopupMenu;
            this.sqlParaDropDownButton1.ImageOptions.ImageIndex = 12;
            this.sqlParaDropDownButton1.ImageOptions.ImageList = this.smallImageCollection;
            resources.ApplyResources(this.sqlParaDropDownButton1, "sqlParaDropDownButton1");
            this.sqlParaDropDownButton1.Name = "sqlParaDropDownButton1";
            this.sqlParaDropDownButton1.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.sqlParaDropDownButton1.Click += new System.EventHandler(this.parameterButton_Click);
            // 
            // textSubstitionsLookUpEdit
            // 
            resources.ApplyResources(this.textSubstitionsLookUpEdit, "textSubstitionsLookUpEdit");
            this.textSubstitionsLookUpEdit.Name = "textSubstitionsLookUpEdit";
            this.textSubstitionsLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Buttons"))))});
            this.textSubstitionsLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("textSubstitionsLookUpEdit.Properties.Columns"), resources.GetString("textSubstitionsLookUpEdit.Properties.Columns1"), ((int)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Columns3"))), resources.GetString("textSubstitionsLookUpEdit.Properties.Columns4"), ((bool)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("textSubstitionsLookUpEdit.Properties.Columns7"), resources.GetString("textSubstitionsLookUpEdit.Properties.Columns8"), ((int)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Columns9"))), ((DevExpress.Utils.FormatType)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Columns10"))), resources.GetString("textSubstitionsLookUpEdit.Properties.Columns11"), ((bool)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Columns12"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("textSubstitionsLookUpEdit.Properties.Columns13"))))});
            this.textSubstitionsLookUpEdit.Properties.DataSource = this.textSubstitutionBindingSource;
            this.textSubstitionsLookUpEdit.Properties.DisplayMember = "Name";
            this.textSubstitionsLookUpEdit.Properties.NullText = resources.GetString("textSubstitionsLookUpEdit.Properties.NullText");
            this.textSubstitionsLookUpEdit.StyleController = this.UserDefinedSqlFormConvertedLayout;
            // 
            // textSubstitutionBindingSource
            // 
            this.textSubstitutionBindingSource.DataSource = typeof(TextSubstitution);
            // 
            // dynParaComboBoxEdit
            // 
            resources.ApplyResources(this.dynParaComboBoxEdit, "dynParaComboBoxEdit");
            this.dynParaComboBoxEdit.Name = "dynParaComboBoxEdit";
            this.dynParaComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dynParaComboBoxEdit.Properties.Buttons"))))});
            this.dynParaComboBoxEdit.Properties.NullValuePrompt = resources.GetString("dynParaComboBoxEdit.Properties.NullValuePrompt");
            this.dynParaComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dynParaComboBoxEdit.StyleController = this.UserDefinedSqlFormConvertedLayout;
            // 
            // addTextSubstitionsButton
            // 
            this.addTextSubstitionsButton.ImageOptions.ImageIndex = 12;
            this.addTextSubstitionsButton.ImageOptions.ImageList = this.smallImageCollection;
            resources.ApplyResources(this.addTextSubstitionsButton, "addTextSubstitionsButton");
            this.addTextSubstitionsButton.Name = "addTextSubstitionsButton";
            this.addTextSubstitionsButton.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.addTextSubstitionsButton.Click += new System.EventHandler(this.addTextSubstitionsButton_Click);
            // 
            // addDynParaButton
            // 
            this.addDynParaButton.ImageOptions.ImageIndex = 12;
            this.addDynParaButton.ImageOptions.ImageList = this.smallImageCollection;
            resources.ApplyResources(this.addDynParaButton, "addDynParaButton");
            this.addDynParaButton.Name = "addDynParaButton";
            this.addDynParaButton.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.addDynParaButton.Click += new System.EventHandler(this.addDynParaButton_Click);
            // 
            // previewButton
            // 
            this.previewButton.ImageOptions.ImageIndex = 0;
            this.previewButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.StyleController = this.UserDefinedSqlFormConvertedLayout;
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "table-find.png");
            this.imageCollection1.Images.SetKeyName(1, "search.png");
            // 
            // previewGridControl
            // 
            this.previewGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("previewGridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.previewGridControl, "previewGridControl");
            this.previewGridControl.MainView = this.previewGridView;
            this.previewGridControl.Name = "previewGridControl";
            this.previewGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.previewGridView});
            // 
            // previewGridView
            // 
            this.previewGridView.GridControl = this.previewGridControl;
            this.previewGridView.Name = "previewGridView";
            this.previewGridView.OptionsBehavior.Editable = false;
            this.previewGridView.OptionsView.ColumnAutoWidth = false;
            this.previewGridView.OptionsView.ShowGroupPanel = false;
            // 
            // updateParameterComboBoxEdit
            // 
            resources.ApplyResources(this.updateParameterComboBoxEdit, "updateParameterComboBoxEdit");
            this.updateParameterComboBoxEdit.Name = "updateParameterComboBoxEdit";
            this.updateParameterComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("updateParameterComboBoxEdit.Properties.Buttons"))))});
            this.updateParameterComboBoxEdit.Properties.NullValuePrompt = resources.GetString("updateParameterComboBoxEdit.Properties.NullValuePrompt");
            this.updateParameterComboBoxEdit.StyleController = this.UserDefinedSqlFormConvertedLayout;
            // 
            // deleteParameterComboBoxEdit
            // 
            resources.ApplyResources(this.deleteParameterComboBoxEdit, "deleteParameterComboBoxEdit");
            this.deleteParameterComboBoxEdit.Name = "deleteParameterComboBoxEdit";
            this.deleteParameterComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("deleteParameterComboBoxEdit.Properties.Buttons"))))});
            this.deleteParameterComboBoxEdit.Properties.NullValuePrompt = resources.GetString("deleteParameterComboBoxEdit.Properties.NullValuePrompt");
            this.deleteParameterComboBoxEdit.StyleController = this.UserDefinedSqlFormConvertedLayout;
            // 
            // insertParameterComboBoxEdit
            // 
            resources.ApplyResources(this.insertParameterComboBoxEdit, "insertParameterComboBoxEdit");
            this.insertParameterComboBoxEdit.Name = "insertParameterComboBoxEdit";
            this.insertParameterComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("insertParameterComboBoxEdit.Properties.Buttons"))))});
            this.insertParameterComboBoxEdit.Properties.NullValuePrompt = resources.GetString("insertParameterComboBoxEdit.Properties.NullValuePrompt");
            this.insertParameterComboBoxEdit.StyleController = this.UserDefinedSqlFormConvertedLayout;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1600, 858);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1,
            this.simpleSeparator1,
            this.layoutControlItem7,
            this.simpleSeparator2,
            this.layoutControlItem4,
            this.addDynLayoutControlItem,
            this.addConstLayoutControlItem,
            this.emptySpaceItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "groupControl1item";
            this.layoutControlGroup2.Size = new System.Drawing.Size(1570, 828);
            // 
            // tabbedControlGroup1
            // 
            resources.ApplyResources(this.tabbedControlGroup1, "tabbedControlGroup1");
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 38);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.selectLayoutControlGroup;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(1570, 790);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.selectLayoutControlGroup,
            this.insertLayoutControlGroup,
            this.updateLayoutControlGroup,
            this.deleteLayoutControlGroup});
            // 
            // insertLayoutControlGroup
            // 
            resources.ApplyResources(this.insertLayoutControlGroup, "insertLayoutControlGroup");
            this.insertLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.insertParameterLayoutControl,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.emptySpaceItem9,
            this.layoutControlItem14});
            this.insertLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.insertLayoutControlGroup.Name = "insertLayoutControlGroup";
            this.insertLayoutControlGroup.Size = new System.Drawing.Size(1531, 719);
            this.insertLayoutControlGroup.Shown += new System.EventHandler(this.anyEditLayoutControlGroup_Shown);
            // 
            // insertParameterLayoutControl
            // 
            this.insertParameterLayoutControl.Control = this.insertParameterComboBoxEdit;
            resources.ApplyResources(this.insertParameterLayoutControl, "insertParameterLayoutControl");
            this.insertParameterLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.insertParameterLayoutControl.Name = "insertParameterLayoutControl";
            this.insertParameterLayoutControl.Size = new System.Drawing.Size(690, 38);
            this.insertParameterLayoutControl.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.insertParameterLayoutControl.TextSize = new System.Drawing.Size(73, 19);
            this.insertParameterLayoutControl.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.sqlParaDropDownButton1;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(690, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(268, 38);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.addInsertExampleButton;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(1188, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(343, 38);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem9, "emptySpaceItem9");
            this.emptySpaceItem9.Location = new System.Drawing.Point(958, 0);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(230, 38);
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.insertCmdEditor;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(1531, 681);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // selectLayoutControlGroup
            // 
            resources.ApplyResources(this.selectLayoutControlGroup, "selectLayoutControlGroup");
            this.selectLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem23,
            this.splitterItem1,
            this.layoutControlItem24,
            this.layoutControlItem13});
            this.selectLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.selectLayoutControlGroup.Name = "selectLayoutControlGroup";
            this.selectLayoutControlGroup.Size = new System.Drawing.Size(1531, 719);
            this.selectLayoutControlGroup.Shown += new System.EventHandler(this.anyEditLayoutControlGroup_Shown);
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.previewGridControl;
            resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 405);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(1531, 314);
            this.layoutControlItem23.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(104, 19);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new System.Drawing.Point(0, 397);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1531, 8);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.previewButton;
            resources.ApplyResources(this.layoutControlItem24, "layoutControlItem24");
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(1531, 38);
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.selectCmdEditor;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(1531, 359);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // updateLayoutControlGroup
            // 
            resources.ApplyResources(this.updateLayoutControlGroup, "updateLayoutControlGroup");
            this.updateLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.updateParameterLayoutControl,
            this.layoutControlItem8,
            this.layoutControlItem5,
            this.emptySpaceItem10,
            this.layoutControlItem15});
            this.updateLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.updateLayoutControlGroup.Name = "updateLayoutControlGroup";
            this.updateLayoutControlGroup.Size = new System.Drawing.Size(1531, 719);
            this.updateLayoutControlGroup.Shown += new System.EventHandler(this.anyEditLayoutControlGroup_Shown);
            // 
            // updateParameterLayoutControl
            // 
            this.updateParameterLayoutControl.Control = this.updateParameterComboBoxEdit;
            resources.ApplyResources(this.updateParameterLayoutControl, "updateParameterLayoutControl");
            this.updateParameterLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.updateParameterLayoutControl.Name = "updateParameterLayoutControl";
            this.updateParameterLayoutControl.Size = new System.Drawing.Size(690, 38);
            this.updateParameterLayoutControl.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.updateParameterLayoutControl.TextSize = new System.Drawing.Size(73, 19);
            this.updateParameterLayoutControl.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.sqlParaDropDownButton2;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(690, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(268, 38);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.addUpdateExampleButton;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(1188, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(343, 38);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem10, "emptySpaceItem10");
            this.emptySpaceItem10.Location = new System.Drawing.Point(958, 0);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(230, 38);
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.updateCmdEditor;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(1531, 681);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // deleteLayoutControlGroup
            // 
            resources.ApplyResources(this.deleteLayoutControlGroup, "deleteLayoutControlGroup");
            this.deleteLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.deleteParameterLayoutControl,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.emptySpaceItem11,
            this.layoutControlItem16});
            this.deleteLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.deleteLayoutControlGroup.Name = "deleteLayoutControlGroup";
            this.deleteLayoutControlGroup.Size = new System.Drawing.Size(1531, 719);
            this.deleteLayoutControlGroup.Shown += new System.EventHandler(this.anyEditLayoutControlGroup_Shown);
            // 
            // deleteParameterLayoutControl
            // 
            this.deleteParameterLayoutControl.Control = this.deleteParameterComboBoxEdit;
            resources.ApplyResources(this.deleteParameterLayoutControl, "deleteParameterLayoutControl");
            this.deleteParameterLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.deleteParameterLayoutControl.Name = "deleteParameterLayoutControl";
            this.deleteParameterLayoutControl.Size = new System.Drawing.Size(691, 38);
            this.deleteParameterLayoutControl.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.deleteParameterLayoutControl.TextSize = new System.Drawing.Size(73, 19);
            this.deleteParameterLayoutControl.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.sqlParaDropDownButton3;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(691, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(268, 38);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.addDeleteExampleButton;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(1188, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(343, 38);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem11, "emptySpaceItem11");
            this.emptySpaceItem11.Location = new System.Drawing.Point(959, 0);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(229, 38);
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.deleteCmdEditor;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(1531, 681);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            resources.ApplyResources(this.simpleSeparator1, "simpleSeparator1");
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 35);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(1570, 3);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.textSubstitionsLookUpEdit;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(600, 32);
            this.layoutControlItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(99, 19);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // simpleSeparator2
            // 
            this.simpleSeparator2.AllowHotTrack = false;
            resources.ApplyResources(this.simpleSeparator2, "simpleSeparator2");
            this.simpleSeparator2.Location = new System.Drawing.Point(0, 32);
            this.simpleSeparator2.Name = "simpleSeparator2";
            this.simpleSeparator2.Size = new System.Drawing.Size(1570, 3);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.dynParaComboBoxEdit;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(749, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(688, 32);
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(109, 19);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // addDynLayoutControlItem
            // 
            this.addDynLayoutControlItem.Control = this.addDynParaButton;
            resources.ApplyResources(this.addDynLayoutControlItem, "addDynLayoutControlItem");
            this.addDynLayoutControlItem.Location = new System.Drawing.Point(1437, 0);
            this.addDynLayoutControlItem.MaxSize = new System.Drawing.Size(133, 26);
            this.addDynLayoutControlItem.MinSize = new System.Drawing.Size(133, 26);
            this.addDynLayoutControlItem.Name = "addDynLayoutControlItem";
            this.addDynLayoutControlItem.Size = new System.Drawing.Size(133, 32);
            this.addDynLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.addDynLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.addDynLayoutControlItem.TextVisible = false;
            // 
            // addConstLayoutControlItem
            // 
            this.addConstLayoutControlItem.Control = this.addTextSubstitionsButton;
            resources.ApplyResources(this.addConstLayoutControlItem, "addConstLayoutControlItem");
            this.addConstLayoutControlItem.Location = new System.Drawing.Point(600, 0);
            this.addConstLayoutControlItem.MaxSize = new System.Drawing.Size(133, 26);
            this.addConstLayoutControlItem.MinSize = new System.Drawing.Size(133, 26);
            this.addConstLayoutControlItem.Name = "addConstLayoutControlItem";
            this.addConstLayoutControlItem.Size = new System.Drawing.Size(133, 32);
            this.addConstLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.addConstLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.addConstLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(733, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(16, 32);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem7, "emptySpaceItem7");
            this.emptySpaceItem7.Location = new System.Drawing.Point(674, 0);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(10, 36);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem8, "emptySpaceItem8");
            this.emptySpaceItem8.Location = new System.Drawing.Point(674, 0);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup3, "ribbonPageGroup3");
            // 
            // UserDefinedSqlForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UserDefinedSqlFormConvertedLayout);
            this.Controls.Add(this.ribbonControl1);
            this.MinimizeBox = false;
            this.Name = "UserDefinedSqlForm";
            this.Ribbon = this.ribbonControl1;
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.UserDefinedSqlFormConvertedLayout)).EndInit();
            this.UserDefinedSqlFormConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlParaPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSubstitionsLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSubstitutionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynParaComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateParameterComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteParameterComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertParameterComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertParameterLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateParameterLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteParameterLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addDynLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addConstLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit deleteParameterComboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit updateParameterComboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit insertParameterComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControl UserDefinedSqlFormConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup updateLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem updateParameterLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup deleteLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem deleteParameterLayoutControl;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup insertLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem insertParameterLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup selectLayoutControlGroup;
        private DevExpress.XtraGrid.GridControl previewGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView previewGridView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.SimpleButton previewButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private System.Windows.Forms.BindingSource textSubstitutionBindingSource;
        private DevExpress.XtraEditors.ComboBoxEdit dynParaComboBoxEdit;
        private DevExpress.XtraEditors.SimpleButton addTextSubstitionsButton;
        private DevExpress.XtraEditors.SimpleButton addDynParaButton;
        private DevExpress.XtraLayout.LayoutControlItem addConstLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem addDynLayoutControlItem;
        private DevExpress.XtraEditors.LookUpEdit textSubstitionsLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.DropDownButton sqlParaDropDownButton3;
        private DevExpress.XtraBars.PopupMenu sqlParaPopupMenu;
        private DevExpress.XtraBars.BarButtonItem sqlParaAndFieldBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem fieldBarButtonItem;
        private DevExpress.XtraEditors.DropDownButton sqlParaDropDownButton2;
        private DevExpress.XtraEditors.DropDownButton sqlParaDropDownButton1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.SimpleButton addInsertExampleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton addDeleteExampleButton;
        private DevExpress.XtraEditors.SimpleButton addUpdateExampleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor deleteCmdEditor;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor updateCmdEditor;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor insertCmdEditor;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor selectCmdEditor;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem saveAndExitBarButtonItem;
        private DevExpress.Utils.ImageCollection largeImageCollection;
        private DevExpress.Utils.ImageCollection smallImageCollection;
        private DevExpress.XtraBars.BarButtonItem searchAndReplaceBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
