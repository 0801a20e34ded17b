/*
 * Event handlers and helpers of the profile wizard form for the dynamic profile control source,
 * the attachment settings and the database web service. The dynamic profile handlers move
 * DynamicProfileSettings between a single profile and a parent profile driven by an external
 * connection, several data sources or a managed SQLite store. Each of them then closes the grid
 * editor, refreshes the grid and calls setDynamicProfileVisibility so the form matches the new
 * type. The web service handlers fetch one GetItems response to derive field definitions, and
 * build preview insert, post-insert, update and delete requests from a sample Outlook item.
 * Enterprise-only actions check the license first, and errors are reported in message boxes rather
 * than passed to the caller.
 */
namespace OutlookSyncDb.SynchronizeProfile.Forms
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Data;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Text;
  using System.Windows.Forms;
  using System.Xml;
  using System.Xml.Linq;
  using System.Xml.XPath;
  using global::TelteZa.SharedDb;
  using global::DevExpress.XtraEditors;
  using global::DevExpress.XtraEditors.Controls;
  using global::DevExpress.XtraGrid.Columns;
  using global::DevExpress.XtraVerticalGrid.Events;
  using global::DevExpress.XtraVerticalGrid.Rows;

  using OutlookSyncDb.DbWebService;
  using OutlookSyncDb.Ews;
  using OutlookSyncDb.Licensing;
  using OutlookSyncDb.Outlook;
  using OutlookSyncDb.Properties;
  using OutlookSyncDb.Rdo;
  using OutlookSyncDb.SynchronizeProfile.DbWebService;

  using Redemption;

  public partial class ProfileWizard : XtraForm
  {
    /// <summary>
    /// Switches the dynamic profile to the multi data source mode; it needs the Enterprise edition
    /// and is refused with a warning otherwise.
    /// </summary>
    private void dynProfileMultiDbBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition)
      {
        XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      // The question is skipped when the control table is already MultiDataSource, so reopening
      // only edits the existing sources; otherwise a No answer leaves the settings untouched.
      if (this.EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.MultiDataSource
          || XtraMessageBox.Show(Resources.DynamicMultiDataSource, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        var multiDataSourcesDialog = new DynamicControlMultiDataSourcesDialog(this.EditProfile);
        multiDataSourcesDialog.ShowDialog();

        // Once the dialog closes, the profile is marked as a parent with a multi data source
        // control table, and its resolve state is reset because the source it was resolved from
        // has changed.
        this.EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
        this.EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.MultiDataSource;
        this.EditProfile.DynamicProfileSettings.ResetResolveState();
        // The active cell editor is closed before Refresh so the grid redraws the changed settings
        // instead of keeping an open editor's old value.
        this.dynamicProfilePropertyGridControl.CloseEditor();
        this.dynamicProfilePropertyGridControl.Refresh();
        this.setDynamicProfileVisibility();
        XtraMessageBox.Show(Resources.DynProfileDbConfigured, Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Opens the SQL builder for the select command; an exception from the form or the refresh is
    /// shown as an error instead of escaping the click handler.
    /// </summary>
    private void selectCmdCheckButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      try
      {
        // Closing the editor first keeps any half-typed value from staying in the cell while the
        // builder edits the same profile.
        this.dynamicProfilePropertyGridControl.CloseEditor();
        var sqlBuilder = new DynDataSelectSqlForm(this.EditProfile);
        sqlBuilder.ShowDialog();
        this.dynamicProfilePropertyGridControl.Refresh();
      }
      catch (Exception exp)
      {
        XtraMessageBox.Show(exp.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// After confirmation, removes the child profiles created from the control data and turns the
    /// profile back into a single profile with the plain DataSource table type.
    /// </summary>
    private void dynProfileDeleteBindingBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (XtraMessageBox.Show(Resources.DeleteDynStateHint, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        this.EditProfile.DeleteChildProfiles();
        this.EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Single;
        this.EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.DataSource;
        this.dynamicProfilePropertyGridControl.Refresh();
        this.setDynamicProfileVisibility();
      }
    }

    /// <summary>
    /// Links the dynamic profile to a database the user picks; on OK it becomes a parent profile
    /// with the DataSource control table type.
    /// </summary>
    private void dynProfileDbBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition)
      {
        XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      PickDbConnectionDialog connDialog;
      string connString = null;
      // Reading the stored connection string may throw; that case is swallowed and treated like no
      // string, so the picker opens empty instead of failing.
      try
      {
        connString = this.EditProfile.DynamicProfileSettings.ConnectionString;
      }
      catch (Exception)
      {
      }
      // With a stored connection string, the picker starts from the saved provider and string;
      // without one it uses its bool constructor.
      if (!String.IsNullOrEmpty(connString))
      {
        connDialog = new PickDbConnectionDialog(this.EditProfile.DynamicProfileSettings.DatabaseProvider, this.EditProfile.DynamicProfileSettings.ConnectionString);
      }
      else
      {
        connDialog = new PickDbConnectionDialog(true);
      }
      // Only OK applies the choice; cancelling leaves the provider, connection string and profile
      // type as they were.
      if (connDialog.ShowDialog() == DialogResult.OK)
      {
        this.EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
        this.EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.DataSource;
        this.EditProfile.DynamicProfileSettings.DatabaseProvider = connDialog.DbProvider;
        this.EditProfile.DynamicProfileSettings.ConnectionString = connDialog.ConnString;
        this.dynamicProfilePropertyGridControl.CloseEditor();
        this.dynamicProfilePropertyGridControl.Refresh();
        this.setDynamicProfileVisibility();
        XtraMessageBox.Show(Resources.DynProfileDbConfigured, Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Copies captions and visibility from MgtDynDataFields onto the control table grid, and does
    /// so only for the two managed SQLite table types. Columns are matched by name, so a field
    /// whose OriginalName is Subject drives the column named colSubject. Columns with no matching
    /// field, and all columns for other types, are left as they are.
    /// </summary>
    private void updateMgtDynDataGrid()
    {
      if (this.EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite
          || this.EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
      {
        foreach (GridColumn column in this.controlTableGridView.Columns)
        {
          var field = this.EditProfile.DynamicProfileSettings.MgtDynDataFields.FirstOrDefault(x => string.Format("col{0}", x.OriginalName) == column.Name);
          if (field != null)
          {
            column.Caption = field.DisplayName;
            column.Visible = field.Visible;
          }
        }
      }
    }

    /// <summary>
    /// Links the profile-specific managed store.
    /// </summary>
    private void dynProfileMgtDbBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.linkDynMgtDatabase(false);
    }

    /// <summary>
    /// Links the managed store shared between profiles.
    /// </summary>
    private void dynProfileSharedMgtDbBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.linkDynMgtDatabase(true);
    }

    /// <summary>
    /// Points the dynamic profile at a managed SQLite store, either the shared one or the one for
    /// this profile. The table type, provider, key field and select command are all fixed, so the
    /// user does not enter a connection here.
    /// </summary>
    private void linkDynMgtDatabase(bool shared)
    {
      if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition)
      {
        XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      string connection;
      DynamicControlTableType tableType;
      if (shared)
      {
        connection = this.EditProfile.DynamicProfileSettings.MgtSharedDynDataConnectionString;
        tableType = DynamicControlTableType.ManagedSharedSqlite;
      }
      else
      {
        connection = this.EditProfile.DynamicProfileSettings.MgtDynDataConnectionString;
        tableType = DynamicControlTableType.ManagedSqlite;
      }
      // The database and its schema are created only if missing. Because this runs before any
      // setting changes, an exception here leaves the profile exactly as it was.
      new DynDataDbContext(connection).Database.EnsureCreated();
      this.EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
      this.EditProfile.DynamicProfileSettings.ControlTableType = tableType;
      this.EditProfile.DynamicProfileSettings.ConnectionString = connection;
      this.EditProfile.DynamicProfileSettings.DatabaseProvider = "System.Data.SQLite";
      // The key field and select command are fixed to the managed schema, whose items live in the
      // ControlItem table keyed by KeyProperty.
      this.EditProfile.DynamicProfileSettings.KeyField = "KeyProperty";
      this.EditProfile.DynamicProfileSettings.SelectCommand = "SELECT * FROM [ControlItem]";
      this.dynamicProfilePropertyGridControl.CloseEditor();
      this.dynamicProfilePropertyGridControl.Refresh();
      this.setDynamicProfileVisibility();
      XtraMessageBox.Show(Resources.DynProfileMgtDbConfigured, Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Writes pending edits of the control table data context to its store.
    /// </summary>
    private void saveControlData()
    {
      try
      {
        this.dynamicProfileDataContext.SaveChanges();
      }
      catch (Exception exp)
      {
        // The inner exception's message is added on a second line because it often holds the
        // store's own reason; when there is no inner exception, the ?. gives null and the second
        // line is empty.
        XtraMessageBox.Show(string.Format("{0}\r\n{1}", exp.Message, exp.InnerException?.Message), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void saveControlTableButton_Click(object sender, EventArgs e)
    {
      this.saveControlData();
    }

    /// <summary>
    /// The columns form opens without blocking and is owned by this form's owner rather than by the
    /// wizard itself.
    /// </summary>
    private void showDynamicFieldsButton_Click(object sender, EventArgs e)
    {
      var form = new DynamicControlColumnsForm(this.EditProfile);
      form.Show(this.Owner);
    }

    /// <summary>
    /// The two checks are independent: changing the attachment table refills its column list, while
    /// the sync type and web store rows change which other attachment rows are shown.
    /// </summary>
    private void attachmentSettingsPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
      if (e.Row == this.attachmentTableRow)
      {
        this.fillAttachmentTableColumns();
      }
      if (e.Row == this.attachmentsSyncTypeRow
        || e.Row == this.transferFilesToWebStoreRow)
      {
        this.setAttachmentPropertyGridVisibility();
      }
    }

    /// <summary>
    /// The table list is loaded only when the dropdown opens and the tableListNeedsUpdate flag is
    /// set, so unchanged lists are not queried again.
    /// </summary>
    private void attachmentTableGridLookUpEdit_Popup(object sender, EventArgs e)
    {
      if (this.tableListNeedsUpdate)
      {
        this.loadTablesToTablesBindingSource();
      }
    }

    /// <summary>
    /// Button index 1 picks the root attachment folder, and index 0 shows the file path the current
    /// settings would build. The editor is closed first so a path typed into the cell is already
    /// stored when it is read.
    /// </summary>
    private void rootAttachmentPathButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      this.attachmentSettingsPropertyGridControl.CloseEditor();
      if (e.Button.Index == 1)
      {
        var folderSelectDialog = new FolderBrowserDialog();
        // The browser starts at the current root only if that directory exists; otherwise it opens
        // at its default location.
        if (!string.IsNullOrEmpty(this.EditProfile.AttachmentSettings.RootAttachmentPath)
            && Directory.Exists(this.EditProfile.AttachmentSettings.RootAttachmentPath))
        {
          folderSelectDialog.SelectedPath = this.EditProfile.AttachmentSettings.RootAttachmentPath;
        }
        if (folderSelectDialog.ShowDialog() == DialogResult.OK)
        {
          this.EditProfile.AttachmentSettings.RootAttachmentPath = folderSelectDialog.SelectedPath;
          this.attachmentSettingsPropertyGridControl.Refresh();
        }
      }
      else if (e.Button.Index == 0) //Show Example
      {
        try
        {
          // The example path comes from GetNewFileName with a fixed sample key value and file
          // name; an invalid pattern throws, and the message is shown instead.
          XtraMessageBox.Show(string.Format(Resources.AttachementFilePathInfo, this.EditProfile.AttachmentSettings.GetNewFileName("Schlüsselwert", "Dateiname.erw")),
            Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception exp)
        {
          XtraMessageBox.Show(exp.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// Lets the user choose a path placeholder and then rewrites the root path to use it.
    /// </summary>
    private void attachmentsPathPlaceholderButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      var attachmentsPathPlaceholders = new AttachmentsPathPlaceholderDialog(this.EditProfile.AttachmentSettings.PathPlaceholder);
      this.attachmentSettingsPropertyGridControl.CloseEditor();
      if (attachmentsPathPlaceholders.ShowDialog() == DialogResult.OK)
      {
        this.EditProfile.AttachmentSettings.PathPlaceholder = attachmentsPathPlaceholders.SelectedPlaceholder;
        // Each occurrence of the placeholder's folder path in the root path is replaced by its
        // name; for a root of C:\Data\Mail with FolderPath C:\Data and name P, the result is
        // P\Mail. A null placeholder or root skips the rewrite.
        if (this.EditProfile.AttachmentSettings.PathPlaceholder != null &&
            this.EditProfile.AttachmentSettings.RootAttachmentPath != null)
        {
          this.EditProfile.AttachmentSettings.RootAttachmentPath = this.EditProfile.AttachmentSettings.RootAttachmentPath.Replace(
            this.EditProfile.AttachmentSettings.PathPlaceholder.FolderPath, this.EditProfile.AttachmentSettings.PathPlaceholder.PlaceHolderName);
        }
        this.attachmentSettingsPropertyGridControl.Refresh();
      }
    }

    /// <summary>
    /// The XSLT applied to GetItems responses is written back only when the editor returns OK.
    /// </summary>
    private void editSelectXsltButton_Click(object sender, EventArgs e)
    {
      var xmlEditor = new XmlEditorDialog(this.EditProfile.DbWebService.GetItemsRequest.XslStyleSheet, XmlEditType.Xslt);
      if (xmlEditor.ShowDialog() == DialogResult.OK)
      {
        this.EditProfile.DbWebService.GetItemsRequest.XslStyleSheet = xmlEditor.XmlText;
        this.webServiceGetItemsPropertyGridControl.Refresh();
      }
    }

    /// <summary>
    /// Fetches the first page of GetItems and derives the web service field list from the first
    /// item element in it. It returns true on success. On any failure, whether network, error
    /// response, parsing or no matching item, it shows the message and returns false.
    /// </summary>
    private bool readDbWebFields()
    {
      try
      {
        DbWebServiceProperties dbWebService = this.EditProfile.DbWebService;
        XElement initResult = DbWebServiceReaderHelper.GetInitResult(dbWebService);
        using (var wc = new WebClient())
        {
          int? offset;
          // The starting offset depends on how paging counts: None sends no offset, Count and
          // PageIndex start at 0, Page starts at 1, and unknown values are treated like None.
          switch (dbWebService.GetItemsRequest.OffsetMethod)
          {
            case OffsetMethod.None:
              offset = null;
              break;
            case OffsetMethod.Count:
            case OffsetMethod.PageIndex:
              offset = 0;
              break;
            case OffsetMethod.Page:
              offset = 1;
              break;
            default:
              offset = null;
              break;
          }
          wc.QueryString = dbWebService.GetQueryStringForGetItems(initResult, offset);
          wc.Headers = dbWebService.GetHeadersForGetItems(initResult, offset);
          dbWebService.AddAuthorizationIfNeeded(wc);
          byte[] data;
          // With UseGetMethod the request is a download from the built URL. Otherwise the
          // configured HTTP method uploads a body, which is empty when no body template is set.
          if (dbWebService.GetItemsRequest.UseGetMethod)
          {
            data = wc.DownloadData(dbWebService.GetUrlForGetItems(initResult, offset));
          }
          else
          {
            byte[] byteVal = new byte[0];
            if (!String.IsNullOrEmpty(dbWebService.GetItemsRequest.Body))
            {
              byte[] bDataBefore = Encoding.UTF8.GetBytes(dbWebService.GetBodyForGetItems(initResult, offset));
              // The UTF-8 bytes of the filled body template pass through ClearData before they are
              // uploaded.
              byteVal = DbWebServiceReaderHelper.ClearData(bDataBefore);
            }
            data = wc.UploadData(dbWebService.GetUrlForGetItems(initResult, offset), dbWebService.GetItemsRequest.HttpMethod, byteVal);
          }
          // The response is checked for an error response before the XSLT is applied and before it
          // is parsed in the configured data format.
          dbWebService.ThrowErrorResponseExceptionIfNeeded(data);
          data = dbWebService.TransformDataIfNeeded(data, dbWebService.GetItemsRequest.XslStyleSheet);
          var xmlData = XElement.Load(DbWebServiceReaderHelper.GetReader(data, dbWebService.DataFormat));
          xmlData.XPathSelectElements(dbWebService.GetItemsRequest.GetItemsXPath, dbWebService.GetNameSpaceManager());
          // Appending /.. to the items XPath selects the container of the items; for
          // /Root/Items/Item this is Items, which becomes RootTagName only if none is set yet.
          XElement parentElement = xmlData.XPathSelectElement(
            string.Format("{0}/..", dbWebService.GetItemsRequest.GetItemsXPath), dbWebService.GetNameSpaceManager());
          if (parentElement != null && String.IsNullOrEmpty(dbWebService.RootTagName))
          {
            dbWebService.RootTagName = parentElement.Name.LocalName;
          }
          // Each child element of the first matched item becomes one field with its local name and
          // a type from GetTypeName, so an item holding Id and Subject yields two fields. First
          // throws when nothing matches, and that ends in the catch. The old field list is
          // replaced as a whole.
          List<DbWebServiceFieldProperties> fields = xmlData.XPathSelectElements(dbWebService.GetItemsRequest.GetItemsXPath, dbWebService.GetNameSpaceManager())
            .First().Elements()
            .Select(x => new DbWebServiceFieldProperties() { Name = x.Name.LocalName, XmlDataType = DbWebServiceFieldProperties.GetTypeName(x) }).ToList();
          dbWebService.Fields = fields;
        }
        this.webServicePropertyGridControl.Refresh();
        // The flag records that the field list changed, for code that rebuilds field-dependent
        // lists.
        this.tableFieldsNeedsUpdate = true;
        return true;
      }
      catch (Exception e)
      {
        XtraMessageBox.Show(e.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
    }

    /// <summary>
    /// Reports success only when the fields were read; failures have already shown their own error.
    /// </summary>
    private void readDbWebServiceFieldsButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      if (this.readDbWebFields())
      {
        XtraMessageBox.Show(Resources.DbFieldsRead, Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Joins the URL and query pairs with ? before the first pair and &amp; between the rest, as
    /// written and without encoding; svc with a=1 and b=2 gives svc?a=1&amp;b=2, and an empty
    /// collection returns the URL alone.
    /// </summary>
    private static string getQueryStringText(string url, NameValueCollection queryString)
    {
      string result = string.Empty;
      for (int i = 0; i < queryString.Count; i++)
      {
        if (string.IsNullOrEmpty(result))
        {
          result = "?";
        }
        else
        {
          result += "&";
        }
        result += string.Format("{0}={1}", queryString.GetKey(i), queryString.Get(i));
      }
      return string.Format("{0}{1}", url, result);
    }

    /// <summary>
    /// Each header becomes a Name:Value line ending in CRLF; an empty collection gives an empty
    /// string.
    /// </summary>
    private static string getHeaderText(WebHeaderCollection headers)
    {
      string result = string.Empty;
      for (int i = 0; i < headers.Count; i++)
      {
        result += string.Format("{0}:{1}\r\n", headers.GetKey(i), headers.Get(i));
      }
      return result;
    }

    /// <summary>
    /// Returns the first item of the configured folder, read through EWS or RDO, for use as sample
    /// data. A dummy item is returned when the folder is empty, when the connector type is neither,
    /// or when an error was shown. The wait cursor is restored in finally on every path.
    /// </summary>
    private IOutlookItem getExampleItem()
    {
      IOutlookItem item = new OutlookDummyItem();
      Cursor cursorHolder = Cursor.Current;
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        if (this.EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
        {
          var connector = new EwsConnector(this.EditProfile);
          // The ItemView of size 1 asks the server for at most one item, which is enough for a
          // sample.
          var exchangeItem = Microsoft.Exchange.WebServices.Data.Folder.Bind(connector.Service, connector.FolderId).FindItems(new Microsoft.Exchange.WebServices.Data.ItemView(1)).FirstOrDefault();
          if (exchangeItem != null)
          {
            item = new EwsItem(exchangeItem, this.EditProfile, connector);
          }
        }
        else if (this.EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
        {
          var connector = new RdoConnector(this.EditProfile);
          RDOMail outlookItem = connector.GetFolder().Items.GetFirst();
          if (outlookItem != null)
          {
            item = new RdoItem(outlookItem, connector);
          }
        }
      }
      catch (Exception exp)
      {
        XtraMessageBox.Show(string.Format("Fehler beim Abrufen der Beispieldaten! Fehlerdetails:\r\n{0}", exp.Message), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        Cursor.Current = cursorHolder;
      }
      return item;
    }

    /// <summary>
    /// Shows the insert request the current settings would build from the sample item and a new
    /// schema row: the URL with its query, the headers and, when a body template is set, the body.
    /// </summary>
    private void showExampleInsertRequestButton_Click(object sender, EventArgs e)
    {
      try
      {
        byte[] data = DbWebServiceReaderHelper.GetXmlData(new OutlookItem(this.getExampleItem(), this.EditProfile), new DbWebServiceSchemaHelper(this.EditProfile, true).NewRow(), this.EditProfile, true, true);
        XElement initResult = DbWebServiceReaderHelper.GetInitResult(this.EditProfile.DbWebService);
        string requestInfo = getQueryStringText(this.EditProfile.DbWebService.GetUrlForInsert(initResult), this.EditProfile.DbWebService.GetQueryStringForInsert(initResult, data));
        string headerInfo = getHeaderText(this.EditProfile.DbWebService.GetHeadersForInsert(initResult));
        string body = string.Empty;
        if (!string.IsNullOrEmpty(this.EditProfile.DbWebService.InsertItemRequest.Body))
        {
          body = this.EditProfile.DbWebService.GetBodyForInsert(initResult, data);
        }
        var exampleDialog = new RequestExampleDialog(requestInfo, headerInfo, body);
        exampleDialog.ShowDialog();
      }
      catch (Exception exp)
      {
        XtraMessageBox.Show(exp.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void showExamplePostInsertRequestButton_Click(object sender, EventArgs e)
    {
      try
      {
        // Builds the post-insert preview in the same way as the insert one. When a post-insert URL
        // is set, an empty ResponseData element is merged into the data in place of a real insert
        // response. The response argument of the URL, query, header and body builders is null.
        byte[] dataBefore = DbWebServiceReaderHelper.GetXmlData(new OutlookItem(this.getExampleItem(), this.EditProfile), new DbWebServiceSchemaHelper(this.EditProfile, true).NewRow(), this.EditProfile, true, true);
        XElement initResult = DbWebServiceReaderHelper.GetInitResult(this.EditProfile.DbWebService);
        byte[] data = dataBefore;
        if (!string.IsNullOrWhiteSpace(this.EditProfile.DbWebService.PostInsertItemRequest.Url))
        {
          XElement responseXml = new XElement("ResponseData");
          data = DbWebServiceReaderHelper.MergeResponseWithData(dataBefore, responseXml, this.EditProfile.DbWebService.DataFormat);
        }
        string requestInfo = getQueryStringText(this.EditProfile.DbWebService.GetUrlForPostInsert(initResult, null),
          this.EditProfile.DbWebService.GetQueryStringForPostInsert(initResult, null, data));
        string headerInfo = getHeaderText(this.EditProfile.DbWebService.GetHeadersForPostInsert(initResult, null));
        string body = string.Empty;
        if (!string.IsNullOrEmpty(this.EditProfile.DbWebService.PostInsertItemRequest.Body))
        {
          body = this.EditProfile.DbWebService.GetBodyForPostInsert(initResult, null, data);
        }
        var exampleDialog = new RequestExampleDialog(requestInfo, headerInfo, body);
        exampleDialog.ShowDialog();
      }
      catch (Exception exp)
      {
        XtraMessageBox.Show(exp.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Shows the update request built from a demo primary key that matches the key's data format.
    /// Its string form goes into the URL, query and body.
    /// </summary>
    private void showExampleUpdateRequestButton_Click(object sender, EventArgs e)
    {
      try
      {
        var schemaHelper = new DbWebServiceSchemaHelper(this.EditProfile, true);
        string pkValue = DbWebServiceReaderHelper.GetString(DbWebServiceReaderHelper.GetDemoPkValue(schemaHelper.PkDataFormat), schemaHelper.PkDataFormat);
        var newData = schemaHelper.NewRow();
        // With SentPkValueWithData, the demo key is also stored in the row under the primary key
        // field, so it shows up in the serialized item data.
        if (this.EditProfile.DbWebService.UpdateItemRequest.SentPkValueWithData)
        {
          newData[this.EditProfile.PkProperties.PrimaryKeyField.Name] = DbWebServiceReaderHelper.GetDemoPkValue(schemaHelper.PkDataFormat);
        }
        byte[] data = DbWebServiceReaderHelper.GetXmlData(new OutlookItem(this.getExampleItem(), this.EditProfile), newData, this.EditProfile, true, false);
        XElement initResult = DbWebServiceReaderHelper.GetInitResult(this.EditProfile.DbWebService);
        string requestInfo = getQueryStringText(this.EditProfile.DbWebService.GetUrlForUpdate(initResult, pkValue),
          this.EditProfile.DbWebService.GetQueryStringForUpdate(initResult, data, pkValue));
        string headerInfo = getHeaderText(this.EditProfile.DbWebService.GetHeadersForUpdate(initResult));
        string body = string.Empty;
        if (!string.IsNullOrEmpty(this.EditProfile.DbWebService.UpdateItemRequest.Body))
        {
          body = this.EditProfile.DbWebService.GetBodyForUpdate(initResult, data, pkValue);
        }
        var exampleDialog = new RequestExampleDialog(requestInfo, headerInfo, body);
        exampleDialog.ShowDialog();
      }
      catch (Exception exp)
      {
        XtraMessageBox.Show(exp.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// The delete preview uses only the demo primary key and the init result; no Outlook item or
    /// row data is built.
    /// </summary>
    private void showExampleDeleteRequestButton_Click(object sender, EventArgs e)
    {
      try
      {
        var schemaHelper = new DbWebServiceSchemaHelper(this.EditProfile);
        string pkValue = DbWebServiceReaderHelper.GetString(DbWebServiceReaderHelper.GetDemoPkValue(schemaHelper.PkDataFormat), schemaHelper.PkDataFormat);
        XElement initResult = DbWebServiceReaderHelper.GetInitResult(this.EditProfile.DbWebService);
        string requestInfo = getQueryStringText(this.EditProfile.DbWebService.GetUrlForDelete(initResult, pkValue),
          this.EditProfile.DbWebService.GetQueryStringForDelete(initResult, pkValue));
        string headerInfo = getHeaderText(this.EditProfile.DbWebService.GetHeadersForDelete(initResult));
        string body = string.Empty;
        if (!string.IsNullOrEmpty(this.EditProfile.DbWebService.DeleteItemRequest.Body))
        {
          body = this.EditProfile.DbWebService.GetBodyForDelete(initResult, pkValue);
        }
        var exampleDialog = new RequestExampleDialog(requestInfo, headerInfo, body);
        exampleDialog.ShowDialog();
      }
      catch (Exception exp)
      {
        XtraMessageBox.Show(exp.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }
}
