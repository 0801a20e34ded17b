namespace OutlookSyncDb.SynchronizeProfile.Forms
{
	/// <summary>
	/// Summary description for ProfileWizard.
	/// </summary>
	partial class ProfileWizard
	{
		private void InitializeComponentPart4()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.ewsCategoryRow.Properties.Caption = resources.GetString("ewsCategoryRow.Properties.Caption");
            resources.ApplyResources(this.ewsCategoryRow, "ewsCategoryRow");
            this.category14.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsServerVersionEditorRow,
            this.ewsCertificateCheckMethodeditorRow,
            this.ewsUseServiceUrlRow,
            this.ewsAutodiscoverEmailAddressEditorRow,
            this.ewsServiceUrlEditorRow,
            this.ewsKerioRestrictionsRow});
            this.category14.Name = "category14";
            this.category14.Properties.Caption = resources.GetString("category14.Properties.Caption");
            this.ewsServerVersionEditorRow.Name = "ewsServerVersionEditorRow";
            this.ewsServerVersionEditorRow.Properties.Caption = resources.GetString("ewsServerVersionEditorRow.Properties.Caption");
            this.ewsServerVersionEditorRow.Properties.FieldName = "MyEwsServerVersion";
            this.ewsCertificateCheckMethodeditorRow.Name = "ewsCertificateCheckMethodeditorRow";
            this.ewsCertificateCheckMethodeditorRow.Properties.Caption = resources.GetString("ewsCertificateCheckMethodeditorRow.Properties.Caption");
            this.ewsCertificateCheckMethodeditorRow.Properties.FieldName = "EwsCertificateCheckMethod";
            this.ewsUseServiceUrlRow.Name = "ewsUseServiceUrlRow";
            this.ewsUseServiceUrlRow.Properties.Caption = resources.GetString("ewsUseServiceUrlRow.Properties.Caption");
            this.ewsUseServiceUrlRow.Properties.FieldName = "EwsUseServiceUrl";
            this.ewsAutodiscoverEmailAddressEditorRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsIgnoreRedirectionEditorRow});
            this.ewsAutodiscoverEmailAddressEditorRow.Name = "ewsAutodiscoverEmailAddressEditorRow";
            this.ewsAutodiscoverEmailAddressEditorRow.Properties.Caption = resources.GetString("ewsAutodiscoverEmailAddressEditorRow.Properties.Caption");
            this.ewsAutodiscoverEmailAddressEditorRow.Properties.FieldName = "EwsAutodiscoverEmailAddress";
            this.ewsIgnoreRedirectionEditorRow.Name = "ewsIgnoreRedirectionEditorRow";
            this.ewsIgnoreRedirectionEditorRow.Properties.Caption = resources.GetString("ewsIgnoreRedirectionEditorRow.Properties.Caption");
            this.ewsIgnoreRedirectionEditorRow.Properties.CustomizationCaption = resources.GetString("ewsIgnoreRedirectionEditorRow.Properties.CustomizationCaption");
            this.ewsIgnoreRedirectionEditorRow.Properties.FieldName = "EwsIgnoreRedirection";
            this.ewsServiceUrlEditorRow.Name = "ewsServiceUrlEditorRow";
            this.ewsServiceUrlEditorRow.Properties.Caption = resources.GetString("ewsServiceUrlEditorRow.Properties.Caption");
            this.ewsServiceUrlEditorRow.Properties.FieldName = "EwsServiceUrl";
            this.ewsKerioRestrictionsRow.Name = "ewsKerioRestrictionsRow";
            this.ewsKerioRestrictionsRow.Properties.Caption = resources.GetString("ewsKerioRestrictionsRow.Properties.Caption");
            this.ewsKerioRestrictionsRow.Properties.FieldName = "EwsKerioRestrictions";
            this.category.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsUseOtherCredentialsEditorRow,
            this.ewsUseImpersonationEditorRow});
            this.category.Name = "category";
            this.category.Properties.Caption = resources.GetString("category.Properties.Caption");
            this.ewsUseOtherCredentialsEditorRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsUsernameEditorRow,
            this.ewsDomainEditorRow,
            this.ewsPasswordEditorRow});
            this.ewsUseOtherCredentialsEditorRow.Name = "ewsUseOtherCredentialsEditorRow";
            this.ewsUseOtherCredentialsEditorRow.Properties.Caption = resources.GetString("ewsUseOtherCredentialsEditorRow.Properties.Caption");
            this.ewsUseOtherCredentialsEditorRow.Properties.FieldName = "EwsUseOtherCredentials";
            this.ewsUsernameEditorRow.Name = "ewsUsernameEditorRow";
            this.ewsUsernameEditorRow.Properties.Caption = resources.GetString("ewsUsernameEditorRow.Properties.Caption");
            this.ewsUsernameEditorRow.Properties.FieldName = "EwsUsername";
            this.ewsDomainEditorRow.Name = "ewsDomainEditorRow";
            this.ewsDomainEditorRow.Properties.Caption = resources.GetString("ewsDomainEditorRow.Properties.Caption");
            this.ewsDomainEditorRow.Properties.FieldName = "EwsDomain";
            this.ewsPasswordEditorRow.Name = "ewsPasswordEditorRow";
            this.ewsPasswordEditorRow.Properties.Caption = resources.GetString("ewsPasswordEditorRow.Properties.Caption");
            this.ewsPasswordEditorRow.Properties.FieldName = "EwsPassword";
            this.ewsPasswordEditorRow.Properties.RowEdit = this.ewsPasswordTextEdit;
            this.ewsUseImpersonationEditorRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsImpersonationConnectingIdTypeEditorRow,
            this.ewsImpersonationIdEditorRow});
            this.ewsUseImpersonationEditorRow.Name = "ewsUseImpersonationEditorRow";
            this.ewsUseImpersonationEditorRow.Properties.Caption = resources.GetString("ewsUseImpersonationEditorRow.Properties.Caption");
            this.ewsUseImpersonationEditorRow.Properties.FieldName = "EwsUseImpersonation";
            this.ewsImpersonationConnectingIdTypeEditorRow.Name = "ewsImpersonationConnectingIdTypeEditorRow";
            this.ewsImpersonationConnectingIdTypeEditorRow.Properties.Caption = resources.GetString("ewsImpersonationConnectingIdTypeEditorRow.Properties.Caption");
            this.ewsImpersonationConnectingIdTypeEditorRow.Properties.FieldName = "EwsImpersonationConnectingIdType";
            this.ewsImpersonationIdEditorRow.Name = "ewsImpersonationIdEditorRow";
            this.ewsImpersonationIdEditorRow.Properties.Caption = resources.GetString("ewsImpersonationIdEditorRow.Properties.Caption");
            this.ewsImpersonationIdEditorRow.Properties.FieldName = "EwsImpersonationId";
            this.category11.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsUseDelegateAccessEditorRow,
            this.ewsDelegatorsEmailAddressEditorRow});
            this.category11.Name = "category11";
            this.category11.Properties.Caption = resources.GetString("category11.Properties.Caption");
            this.ewsUseDelegateAccessEditorRow.Name = "ewsUseDelegateAccessEditorRow";
            this.ewsUseDelegateAccessEditorRow.Properties.Caption = resources.GetString("ewsUseDelegateAccessEditorRow.Properties.Caption");
            this.ewsUseDelegateAccessEditorRow.Properties.FieldName = "EwsUseDelegateAccess";
            this.ewsDelegatorsEmailAddressEditorRow.Name = "ewsDelegatorsEmailAddressEditorRow";
            this.ewsDelegatorsEmailAddressEditorRow.Properties.Caption = resources.GetString("ewsDelegatorsEmailAddressEditorRow.Properties.Caption");
            this.ewsDelegatorsEmailAddressEditorRow.Properties.FieldName = "EwsDelegatorsEmailAddress";
            this.category12.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsTimeoutEditiorRow,
            this.ewsKeepAliveRow,
            this.ewsTimeZoneMultiRow});
            this.category12.Name = "category12";
            this.category12.Properties.Caption = resources.GetString("category12.Properties.Caption");
            this.ewsTimeoutEditiorRow.Name = "ewsTimeoutEditiorRow";
            this.ewsTimeoutEditiorRow.Properties.Caption = resources.GetString("ewsTimeoutEditiorRow.Properties.Caption");
            this.ewsTimeoutEditiorRow.Properties.FieldName = "EwsTimeout";
            this.ewsKeepAliveRow.Name = "ewsKeepAliveRow";
            this.ewsKeepAliveRow.Properties.Caption = resources.GetString("ewsKeepAliveRow.Properties.Caption");
            this.ewsKeepAliveRow.Properties.FieldName = "EwsKeepAlive";
            this.ewsTimeZoneMultiRow.Name = "ewsTimeZoneMultiRow";
            this.ewsTimeZoneMultiRow.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties3,
            this.multiEditorRowProperties4});
            resources.ApplyResources(this.multiEditorRowProperties3, "multiEditorRowProperties3");
            this.multiEditorRowProperties3.FieldName = "EwsTimeZoneId";
            resources.ApplyResources(this.multiEditorRowProperties4, "multiEditorRowProperties4");
            this.multiEditorRowProperties4.FieldName = "EwsTimeZoneId";
            this.multiEditorRowProperties4.RowEdit = this.ewsTimeZoneLookUpEdit;
            this.category13.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.maxEwsSaveAttachmentSizeInKbRow});
            this.category13.Name = "category13";
            this.category13.Properties.Caption = resources.GetString("category13.Properties.Caption");
            this.maxEwsSaveAttachmentSizeInKbRow.Name = "maxEwsSaveAttachmentSizeInKbRow";
            this.maxEwsSaveAttachmentSizeInKbRow.Properties.Caption = resources.GetString("maxEwsSaveAttachmentSizeInKbRow.Properties.Caption");
            this.maxEwsSaveAttachmentSizeInKbRow.Properties.FieldName = "MaxEwsSaveAttachmentSizeInKb";
            this.ewsConnectionWizardButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ewsConnectionWizardButton.ImageOptions.Image")));
            this.ewsConnectionWizardButton.ImageOptions.ImageIndex = 29;
            this.ewsConnectionWizardButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.ewsConnectionWizardButton, "ewsConnectionWizardButton");
            this.ewsConnectionWizardButton.Name = "ewsConnectionWizardButton";
            this.ewsConnectionWizardButton.StyleController = this.layoutControl1;
            this.ewsConnectionWizardButton.Click += new System.EventHandler(this.ewsConnectionWizardButton_Click);
            this.checkOutlookConnectionButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("checkOutlookConnectionButton.ImageOptions.Image")));
            this.checkOutlookConnectionButton.ImageOptions.ImageIndex = 6;
            this.checkOutlookConnectionButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.checkOutlookConnectionButton, "checkOutlookConnectionButton");
            this.checkOutlookConnectionButton.Name = "checkOutlookConnectionButton";
            this.checkOutlookConnectionButton.StyleController = this.layoutControl1;
            this.checkOutlookConnectionButton.Click += new System.EventHandler(this.checkOutlookConnectionButton_Click);
            this.ewsFolderPropertyGridControl.AutoGenerateRows = false;
            this.ewsFolderPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.ewsFolderPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.defaultCheckEdi)});
            resources.ApplyResources(this.ewsFolderPropertyGridControl, "ewsFolderPropertyGridControl");
            this.ewsFolderPropertyGridControl.Name = "ewsFolderPropertyGridControl";
            this.ewsFolderPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.ewsFolderPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.displayNameButtonEdit,
            this.journalTypeComboBoxEdit,
            this.filterDateEdit,
            this.ageFilterTextEdit,
            this.ewsRecurrenceFromDateDateEdit,
            this.ewsRecurrenceToDateDateEdit});
            this.ewsFolderPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow1,
            this.ewsFilterCategoryRow,
            this.appointmentCategoryRow});
            this.helpProvider1.SetShowHelp(this.ewsFolderPropertyGridControl, ((bool)(resources.GetObject("ewsFolderPropertyGridControl.ShowHelp"))));
            this.ewsFolderPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.ewsFolderPropertyGridControl_CellValueChanged);
            this.ewsFolderPropertyGridControl.Enter += new System.EventHandler(this.outlookPropertyGridControl_Enter);
            resources.ApplyResources(this.displayNameButtonEdit, "displayNameButtonEdit");
            this.displayNameButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("displayNameButtonEdit.Buttons"))), resources.GetString("displayNameButtonEdit.Buttons1"), ((int)(resources.GetObject("displayNameButtonEdit.Buttons2"))), ((bool)(resources.GetObject("displayNameButtonEdit.Buttons3"))), ((bool)(resources.GetObject("displayNameButtonEdit.Buttons4"))), ((bool)(resources.GetObject("displayNameButtonEdit.Buttons5"))), editorButtonImageOptions1)});
            this.displayNameButtonEdit.Mask.EditMask = resources.GetString("displayNameButtonEdit.Mask.EditMask");
            this.displayNameButtonEdit.Name = "displayNameButtonEdit";
            this.displayNameButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.displayNameButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.displayNameButtonEdit_ButtonClick);
            resources.ApplyResources(this.journalTypeComboBoxEdit, "journalTypeComboBoxEdit");
            this.journalTypeComboBoxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("journalTypeComboBoxEdit.Buttons"))))});
            this.journalTypeComboBoxEdit.Name = "journalTypeComboBoxEdit";
            resources.ApplyResources(this.filterDateEdit, "filterDateEdit");
            this.filterDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("filterDateEdit.Buttons"))))});
            this.filterDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.filterDateEdit.Name = "filterDateEdit";
            resources.ApplyResources(this.ageFilterTextEdit, "ageFilterTextEdit");
            this.ageFilterTextEdit.Name = "ageFilterTextEdit";
            this.ewsRecurrenceFromDateDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.ewsRecurrenceFromDateDateEdit, "ewsRecurrenceFromDateDateEdit");
            this.ewsRecurrenceFromDateDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsRecurrenceFromDateDateEdit.Buttons"))))});
            this.ewsRecurrenceFromDateDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsRecurrenceFromDateDateEdit.CalendarTimeProperties.Buttons"))))});
            this.ewsRecurrenceFromDateDateEdit.Name = "ewsRecurrenceFromDateDateEdit";
            resources.ApplyResources(this.ewsRecurrenceToDateDateEdit, "ewsRecurrenceToDateDateEdit");
            this.ewsRecurrenceToDateDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsRecurrenceToDateDateEdit.Buttons"))))});
            this.ewsRecurrenceToDateDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsRecurrenceToDateDateEdit.CalendarTimeProperties.Buttons"))))});
            this.ewsRecurrenceToDateDateEdit.Name = "ewsRecurrenceToDateDateEdit";
            this.categoryRow1.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.folderMethodEwsEditorRow,
            this.displayNameEditorRow,
            this.wellKnowFolderNameEditorRow,
            this.subFolderNameEwsRow});
            this.categoryRow1.Name = "categoryRow1";
            this.categoryRow1.Properties.Caption = resources.GetString("categoryRow1.Properties.Caption");
            this.folderMethodEwsEditorRow.Name = "folderMethodEwsEditorRow";
            this.folderMethodEwsEditorRow.Properties.Caption = resources.GetString("folderMethodEwsEditorRow.Properties.Caption");
            this.folderMethodEwsEditorRow.Properties.FieldName = "FolderMethod";
            this.displayNameEditorRow.Name = "displayNameEditorRow";
            this.displayNameEditorRow.Properties.Caption = resources.GetString("displayNameEditorRow.Properties.Caption");
            this.displayNameEditorRow.Properties.FieldName = "DisplayName";
            this.displayNameEditorRow.Properties.RowEdit = this.displayNameButtonEdit;
            resources.ApplyResources(this.wellKnowFolderNameEditorRow, "wellKnowFolderNameEditorRow");
            this.wellKnowFolderNameEditorRow.Name = "wellKnowFolderNameEditorRow";
            this.wellKnowFolderNameEditorRow.Properties.Caption = resources.GetString("wellKnowFolderNameEditorRow.Properties.Caption");
            this.wellKnowFolderNameEditorRow.Properties.FieldName = "WellKnowFolderName";
            this.subFolderNameEwsRow.Name = "subFolderNameEwsRow";
            this.subFolderNameEwsRow.Properties.Caption = resources.GetString("subFolderNameEwsRow.Properties.Caption");
            this.subFolderNameEwsRow.Properties.FieldName = "SubFolderName";
            this.ewsFilterCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryFilterTypeRow,
            this.categoryFilterEditorRow,
            this.journalTypeFilterEditorRow,
            this.customerIdNotNullOrEmptyFilterRow,
            this.row,
            this.category19});
            this.ewsFilterCategoryRow.Name = "ewsFilterCategoryRow";
            this.ewsFilterCategoryRow.Properties.Caption = resources.GetString("ewsFilterCategoryRow.Properties.Caption");
            this.categoryFilterTypeRow.Name = "categoryFilterTypeRow";
            this.categoryFilterTypeRow.Properties.Caption = resources.GetString("categoryFilterTypeRow.Properties.Caption");
            this.categoryFilterTypeRow.Properties.FieldName = "CategoryFilterType";
            this.categoryFilterEditorRow.Name = "categoryFilterEditorRow";
            this.categoryFilterEditorRow.Properties.Caption = resources.GetString("categoryFilterEditorRow.Properties.Caption");
            this.categoryFilterEditorRow.Properties.FieldName = "CategoryFilter";
            this.journalTypeFilterEditorRow.Name = "journalTypeFilterEditorRow";
            this.journalTypeFilterEditorRow.Properties.Caption = resources.GetString("journalTypeFilterEditorRow.Properties.Caption");
            this.journalTypeFilterEditorRow.Properties.FieldName = "JournalTypeFilter";
            this.journalTypeFilterEditorRow.Properties.RowEdit = this.journalTypeComboBoxEdit;
            this.customerIdNotNullOrEmptyFilterRow.Name = "customerIdNotNullOrEmptyFilterRow";
            this.customerIdNotNullOrEmptyFilterRow.Properties.Caption = resources.GetString("customerIdNotNullOrEmptyFilterRow.Properties.Caption");
            this.customerIdNotNullOrEmptyFilterRow.Properties.FieldName = "CustomerIdNotNullOrEmptyFilter";
            this.row.Name = "row";
            this.row.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties5,
            this.multiEditorRowProperties6});
            resources.ApplyResources(this.multiEditorRowProperties5, "multiEditorRowProperties5");
            this.multiEditorRowProperties5.FieldName = "SensitivityFilter";
            this.multiEditorRowProperties5.ReadOnly = false;
            resources.ApplyResources(this.multiEditorRowProperties6, "multiEditorRowProperties6");
            this.multiEditorRowProperties6.FieldName = "DynSensitivityFilter";
            this.multiEditorRowProperties6.ReadOnly = false;
            this.category19.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ageFilterEditorRow,
            this.row1});
            this.category19.Name = "category19";
            this.category19.Properties.Caption = resources.GetString("category19.Properties.Caption");
            this.ageFilterEditorRow.Name = "ageFilterEditorRow";
            this.ageFilterEditorRow.Properties.Caption = resources.GetString("ageFilterEditorRow.Properties.Caption");
            this.ageFilterEditorRow.Properties.FieldName = "AgeFilter";
            this.ageFilterEditorRow.Properties.RowEdit = this.ageFilterTextEdit;
            this.row1.Name = "row1";
            this.row1.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties7,
            this.multiEditorRowProperties8});
            resources.ApplyResources(this.multiEditorRowProperties7, "multiEditorRowProperties7");
            this.multiEditorRowProperties7.FieldName = "DateFilter";
            this.multiEditorRowProperties7.ReadOnly = false;
            this.multiEditorRowProperties7.RowEdit = this.filterDateEdit;
            resources.ApplyResources(this.multiEditorRowProperties8, "multiEditorRowProperties8");
            this.multiEditorRowProperties8.FieldName = "DynDateFilter";
            this.multiEditorRowProperties8.ReadOnly = false;
            this.appointmentCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category16,
            this.category18,
            this.category20});
            this.appointmentCategoryRow.Name = "appointmentCategoryRow";
            this.appointmentCategoryRow.Properties.Caption = resources.GetString("appointmentCategoryRow.Properties.Caption");
            this.category16.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsRecurrencesMethodRow,
            this.ewsRecurrenceFromDateRow,
            this.ewsRecurrenceRangeRow,
            this.ewsRecurrenceToDateRow});
            this.category16.Name = "category16";
            this.category16.Properties.Caption = resources.GetString("category16.Properties.Caption");
            this.ewsRecurrencesMethodRow.Name = "ewsRecurrencesMethodRow";
            this.ewsRecurrencesMethodRow.Properties.Caption = resources.GetString("ewsRecurrencesMethodRow.Properties.Caption");
            this.ewsRecurrencesMethodRow.Properties.FieldName = "RecurrencesMethod";
            this.ewsRecurrenceFromDateRow.Name = "ewsRecurrenceFromDateRow";
            this.ewsRecurrenceFromDateRow.Properties.Caption = resources.GetString("ewsRecurrenceFromDateRow.Properties.Caption");
            this.ewsRecurrenceFromDateRow.Properties.FieldName = "RecurrenceFromDate";
            this.ewsRecurrenceFromDateRow.Properties.RowEdit = this.ewsRecurrenceFromDateDateEdit;
            this.ewsRecurrenceRangeRow.Name = "ewsRecurrenceRangeRow";
            this.ewsRecurrenceRangeRow.Properties.Caption = resources.GetString("ewsRecurrenceRangeRow.Properties.Caption");
            this.ewsRecurrenceRangeRow.Properties.FieldName = "RecurrenceRange";
            this.ewsRecurrenceToDateRow.Name = "ewsRecurrenceToDateRow";
            this.ewsRecurrenceToDateRow.Properties.Caption = resources.GetString("ewsRecurrenceToDateRow.Properties.Caption");
            this.ewsRecurrenceToDateRow.Properties.FieldName = "RecurrenceToDate";
            this.ewsRecurrenceToDateRow.Properties.RowEdit = this.ewsRecurrenceToDateDateEdit;
            this.category18.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsMeetingWorkflowActiveRow,
            this.filterOtherOwnerMeetingsRow,
            this.organizationMeetingsOwnerRegexPatternRow});
            this.category18.Name = "category18";
            this.category18.Properties.Caption = resources.GetString("category18.Properties.Caption");
            this.ewsMeetingWorkflowActiveRow.Name = "ewsMeetingWorkflowActiveRow";
            this.ewsMeetingWorkflowActiveRow.Properties.Caption = resources.GetString("ewsMeetingWorkflowActiveRow.Properties.Caption");
            this.ewsMeetingWorkflowActiveRow.Properties.FieldName = "EwsMeetingWorkflowActive";
            this.filterOtherOwnerMeetingsRow.Name = "filterOtherOwnerMeetingsRow";
            this.filterOtherOwnerMeetingsRow.Properties.Caption = resources.GetString("filterOtherOwnerMeetingsRow.Properties.Caption");
            this.filterOtherOwnerMeetingsRow.Properties.FieldName = "FilterOtherOwnerMeetings";
            this.organizationMeetingsOwnerRegexPatternRow.Name = "organizationMeetingsOwnerRegexPatternRow";
            this.organizationMeetingsOwnerRegexPatternRow.Properties.Caption = resources.GetString("organizationMeetingsOwnerRegexPatternRow.Properties.Caption");
            this.organizationMeetingsOwnerRegexPatternRow.Properties.FieldName = "OrganizationMeetingsOwnerRegexPattern";
            this.category20.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.row2,
            this.alternativeAppointmentBodyRow,
            this.alternativeAppointmentSubjectRow,
            this.alternativeAppointmentLocationRow});
            this.category20.Name = "category20";
            this.category20.Properties.Caption = resources.GetString("category20.Properties.Caption");
            this.row2.Name = "row2";
            this.row2.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties9,
            this.multiEditorRowProperties10});
            resources.ApplyResources(this.multiEditorRowProperties9, "multiEditorRowProperties9");
            this.multiEditorRowProperties9.FieldName = "AppointmentPrivacy";
            resources.ApplyResources(this.multiEditorRowProperties10, "multiEditorRowProperties10");
            this.multiEditorRowProperties10.FieldName = "DynAppointmentPrivacy";
            this.alternativeAppointmentBodyRow.Name = "alternativeAppointmentBodyRow";
            this.alternativeAppointmentBodyRow.Properties.Caption = resources.GetString("alternativeAppointmentBodyRow.Properties.Caption");
            this.alternativeAppointmentBodyRow.Properties.FieldName = "AlternativeAppointmentBody";
            this.alternativeAppointmentSubjectRow.Name = "alternativeAppointmentSubjectRow";
            this.alternativeAppointmentSubjectRow.Properties.Caption = resources.GetString("alternativeAppointmentSubjectRow.Properties.Caption");
            this.alternativeAppointmentSubjectRow.Properties.FieldName = "AlternativeAppointmentSubject";
            this.alternativeAppointmentLocationRow.Name = "alternativeAppointmentLocationRow";
            this.alternativeAppointmentLocationRow.Properties.Caption = resources.GetString("alternativeAppointmentLocationRow.Properties.Caption");
            this.alternativeAppointmentLocationRow.Properties.FieldName = "AlternativeAppointmentLocation";
            this.rdoFolderPropertyGridControl.AutoGenerateRows = false;
            this.rdoFolderPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.rdoFolderPropertyGridControl, "rdoFolderPropertyGridControl");
            this.rdoFolderPropertyGridControl.Name = "rdoFolderPropertyGridControl";
            this.rdoFolderPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.rdoFolderPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rdoFilterButtonEdit,
            this.browseFolderButtonEdit});
            this.rdoFolderPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rdoFolderPathCategoryRow,
            this.rdoFilterCategoryRow});
            this.helpProvider1.SetShowHelp(this.rdoFolderPropertyGridControl, ((bool)(resources.GetObject("rdoFolderPropertyGridControl.ShowHelp"))));
            this.rdoFolderPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.rdoFolderPropertyGridControl_CellValueChanged);
            this.rdoFolderPropertyGridControl.Enter += new System.EventHandler(this.outlookPropertyGridControl_Enter);
            resources.ApplyResources(this.rdoFilterButtonEdit, "rdoFilterButtonEdit");
            this.rdoFilterButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rdoFilterButtonEdit.Buttons"))), resources.GetString("rdoFilterButtonEdit.Buttons1"), ((int)(resources.GetObject("rdoFilterButtonEdit.Buttons2"))), ((bool)(resources.GetObject("rdoFilterButtonEdit.Buttons3"))), ((bool)(resources.GetObject("rdoFilterButtonEdit.Buttons4"))), ((bool)(resources.GetObject("rdoFilterButtonEdit.Buttons5"))), editorButtonImageOptions2)});
            this.rdoFilterButtonEdit.Mask.EditMask = resources.GetString("rdoFilterButtonEdit.Mask.EditMask");
            this.rdoFilterButtonEdit.Name = "rdoFilterButtonEdit";
            this.rdoFilterButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.rdoFilterTextMemoExEdit_ButtonClick);
            resources.ApplyResources(this.browseFolderButtonEdit, "browseFolderButtonEdit");
            this.browseFolderButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("browseFolderButtonEdit.Buttons"))), resources.GetString("browseFolderButtonEdit.Buttons1"), ((int)(resources.GetObject("browseFolderButtonEdit.Buttons2"))), ((bool)(resources.GetObject("browseFolderButtonEdit.Buttons3"))), ((bool)(resources.GetObject("browseFolderButtonEdit.Buttons4"))), ((bool)(resources.GetObject("browseFolderButtonEdit.Buttons5"))), editorButtonImageOptions3)});
            this.browseFolderButtonEdit.Mask.EditMask = resources.GetString("browseFolderButtonEdit.Mask.EditMask");
            this.browseFolderButtonEdit.Name = "browseFolderButtonEdit";
            this.browseFolderButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.selectOutlookFolderButtonEdit_ButtonClick);
            this.rdoFolderPathCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.folderMethodEditorRow,
            this.folderPathEditorRow,
            this.defaultFolderEditorRow,
            this.subFolderNameEditorRow,
            this.exchangeMailboxSharedRow});
            this.rdoFolderPathCategoryRow.Name = "rdoFolderPathCategoryRow";
            this.rdoFolderPathCategoryRow.Properties.Caption = resources.GetString("rdoFolderPathCategoryRow.Properties.Caption");
            this.folderMethodEditorRow.Name = "folderMethodEditorRow";
            this.folderMethodEditorRow.Properties.Caption = resources.GetString("folderMethodEditorRow.Properties.Caption");
            this.folderMethodEditorRow.Properties.FieldName = "FolderMethod";
            this.folderPathEditorRow.Name = "folderPathEditorRow";
            this.folderPathEditorRow.Properties.Caption = resources.GetString("folderPathEditorRow.Properties.Caption");
            this.folderPathEditorRow.Properties.FieldName = "FolderPath";
            this.folderPathEditorRow.Properties.RowEdit = this.browseFolderButtonEdit;
            resources.ApplyResources(this.defaultFolderEditorRow, "defaultFolderEditorRow");
            this.defaultFolderEditorRow.Name = "defaultFolderEditorRow";
            this.defaultFolderEditorRow.Properties.Caption = resources.GetString("defaultFolderEditorRow.Properties.Caption");
            this.defaultFolderEditorRow.Properties.FieldName = "DefaultFolder";
            this.subFolderNameEditorRow.Name = "subFolderNameEditorRow";
            this.subFolderNameEditorRow.Properties.Caption = resources.GetString("subFolderNameEditorRow.Properties.Caption");
            this.subFolderNameEditorRow.Properties.FieldName = "SubFolderName";
            this.exchangeMailboxSharedRow.Name = "exchangeMailboxSharedRow";
            this.exchangeMailboxSharedRow.Properties.Caption = resources.GetString("exchangeMailboxSharedRow.Properties.Caption");
            this.exchangeMailboxSharedRow.Properties.FieldName = "ExchangeMailboxShared";
            this.rdoFilterCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rdoFilterTextEditorRow});
            this.rdoFilterCategoryRow.Name = "rdoFilterCategoryRow";
            this.rdoFilterCategoryRow.Properties.Caption = resources.GetString("rdoFilterCategoryRow.Properties.Caption");
            this.rdoFilterTextEditorRow.Name = "rdoFilterTextEditorRow";
            this.rdoFilterTextEditorRow.Properties.Caption = resources.GetString("rdoFilterTextEditorRow.Properties.Caption");
            this.rdoFilterTextEditorRow.Properties.FieldName = "FilterText";
            this.rdoFilterTextEditorRow.Properties.RowEdit = this.rdoFilterButtonEdit;
            this.outlookSyncPropertiesPropertyGridControl.AutoGenerateRows = false;
            this.outlookSyncPropertiesPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.outlookSyncPropertiesPropertyGridControl, "outlookSyncPropertiesPropertyGridControl");
            this.outlookSyncPropertiesPropertyGridControl.Name = "outlookSyncPropertiesPropertyGridControl";
            this.outlookSyncPropertiesPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.outlookSyncPropertiesPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.useICSCheckEdit});
            this.outlookSyncPropertiesPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.outlookConnectionCategory});
            this.outlookSyncPropertiesPropertyGridControl.Enter += new System.EventHandler(this.outlookPropertyGridControl_Enter);
            resources.ApplyResources(this.useICSCheckEdit, "useICSCheckEdit");
            this.useICSCheckEdit.Name = "useICSCheckEdit";
            this.outlookConnectionCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.useICSRow,
            this.userPropertyAddMethodRow,
            this.outlookDeleteFlagRow,
            this.toDeleteConvertedMessageClassesRow});
            this.outlookConnectionCategory.Name = "outlookConnectionCategory";
            this.outlookConnectionCategory.Properties.Caption = resources.GetString("outlookConnectionCategory.Properties.Caption");
            this.useICSRow.Name = "useICSRow";
            this.useICSRow.Properties.Caption = resources.GetString("useICSRow.Properties.Caption");
            this.useICSRow.Properties.FieldName = "UseICS";
            this.useICSRow.Properties.RowEdit = this.useICSCheckEdit;
            this.userPropertyAddMethodRow.Name = "userPropertyAddMethodRow";
            this.userPropertyAddMethodRow.Properties.Caption = resources.GetString("userPropertyAddMethodRow.Properties.Caption");
            this.userPropertyAddMethodRow.Properties.FieldName = "UserPropertyAddMethod";
            this.outlookDeleteFlagRow.Name = "outlookDeleteFlagRow";
            this.outlookDeleteFlagRow.Properties.Caption = resources.GetString("outlookDeleteFlagRow.Properties.Caption");
            this.outlookDeleteFlagRow.Properties.FieldName = "OutlookDeleteFlag";
            this.toDeleteConvertedMessageClassesRow.Name = "toDeleteConvertedMessageClassesRow";
            this.toDeleteConvertedMessageClassesRow.Properties.Caption = resources.GetString("toDeleteConvertedMessageClassesRow.Properties.Caption");
            this.toDeleteConvertedMessageClassesRow.Properties.FieldName = "ToDeleteConvertedMessageClasses";
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup4,
            this.layoutControlItem3,
            this.layoutControlItem7,
            this.splitterItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup1.TextVisible = false;
            resources.ApplyResources(this.tabbedControlGroup4, "tabbedControlGroup4");
            this.tabbedControlGroup4.Location = new System.Drawing.Point(0, 25);
            this.tabbedControlGroup4.Name = "tabbedControlGroup4";
            this.tabbedControlGroup4.SelectedTabPage = this.outlookConnectionLayoutControlGroup;
            this.tabbedControlGroup4.SelectedTabPageIndex = 0;
            this.tabbedControlGroup4.Size = new System.Drawing.Size(1084, 748);
            this.tabbedControlGroup4.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.outlookConnectionLayoutControlGroup,
            this.rdoFolderLayoutControlGroup,
            this.ewsFolderTabLayoutControlGroup,
            this.outlookOptionsLayoutControlGroup});
            resources.ApplyResources(this.outlookConnectionLayoutControlGroup, "outlookConnectionLayoutControlGroup");
            this.outlookConnectionLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem102,
            this.layoutControlItem51});
            this.outlookConnectionLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.outlookConnectionLayoutControlGroup.Name = "outlookConnectionLayoutControlGroup";
            this.outlookConnectionLayoutControlGroup.Size = new System.Drawing.Size(1045, 677);
            this.layoutControlItem1.Control = this.outlookPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 46);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1045, 631);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlItem102.Control = this.ewsConnectionWizardButton;
            this.layoutControlItem102.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem102.Name = "layoutControlItem102";
            this.layoutControlItem102.Size = new System.Drawing.Size(588, 46);
            this.layoutControlItem102.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem102.TextVisible = false;
            this.layoutControlItem51.Control = this.checkOutlookConnectionButton;
            resources.ApplyResources(this.layoutControlItem51, "layoutControlItem51");
            this.layoutControlItem51.Location = new System.Drawing.Point(588, 0);
            this.layoutControlItem51.Name = "layoutControlItem51";
            this.layoutControlItem51.Size = new System.Drawing.Size(457, 46);
            this.layoutControlItem51.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem51.TextVisible = false;
            resources.ApplyResources(this.rdoFolderLayoutControlGroup, "rdoFolderLayoutControlGroup");
            this.rdoFolderLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.rdoFolderPropertyGridLayoutControlItem});
            this.rdoFolderLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.rdoFolderLayoutControlGroup.Name = "rdoFolderLayoutControlGroup";
            this.rdoFolderLayoutControlGroup.Size = new System.Drawing.Size(1045, 677);
            this.rdoFolderPropertyGridLayoutControlItem.Control = this.rdoFolderPropertyGridControl;
            resources.ApplyResources(this.rdoFolderPropertyGridLayoutControlItem, "rdoFolderPropertyGridLayoutControlItem");
            this.rdoFolderPropertyGridLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.rdoFolderPropertyGridLayoutControlItem.Name = "rdoFolderPropertyGridLayoutControlItem";
            this.rdoFolderPropertyGridLayoutControlItem.Size = new System.Drawing.Size(1045, 677);
            this.rdoFolderPropertyGridLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.rdoFolderPropertyGridLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.rdoFolderPropertyGridLayoutControlItem.TextVisible = false;
            resources.ApplyResources(this.ewsFolderTabLayoutControlGroup, "ewsFolderTabLayoutControlGroup");
            this.ewsFolderTabLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ewsFolderPropertyGridLayoutControlItem});
            this.ewsFolderTabLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.ewsFolderTabLayoutControlGroup.Name = "ewsFolderTabLayoutControlGroup";
            this.ewsFolderTabLayoutControlGroup.Size = new System.Drawing.Size(1045, 677);
            this.ewsFolderPropertyGridLayoutControlItem.Control = this.ewsFolderPropertyGridControl;
            resources.ApplyResources(this.ewsFolderPropertyGridLayoutControlItem, "ewsFolderPropertyGridLayoutControlItem");
            this.ewsFolderPropertyGridLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.ewsFolderPropertyGridLayoutControlItem.Name = "ewsFolderPropertyGridLayoutControlItem";
            this.ewsFolderPropertyGridLayoutControlItem.Size = new System.Drawing.Size(1045, 677);
            this.ewsFolderPropertyGridLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.ewsFolderPropertyGridLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.ewsFolderPropertyGridLayoutControlItem.TextVisible = false;
            resources.ApplyResources(this.outlookOptionsLayoutControlGroup, "outlookOptionsLayoutControlGroup");
            this.outlookOptionsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem48});
            this.outlookOptionsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.outlookOptionsLayoutControlGroup.Name = "outlookOptionsLayoutControlGroup";
            this.outlookOptionsLayoutControlGroup.Size = new System.Drawing.Size(1045, 677);
            this.layoutControlItem48.Control = this.outlookSyncPropertiesPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem48, "layoutControlItem48");
            this.layoutControlItem48.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(1045, 677);
            this.layoutControlItem48.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem48.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem48.TextVisible = false;
            this.layoutControlItem3.Control = this.outlookPropertyDescriptionControl;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(1092, 25);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(314, 748);
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem7.Control = this.outlookConnectionLabelControl;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(1406, 25);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.Location = new System.Drawing.Point(1084, 25);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(8, 748);
            this.dbConnectionWizardPage.Controls.Add(this.layoutControl4);
            this.helpProvider1.SetHelpKeyword(this.dbConnectionWizardPage, resources.GetString("dbConnectionWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dbConnectionWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dbConnectionWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.dbConnectionWizardPage, "dbConnectionWizardPage");
            this.dbConnectionWizardPage.Name = "dbConnectionWizardPage";
            this.helpProvider1.SetShowHelp(this.dbConnectionWizardPage, ((bool)(resources.GetObject("dbConnectionWizardPage.ShowHelp"))));
            this.dbConnectionWizardPage.Tag = "";
            this.layoutControl4.AllowCustomization = false;
            this.layoutControl4.Controls.Add(this.dbConnectionMethodComboBoxEdit);
            this.layoutControl4.Controls.Add(this.labelControl4);
        }
	}
}
