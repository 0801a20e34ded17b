
namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));

            // ProfileWizard
            //
            // syncProfileWizardControl
            //
            this.syncProfileWizardControl.Controls.Add(this.primaryKeyWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.commonSettingsWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.dynamicProfileWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.attachmentWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.dataUpdatingWizardPage);
            resources.ApplyResources(this.syncProfileWizardControl, "syncProfileWizardControl");
            this.syncProfileWizardControl.HelpVisible = true;
            this.syncProfileWizardControl.Name = "syncProfileWizardControl";
            this.syncProfileWizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
                this.welcomeWizardPage,
                this.dynamicProfileWizardPage,
                this.commonSettingsWizardPage,
                this.outlookConnectionWizardPage,
                this.dbConnectionWizardPage,
                this.stdFieldRelWizardPage,
                this.userFieldsRelationWizardPage,
                this.primaryKeyWizardPage,
                this.dataUpdatingWizardPage,
                this.attachmentWizardPage,
                this.completionWizardPage1});
            this.helpProvider1.SetShowHelp(this.syncProfileWizardControl, ((bool)(resources.GetObject("syncProfileWizardControl.ShowHelp"))));
            this.syncProfileWizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.syncProfileWizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.syncProfileWizardControl_SelectedPageChanging);
            this.syncProfileWizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.syncProfileWizardControl_FinishClick);
            this.syncProfileWizardControl.HelpClick += new DevExpress.XtraWizard.WizardButtonClickEventHandler(this.syncProfileWizardControl_HelpClick);
            // 
            // WelcomeWizardPage
            // 
            this.welcomeWizardPage.Controls.Add(this.layoutControl2);
            this.helpProvider1.SetHelpKeyword(this.welcomeWizardPage, resources.GetString("welcomeWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.welcomeWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("welcomeWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.welcomeWizardPage, "welcomeWizardPage");
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.helpProvider1.SetShowHelp(this.welcomeWizardPage, ((bool)(resources.GetObject("welcomeWizardPage.ShowHelp"))));
            // 
            // layoutControl2
            // 
            this.layoutControl2.AllowCustomization = false;
            this.layoutControl2.Controls.Add(this.deleteAllEwsItemsButton);
            this.layoutControl2.Controls.Add(this.welcomeLabel);
            this.layoutControl2.Controls.Add(this.setResetFlagButton);
            this.layoutControl2.Controls.Add(this.textEdit1);
            this.layoutControl2.Controls.Add(this.unlockEditingButton);
            this.layoutControl2.Controls.Add(this.resetStateButton);
            this.layoutControl2.Controls.Add(this.memoEdit1);
            this.layoutControl2.Controls.Add(this.resetFlagComboBoxEdit);
            this.layoutControl2.Controls.Add(this.labelControl15);
            this.layoutControl2.Controls.Add(this.showPage9CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage8CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage7CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage6CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage5CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage4CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage3CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage2CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage1CheckEdit);
            resources.ApplyResources(this.layoutControl2, "layoutControl2");
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(979, 454, 250, 350);
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.helpProvider1.SetShowHelp(this.layoutControl2, ((bool)(resources.GetObject("layoutControl2.ShowHelp"))));

            //
            // deleteAllEwsItemsButton
            // 
            resources.ApplyResources(this.deleteAllEwsItemsButton, "deleteAllEwsItemsButton");
            this.deleteAllEwsItemsButton.Name = "deleteAllEwsItemsButton";
            this.deleteAllEwsItemsButton.StyleController = this.layoutControl2;
            this.deleteAllEwsItemsButton.Click += new System.EventHandler(this.deleteAllEwsItemsButton_Click);
            // 
            // welcomeLabel
            // 
            resources.ApplyResources(this.welcomeLabel, "welcomeLabel");
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.StyleController = this.layoutControl2;
            // 
            // setResetFlagButton
            // 
            resources.ApplyResources(this.setResetFlagButton, "setResetFlagButton");
            this.setResetFlagButton.Name = "setResetFlagButton";
            this.setResetFlagButton.StyleController = this.layoutControl2;
            this.setResetFlagButton.Click += new System.EventHandler(this.setResetFlagButton_Click);
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "Uid", true));
            resources.ApplyResources(this.textEdit1, "textEdit1");
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEdit1.Properties.ReadOnly = true;
            this.textEdit1.StyleController = this.layoutControl2;
            // 
            // profileBindingSource
            // 
            this.profileBindingSource.DataSource = typeof(OutlookSyncDb.SynchronizeProfile.Profile);
            // 
            // unlockEditingButton
            // 
            this.unlockEditingButton.Appearance.Options.UseTextOptions = true;
            this.unlockEditingButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.unlockEditingButton.ImageOptions.ImageIndex = 0;
            this.unlockEditingButton.ImageOptions.ImageList = this.imageCollection1;
            this.unlockEditingButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.unlockEditingButton, "unlockEditingButton");
            this.unlockEditingButton.Name = "unlockEditingButton";
            this.helpProvider1.SetShowHelp(this.unlockEditingButton, ((bool)(resources.GetObject("unlockEditingButton.ShowHelp"))));
            this.unlockEditingButton.StyleController = this.layoutControl2;
            this.unlockEditingButton.Click += new System.EventHandler(this.unlockEditingButton_Click);
            this.unlockEditingButton.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.unlockEditingButton_MouseDoubleClick);
            // 
            // resetStateButton
            // 
            this.resetStateButton.Appearance.Options.UseTextOptions = true;
            this.resetStateButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.resetStateButton.ImageOptions.ImageIndex = 1;
            this.resetStateButton.ImageOptions.ImageList = this.imageCollection1;
            this.resetStateButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.resetStateButton, "resetStateButton");
            this.resetStateButton.Name = "resetStateButton";
            this.helpProvider1.SetShowHelp(this.resetStateButton, ((bool)(resources.GetObject("resetStateButton.ShowHelp"))));
            this.resetStateButton.StyleController = this.layoutControl2;
            this.resetStateButton.Click += new System.EventHandler(this.resetStateButton_Click);
            // 
            // memoEdit1
            // 
            resources.ApplyResources(this.memoEdit1, "memoEdit1");
            this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "Description", true));
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit1.Properties.Appearance.Font")));
            this.memoEdit1.Properties.Appearance.Options.UseFont = true;
            this.memoEdit1.Properties.NullValuePrompt = resources.GetString("memoEdit1.Properties.NullValuePrompt");
            this.helpProvider1.SetShowHelp(this.memoEdit1, ((bool)(resources.GetObject("memoEdit1.ShowHelp"))));
            this.memoEdit1.StyleController = this.layoutControl2;
            // 
            // resetFlagComboBoxEdit
            // 
            resources.ApplyResources(this.resetFlagComboBoxEdit, "resetFlagComboBoxEdit");
            this.resetFlagComboBoxEdit.MenuManager = this.barManager1;
            this.resetFlagComboBoxEdit.Name = "resetFlagComboBoxEdit";
            this.resetFlagComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("resetFlagComboBoxEdit.Properties.Buttons"))))});
            this.resetFlagComboBoxEdit.StyleController = this.layoutControl2;
            // 
            // barManager1
            //
            this.barManager1.DockControls.Add(barDockControlTop);
            this.barManager1.DockControls.Add(barDockControlBottom);
            this.barManager1.DockControls.Add(barDockControlLeft);
            this.barManager1.DockControls.Add(barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.dynProfileMgtDbBarButtonItem,
            this.dynProfileDbBarButtonItem,
            this.dynProfileDeleteBindingBarButtonItem,
            this.dynProfileMultiDbBarButtonItem,
            this.dynProfileAdGroupBarButtonItem,
            this.showGetItemsResponseDataGridButton,
            this.showGetItemsResponseTransformedButton,
            this.showGetItemsResponseDataTransformedButton,
            this.dynProfileSharedMgtDbBarButtonItem});
            this.barManager1.MaxItemId = 9;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // dynProfileMgtDbBarButtonItem
            //
            resources.ApplyResources(this.dynProfileMgtDbBarButtonItem, "dynProfileMgtDbBarButtonItem");
            this.dynProfileMgtDbBarButtonItem.Id = 0;
            this.dynProfileMgtDbBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dynProfileMgtDbBarButtonItem.ImageOptions.Image")));
            this.dynProfileMgtDbBarButtonItem.Name = "dynProfileMgtDbBarButtonItem";
            this.dynProfileMgtDbBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileMgtDbBarButtonItem_ItemClick);
            // 
            // dynProfileDbBarButtonItem
            //
            resources.ApplyResources(this.dynProfileDbBarButtonItem, "dynProfileDbBarButtonItem");
            this.dynProfileDbBarButtonItem.Id = 1;
            this.dynProfileDbBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dynProfileDbBarButtonItem.ImageOptions.Image")));
            this.dynProfileDbBarButtonItem.Name = "dynProfileDbBarButtonItem";
            this.dynProfileDbBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileDbBarButtonItem_ItemClick);
            // 
            // dynProfileDeleteBindingBarButtonItem
            //
            resources.ApplyResources(this.dynProfileDeleteBindingBarButtonItem, "dynProfileDeleteBindingBarButtonItem");
            this.dynProfileDeleteBindingBarButtonItem.Id = 2;
            this.dynProfileDeleteBindingBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dynProfileDeleteBindingBarButtonItem.ImageOptions.Image")));
            this.dynProfileDeleteBindingBarButtonItem.Name = "dynProfileDeleteBindingBarButtonItem";
            this.dynProfileDeleteBindingBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileDeleteBindingBarButtonItem_ItemClick);
            // 
            // dynProfileMultiDbBarButtonItem
            //
            resources.ApplyResources(this.dynProfileMultiDbBarButtonItem, "dynProfileMultiDbBarButtonItem");
            this.dynProfileMultiDbBarButtonItem.Id = 3;
            this.dynProfileMultiDbBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dynProfileMultiDbBarButtonItem.ImageOptions.Image")));
            this.dynProfileMultiDbBarButtonItem.Name = "dynProfileMultiDbBarButtonItem";
            this.dynProfileMultiDbBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileMultiDbBarButtonItem_ItemClick);
            // 
            // dynProfileAdGroupBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileAdGroupBarButtonItem, "dynProfileAdGroupBarButtonItem");
            this.dynProfileAdGroupBarButtonItem.Id = 4;
            this.dynProfileAdGroupBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dynProfileAdGroupBarButtonItem.ImageOptions.Image")));
            this.dynProfileAdGroupBarButtonItem.Name = "dynProfileAdGroupBarButtonItem";
            this.dynProfileAdGroupBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileAdGroupBarButtonItem_ItemClick);
            // 
            // showGetItemsResponseDataGridButton
            //
            resources.ApplyResources(this.showGetItemsResponseDataGridButton, "showGetItemsResponseDataGridButton");
            this.showGetItemsResponseDataGridButton.Id = 5;
            this.showGetItemsResponseDataGridButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("showGetItemsResponseDataGridButton.ImageOptions.Image")));
            this.showGetItemsResponseDataGridButton.Name = "showGetItemsResponseDataGridButton";            
            this.showGetItemsResponseDataGridButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showGetItemsResponseDataGridButton_ItemClick);
            // 
            // showGetItemsResponseTransformedButton
            //
            resources.ApplyResources(this.showGetItemsResponseTransformedButton, "showGetItemsResponseTransformedButton");
            this.showGetItemsResponseTransformedButton.Id = 6;           
            this.showGetItemsResponseTransformedButton.Name = "showGetItemsResponseTransformedButton";            
            // 
            // showGetItemsResponseDataTransformedButton
            //
            resources.ApplyResources(this.showGetItemsResponseDataTransformedButton, "showGetItemsResponseDataTransformedButton");
            this.showGetItemsResponseDataTransformedButton.Id = 7;
            this.showGetItemsResponseDataTransformedButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("showGetItemsResponseDataTransformedButton.ImageOptions.Image")));
            this.showGetItemsResponseDataTransformedButton.Name = "showGetItemsResponseDataTransformedButton";            
            this.showGetItemsResponseDataTransformedButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showGetItemsResponseDataTransformedButton_ItemClick);
            // 
            // dynProfileSharedMgtDbBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileSharedMgtDbBarButtonItem, "dynProfileSharedMgtDbBarButtonItem");
            this.dynProfileSharedMgtDbBarButtonItem.Id = 8;
            this.dynProfileSharedMgtDbBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dynProfileSharedMgtDbBarButtonItem.ImageOptions.Image")));
            this.dynProfileSharedMgtDbBarButtonItem.Name = "dynProfileSharedMgtDbBarButtonItem";
            this.dynProfileSharedMgtDbBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileSharedMgtDbBarButtonItem_ItemClick);
            // 
            // labelControl15
            // 
            resources.ApplyResources(this.labelControl15, "labelControl15");
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.StyleController = this.layoutControl2;
            // 
            // showPage9CheckEdit
            // 
            this.showPage9CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage9", true));
            resources.ApplyResources(this.showPage9CheckEdit, "showPage9CheckEdit");
            this.showPage9CheckEdit.MenuManager = this.barManager1;
            this.showPage9CheckEdit.Name = "showPage9CheckEdit";
            this.showPage9CheckEdit.Properties.Caption = resources.GetString("showPage9CheckEdit.Properties.Caption");
            this.showPage9CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage8CheckEdit
            // 
            this.showPage8CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage8", true));
            resources.ApplyResources(this.showPage8CheckEdit, "showPage8CheckEdit");
            this.showPage8CheckEdit.MenuManager = this.barManager1;
            this.showPage8CheckEdit.Name = "showPage8CheckEdit";
            this.showPage8CheckEdit.Properties.Caption = resources.GetString("showPage8CheckEdit.Properties.Caption");
            this.showPage8CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage7CheckEdit
            // 
            this.showPage7CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage7", true));
            resources.ApplyResources(this.showPage7CheckEdit, "showPage7CheckEdit");
            this.showPage7CheckEdit.MenuManager = this.barManager1;
            this.showPage7CheckEdit.Name = "showPage7CheckEdit";
            this.showPage7CheckEdit.Properties.Caption = resources.GetString("showPage7CheckEdit.Properties.Caption");
            this.showPage7CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage6CheckEdit
            // 
            this.showPage6CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage6", true));
            resources.ApplyResources(this.showPage6CheckEdit, "showPage6CheckEdit");
            this.showPage6CheckEdit.MenuManager = this.barManager1;
            this.showPage6CheckEdit.Name = "showPage6CheckEdit";
            this.showPage6CheckEdit.Properties.Caption = resources.GetString("showPage6CheckEdit.Properties.Caption");
            this.showPage6CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage5CheckEdit
            // 
            this.showPage5CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage5", true));
            resources.ApplyResources(this.showPage5CheckEdit, "showPage5CheckEdit");
            this.showPage5CheckEdit.MenuManager = this.barManager1;
            this.showPage5CheckEdit.Name = "showPage5CheckEdit";
            this.showPage5CheckEdit.Properties.Caption = resources.GetString("showPage5CheckEdit.Properties.Caption");
            this.showPage5CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage4CheckEdit
            // 
            this.showPage4CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage4", true));
            resources.ApplyResources(this.showPage4CheckEdit, "showPage4CheckEdit");
            this.showPage4CheckEdit.MenuManager = this.barManager1;
            this.showPage4CheckEdit.Name = "showPage4CheckEdit";
            this.showPage4CheckEdit.Properties.Caption = resources.GetString("showPage4CheckEdit.Properties.Caption");
            this.showPage4CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage3CheckEdit
            // 
            this.showPage3CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage3", true));
            resources.ApplyResources(this.showPage3CheckEdit, "showPage3CheckEdit");
            this.showPage3CheckEdit.MenuManager = this.barManager1;
            this.showPage3CheckEdit.Name = "showPage3CheckEdit";
            this.showPage3CheckEdit.Properties.Caption = resources.GetString("showPage3CheckEdit.Properties.Caption");
            this.showPage3CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage2CheckEdit
            // 
            this.showPage2CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage2", true));
            resources.ApplyResources(this.showPage2CheckEdit, "showPage2CheckEdit");
            this.showPage2CheckEdit.MenuManager = this.barManager1;
            this.showPage2CheckEdit.Name = "showPage2CheckEdit";
            this.showPage2CheckEdit.Properties.Caption = resources.GetString("showPage2CheckEdit.Properties.Caption");
            this.showPage2CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage1CheckEdit
            // 
            this.showPage1CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage1", true));
            resources.ApplyResources(this.showPage1CheckEdit, "showPage1CheckEdit");
            this.showPage1CheckEdit.MenuManager = this.barManager1;
            this.showPage1CheckEdit.Name = "showPage1CheckEdit";
            this.showPage1CheckEdit.Properties.Caption = resources.GetString("showPage1CheckEdit.Properties.Caption");
            this.showPage1CheckEdit.StyleController = this.layoutControl2;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.unlockEditingLayoutControlItem,
            this.resetStateLayoutControlItem,
            this.layoutControlItem14,
            this.emptySpaceItem12,
            this.resetFlagLayoutControlGroup,
            this.emptySpaceItem8,
            this.layoutControlItem70,
            this.tabbedControlGroup6});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // unlockEditingLayoutControlItem
            // 
            this.unlockEditingLayoutControlItem.Control = this.unlockEditingButton;
            resources.ApplyResources(this.unlockEditingLayoutControlItem, "unlockEditingLayoutControlItem");
            this.unlockEditingLayoutControlItem.Location = new System.Drawing.Point(923, 42);
            this.unlockEditingLayoutControlItem.Name = "unlockEditingLayoutControlItem";
            this.unlockEditingLayoutControlItem.Size = new System.Drawing.Size(483, 38);
            this.unlockEditingLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.unlockEditingLayoutControlItem.TextVisible = false;
            // 
            // resetStateLayoutControlItem
            // 
            this.resetStateLayoutControlItem.Control = this.resetStateButton;
            resources.ApplyResources(this.resetStateLayoutControlItem, "resetStateLayoutControlItem");
            this.resetStateLayoutControlItem.Location = new System.Drawing.Point(923, 80);
            this.resetStateLayoutControlItem.Name = "resetStateLayoutControlItem";
            this.resetStateLayoutControlItem.Size = new System.Drawing.Size(483, 38);
            this.resetStateLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.resetStateLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.textEdit1;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(923, 0);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(483, 32);
            this.layoutControlItem14.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(28, 19);
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem12, "emptySpaceItem12");
            this.emptySpaceItem12.Location = new System.Drawing.Point(923, 32);
            this.emptySpaceItem12.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem12.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(483, 10);
            this.emptySpaceItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // resetFlagLayoutControlGroup
            // 
            resources.ApplyResources(this.resetFlagLayoutControlGroup, "resetFlagLayoutControlGroup");
            this.resetFlagLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem75,
            this.layoutControlItem76,
            this.layoutControlItem109,
            this.simpleSeparator2});
            this.resetFlagLayoutControlGroup.Location = new System.Drawing.Point(923, 128);
            this.resetFlagLayoutControlGroup.Name = "resetFlagLayoutControlGroup";
            this.resetFlagLayoutControlGroup.Size = new System.Drawing.Size(483, 198);
            this.resetFlagLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem75
            // 
            this.layoutControlItem75.Control = this.resetFlagComboBoxEdit;
            resources.ApplyResources(this.layoutControlItem75, "layoutControlItem75");
            this.layoutControlItem75.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem75.Name = "layoutControlItem75";
            this.layoutControlItem75.Size = new System.Drawing.Size(445, 54);
            this.layoutControlItem75.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem75.TextSize = new System.Drawing.Size(255, 19);
            // 
            // layoutControlItem76
            // 
            this.layoutControlItem76.Control = this.setResetFlagButton;
            resources.ApplyResources(this.layoutControlItem76, "layoutControlItem76");
            this.layoutControlItem76.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItem76.Name = "layoutControlItem76";
            this.layoutControlItem76.Size = new System.Drawing.Size(445, 38);
            this.layoutControlItem76.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem76.TextVisible = false;
            // 
            // layoutControlItem109
            // 
            this.layoutControlItem109.Control = this.deleteAllEwsItemsButton;
            this.layoutControlItem109.Location = new System.Drawing.Point(0, 95);
            this.layoutControlItem109.Name = "layoutControlItem109";
            this.layoutControlItem109.Size = new System.Drawing.Size(445, 38);
            this.layoutControlItem109.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem109.TextVisible = false;
            // 
            // simpleSeparator2
            // 
            this.simpleSeparator2.AllowHotTrack = false;
            this.simpleSeparator2.Location = new System.Drawing.Point(0, 92);
            this.simpleSeparator2.Name = "simpleSeparator2";
            this.simpleSeparator2.Size = new System.Drawing.Size(445, 3);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.Location = new System.Drawing.Point(923, 118);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(483, 10);
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem70
            // 
            this.layoutControlItem70.Control = this.welcomeLabel;
            this.layoutControlItem70.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem70.Name = "layoutControlItem70";
            this.layoutControlItem70.Size = new System.Drawing.Size(923, 326);
            this.layoutControlItem70.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem70.TextVisible = false;
            // 
            // tabbedControlGroup6
            // 
            this.tabbedControlGroup6.Location = new System.Drawing.Point(0, 326);
            this.tabbedControlGroup6.Name = "tabbedControlGroup6";
            this.tabbedControlGroup6.SelectedTabPage = this.layoutControlGroup19;
            this.tabbedControlGroup6.SelectedTabPageIndex = 0;
            this.tabbedControlGroup6.Size = new System.Drawing.Size(1406, 447);
            this.tabbedControlGroup6.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup19,
            this.layoutControlGroup28});
            // 
            // layoutControlGroup19
            // 
            this.layoutControlGroup19.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13});
            this.layoutControlGroup19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup19.Name = "layoutControlGroup19";
            this.layoutControlGroup19.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup19.Size = new System.Drawing.Size(1367, 376);
            resources.ApplyResources(this.layoutControlGroup19, "layoutControlGroup19");
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.memoEdit1;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(1367, 376);
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlGroup28
            // 
            this.layoutControlGroup28.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem112,
            this.layoutControlItem82,
            this.layoutControlItem122,
            this.layoutControlItem114,
            this.layoutControlItem117,
            this.layoutControlItem118,
            this.layoutControlItem119,
            this.layoutControlItem120,
            this.layoutControlItem121});
            this.layoutControlGroup28.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup28.Name = "layoutControlGroup28";
            this.layoutControlGroup28.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup28.Size = new System.Drawing.Size(1367, 376);
            resources.ApplyResources(this.layoutControlGroup28, "layoutControlGroup28");
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.showPage1CheckEdit;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 44);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(456, 29);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem112
            // 
            this.layoutControlItem112.Control = this.showPage3CheckEdit;
            this.layoutControlItem112.Location = new System.Drawing.Point(0, 102);
            this.layoutControlItem112.Name = "layoutControlItem112";
            this.layoutControlItem112.Size = new System.Drawing.Size(456, 274);
            this.layoutControlItem112.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem112.TextVisible = false;
            // 
            // layoutControlItem82
            // 
            this.layoutControlItem82.Control = this.showPage2CheckEdit;
            this.layoutControlItem82.Location = new System.Drawing.Point(0, 73);
            this.layoutControlItem82.Name = "layoutControlItem82";
            this.layoutControlItem82.Size = new System.Drawing.Size(456, 29);
            this.layoutControlItem82.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem82.TextVisible = false;
            // 
            // layoutControlItem122
            // 
            this.layoutControlItem122.Control = this.labelControl15;
            this.layoutControlItem122.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem122.Name = "layoutControlItem122";
            this.layoutControlItem122.Size = new System.Drawing.Size(1367, 44);
            this.layoutControlItem122.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem122.TextVisible = false;
            // 
            // layoutControlItem114
            // 
            this.layoutControlItem114.Control = this.showPage4CheckEdit;
            this.layoutControlItem114.Location = new System.Drawing.Point(456, 44);
            this.layoutControlItem114.Name = "layoutControlItem114";
            this.layoutControlItem114.Size = new System.Drawing.Size(456, 29);
            this.layoutControlItem114.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem114.TextVisible = false;
            // 
            // layoutControlItem117
            // 
            this.layoutControlItem117.Control = this.showPage5CheckEdit;
            this.layoutControlItem117.Location = new System.Drawing.Point(456, 73);
            this.layoutControlItem117.Name = "layoutControlItem117";
            this.layoutControlItem117.Size = new System.Drawing.Size(456, 29);
            this.layoutControlItem117.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem117.TextVisible = false;
            // 
            // layoutControlItem118
            // 
            this.layoutControlItem118.Control = this.showPage6CheckEdit;
            this.layoutControlItem118.Location = new System.Drawing.Point(456, 102);
            this.layoutControlItem118.Name = "layoutControlItem118";
            this.layoutControlItem118.Size = new System.Drawing.Size(456, 274);
            this.layoutControlItem118.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem118.TextVisible = false;
            // 
            // layoutControlItem119
            // 
            this.layoutControlItem119.Control = this.showPage7CheckEdit;
            this.layoutControlItem119.Location = new System.Drawing.Point(912, 44);
            this.layoutControlItem119.Name = "layoutControlItem119";
            this.layoutControlItem119.Size = new System.Drawing.Size(455, 29);
            this.layoutControlItem119.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem119.TextVisible = false;
            // 
            // layoutControlItem120
            // 
            this.layoutControlItem120.Control = this.showPage8CheckEdit;
            this.layoutControlItem120.Location = new System.Drawing.Point(912, 73);
            this.layoutControlItem120.Name = "layoutControlItem120";
            this.layoutControlItem120.Size = new System.Drawing.Size(455, 29);
            this.layoutControlItem120.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem120.TextVisible = false;
            // 
            // layoutControlItem121
            // 
            this.layoutControlItem121.Control = this.showPage9CheckEdit;
            this.layoutControlItem121.Location = new System.Drawing.Point(912, 102);
            this.layoutControlItem121.Name = "layoutControlItem121";
            this.layoutControlItem121.Size = new System.Drawing.Size(455, 274);
            this.layoutControlItem121.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem121.TextVisible = false;

            // 
            // outlookConnectionWizardPage
            // 
            this.outlookConnectionWizardPage.Controls.Add(this.layoutControl1);
            this.helpProvider1.SetHelpKeyword(this.outlookConnectionWizardPage, resources.GetString("outlookConnectionWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.outlookConnectionWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("outlookConnectionWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.outlookConnectionWizardPage, "outlookConnectionWizardPage");
            this.outlookConnectionWizardPage.Name = "outlookConnectionWizardPage";
            this.helpProvider1.SetShowHelp(this.outlookConnectionWizardPage, ((bool)(resources.GetObject("outlookConnectionWizardPage.ShowHelp"))));
            this.outlookConnectionWizardPage.Tag = "User-defined SQL-command (SELECT) for source data.";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.outlookConnectionLabelControl);
            this.layoutControl1.Controls.Add(this.outlookPropertyDescriptionControl);
            this.layoutControl1.Controls.Add(this.ewsConnectionWizardButton);
            this.layoutControl1.Controls.Add(this.checkOutlookConnectionButton);
            this.layoutControl1.Controls.Add(this.outlookPropertyGridControl);
            this.layoutControl1.Controls.Add(this.ewsFolderPropertyGridControl);
            this.layoutControl1.Controls.Add(this.rdoFolderPropertyGridControl);
            this.layoutControl1.Controls.Add(this.outlookSyncPropertiesPropertyGridControl);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(979, 390, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // outlookConnectionLabelControl
            // 
            this.outlookConnectionLabelControl.AllowHtmlString = true;
            resources.ApplyResources(this.outlookConnectionLabelControl, "outlookConnectionLabelControl");
            this.outlookConnectionLabelControl.Name = "outlookConnectionLabelControl";
            this.outlookConnectionLabelControl.StyleController = this.layoutControl1;
            // 
            // outlookPropertyDescriptionControl
            // 
            this.outlookPropertyDescriptionControl.Appearance.Description.Options.UseTextOptions = true;
            this.outlookPropertyDescriptionControl.Appearance.Description.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            resources.ApplyResources(this.outlookPropertyDescriptionControl, "outlookPropertyDescriptionControl");
            this.outlookPropertyDescriptionControl.Name = "outlookPropertyDescriptionControl";
            this.outlookPropertyDescriptionControl.PropertyGrid = this.outlookPropertyGridControl;
            this.helpProvider1.SetShowHelp(this.outlookPropertyDescriptionControl, ((bool)(resources.GetObject("outlookPropertyDescriptionControl.ShowHelp"))));
            this.outlookPropertyDescriptionControl.TabStop = false;
            // 
            // outlookPropertyGridControl
            // 
            this.outlookPropertyGridControl.AutoGenerateRows = false;
            this.outlookPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.outlookPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.defaultBoolCheckEdit)});
            resources.ApplyResources(this.outlookPropertyGridControl, "outlookPropertyGridControl");
            this.outlookPropertyGridControl.Name = "outlookPropertyGridControl";
            this.outlookPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.outlookPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.outlookProfilesComboBox,
            this.ewsPasswordTextEdit,
            this.ewsTimeoutSpinEdit,
            this.ewsTimeZoneComboBox,
            this.ewsTimeZoneLookUpEdit});
            this.outlookPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.logonCategoryRow,
            this.exchangeCategoryRow,
            this.outlookCategoryRow,
            this.ewsCategoryRow});
            this.helpProvider1.SetShowHelp(this.outlookPropertyGridControl, ((bool)(resources.GetObject("outlookPropertyGridControl.ShowHelp"))));
            this.outlookPropertyGridControl.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.outlookPropertyGridControl_FocusedRowChanged);
            this.outlookPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.outlookPropertyGridControl_CellValueChanged);
            this.outlookPropertyGridControl.Enter += new System.EventHandler(this.outlookPropertyGridControl_Enter);
            // 
            // outlookProfilesComboBox
            // 
            resources.ApplyResources(this.outlookProfilesComboBox, "outlookProfilesComboBox");
            this.outlookProfilesComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("outlookProfilesComboBox.Buttons"))))});
            this.outlookProfilesComboBox.Name = "outlookProfilesComboBox";
            // 
            // ewsPasswordTextEdit
            //             
            this.ewsPasswordTextEdit.Name = "ewsPasswordTextEdit";
            this.ewsPasswordTextEdit.PasswordChar = '*';
            // 
            // ewsTimeoutSpinEdit
            // 
            resources.ApplyResources(this.ewsTimeoutSpinEdit, "ewsTimeoutSpinEdit");
            this.ewsTimeoutSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ewsTimeoutSpinEdit.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ewsTimeoutSpinEdit.Mask.EditMask = resources.GetString("ewsTimeoutSpinEdit.Mask.EditMask");
            this.ewsTimeoutSpinEdit.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.ewsTimeoutSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ewsTimeoutSpinEdit.Name = "ewsTimeoutSpinEdit";
            // 
            // ewsTimeZoneComboBox
            //
            resources.ApplyResources(this.ewsTimeZoneComboBox, "ewsTimeZoneComboBox");
            this.ewsTimeZoneComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsTimeZoneComboBox.Buttons"))))});
            this.ewsTimeZoneComboBox.Name = "ewsTimeZoneComboBox";
            // 
            // ewsTimeZoneLookUpEdit
            // 
            resources.ApplyResources(this.ewsTimeZoneLookUpEdit, "ewsTimeZoneLookUpEdit");
            this.ewsTimeZoneLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsTimeZoneLookUpEdit.Buttons"))))});
            this.ewsTimeZoneLookUpEdit.DisplayMember = "DisplayName";
            this.ewsTimeZoneLookUpEdit.Name = "ewsTimeZoneLookUpEdit";
            this.ewsTimeZoneLookUpEdit.ValueMember = "Id";
            // 
            // logonCategoryRow
            // 
            this.logonCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.logonEditorRow});
            this.logonCategoryRow.Name = "logonCategoryRow";
            this.logonCategoryRow.Properties.Caption = resources.GetString("logonCategoryRow.Properties.Caption");
            // 
            // logonEditorRow
            // 
            this.logonEditorRow.Name = "logonEditorRow";
            this.logonEditorRow.Properties.Caption = resources.GetString("logonEditorRow.Properties.Caption");
            this.logonEditorRow.Properties.FieldName = "Logon";
            // 
            // exchangeCategoryRow
            // 
            this.exchangeCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.mailboxEditorRow,
            this.exchangeServerEditorRow,
            this.httpProxyServerEditorRow,
            this.principalNameEditorRow,
            this.rdoCredentialListRow});
            this.exchangeCategoryRow.Name = "exchangeCategoryRow";
            this.exchangeCategoryRow.Properties.Caption = resources.GetString("exchangeCategoryRow.Properties.Caption");
            resources.ApplyResources(this.exchangeCategoryRow, "exchangeCategoryRow");
            // 
            // mailboxEditorRow
            // 
            this.mailboxEditorRow.Name = "mailboxEditorRow";
            this.mailboxEditorRow.Properties.Caption = resources.GetString("mailboxEditorRow.Properties.Caption");
            this.mailboxEditorRow.Properties.FieldName = "ExchangeMailbox";            
            // 
            // exchangeServerEditorRow
            // 
            this.exchangeServerEditorRow.Name = "exchangeServerEditorRow";
            this.exchangeServerEditorRow.Properties.Caption = resources.GetString("exchangeServerEditorRow.Properties.Caption");
            this.exchangeServerEditorRow.Properties.FieldName = "ExchangeServerName";            
            // 
            // httpProxyServerEditorRow
            // 
            this.httpProxyServerEditorRow.Name = "httpProxyServerEditorRow";
            this.httpProxyServerEditorRow.Properties.Caption = resources.GetString("httpProxyServerEditorRow.Properties.Caption");
            this.httpProxyServerEditorRow.Properties.FieldName = "HttpProxyServer";
            resources.ApplyResources(this.httpProxyServerEditorRow, "httpProxyServerEditorRow");
            // 
            // principalNameEditorRow
            // 
            this.principalNameEditorRow.Name = "principalNameEditorRow";
            this.principalNameEditorRow.Properties.Caption = resources.GetString("principalNameEditorRow.Properties.Caption");
            this.principalNameEditorRow.Properties.FieldName = "PrincipalName";            
            resources.ApplyResources(this.principalNameEditorRow, "principalNameEditorRow");
            // 
            // rdoCredentialListRow
            // 
            this.rdoCredentialListRow.Name = "rdoCredentialListRow";
            this.rdoCredentialListRow.Properties.Caption = resources.GetString("rdoCredentialListRow.Properties.Caption");
            this.rdoCredentialListRow.Properties.FieldName = "RdoCredentialList";
            resources.ApplyResources(this.rdoCredentialListRow, "rdoCredentialListRow");
            // 
            // outlookCategoryRow
            // 
            this.outlookCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.outlookProfileNameEditorRow});
            this.outlookCategoryRow.Name = "outlookCategoryRow";
            this.outlookCategoryRow.Properties.Caption = resources.GetString("outlookCategoryRow.Properties.Caption");
            resources.ApplyResources(this.outlookCategoryRow, "outlookCategoryRow");
            // 
            // outlookProfileNameEditorRow
            // 
            this.outlookProfileNameEditorRow.Name = "outlookProfileNameEditorRow";
            this.outlookProfileNameEditorRow.Properties.Caption = resources.GetString("outlookProfileNameEditorRow.Properties.Caption");
            this.outlookProfileNameEditorRow.Properties.FieldName = "OutlookProfileName";
            this.outlookProfileNameEditorRow.Properties.RowEdit = this.outlookProfilesComboBox;            
            // 
            // ewsCategoryRow
            // 
            this.ewsCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category14,
            this.category,
            this.category11,
            this.category12,
            this.category13});
            this.ewsCategoryRow.Name = "ewsCategoryRow";            
        }

        #endregion
    }
}
