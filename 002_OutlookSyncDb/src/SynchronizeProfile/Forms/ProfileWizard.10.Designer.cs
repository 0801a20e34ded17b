using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms {
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm {
        private void InitializeComponentPart11() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            this.pGridEditorRow10.Properties.Caption = resources.GetString("pGridEditorRow10.Properties.Caption");
            this.pGridEditorRow10.Properties.FieldName = "QueryString";
            this.pGridEditorRow11.Name = "pGridEditorRow11";
            this.pGridEditorRow11.Properties.Caption = resources.GetString("pGridEditorRow11.Properties.Caption");
            this.pGridEditorRow11.Properties.FieldName = "Headers";
            this.pGridEditorRow12.Name = "pGridEditorRow12";
            this.pGridEditorRow12.Properties.Caption = resources.GetString("pGridEditorRow12.Properties.Caption");
            this.pGridEditorRow12.Properties.FieldName = "Body";
            this.pGridEditorRow12.Properties.RowEdit = this.repositoryItemMemoExEdit2;
            this.category3.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceInsertPkRequestPathRow});
            this.category3.Name = "category3";
            this.category3.Properties.Caption = resources.GetString("category3.Properties.Caption");
            this.dbWebServiceInsertPkRequestPathRow.Name = "dbWebServiceInsertPkRequestPathRow";
            this.dbWebServiceInsertPkRequestPathRow.Properties.Caption = resources.GetString("dbWebServiceInsertPkRequestPathRow.Properties.Caption");
            this.dbWebServiceInsertPkRequestPathRow.Properties.FieldName = "PkRequestXPath";
            this.dbWebServiceInsertPkRequestPathRow.Properties.RowEdit = this.repositoryItemMemoEdit2;
            this.category4.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceInsertXslStyleSheetRow});
            this.category4.Name = "category4";
            this.category4.Properties.Caption = resources.GetString("category4.Properties.Caption");
            this.dbWebServiceInsertXslStyleSheetRow.Name = "dbWebServiceInsertXslStyleSheetRow";
            this.dbWebServiceInsertXslStyleSheetRow.Properties.Caption = resources.GetString("dbWebServiceInsertXslStyleSheetRow.Properties.Caption");
            this.dbWebServiceInsertXslStyleSheetRow.Properties.FieldName = "XslStyleSheet";
            this.dbWebServiceInsertXslStyleSheetRow.Properties.RowEdit = this.repositoryItemMemoExEdit2;
            this.editUpdateBodyButton.ImageOptions.ImageIndex = 28;
            this.editUpdateBodyButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editUpdateBodyButton, "editUpdateBodyButton");
            this.editUpdateBodyButton.Name = "editUpdateBodyButton";
            this.editUpdateBodyButton.StyleController = this.layoutControl8;
            this.editUpdateBodyButton.Click += new System.EventHandler(this.editUpdateBodyButton_Click);
            this.editUpdateXsltButton.ImageOptions.ImageIndex = 27;
            this.editUpdateXsltButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editUpdateXsltButton, "editUpdateXsltButton");
            this.editUpdateXsltButton.Name = "editUpdateXsltButton";
            this.editUpdateXsltButton.StyleController = this.layoutControl8;
            this.editUpdateXsltButton.Click += new System.EventHandler(this.editUpdateXsltButton_Click);
            this.showExampleUpdateRequestButton.ImageOptions.ImageIndex = 23;
            this.showExampleUpdateRequestButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showExampleUpdateRequestButton, "showExampleUpdateRequestButton");
            this.showExampleUpdateRequestButton.Name = "showExampleUpdateRequestButton";
            this.showExampleUpdateRequestButton.StyleController = this.layoutControl8;
            this.showExampleUpdateRequestButton.Click += new System.EventHandler(this.showExampleUpdateRequestButton_Click);
            this.webServiceUpdatePropertyGridControl.AutoGenerateRows = false;
            this.webServiceUpdatePropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.webServiceUpdatePropertyGridControl, "webServiceUpdatePropertyGridControl");
            this.webServiceUpdatePropertyGridControl.Name = "webServiceUpdatePropertyGridControl";
            this.webServiceUpdatePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServiceUpdatePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit3,
            this.repositoryItemComboBox3,
            this.repositoryItemTextEdit3,
            this.repositoryItemMemoEdit3,
            this.repositoryItemCheckEdit2});
            this.webServiceUpdatePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow6,
            this.categoryRow11,
            this.category8});
            this.webServiceUpdatePropertyGridControl.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            resources.ApplyResources(this.repositoryItemMemoExEdit3, "repositoryItemMemoExEdit3");
            this.repositoryItemMemoExEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit3.Buttons")))),
            });
            this.repositoryItemMemoExEdit3.Name = "repositoryItemMemoExEdit3";
            resources.ApplyResources(this.repositoryItemComboBox3, "repositoryItemComboBox3");
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox3.Buttons")))),
            });
            this.repositoryItemComboBox3.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox3.Items"),
            resources.GetString("repositoryItemComboBox3.Items1"),
            resources.GetString("repositoryItemComboBox3.Items2"),
            resources.GetString("repositoryItemComboBox3.Items3")});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.PasswordChar = '*';
            this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.categoryRow6.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow15,
            this.pGridEditorRow16,
            this.pGridEditorRow17,
            this.pGridEditorRow18,
            this.pGridEditorRow19});
            this.categoryRow6.Name = "categoryRow6";
            this.categoryRow6.Properties.Caption = resources.GetString("categoryRow6.Properties.Caption");
            this.pGridEditorRow15.Name = "pGridEditorRow15";
            this.pGridEditorRow15.Properties.Caption = resources.GetString("pGridEditorRow15.Properties.Caption");
            this.pGridEditorRow15.Properties.FieldName = "Url";
            this.pGridEditorRow16.Name = "pGridEditorRow16";
            this.pGridEditorRow16.Properties.Caption = resources.GetString("pGridEditorRow16.Properties.Caption");
            this.pGridEditorRow16.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow16.Properties.RowEdit = this.repositoryItemComboBox3;
            this.pGridEditorRow17.Name = "pGridEditorRow17";
            this.pGridEditorRow17.Properties.Caption = resources.GetString("pGridEditorRow17.Properties.Caption");
            this.pGridEditorRow17.Properties.FieldName = "QueryString";
            this.pGridEditorRow18.Name = "pGridEditorRow18";
            this.pGridEditorRow18.Properties.Caption = resources.GetString("pGridEditorRow18.Properties.Caption");
            this.pGridEditorRow18.Properties.FieldName = "Headers";
            this.pGridEditorRow19.Name = "pGridEditorRow19";
            this.pGridEditorRow19.Properties.Caption = resources.GetString("pGridEditorRow19.Properties.Caption");
            this.pGridEditorRow19.Properties.FieldName = "Body";
            this.pGridEditorRow19.Properties.RowEdit = this.repositoryItemMemoExEdit3;
            this.categoryRow11.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow30});
            this.categoryRow11.Name = "categoryRow11";
            this.categoryRow11.Properties.Caption = resources.GetString("categoryRow11.Properties.Caption");
            this.pGridEditorRow30.Name = "pGridEditorRow30";
            this.pGridEditorRow30.Properties.Caption = resources.GetString("pGridEditorRow30.Properties.Caption");
            this.pGridEditorRow30.Properties.FieldName = "XslStyleSheet";
            this.pGridEditorRow30.Properties.RowEdit = this.repositoryItemMemoExEdit3;
            this.category8.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.sentPkValueWithDataRow});
            this.category8.Name = "category8";
            this.category8.Properties.Caption = resources.GetString("category8.Properties.Caption");
            this.sentPkValueWithDataRow.Name = "sentPkValueWithDataRow";
            this.sentPkValueWithDataRow.Properties.Caption = resources.GetString("sentPkValueWithDataRow.Properties.Caption");
            this.sentPkValueWithDataRow.Properties.FieldName = "SentPkValueWithData";
            this.sentPkValueWithDataRow.Properties.RowEdit = this.repositoryItemCheckEdit2;
            resources.ApplyResources(this.labelControl14, "labelControl14");
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.StyleController = this.layoutControl8;
            this.editPostInsertBodyButton.ImageOptions.ImageIndex = 28;
            this.editPostInsertBodyButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editPostInsertBodyButton, "editPostInsertBodyButton");
            this.editPostInsertBodyButton.Name = "editPostInsertBodyButton";
            this.editPostInsertBodyButton.StyleController = this.layoutControl8;
            this.editPostInsertBodyButton.Click += new System.EventHandler(this.editPostInsertBodyButton_Click);
            this.editPostInsertXsltButton.ImageOptions.ImageIndex = 27;
            this.editPostInsertXsltButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editPostInsertXsltButton, "editPostInsertXsltButton");
            this.editPostInsertXsltButton.Name = "editPostInsertXsltButton";
            this.editPostInsertXsltButton.StyleController = this.layoutControl8;
            this.editPostInsertXsltButton.Click += new System.EventHandler(this.editPostInsertXsltButton_Click);
            this.showExamplePostInsertRequestButton.ImageOptions.ImageIndex = 23;
            this.showExamplePostInsertRequestButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showExamplePostInsertRequestButton, "showExamplePostInsertRequestButton");
            this.showExamplePostInsertRequestButton.Name = "showExamplePostInsertRequestButton";
            this.showExamplePostInsertRequestButton.StyleController = this.layoutControl8;
            this.showExamplePostInsertRequestButton.Click += new System.EventHandler(this.showExamplePostInsertRequestButton_Click);
            this.webServicePostInsertPropertyGridControl.AutoGenerateRows = false;
            this.webServicePostInsertPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.webServicePostInsertPropertyGridControl, "webServicePostInsertPropertyGridControl");
            this.webServicePostInsertPropertyGridControl.Name = "webServicePostInsertPropertyGridControl";
            this.webServicePostInsertPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServicePostInsertPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit6,
            this.repositoryItemComboBox6,
            this.repositoryItemCheckEdit5});
            this.webServicePostInsertPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow5,
            this.categoryRow10});
            this.webServicePostInsertPropertyGridControl.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            resources.ApplyResources(this.repositoryItemMemoExEdit6, "repositoryItemMemoExEdit6");
            this.repositoryItemMemoExEdit6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit6.Buttons")))),
            });
            this.repositoryItemMemoExEdit6.Name = "repositoryItemMemoExEdit6";
            resources.ApplyResources(this.repositoryItemComboBox6, "repositoryItemComboBox6");
            this.repositoryItemComboBox6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox6.Buttons")))),
            });
            this.repositoryItemComboBox6.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox6.Items"),
            resources.GetString("repositoryItemComboBox6.Items1"),
            resources.GetString("repositoryItemComboBox6.Items2"),
            resources.GetString("repositoryItemComboBox6.Items3")});
            this.repositoryItemComboBox6.Name = "repositoryItemComboBox6";
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.categoryRow5.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow21,
            this.pGridEditorRow27,
            this.pGridEditorRow29,
            this.pGridEditorRow32,
            this.pGridEditorRow33});
            this.categoryRow5.Name = "categoryRow5";
            this.categoryRow5.Properties.Caption = resources.GetString("categoryRow5.Properties.Caption");
            this.pGridEditorRow21.Name = "pGridEditorRow21";
            this.pGridEditorRow21.Properties.Caption = resources.GetString("pGridEditorRow21.Properties.Caption");
            this.pGridEditorRow21.Properties.FieldName = "Url";
            this.pGridEditorRow27.Name = "pGridEditorRow27";
            this.pGridEditorRow27.Properties.Caption = resources.GetString("pGridEditorRow27.Properties.Caption");
            this.pGridEditorRow27.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow27.Properties.RowEdit = this.repositoryItemComboBox6;
            this.pGridEditorRow29.Name = "pGridEditorRow29";
            this.pGridEditorRow29.Properties.Caption = resources.GetString("pGridEditorRow29.Properties.Caption");
            this.pGridEditorRow29.Properties.FieldName = "QueryString";
            this.pGridEditorRow32.Name = "pGridEditorRow32";
            this.pGridEditorRow32.Properties.Caption = resources.GetString("pGridEditorRow32.Properties.Caption");
            this.pGridEditorRow32.Properties.FieldName = "Headers";
            this.pGridEditorRow33.Name = "pGridEditorRow33";
            this.pGridEditorRow33.Properties.Caption = resources.GetString("pGridEditorRow33.Properties.Caption");
            this.pGridEditorRow33.Properties.FieldName = "Body";
            this.pGridEditorRow33.Properties.RowEdit = this.repositoryItemMemoExEdit6;
            this.categoryRow10.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow35,
            this.ExecuteCriteriaXPathRow});
            this.categoryRow10.Name = "categoryRow10";
            this.categoryRow10.Properties.Caption = resources.GetString("categoryRow10.Properties.Caption");
            this.pGridEditorRow35.Name = "pGridEditorRow35";
            this.pGridEditorRow35.Properties.Caption = resources.GetString("pGridEditorRow35.Properties.Caption");
            this.pGridEditorRow35.Properties.FieldName = "XslStyleSheet";
            this.pGridEditorRow35.Properties.RowEdit = this.repositoryItemMemoExEdit6;
            this.ExecuteCriteriaXPathRow.Name = "ExecuteCriteriaXPathRow";
            this.ExecuteCriteriaXPathRow.Properties.Caption = resources.GetString("ExecuteCriteriaXPathRow.Properties.Caption");
            this.ExecuteCriteriaXPathRow.Properties.FieldName = "ExecuteCriteriaXPath";
            this.editDeleteBodyButton.ImageOptions.ImageIndex = 28;
            this.editDeleteBodyButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editDeleteBodyButton, "editDeleteBodyButton");
            this.editDeleteBodyButton.Name = "editDeleteBodyButton";
            this.editDeleteBodyButton.StyleController = this.layoutControl8;
            this.editDeleteBodyButton.Click += new System.EventHandler(this.editDeleteBodyButton_Click);
            this.showExampleDeleteRequestButton.ImageOptions.ImageIndex = 23;
            this.showExampleDeleteRequestButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showExampleDeleteRequestButton, "showExampleDeleteRequestButton");
            this.showExampleDeleteRequestButton.Name = "showExampleDeleteRequestButton";
            this.showExampleDeleteRequestButton.StyleController = this.layoutControl8;
            this.showExampleDeleteRequestButton.Click += new System.EventHandler(this.showExampleDeleteRequestButton_Click);
            this.webServiceDeletePropertyGridControl.AutoGenerateRows = false;
            this.webServiceDeletePropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.webServiceDeletePropertyGridControl, "webServiceDeletePropertyGridControl");
            this.webServiceDeletePropertyGridControl.Name = "webServiceDeletePropertyGridControl";
            this.webServiceDeletePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServiceDeletePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit4,
            this.repositoryItemComboBox4,
            this.repositoryItemTextEdit4});
            this.webServiceDeletePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow8});
            this.webServiceDeletePropertyGridControl.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            resources.ApplyResources(this.repositoryItemMemoExEdit4, "repositoryItemMemoExEdit4");
            this.repositoryItemMemoExEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit4.Buttons")))),
            });
            this.repositoryItemMemoExEdit4.Name = "repositoryItemMemoExEdit4";
            resources.ApplyResources(this.repositoryItemComboBox4, "repositoryItemComboBox4");
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox4.Buttons")))),
            });
            this.repositoryItemComboBox4.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox4.Items"),
            resources.GetString("repositoryItemComboBox4.Items1"),
            resources.GetString("repositoryItemComboBox4.Items2"),
            resources.GetString("repositoryItemComboBox4.Items3")});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.repositoryItemTextEdit4.PasswordChar = '*';
            this.categoryRow8.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow22,
            this.pGridEditorRow23,
            this.pGridEditorRow24,
            this.pGridEditorRow25,
            this.pGridEditorRow26});
            resources.ApplyResources(this.categoryRow8, "categoryRow8");
            this.categoryRow8.Name = "categoryRow8";
            this.categoryRow8.Properties.Caption = resources.GetString("categoryRow8.Properties.Caption");
            this.pGridEditorRow22.Name = "pGridEditorRow22";
            this.pGridEditorRow22.Properties.Caption = resources.GetString("pGridEditorRow22.Properties.Caption");
            this.pGridEditorRow22.Properties.FieldName = "Url";
            this.pGridEditorRow23.Name = "pGridEditorRow23";
            this.pGridEditorRow23.Properties.Caption = resources.GetString("pGridEditorRow23.Properties.Caption");
            this.pGridEditorRow23.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow23.Properties.RowEdit = this.repositoryItemComboBox4;
            this.pGridEditorRow24.Name = "pGridEditorRow24";
            this.pGridEditorRow24.Properties.Caption = resources.GetString("pGridEditorRow24.Properties.Caption");
            this.pGridEditorRow24.Properties.FieldName = "QueryString";
            this.pGridEditorRow25.Name = "pGridEditorRow25";
            this.pGridEditorRow25.Properties.Caption = resources.GetString("pGridEditorRow25.Properties.Caption");
            this.pGridEditorRow25.Properties.FieldName = "Headers";
            this.pGridEditorRow26.Name = "pGridEditorRow26";
            this.pGridEditorRow26.Properties.Caption = resources.GetString("pGridEditorRow26.Properties.Caption");
            this.pGridEditorRow26.Properties.FieldName = "Body";
            this.pGridEditorRow26.Properties.RowEdit = this.repositoryItemMemoExEdit4;
            resources.ApplyResources(this.layoutControlGroup21, "layoutControlGroup21");
            this.layoutControlGroup21.GroupBordersVisible = false;
            this.layoutControlGroup21.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup7,
            this.layoutControlItem74});
            this.layoutControlGroup21.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup21.Name = "Root";
            this.layoutControlGroup21.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup21.TextVisible = false;
            resources.ApplyResources(this.tabbedControlGroup7, "tabbedControlGroup7");
            this.tabbedControlGroup7.Location = new System.Drawing.Point(0, 25);
            this.tabbedControlGroup7.Name = "tabbedControlGroup7";
            this.tabbedControlGroup7.SelectedTabPage = this.sqlUpdatingLayoutControlGroup;
            this.tabbedControlGroup7.SelectedTabPageIndex = 0;
            this.tabbedControlGroup7.Size = new System.Drawing.Size(1406, 748);
            this.tabbedControlGroup7.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.sqlUpdatingLayoutControlGroup,
            this.webserviceUpdatingLayoutControlGroup});
            resources.ApplyResources(this.sqlUpdatingLayoutControlGroup, "sqlUpdatingLayoutControlGroup");
            this.sqlUpdatingLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.annotationImportLayoutControlItem,
            this.layoutControlItem5,
            this.layoutControlItem67,
            this.emptySpaceItem1});
            this.sqlUpdatingLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.sqlUpdatingLayoutControlGroup.Name = "sqlUpdatingLayoutControlGroup";
            this.sqlUpdatingLayoutControlGroup.Size = new System.Drawing.Size(1367, 677);
            this.annotationImportLayoutControlItem.Control = this.annotationImportPropertyGridControl;
            resources.ApplyResources(this.annotationImportLayoutControlItem, "annotationImportLayoutControlItem");
            this.annotationImportLayoutControlItem.Location = new System.Drawing.Point(0, 71);
            this.annotationImportLayoutControlItem.Name = "annotationImportLayoutControlItem";
            this.annotationImportLayoutControlItem.Size = new System.Drawing.Size(816, 606);
            this.annotationImportLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.annotationImportLayoutControlItem.TextSize = new System.Drawing.Size(105, 19);
            this.annotationImportLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.layoutControlItem5.Control = this.editSqlCmdsButton;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(1367, 46);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            this.layoutControlItem67.Control = this.labelControl7;
            resources.ApplyResources(this.layoutControlItem67, "layoutControlItem67");
            this.layoutControlItem67.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem67.Name = "layoutControlItem67";
            this.layoutControlItem67.Size = new System.Drawing.Size(1367, 25);
            this.layoutControlItem67.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem67.TextVisible = false;
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(816, 71);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(551, 606);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.webserviceUpdatingLayoutControlGroup, "webserviceUpdatingLayoutControlGroup");
            this.webserviceUpdatingLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup10,
            this.layoutControlItem73,
            this.splitterItem9});
            this.webserviceUpdatingLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.webserviceUpdatingLayoutControlGroup.Name = "webserviceUpdatingLayoutControlGroup";
            this.webserviceUpdatingLayoutControlGroup.Size = new System.Drawing.Size(1367, 677);
            resources.ApplyResources(this.tabbedControlGroup10, "tabbedControlGroup10");
            this.tabbedControlGroup10.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup10.Name = "tabbedControlGroup10";
            this.tabbedControlGroup10.SelectedTabPage = this.layoutControlGroup29;
            this.tabbedControlGroup10.SelectedTabPageIndex = 0;
            this.tabbedControlGroup10.Size = new System.Drawing.Size(1050, 677);
            this.tabbedControlGroup10.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup29,
            this.postInsertLayoutControlGroup,
            this.layoutControlGroup30,
            this.layoutControlGroup31});
            resources.ApplyResources(this.layoutControlGroup29, "layoutControlGroup29");
            this.layoutControlGroup29.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem49,
            this.layoutControlItem61,
            this.layoutControlItem84,
            this.layoutControlItem86});
            this.layoutControlGroup29.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup29.Name = "layoutControlGroup29";
            this.layoutControlGroup29.Size = new System.Drawing.Size(1011, 606);
            this.layoutControlItem49.Control = this.showExampleInsertRequestButton;
            resources.ApplyResources(this.layoutControlItem49, "layoutControlItem49");
            this.layoutControlItem49.Location = new System.Drawing.Point(502, 0);
            this.layoutControlItem49.Name = "layoutControlItem49";
            this.layoutControlItem49.Size = new System.Drawing.Size(509, 38);
            this.layoutControlItem49.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem49.TextVisible = false;
            this.layoutControlItem61.Control = this.webServiceInsertPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem61, "layoutControlItem61");
            this.layoutControlItem61.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem61.Name = "layoutControlItem61";
            this.layoutControlItem61.Size = new System.Drawing.Size(1011, 568);
            this.layoutControlItem61.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem61.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem61.TextVisible = false;
            this.layoutControlItem84.Control = this.editInsertXsltButton;
            resources.ApplyResources(this.layoutControlItem84, "layoutControlItem84");
            this.layoutControlItem84.Location = new System.Drawing.Point(237, 0);
            this.layoutControlItem84.Name = "layoutControlItem84";
            this.layoutControlItem84.Size = new System.Drawing.Size(265, 38);
            this.layoutControlItem84.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem84.TextVisible = false;
            this.layoutControlItem86.Control = this.editInsertBodyButton;
            resources.ApplyResources(this.layoutControlItem86, "layoutControlItem86");
            this.layoutControlItem86.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem86.Name = "layoutControlItem86";
            this.layoutControlItem86.Size = new System.Drawing.Size(237, 38);
            this.layoutControlItem86.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem86.TextVisible = false;
            this.postInsertLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem97,
            this.layoutControlItem98,
            this.layoutControlItem99,
            this.layoutControlItem100,
            this.layoutControlItem101});
            this.postInsertLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.postInsertLayoutControlGroup.Name = "postInsertLayoutControlGroup";
            this.postInsertLayoutControlGroup.Size = new System.Drawing.Size(1011, 606);
            resources.ApplyResources(this.postInsertLayoutControlGroup, "postInsertLayoutControlGroup");
            this.layoutControlItem97.Control = this.webServicePostInsertPropertyGridControl;
            this.layoutControlItem97.Location = new System.Drawing.Point(0, 101);
            this.layoutControlItem97.Name = "layoutControlItem97";
            this.layoutControlItem97.Size = new System.Drawing.Size(1011, 505);
            this.layoutControlItem97.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem97.TextVisible = false;
            this.layoutControlItem98.Control = this.editPostInsertBodyButton;
            this.layoutControlItem98.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem98.Name = "layoutControlItem98";
            this.layoutControlItem98.Size = new System.Drawing.Size(237, 38);
            this.layoutControlItem98.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem98.TextVisible = false;
            this.layoutControlItem99.Control = this.showExamplePostInsertRequestButton;
            this.layoutControlItem99.Location = new System.Drawing.Point(504, 0);
            this.layoutControlItem99.Name = "layoutControlItem99";
            this.layoutControlItem99.Size = new System.Drawing.Size(507, 38);
            this.layoutControlItem99.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem99.TextVisible = false;
            this.layoutControlItem100.Control = this.editPostInsertXsltButton;
            this.layoutControlItem100.Location = new System.Drawing.Point(237, 0);
            this.layoutControlItem100.Name = "layoutControlItem100";
            this.layoutControlItem100.Size = new System.Drawing.Size(267, 38);
            this.layoutControlItem100.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem100.TextVisible = false;
            this.layoutControlItem101.Control = this.labelControl14;
            this.layoutControlItem101.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem101.Name = "layoutControlItem101";
            this.layoutControlItem101.Size = new System.Drawing.Size(1011, 63);
            this.layoutControlItem101.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem101.TextVisible = false;
            resources.ApplyResources(this.layoutControlGroup30, "layoutControlGroup30");
            this.layoutControlGroup30.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem62,
            this.layoutControlItem65,
            this.layoutControlItem85,
            this.layoutControlItem87});
            this.layoutControlGroup30.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup30.Name = "layoutControlGroup30";
            this.layoutControlGroup30.Size = new System.Drawing.Size(1011, 606);
            this.layoutControlItem62.Control = this.showExampleUpdateRequestButton;
            resources.ApplyResources(this.layoutControlItem62, "layoutControlItem62");
            this.layoutControlItem62.Location = new System.Drawing.Point(504, 0);
            this.layoutControlItem62.Name = "layoutControlItem62";
            this.layoutControlItem62.Size = new System.Drawing.Size(507, 38);
            this.layoutControlItem62.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem62.TextVisible = false;
            this.layoutControlItem65.Control = this.webServiceUpdatePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem65, "layoutControlItem65");
            this.layoutControlItem65.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem65.Name = "layoutControlItem65";
            this.layoutControlItem65.Size = new System.Drawing.Size(1011, 568);
            this.layoutControlItem65.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem65.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem65.TextVisible = false;
            this.layoutControlItem85.Control = this.editUpdateXsltButton;
            resources.ApplyResources(this.layoutControlItem85, "layoutControlItem85");
            this.layoutControlItem85.Location = new System.Drawing.Point(237, 0);
            this.layoutControlItem85.Name = "layoutControlItem85";
            this.layoutControlItem85.Size = new System.Drawing.Size(267, 38);
            this.layoutControlItem85.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem85.TextVisible = false;
            this.layoutControlItem87.Control = this.editUpdateBodyButton;
            resources.ApplyResources(this.layoutControlItem87, "layoutControlItem87");
            this.layoutControlItem87.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem87.Name = "layoutControlItem87";
            this.layoutControlItem87.Size = new System.Drawing.Size(237, 38);
            this.layoutControlItem87.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem87.TextVisible = false;
            resources.ApplyResources(this.layoutControlGroup31, "layoutControlGroup31");
            this.layoutControlGroup31.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem63,
            this.layoutControlItem66,
            this.layoutControlItem88});
            this.layoutControlGroup31.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup31.Name = "layoutControlGroup31";
            this.layoutControlGroup31.Size = new System.Drawing.Size(1011, 606);
            this.layoutControlItem63.Control = this.webServiceDeletePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem63, "layoutControlItem63");
            this.layoutControlItem63.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem63.Name = "layoutControlItem63";
            this.layoutControlItem63.Size = new System.Drawing.Size(1011, 568);
            this.layoutControlItem63.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem63.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem63.TextVisible = false;
            this.layoutControlItem66.Control = this.showExampleDeleteRequestButton;
            resources.ApplyResources(this.layoutControlItem66, "layoutControlItem66");
            this.layoutControlItem66.Location = new System.Drawing.Point(503, 0);
            this.layoutControlItem66.Name = "layoutControlItem66";
            this.layoutControlItem66.Size = new System.Drawing.Size(508, 38);
            this.layoutControlItem66.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem66.TextVisible = false;
            this.layoutControlItem88.Control = this.editDeleteBodyButton;
            resources.ApplyResources(this.layoutControlItem88, "layoutControlItem88");
            this.layoutControlItem88.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem88.Name = "layoutControlItem88";
            this.layoutControlItem88.Size = new System.Drawing.Size(503, 38);
            this.layoutControlItem88.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem88.TextVisible = false;
            this.layoutControlItem73.Control = this.webServiceUpdatingPropertyDescriptionControl;
            resources.ApplyResources(this.layoutControlItem73, "layoutControlItem73");
            this.layoutControlItem73.Location = new System.Drawing.Point(1058, 0);
            this.layoutControlItem73.Name = "layoutControlItem73";
            this.layoutControlItem73.Size = new System.Drawing.Size(309, 677);
            this.layoutControlItem73.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem73.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem73.TextVisible = false;
            this.splitterItem9.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem9, "splitterItem9");
            this.splitterItem9.Location = new System.Drawing.Point(1050, 0);
            this.splitterItem9.Name = "splitterItem9";
            this.splitterItem9.Size = new System.Drawing.Size(8, 677);
            this.layoutControlItem74.Control = this.labelControl12;
            resources.ApplyResources(this.layoutControlItem74, "layoutControlItem74");
            this.layoutControlItem74.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem74.Name = "layoutControlItem74";
            this.layoutControlItem74.Size = new System.Drawing.Size(1406, 25);
            this.layoutControlItem74.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem74.TextVisible = false;
            this.alternativeDbSchemaComputingnRow.Name = "alternativeDbSchemaComputingnRow";
            this.alternativeDbSchemaComputingnRow.Properties.Caption = resources.GetString("alternativeDbSchemaComputingnRow.Properties.Caption");
            this.alternativeDbSchemaComputingnRow.Properties.FieldName = "AlternativeDbSchemaComputing";
            this.multiEditorRow1.Name = "multiEditorRow1";
            resources.ApplyResources(this.layoutControlGroup17, "layoutControlGroup17");
            this.layoutControlGroup17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup17.Name = "layoutControlGroup17";
            this.layoutControlGroup17.Size = new System.Drawing.Size(396, 88);
            this.layoutControlGroup32.Location = new System.Drawing.Point(0, 102);
            this.layoutControlGroup32.Name = "layoutControlGroup32";
            this.layoutControlGroup32.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup32.Size = new System.Drawing.Size(456, 94);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.syncProfileWizardControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProfileWizard";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.defaultCheckEdi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toOutlookBehaviourItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBoolCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbFieldGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableFieldsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncProfileWizardControl)).EndInit();
            this.syncProfileWizardControl.ResumeLayout(false);
            this.welcomeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetFlagComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage9CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage8CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage7CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage6CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage5CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage4CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage3CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage2CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPage1CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unlockEditingLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetStateLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetFlagLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem75)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem76)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem109)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem70)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem112)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem82)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem122)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem114)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem117)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem118)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem119)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem120)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem121)).EndInit();
            this.outlookConnectionWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outlookPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outlookProfilesComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewsPasswordTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewsTimeoutSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewsTimeZoneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewsTimeZoneLookUpEdit)).EndInit();
        }
    }
}
