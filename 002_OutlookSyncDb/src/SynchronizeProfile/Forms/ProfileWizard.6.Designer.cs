// ReSharper disable once CheckNamespace
namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    partial class ProfileWizard {
		private void InitializeComponentPart7() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
			((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.tabbedControlGroup11.TabPages)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup33,
            this.layoutControlGroup34});
			((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.layoutControlGroup33.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem30,
            this.layoutControlItem26,
            this.emptySpaceItem3,
            this.layoutControlItem110,
            this.layoutControlItem27,
            this.layoutControlItem29,
            this.layoutControlItem28,
            this.simpleSeparator4,
            this.splitterItem5,
            this.layoutControlItem31});
			this.layoutControlGroup33.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup33.Name = "layoutControlGroup33";
			this.layoutControlGroup33.Size = new System.Drawing.Size(1367, 702);
			resources.ApplyResources(this.layoutControlGroup33, "layoutControlGroup33");
			this.layoutControlItem30.Control = this.stdFieldRelGridControl;
			resources.ApplyResources(this.layoutControlItem30, "layoutControlItem30");
			this.layoutControlItem30.Location = new System.Drawing.Point(0, 44);
			this.layoutControlItem30.Name = "layoutControlItem30";
			this.layoutControlItem30.Size = new System.Drawing.Size(1367, 500);
			this.layoutControlItem30.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem30.TextVisible = false;
			this.layoutControlItem26.Control = this.labelControl6;
			resources.ApplyResources(this.layoutControlItem26, "layoutControlItem26");
			this.layoutControlItem26.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Size = new System.Drawing.Size(536, 44);
			this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem26.TextVisible = false;
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point(536, 0);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(378, 44);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem110.AllowHtmlStringInCaption = true;
			this.layoutControlItem110.Control = this.stdFieldsVisibilityComboBox;
			this.layoutControlItem110.Location = new System.Drawing.Point(914, 0);
			this.layoutControlItem110.MaxSize = new System.Drawing.Size(366, 0);
			this.layoutControlItem110.MinSize = new System.Drawing.Size(366, 24);
			this.layoutControlItem110.Name = "layoutControlItem110";
			this.layoutControlItem110.Size = new System.Drawing.Size(366, 44);
			this.layoutControlItem110.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			resources.ApplyResources(this.layoutControlItem110, "layoutControlItem110");
			this.layoutControlItem110.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.layoutControlItem110.TextSize = new System.Drawing.Size(136, 19);
			this.layoutControlItem110.TextToControlDistance = 5;
			this.layoutControlItem27.Control = this.autoStdRelButton;
			resources.ApplyResources(this.layoutControlItem27, "layoutControlItem27");
			this.layoutControlItem27.Location = new System.Drawing.Point(1280, 0);
			this.layoutControlItem27.MaxSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem27.MinSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem27.Name = "layoutControlItem27";
			this.layoutControlItem27.Size = new System.Drawing.Size(28, 44);
			this.layoutControlItem27.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem27.TextVisible = false;
			this.layoutControlItem29.Control = this.openStdFieldRelButton;
			resources.ApplyResources(this.layoutControlItem29, "layoutControlItem29");
			this.layoutControlItem29.Location = new System.Drawing.Point(1311, 0);
			this.layoutControlItem29.MaxSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem29.MinSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem29.Name = "layoutControlItem29";
			this.layoutControlItem29.Size = new System.Drawing.Size(28, 44);
			this.layoutControlItem29.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem29.TextVisible = false;
			this.layoutControlItem28.Control = this.saveStdFieldRelButton;
			resources.ApplyResources(this.layoutControlItem28, "layoutControlItem28");
			this.layoutControlItem28.Location = new System.Drawing.Point(1339, 0);
			this.layoutControlItem28.MaxSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem28.MinSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem28.Name = "layoutControlItem28";
			this.layoutControlItem28.Size = new System.Drawing.Size(28, 44);
			this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem28.TextVisible = false;
			this.simpleSeparator4.AllowHotTrack = false;
			this.simpleSeparator4.Location = new System.Drawing.Point(1308, 0);
			this.simpleSeparator4.Name = "simpleSeparator4";
			this.simpleSeparator4.Size = new System.Drawing.Size(3, 44);
			this.splitterItem5.AllowHotTrack = true;
			resources.ApplyResources(this.splitterItem5, "splitterItem5");
			this.splitterItem5.Location = new System.Drawing.Point(0, 544);
			this.splitterItem5.Name = "splitterItem5";
			this.splitterItem5.Size = new System.Drawing.Size(1367, 8);
			this.layoutControlItem31.Control = this.stdFieldDescriptionMemoEdit;
			resources.ApplyResources(this.layoutControlItem31, "layoutControlItem31");
			this.layoutControlItem31.Location = new System.Drawing.Point(0, 552);
			this.layoutControlItem31.Name = "layoutControlItem31";
			this.layoutControlItem31.Size = new System.Drawing.Size(1367, 150);
			this.layoutControlItem31.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem31.TextSize = new System.Drawing.Size(274, 19);
			this.layoutControlItem31.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInRuntime;
			((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.layoutControlGroup34.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem50,
            this.layoutControlItem57,
            this.layoutControlItem111});
			this.layoutControlGroup34.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup34.Name = "layoutControlGroup34";
			this.layoutControlGroup34.Size = new System.Drawing.Size(1367, 702);
			resources.ApplyResources(this.layoutControlGroup34, "layoutControlGroup34");
			this.layoutControlItem50.Control = this.memoEdit2;
			this.layoutControlItem50.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem50.Name = "layoutControlItem50";
			this.layoutControlItem50.Size = new System.Drawing.Size(1367, 673);
			resources.ApplyResources(this.layoutControlItem50, "layoutControlItem50");
			this.layoutControlItem50.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem50.TextSize = new System.Drawing.Size(274, 19);
			this.layoutControlItem57.Control = this.checkEdit6;
			this.layoutControlItem57.Location = new System.Drawing.Point(0, 673);
			this.layoutControlItem57.Name = "layoutControlItem57";
			this.layoutControlItem57.Size = new System.Drawing.Size(683, 29);
			this.layoutControlItem57.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem57.TextVisible = false;
			this.layoutControlItem111.Control = this.checkEdit7;
			this.layoutControlItem111.Location = new System.Drawing.Point(683, 673);
			this.layoutControlItem111.Name = "layoutControlItem111";
			this.layoutControlItem111.Size = new System.Drawing.Size(684, 29);
			this.layoutControlItem111.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem111.TextVisible = false;
			this.userFieldsRelationWizardPage.Controls.Add(this.layoutControl7);
			this.helpProvider1.SetHelpKeyword(this.userFieldsRelationWizardPage, resources.GetString("userFieldsRelationWizardPage.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.userFieldsRelationWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("userFieldsRelationWizardPage.HelpNavigator"))));
			resources.ApplyResources(this.userFieldsRelationWizardPage, "userFieldsRelationWizardPage");
			this.userFieldsRelationWizardPage.Name = "userFieldsRelationWizardPage";
			this.helpProvider1.SetShowHelp(this.userFieldsRelationWizardPage, ((bool)(resources.GetObject("userFieldsRelationWizardPage.ShowHelp"))));
			this.userFieldsRelationWizardPage.Tag = "";
			this.layoutControl7.AllowCustomization = false;
			this.layoutControl7.Controls.Add(this.deleteUserDefinedLinkButton);
			this.layoutControl7.Controls.Add(this.addUserDefinedLinkButton);
			this.layoutControl7.Controls.Add(this.addUserDefinedFolderFieldsButton);
			this.layoutControl7.Controls.Add(this.loadItemUserFieldsButton);
			this.layoutControl7.Controls.Add(this.labelControl8);
			this.layoutControl7.Controls.Add(this.userFieldRelGridControl);
			this.layoutControl7.Controls.Add(this.openUserFieldRelButton1);
			this.layoutControl7.Controls.Add(this.saveUserFieldRelButton);
			this.layoutControl7.Controls.Add(this.autoUserRelButton);
			resources.ApplyResources(this.layoutControl7, "layoutControl7");
			this.layoutControl7.Name = "layoutControl7";
			this.layoutControl7.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(488, 261, 315, 451);
			this.layoutControl7.Root = this.layoutControlGroup7;
			this.deleteUserDefinedLinkButton.Appearance.Options.UseTextOptions = true;
			this.deleteUserDefinedLinkButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.deleteUserDefinedLinkButton.ImageOptions.ImageIndex = 12;
			this.deleteUserDefinedLinkButton.ImageOptions.ImageList = this.imageCollection1;
			resources.ApplyResources(this.deleteUserDefinedLinkButton, "deleteUserDefinedLinkButton");
			this.deleteUserDefinedLinkButton.Name = "deleteUserDefinedLinkButton";
			this.helpProvider1.SetShowHelp(this.deleteUserDefinedLinkButton, ((bool)(resources.GetObject("deleteUserDefinedLinkButton.ShowHelp"))));
			this.deleteUserDefinedLinkButton.StyleController = this.layoutControl7;
			this.deleteUserDefinedLinkButton.Click += new System.EventHandler(this.deleteUserDefinedLinkButton_Click);
			this.addUserDefinedLinkButton.ImageOptions.ImageIndex = 11;
			this.addUserDefinedLinkButton.ImageOptions.ImageList = this.imageCollection1;
			resources.ApplyResources(this.addUserDefinedLinkButton, "addUserDefinedLinkButton");
			this.addUserDefinedLinkButton.Name = "addUserDefinedLinkButton";
			this.helpProvider1.SetShowHelp(this.addUserDefinedLinkButton, ((bool)(resources.GetObject("addUserDefinedLinkButton.ShowHelp"))));
			this.addUserDefinedLinkButton.StyleController = this.layoutControl7;
			this.addUserDefinedLinkButton.Click += new System.EventHandler(this.addUserDefinedLinkButton_Click);
			this.addUserDefinedFolderFieldsButton.ImageOptions.ImageIndex = 14;
			this.addUserDefinedFolderFieldsButton.ImageOptions.ImageList = this.imageCollection1;
			resources.ApplyResources(this.addUserDefinedFolderFieldsButton, "addUserDefinedFolderFieldsButton");
			this.addUserDefinedFolderFieldsButton.Name = "addUserDefinedFolderFieldsButton";
			this.helpProvider1.SetShowHelp(this.addUserDefinedFolderFieldsButton, ((bool)(resources.GetObject("addUserDefinedFolderFieldsButton.ShowHelp"))));
			this.addUserDefinedFolderFieldsButton.StyleController = this.layoutControl7;
			this.addUserDefinedFolderFieldsButton.Click += new System.EventHandler(this.addUserDefinedFolderFieldsButton_Click);
			this.loadItemUserFieldsButton.Appearance.Options.UseTextOptions = true;
			this.loadItemUserFieldsButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.loadItemUserFieldsButton.ImageOptions.ImageIndex = 13;
			this.loadItemUserFieldsButton.ImageOptions.ImageList = this.imageCollection1;
			resources.ApplyResources(this.loadItemUserFieldsButton, "loadItemUserFieldsButton");
			this.loadItemUserFieldsButton.Name = "loadItemUserFieldsButton";
			this.helpProvider1.SetShowHelp(this.loadItemUserFieldsButton, ((bool)(resources.GetObject("loadItemUserFieldsButton.ShowHelp"))));
			this.loadItemUserFieldsButton.StyleController = this.layoutControl7;
			this.loadItemUserFieldsButton.Click += new System.EventHandler(this.loadItemUserFieldsButton_Click);
			resources.ApplyResources(this.labelControl8, "labelControl8");
			this.labelControl8.Name = "labelControl8";
			this.helpProvider1.SetShowHelp(this.labelControl8, ((bool)(resources.GetObject("labelControl8.ShowHelp"))));
			this.labelControl8.StyleController = this.layoutControl7;
			resources.ApplyResources(this.userFieldRelGridControl, "userFieldRelGridControl");
			this.userFieldRelGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.userFieldRelGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.userFieldRelGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.Anchor")));
			this.userFieldRelGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.BackgroundImageLayout")));
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.First.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.First.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.First.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.ImeMode")));
			this.userFieldRelGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.Margin")));
			this.userFieldRelGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.TextLocation")));
			this.userFieldRelGridControl.EmbeddedNavigator.ToolTip = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.ToolTip");
			this.userFieldRelGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.ToolTipIconType")));
			this.userFieldRelGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.ToolTipTitle");
			this.userFieldRelGridControl.MainView = this.userFieldRelGridView;
			this.userFieldRelGridControl.Name = "userFieldRelGridControl";
			this.userFieldRelGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dbFieldsGridLookUpEdit,
            this.transformerUserRelButtonEdit,
            this.toOutlookBehaviourItemImageComboBox1,
            this.toDbBehaviourItemImageComboBox1,
            this.hashBehaviourComboBox1});
			this.helpProvider1.SetShowHelp(this.userFieldRelGridControl, ((bool)(resources.GetObject("userFieldRelGridControl.ShowHelp"))));
			this.userFieldRelGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.userFieldRelGridView});
			this.userFieldRelGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.userFieldRelGridControl_EditorKeyDown);
			this.userFieldRelGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.userFieldRelGridControl_EditorKeyDown);
			this.userFieldRelGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOutlookField1,
            this.colDbField1,
            this.colTransformer1,
            this.colToOutlookBehaviour1,
            this.colToDbBehaviour1,
            this.colHashBehaviour1});
			this.userFieldRelGridView.GridControl = this.userFieldRelGridControl;
			this.userFieldRelGridView.Name = "userFieldRelGridView";
			this.userFieldRelGridView.OptionsView.ShowAutoFilterRow = true;
			this.userFieldRelGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.userFieldRelGridView.OptionsView.ShowGroupPanel = false;
			this.userFieldRelGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.userFieldRelGridView_KeyDown);
			resources.ApplyResources(this.colOutlookField1, "colOutlookField1");
			this.colOutlookField1.FieldName = "OutlookField";
			this.colOutlookField1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.colOutlookField1.Name = "colOutlookField1";
			this.colOutlookField1.OptionsColumn.AllowEdit = false;
			resources.ApplyResources(this.colDbField1, "colDbField1");
			this.colDbField1.ColumnEdit = this.dbFieldsGridLookUpEdit;
			this.colDbField1.FieldName = "DbField";
			this.colDbField1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.colDbField1.Name = "colDbField1";
			resources.ApplyResources(this.dbFieldsGridLookUpEdit, "dbFieldsGridLookUpEdit");
			this.dbFieldsGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbFieldsGridLookUpEdit.Buttons"))))});
			this.dbFieldsGridLookUpEdit.DataSource = this.tableFieldsBindingSource;
			this.dbFieldsGridLookUpEdit.Name = "dbFieldsGridLookUpEdit";
			this.dbFieldsGridLookUpEdit.View = this.gridView1;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName3,
            this.colDataType1});
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			resources.ApplyResources(this.colName3, "colName3");
			this.colName3.FieldName = "Name";
			this.colName3.Name = "colName3";
			resources.ApplyResources(this.colDataType1, "colDataType1");
			this.colDataType1.FieldName = "DataType";
			this.colDataType1.Name = "colDataType1";
			resources.ApplyResources(this.colTransformer1, "colTransformer1");
			this.colTransformer1.ColumnEdit = this.transformerUserRelButtonEdit;
			this.colTransformer1.FieldName = "Transformer";
			this.colTransformer1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.colTransformer1.Name = "colTransformer1";
			resources.ApplyResources(this.transformerUserRelButtonEdit, "transformerUserRelButtonEdit");
			this.transformerUserRelButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.transformerUserRelButtonEdit.Mask.EditMask = resources.GetString("transformerUserRelButtonEdit.Mask.EditMask");
			this.transformerUserRelButtonEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("transformerUserRelButtonEdit.Mask.IgnoreMaskBlank")));
			this.transformerUserRelButtonEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("transformerUserRelButtonEdit.Mask.SaveLiteral")));
			this.transformerUserRelButtonEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("transformerUserRelButtonEdit.Mask.ShowPlaceHolders")));
			this.transformerUserRelButtonEdit.Name = "transformerUserRelButtonEdit";
			this.transformerUserRelButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.transformerUserRelButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transformerUserRelButtonEdit_ButtonClick);
			resources.ApplyResources(this.colToOutlookBehaviour1, "colToOutlookBehaviour1");
			this.colToOutlookBehaviour1.ColumnEdit = this.toOutlookBehaviourItemImageComboBox1;
			this.colToOutlookBehaviour1.FieldName = "ToOutlookBehaviour";
			this.colToOutlookBehaviour1.Name = "colToOutlookBehaviour1";
			resources.ApplyResources(this.toOutlookBehaviourItemImageComboBox1, "toOutlookBehaviourItemImageComboBox1");
			this.toOutlookBehaviourItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("toOutlookBehaviourItemImageComboBox1.Buttons"))))});
			this.toOutlookBehaviourItemImageComboBox1.Name = "toOutlookBehaviourItemImageComboBox1";
			this.toOutlookBehaviourItemImageComboBox1.SmallImages = this.imageCollection1;
			resources.ApplyResources(this.colToDbBehaviour1, "colToDbBehaviour1");
			this.colToDbBehaviour1.ColumnEdit = this.toDbBehaviourItemImageComboBox1;
			this.colToDbBehaviour1.FieldName = "ToDbBehaviour";
			this.colToDbBehaviour1.Name = "colToDbBehaviour1";
			resources.ApplyResources(this.toDbBehaviourItemImageComboBox1, "toDbBehaviourItemImageComboBox1");
			this.toDbBehaviourItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("toDbBehaviourItemImageComboBox1.Buttons"))))});
			this.toDbBehaviourItemImageComboBox1.Name = "toDbBehaviourItemImageComboBox1";
			this.toDbBehaviourItemImageComboBox1.SmallImages = this.imageCollection1;
			this.colHashBehaviour1.AppearanceCell.Options.UseTextOptions = true;
			this.colHashBehaviour1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			resources.ApplyResources(this.colHashBehaviour1, "colHashBehaviour1");
			this.colHashBehaviour1.ColumnEdit = this.hashBehaviourComboBox1;
			this.colHashBehaviour1.FieldName = "HashBehaviour";
			this.colHashBehaviour1.Name = "colHashBehaviour1";
			resources.ApplyResources(this.hashBehaviourComboBox1, "hashBehaviourComboBox1");
			this.hashBehaviourComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("hashBehaviourComboBox1.Buttons"))))});
			this.hashBehaviourComboBox1.Name = "hashBehaviourComboBox1";
			this.openUserFieldRelButton1.ImageOptions.ImageIndex = 9;
			this.openUserFieldRelButton1.ImageOptions.ImageList = this.imageCollection1;
			this.openUserFieldRelButton1.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.openUserFieldRelButton1, "openUserFieldRelButton1");
			this.openUserFieldRelButton1.Name = "openUserFieldRelButton1";
			this.helpProvider1.SetShowHelp(this.openUserFieldRelButton1, ((bool)(resources.GetObject("openUserFieldRelButton1.ShowHelp"))));
			this.openUserFieldRelButton1.StyleController = this.layoutControl7;
			this.openUserFieldRelButton1.Click += new System.EventHandler(this.openUserFieldRelButton1_Click);
			this.saveUserFieldRelButton.ImageOptions.ImageIndex = 10;
			this.saveUserFieldRelButton.ImageOptions.ImageList = this.imageCollection1;
			this.saveUserFieldRelButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.saveUserFieldRelButton, "saveUserFieldRelButton");
			this.saveUserFieldRelButton.Name = "saveUserFieldRelButton";
			this.helpProvider1.SetShowHelp(this.saveUserFieldRelButton, ((bool)(resources.GetObject("saveUserFieldRelButton.ShowHelp"))));
			this.saveUserFieldRelButton.StyleController = this.layoutControl7;
			this.saveUserFieldRelButton.Click += new System.EventHandler(this.saveUserFieldRelButton_Click);
			resources.ApplyResources(this.autoUserRelButton, "autoUserRelButton");
			this.autoUserRelButton.ImageOptions.ImageIndex = 31;
			this.autoUserRelButton.ImageOptions.ImageList = this.imageCollection1;
			this.autoUserRelButton.Name = "autoUserRelButton";
			this.helpProvider1.SetShowHelp(this.autoUserRelButton, ((bool)(resources.GetObject("autoUserRelButton.ShowHelp"))));
			this.autoUserRelButton.StyleController = this.layoutControl7;
			this.autoUserRelButton.Click += new System.EventHandler(this.autoUserRelButton_Click);
			resources.ApplyResources(this.layoutControlGroup7, "layoutControlGroup7");
			this.layoutControlGroup7.GroupBordersVisible = false;
			((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.layoutControlGroup7.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem36,
            this.layoutControlItem32,
            this.layoutControlGroup8,
            this.emptySpaceItem10,
            this.layoutControlItem34,
            this.layoutControlItem35,
            this.layoutControlItem33,
            this.simpleSeparator1});
			this.layoutControlGroup7.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup7.Name = "Root";
			this.layoutControlGroup7.Size = new System.Drawing.Size(1406, 773);
			this.layoutControlGroup7.TextVisible = false;
			this.layoutControlItem36.Control = this.userFieldRelGridControl;
			resources.ApplyResources(this.layoutControlItem36, "layoutControlItem36");
			this.layoutControlItem36.Location = new System.Drawing.Point(0, 44);
			this.layoutControlItem36.Name = "layoutControlItem36";
			this.layoutControlItem36.Size = new System.Drawing.Size(1048, 729);
			this.layoutControlItem36.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem36.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem36.TextVisible = false;
			this.layoutControlItem32.Control = this.labelControl8;
			resources.ApplyResources(this.layoutControlItem32, "layoutControlItem32");
			this.layoutControlItem32.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem32.Name = "layoutControlItem32";
			this.layoutControlItem32.Size = new System.Drawing.Size(633, 44);
			this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem32.TextVisible = false;
			resources.ApplyResources(this.layoutControlGroup8, "layoutControlGroup8");
			((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.layoutControlGroup8.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem41,
            this.layoutControlItem40,
            this.layoutControlItem39,
            this.layoutControlItem38,
            this.emptySpaceItem9,
            this.simpleSeparator3});
			this.layoutControlGroup8.Location = new System.Drawing.Point(1048, 0);
			this.layoutControlGroup8.Name = "layoutControlGroup8";
			this.layoutControlGroup8.Size = new System.Drawing.Size(358, 773);
			this.layoutControlItem41.Control = this.deleteUserDefinedLinkButton;
			resources.ApplyResources(this.layoutControlItem41, "layoutControlItem41");
			this.layoutControlItem41.Location = new System.Drawing.Point(0, 117);
			this.layoutControlItem41.Name = "layoutControlItem41";
			this.layoutControlItem41.Size = new System.Drawing.Size(320, 38);
			this.layoutControlItem41.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem41.TextVisible = false;
			this.layoutControlItem40.Control = this.addUserDefinedLinkButton;
			resources.ApplyResources(this.layoutControlItem40, "layoutControlItem40");
			this.layoutControlItem40.Location = new System.Drawing.Point(0, 79);
			this.layoutControlItem40.Name = "layoutControlItem40";
			this.layoutControlItem40.Size = new System.Drawing.Size(320, 38);
			this.layoutControlItem40.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem40.TextVisible = false;
			this.layoutControlItem39.Control = this.loadItemUserFieldsButton;
			resources.ApplyResources(this.layoutControlItem39, "layoutControlItem39");
			this.layoutControlItem39.Location = new System.Drawing.Point(0, 38);
			this.layoutControlItem39.Name = "layoutControlItem39";
			this.layoutControlItem39.Size = new System.Drawing.Size(320, 38);
			this.layoutControlItem39.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem39.TextVisible = false;
			this.layoutControlItem38.Control = this.addUserDefinedFolderFieldsButton;
			resources.ApplyResources(this.layoutControlItem38, "layoutControlItem38");
			this.layoutControlItem38.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem38.Name = "layoutControlItem38";
			this.layoutControlItem38.Size = new System.Drawing.Size(320, 38);
			this.layoutControlItem38.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem38.TextVisible = false;
			this.emptySpaceItem9.AllowHotTrack = false;
			resources.ApplyResources(this.emptySpaceItem9, "emptySpaceItem9");
			this.emptySpaceItem9.Location = new System.Drawing.Point(0, 155);
			this.emptySpaceItem9.Name = "emptySpaceItem9";
			this.emptySpaceItem9.Size = new System.Drawing.Size(320, 553);
			this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
			this.simpleSeparator3.AllowHotTrack = false;
			resources.ApplyResources(this.simpleSeparator3, "simpleSeparator3");
			this.simpleSeparator3.Location = new System.Drawing.Point(0, 76);
			this.simpleSeparator3.Name = "simpleSeparator3";
			this.simpleSeparator3.Size = new System.Drawing.Size(320, 3);
			this.emptySpaceItem10.AllowHotTrack = false;
			resources.ApplyResources(this.emptySpaceItem10, "emptySpaceItem10");
			this.emptySpaceItem10.Location = new System.Drawing.Point(633, 0);
			this.emptySpaceItem10.Name = "emptySpaceItem10";
			this.emptySpaceItem10.Size = new System.Drawing.Size(328, 44);
			this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem34.Control = this.saveUserFieldRelButton;
			resources.ApplyResources(this.layoutControlItem34, "layoutControlItem34");
			this.layoutControlItem34.Location = new System.Drawing.Point(1020, 0);
			this.layoutControlItem34.MaxSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem34.MinSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem34.Name = "layoutControlItem34";
			this.layoutControlItem34.Size = new System.Drawing.Size(28, 44);
			this.layoutControlItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem34.TextVisible = false;
			this.layoutControlItem35.Control = this.openUserFieldRelButton1;
			resources.ApplyResources(this.layoutControlItem35, "layoutControlItem35");
			this.layoutControlItem35.Location = new System.Drawing.Point(992, 0);
			this.layoutControlItem35.MaxSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem35.MinSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem35.Name = "layoutControlItem35";
			this.layoutControlItem35.Size = new System.Drawing.Size(28, 44);
			this.layoutControlItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem35.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem35.TextVisible = false;
			this.layoutControlItem33.Control = this.autoUserRelButton;
			resources.ApplyResources(this.layoutControlItem33, "layoutControlItem33");
			this.layoutControlItem33.Location = new System.Drawing.Point(961, 0);
			this.layoutControlItem33.MaxSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem33.MinSize = new System.Drawing.Size(28, 26);
			this.layoutControlItem33.Name = "layoutControlItem33";
			this.layoutControlItem33.Size = new System.Drawing.Size(28, 44);
			this.layoutControlItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem33.TextVisible = false;
			this.simpleSeparator1.AllowHotTrack = false;
			this.simpleSeparator1.Location = new System.Drawing.Point(989, 0);
			this.simpleSeparator1.Name = "simpleSeparator1";
			this.simpleSeparator1.Size = new System.Drawing.Size(3, 44);
			this.completionWizardPage1.Controls.Add(this.layoutControl9);
			this.helpProvider1.SetHelpKeyword(this.completionWizardPage1, resources.GetString("completionWizardPage1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.completionWizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("completionWizardPage1.HelpNavigator"))));
			resources.ApplyResources(this.completionWizardPage1, "completionWizardPage1");
			this.completionWizardPage1.Name = "completionWizardPage1";
			this.helpProvider1.SetShowHelp(this.completionWizardPage1, ((bool)(resources.GetObject("completionWizardPage1.ShowHelp"))));
			this.completionWizardPage1.Tag = "User-defined SQL-command (SELECT) for source data.";
			this.layoutControl9.AllowCustomization = false;
			this.layoutControl9.Controls.Add(this.labelControl10);
			this.layoutControl9.Controls.Add(this.warningsMemoEdit);
			resources.ApplyResources(this.layoutControl9, "layoutControl9");
			this.layoutControl9.Name = "layoutControl9";
			this.layoutControl9.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(963, 386, 250, 350);
			this.layoutControl9.Root = this.layoutControlGroup10;
			resources.ApplyResources(this.labelControl10, "labelControl10");
			this.labelControl10.Name = "labelControl10";
			this.helpProvider1.SetShowHelp(this.labelControl10, ((bool)(resources.GetObject("labelControl10.ShowHelp"))));
			this.labelControl10.StyleController = this.layoutControl9;
			resources.ApplyResources(this.warningsMemoEdit, "warningsMemoEdit");
			this.warningsMemoEdit.Name = "warningsMemoEdit";
			this.warningsMemoEdit.Properties.NullValuePrompt = resources.GetString("warningsMemoEdit.Properties.NullValuePrompt");
			this.warningsMemoEdit.Properties.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.warningsMemoEdit, ((bool)(resources.GetObject("warningsMemoEdit.ShowHelp"))));
			this.warningsMemoEdit.StyleController = this.layoutControl9;
			resources.ApplyResources(this.layoutControlGroup10, "layoutControlGroup10");
			this.layoutControlGroup10.GroupBordersVisible = false;
			((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.layoutControlGroup10.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem45,
            this.layoutControlItem47,
            this.emptySpaceItem14});
			this.layoutControlGroup10.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup10.Name = "Root";
			this.layoutControlGroup10.Size = new System.Drawing.Size(1406, 773);
			this.layoutControlGroup10.TextVisible = false;
			this.layoutControlItem45.Control = this.warningsMemoEdit;
			resources.ApplyResources(this.layoutControlItem45, "layoutControlItem45");
			this.layoutControlItem45.Location = new System.Drawing.Point(0, 54);
			this.layoutControlItem45.Name = "layoutControlItem45";
			this.layoutControlItem45.Size = new System.Drawing.Size(1406, 719);
			this.layoutControlItem45.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem45.TextSize = new System.Drawing.Size(81, 19);
			this.layoutControlItem47.Control = this.labelControl10;
			resources.ApplyResources(this.layoutControlItem47, "layoutControlItem47");
			this.layoutControlItem47.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem47.Name = "layoutControlItem47";
			this.layoutControlItem47.Size = new System.Drawing.Size(1406, 44);
			this.layoutControlItem47.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem47.TextVisible = false;
			this.emptySpaceItem14.AllowHotTrack = false;
			resources.ApplyResources(this.emptySpaceItem14, "emptySpaceItem14");
			this.emptySpaceItem14.Location = new System.Drawing.Point(0, 44);
			this.emptySpaceItem14.MaxSize = new System.Drawing.Size(0, 10);
			this.emptySpaceItem14.MinSize = new System.Drawing.Size(10, 10);
			this.emptySpaceItem14.Name = "emptySpaceItem14";
			this.emptySpaceItem14.Size = new System.Drawing.Size(1406, 10);
			this.emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
			this.primaryKeyWizardPage.Controls.Add(this.layoutControl5);
			this.helpProvider1.SetHelpKeyword(this.primaryKeyWizardPage, resources.GetString("primaryKeyWizardPage.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.primaryKeyWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("primaryKeyWizardPage.HelpNavigator"))));
			resources.ApplyResources(this.primaryKeyWizardPage, "primaryKeyWizardPage");
			this.primaryKeyWizardPage.Name = "primaryKeyWizardPage";
			this.helpProvider1.SetShowHelp(this.primaryKeyWizardPage, ((bool)(resources.GetObject("primaryKeyWizardPage.ShowHelp"))));
			this.primaryKeyWizardPage.Tag = "";
			this.layoutControl5.AllowCustomization = false;
			this.layoutControl5.Controls.Add(this.labelControl1);
			this.layoutControl5.Controls.Add(this.calcPrimaryKeySettings);
			this.layoutControl5.Controls.Add(this.pkIsAutoValueCheckEdit);
			this.layoutControl5.Controls.Add(this.tempKeyGridLookUpEdit);
			this.layoutControl5.Controls.Add(this.primaryKeyGridLookUpEdit);
			this.layoutControl5.Controls.Add(this.setDummyAutoValueCheckEdit);
			resources.ApplyResources(this.layoutControl5, "layoutControl5");
			this.layoutControl5.Name = "layoutControl5";
			this.layoutControl5.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1003, 518, 250, 350);
			this.layoutControl5.Root = this.layoutControlGroup5;
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.StyleController = this.layoutControl5;
			this.calcPrimaryKeySettings.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("calcPrimaryKeySettings.ImageOptions.Image")));
			this.calcPrimaryKeySettings.ImageOptions.ImageIndex = 8;
			this.calcPrimaryKeySettings.ImageOptions.ImageList = this.imageCollection1;
			resources.ApplyResources(this.calcPrimaryKeySettings, "calcPrimaryKeySettings");
			this.calcPrimaryKeySettings.Name = "calcPrimaryKeySettings";
			this.helpProvider1.SetShowHelp(this.calcPrimaryKeySettings, ((bool)(resources.GetObject("calcPrimaryKeySettings.ShowHelp"))));
			this.calcPrimaryKeySettings.StyleController = this.layoutControl5;
			this.calcPrimaryKeySettings.Click += new System.EventHandler(this.calcPrimaryKeySettings_Click);
			this.pkIsAutoValueCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pkPropertiesBindingSource, "PkIsAutoValue", true));
			resources.ApplyResources(this.pkIsAutoValueCheckEdit, "pkIsAutoValueCheckEdit");
			this.pkIsAutoValueCheckEdit.Name = "pkIsAutoValueCheckEdit";
			this.pkIsAutoValueCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("pkIsAutoValueCheckEdit.Properties.AutoHeight")));
			this.pkIsAutoValueCheckEdit.Properties.Caption = resources.GetString("pkIsAutoValueCheckEdit.Properties.Caption");
			this.pkIsAutoValueCheckEdit.Properties.DisplayValueChecked = resources.GetString("pkIsAutoValueCheckEdit.Properties.DisplayValueChecked");
			this.pkIsAutoValueCheckEdit.Properties.DisplayValueGrayed = resources.GetString("pkIsAutoValueCheckEdit.Properties.DisplayValueGrayed");
			this.pkIsAutoValueCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("pkIsAutoValueCheckEdit.Properties.DisplayValueUnchecked");
			this.helpProvider1.SetShowHelp(this.pkIsAutoValueCheckEdit, ((bool)(resources.GetObject("pkIsAutoValueCheckEdit.ShowHelp"))));
			this.pkIsAutoValueCheckEdit.StyleController = this.layoutControl5;
			this.pkIsAutoValueCheckEdit.CheckedChanged += new System.EventHandler(this.pkIsAutoValueCheckEdit_CheckedChanged);
			this.pkPropertiesBindingSource.DataSource = typeof(PrimaryKeyProperties);
			this.tempKeyGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pkPropertiesBindingSource, "TempKeyField", true));
			resources.ApplyResources(this.tempKeyGridLookUpEdit, "tempKeyGridLookUpEdit");
			this.tempKeyGridLookUpEdit.Name = "tempKeyGridLookUpEdit";
			this.tempKeyGridLookUpEdit.Properties.AutoHeight = ((bool)(resources.GetObject("tempKeyGridLookUpEdit.Properties.AutoHeight")));
			this.tempKeyGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tempKeyGridLookUpEdit.Properties.Buttons"))))});
			this.tempKeyGridLookUpEdit.Properties.DataSource = this.tableFieldsBindingSource;
			this.tempKeyGridLookUpEdit.Properties.NullValuePrompt = resources.GetString("tempKeyGridLookUpEdit.Properties.NullValuePrompt");
			this.tempKeyGridLookUpEdit.Properties.View = this.tempFieldGridView;
			this.helpProvider1.SetShowHelp(this.tempKeyGridLookUpEdit, ((bool)(resources.GetObject("tempKeyGridLookUpEdit.ShowHelp"))));
			this.tempKeyGridLookUpEdit.StyleController = this.layoutControl5;
			this.tempFieldGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName1,
            this.colDataType3});
			this.tempFieldGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.tempFieldGridView.Name = "tempFieldGridView";
			this.tempFieldGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.tempFieldGridView.OptionsView.ShowGroupPanel = false;
			resources.ApplyResources(this.colName1, "colName1");
			this.colName1.FieldName = "Name";
		}
    }
}
