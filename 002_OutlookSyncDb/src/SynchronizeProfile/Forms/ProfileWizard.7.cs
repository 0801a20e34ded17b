/*
 * Backs the test, editor and reset controls of the profile wizard's web-service page, all working
 * on the shared EditProfile and its DbWebService settings. The request-example handlers build URL,
 * query string, headers and optional body for the PreInit, Init or GetItems action and show them
 * as text; the response handlers fetch real data and show it raw, XSLT-transformed or parsed into
 * a DataTable. GetItems requests need the Init result and Init requests need the PreInit result,
 * so each step is resolved before the next is built. The body and XSLT editors write back only on
 * OK and then refresh their property grid. A right-button double-click reveals the reset region,
 * whose button applies the chosen reset flag to the profile or to its children.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraVerticalGrid;
using OutlookSyncDb.Oem;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using DbParameter = System.Data.Common.DbParameter;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Common;
using DbConnection = System.Data.Common.DbConnection;
using DbException = System.Data.Common.DbException;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Für die Einstellung eines neuen Synchronisationsprofils
    /// </summary>
    public partial class ProfileWizard : XtraForm
    {
        /// <summary>
        /// Zeigt ein Beispiel für die Http-Anfrage die an den Webdienst gesendet wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showExampleInitRequestButton_Click(object sender, System.EventArgs e)
        {
            // Any failure in resolving the pre-init result or building the request parts is caught
            // here and shown in an error message box, so the click handler never throws.
            try
            {
                // The Init URL, query string, headers and body are each built from the pre-init
                // result, so it is resolved once and passed to all four builders.
                var preInitResult = DbWebServiceReaderHelper.GetPreInitResult(EditProfile.DbWebService);

                var requestQueryString = getQueryStringText(EditProfile.DbWebService.GetUrlForInit(preInitResult),
                    EditProfile.DbWebService.GetQueryStringForInit(preInitResult));

                // getHeaderText turns the header collection into display text for the dialog.
                var requestHeader = getHeaderText(EditProfile.DbWebService.GetHeadersForInit(preInitResult));

                var requestBody = string.Empty;

                // A body is built only when a body template is configured; otherwise the dialog
                // gets an empty string for the body.
                if (!string.IsNullOrEmpty(EditProfile.DbWebService.InitRequest.Body))
                    requestBody = EditProfile.DbWebService.GetBodyForInit(preInitResult);

                RequestExampleDialog form = new RequestExampleDialog(requestQueryString, requestHeader, requestBody);
                form.ShowDialog();
            }
            catch (System.Exception exc)
            {
                XtraMessageBox.Show(exc.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Zeigt ein Beispiel für die http-Anfrage die an den Webdienst gesendet wird.
        /// </summary>
        private void showExampleGetItemsRequestButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The schema helper is built from EditProfile here, but the preview below does not
                // use it.
                var schemaHelper = new DbWebServiceSchemaHelper(EditProfile);

                // Every GetItems builder below takes the Init result node, so it is resolved
                // before any part of the request is built.
                var initResultNode = DbWebServiceReaderHelper.GetInitResult(EditProfile.DbWebService);

                // Only the first page is previewed. Count and PageIndex start at 0, and Page
                // starts at 1. The switch has no default, so OffsetMethod.None and any other value
                // leave the offset null.
                int? selectOffset = null;

                switch (EditProfile.DbWebService.GetItemsRequest.OffsetMethod)
                {
                    case OffsetMethod.Count:
                    case OffsetMethod.PageIndex:
                        selectOffset = 0;
                        break;
                    case OffsetMethod.Page:
                        selectOffset = 1;
                        break;
                }

                // URL and query string are passed in separately and combined for display by
                // getQueryStringText.
                var requestQueryString = getQueryStringText(EditProfile.DbWebService.GetUrlForGetItems(initResultNode, selectOffset),
                    EditProfile.DbWebService.GetQueryStringForGetItems(initResultNode, selectOffset));

                var requestHeader = getHeaderText(EditProfile.DbWebService.GetHeadersForGetItems(initResultNode, selectOffset));

                var requestBody = string.Empty;

                // As with Init, a body is built only when a GetItems body template exists.
                if (!string.IsNullOrEmpty(EditProfile.DbWebService.GetItemsRequest.Body))
                    requestBody = EditProfile.DbWebService.GetBodyForGetItems(initResultNode, selectOffset);

                RequestExampleDialog form = new RequestExampleDialog(requestQueryString, requestHeader, requestBody);
                form.ShowDialog();
            }
            catch (System.Exception exc)
            {
                XtraMessageBox.Show(exc.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }

        /// <summary>
        /// Ruft die Daten von der Hyperlink-Url der GetItems-Aktion ab.
        /// </summary>
        private byte[] getGetItemsResponse()
        {

            // The current cursor is saved so the finally block can restore it even when the
            // request throws.
            var sCursor = Cursor.Current;
            byte[] bytes;

            // There is no catch here: exceptions reach the callers, and each of them shows the
            // message in an error box.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var ws = EditProfile.DbWebService;

                var initResultNode = DbWebServiceReaderHelper.GetInitResult(ws);

                // The WebClient is disposed at the end of the using block, after the response
                // bytes have been read.
                using (var wc = new System.Net.WebClient())
                {
                    // Same first-page offset mapping as the request preview, with an explicit
                    // default. For example, OffsetMethod.Page yields 1 and OffsetMethod.None
                    // yields null.
                    int? selectOffset;
                    switch (ws.GetItemsRequest.OffsetMethod)
                    {
                        case OffsetMethod.None:
                            selectOffset = null;
                            break;
                        case OffsetMethod.Count:
                        case OffsetMethod.PageIndex:
                            selectOffset = 0;
                            break;
                        case OffsetMethod.Page:
                            selectOffset = 1;
                            break;
                        default:
                            selectOffset = null;
                            break;
                    }

                    wc.QueryString = ws.GetQueryStringForGetItems(initResultNode, selectOffset);

                    // Assigning Headers replaces the whole collection. Authorization is added
                    // after this assignment, so anything it puts into the headers is not
                    // overwritten.
                    wc.Headers = ws.GetHeadersForGetItems(initResultNode, selectOffset);


                    ws.AddAuthorizationIfNeeded(wc);

                    // With UseGetMethod, DownloadData sends a GET. Otherwise UploadData sends the
                    // configured HttpMethod with a body, which is an empty byte array when no
                    // template is set.
                    if (ws.GetItemsRequest.UseGetMethod)
                    {
                        bytes = wc.DownloadData(ws.GetUrlForGetItems(initResultNode, selectOffset));
                    }
                    else
                    {
                        var body = new byte[0];

                        // The body text is encoded as UTF-8 and then passed through ClearData
                        // before it is sent.
                        if (!string.IsNullOrEmpty(ws.GetItemsRequest.Body))
                            body =
                                DbWebServiceReaderHelper.ClearData(
                                    System.Text.Encoding.UTF8.GetBytes(ws.GetBodyForGetItems(initResultNode,
                                        selectOffset)));


                        bytes = wc.UploadData(ws.GetUrlForGetItems(initResultNode, selectOffset), ws.GetItemsRequest.HttpMethod,
                            body);

                    }

                } 
            }
            finally
            {
                Cursor.Current = sCursor;
            }

            // The bytes are returned as received: no error-response check and no XSLT transform
            // happen here.
            return bytes;
        }


        /// <summary>
        /// Zeigt die Response von der Url für die GetItems-Aktion im Format des DataFormat der Verbindung. 
        /// </summary>
        private void showGetItemsResponseDataTransformedButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The raw response is passed through the GetItems XslStyleSheet via
                // TransformDataIfNeeded, so the dialog shows the transformed data.
                // showGetItemsResponseButton_Click shows the untransformed variant.
                var bytes = getGetItemsResponse();

                bytes = EditProfile.DbWebService.TransformDataIfNeeded(bytes, EditProfile.DbWebService.GetItemsRequest.XslStyleSheet);

                // DataFormat and the namespace manager are passed so the dialog can present the
                // bytes in the connection's format.
                ResponseExampleDialog form = new ResponseExampleDialog(bytes, EditProfile.DbWebService.DataFormat, EditProfile.DbWebService.GetNameSpaceManager());
                form.ShowDialog();
            }
            catch (System.Exception exc)
            {
                XtraMessageBox.Show(exc.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Zeigt die Response von der Url für die GetItems-Aktion im Format des DataFormat der Verbindung. 
        /// </summary>
        private void showGetItemsResponseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Raw GetItems bytes are shown without any transform.
                ResponseExampleDialog form = new ResponseExampleDialog(getGetItemsResponse(), EditProfile.DbWebService.DataFormat, EditProfile.DbWebService.GetNameSpaceManager());
                form.ShowDialog();
            }
            catch (System.Exception exc)
            {
                XtraMessageBox.Show(exc.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }

        /// <summary>
        /// Zeigt die Response von der Url für die Init-Aktion im Format des DataFormat der Verbindung. 
        /// </summary>
        private void showInitResponseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Init data is fetched through the reader helper rather than getGetItemsResponse,
                // and is shown the same way.
                ResponseExampleDialog form = new ResponseExampleDialog(DbWebServiceReaderHelper.GetInitData(EditProfile.DbWebService),
                    EditProfile.DbWebService.DataFormat, EditProfile.DbWebService.GetNameSpaceManager());
                form.ShowDialog();
            }
            catch (System.Exception exc)
            {
                XtraMessageBox.Show(exc.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Es wurde eine neue Datenbankprovider ausgewählt
        /// </summary>
        private void dbConnectionMethodComboBoxEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // Changing the provider changes which property sections apply. tableFieldsNeedsUpdate
            // marks the table field list as stale for the code that reads this flag.
            setPkPropsVisibility();
            setDbWebOrSqlVisibility();
            tableFieldsNeedsUpdate = true;
        }

        /// <summary>
        /// Weist die PropertyDescriptionControl dem angeklickten PropertyGridControl zu
        /// </summary>
        private void webServicePropertyGridControl_Enter(object sender, System.EventArgs e)
        {
            // Whichever property grid gains focus becomes the source for the shared description
            // control. The `as` cast gives null if the sender is not a PropertyGridControl.
            webServiceUpdatingPropertyDescriptionControl.PropertyGrid = sender as PropertyGridControl;
        }

        /// <summary>
        /// Das Rücksetzbereich wird angezeigt.
        /// </summary>
        private void showResetRegion()
        {
            // The items are cleared before AddEnum so repeated calls do not add the enum values
            // twice.
            resetFlagComboBoxEdit.Properties.Items.Clear();

            resetFlagComboBoxEdit.Properties.Items.AddEnum(typeof(ResetSyncFlag));

            // The profile's current reset command is preselected, so the combo shows the active
            // state.
            var resetFlag = EditProfile.GetResetCmd();

            resetFlagComboBoxEdit.EditValue = resetFlag;

            // The group stays hidden until this method runs. unlockEditingButton_MouseDoubleClick
            // is its only caller shown.
            resetFlagLayoutControlGroup.Visibility = LayoutVisibility.Always;

        }

        /// <summary>
        /// Neue Rücksetzung wird angewendet.
        /// </summary>
        private void setResetFlagButton_Click(object sender, System.EventArgs e)
        {
            // A null EditValue is treated as None, which takes the clearing branch below.
            var resetFlag = ResetSyncFlag.None;

            if (resetFlagComboBoxEdit.EditValue != null)
                resetFlag = (ResetSyncFlag)resetFlagComboBoxEdit.EditValue;


            // Any real reset needs a Yes to the first question.
            if (resetFlag != ResetSyncFlag.None)
            {
                if (XtraMessageBox.Show(OutlookSyncDb.Properties.Resources.SetResetFlagQuestion, OutlookSyncDb.Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
                {
                    // Because of the short-circuit, the second warning appears only for BothSides.
                    // Every other flag needs just one confirmation.
                    if (resetFlag != ResetSyncFlag.BothSides || XtraMessageBox.Show(OutlookSyncDb.Properties.Resources.SureToDeleteAllQuestion, OutlookSyncDb.Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                        DialogResult.Yes)
                    {
                        // For a Parent dynamic profile, the flag is applied to its children
                        // instead of to the profile itself.
                        if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                            EditProfile.SetResetCmdForChildren(resetFlag);
                        else
                            EditProfile.SetResetCmd(resetFlag, true);


                        XtraMessageBox.Show(OutlookSyncDb.Properties.Resources.ResetCompleteHint, OutlookSyncDb.Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                // Clearing the flag asks for no confirmation and follows the same Parent versus
                // own-profile split.
                if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                    EditProfile.SetResetCmdForChildren(ResetSyncFlag.None);
                else
                    EditProfile.SetResetCmd(ResetSyncFlag.None, true);


                XtraMessageBox.Show(OutlookSyncDb.Properties.Resources.DeleteFlagReset, OutlookSyncDb.Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

        }

        /// <summary>
        /// Zeigt ein Beispiel für die Http-Anfrage der PreInit-Aktion, die an den Webdienst gesendet wird.
        /// </summary>
        private void showExamplePreInitRequestButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // PreInit is the first action in the chain, so its URL, query and header builders
                // take no earlier result.
                var requestQueryString = getQueryStringText(EditProfile.DbWebService.GetUrlForPreInit(),
                    EditProfile.DbWebService.GetQueryStringForPreInit());

                var requestHeader = getHeaderText(EditProfile.DbWebService.GetHeadersForPreInit());

                var requestBody = string.Empty;

                // A body is built only when a PreInit body template is set.
                if (!string.IsNullOrEmpty(EditProfile.DbWebService.PreInitRequest.Body))
                    requestBody = EditProfile.DbWebService.GetBodyForPreInit();

                RequestExampleDialog form = new RequestExampleDialog(requestQueryString, requestHeader, requestBody);
                form.ShowDialog();
            }
            catch (System.Exception exc)
            {
                XtraMessageBox.Show(exc.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }

        /// <summary>
        /// Zeigt die Response von der Url für die PreInit-Aktion im Format des DataFormat der Verbindung. 
        /// </summary>
        private void showPreInitResponseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The PreInit response is fetched through the reader helper and shown with the
                // connection's data format.
                ResponseExampleDialog form = new ResponseExampleDialog(DbWebServiceReaderHelper.GetPreInitData(EditProfile.DbWebService),
                    EditProfile.DbWebService.DataFormat, EditProfile.DbWebService.GetNameSpaceManager());
                form.ShowDialog();
            }
            catch (System.Exception exc)
            {
                XtraMessageBox.Show(exc.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }

        /// <summary>
        /// Ruft die Daten von der Hyperlink-Url der GetItems-Aktion ab, und zeigt sie im DataGrid an.
        /// </summary>
        private void showGetItemsResponseDataGridButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The cursor is saved before the try so the finally block can restore it on both
            // success and error.
            var sCursor = Cursor.Current;

            try
            {
                //Datatable erzeugen

                var dataTable = new System.Data.DataTable();


                // The wait cursor stays on through the request, the parsing and the construction
                // of the table.
                Cursor.Current = Cursors.WaitCursor;
                var ws = EditProfile.DbWebService;

                // The Init result feeds every GetItems builder below, as in getGetItemsResponse.
                var initResultNode = DbWebServiceReaderHelper.GetInitResult(ws);

                byte[] data;

                using (var wc = new System.Net.WebClient())
                {

                    // The request steps repeat getGetItemsResponse inline: first-page offset, then
                    // query, headers, authorization, then GET or UploadData.
                    int? selectOffset;
                    switch (ws.GetItemsRequest.OffsetMethod)
                    {
                        case OffsetMethod.None:
                            selectOffset = null;
                            break;
                        case OffsetMethod.Count:
                        case OffsetMethod.PageIndex:
                            selectOffset = 0;
                            break;
                        case OffsetMethod.Page:
                            selectOffset = 1;
                            break;
                        default:
                            selectOffset = null;
                            break;
                    }

                    // The query string and headers are set before authorization, so the Headers
                    // assignment cannot overwrite what AddAuthorizationIfNeeded adds.
                    wc.QueryString = ws.GetQueryStringForGetItems(initResultNode, selectOffset);

                    wc.Headers = ws.GetHeadersForGetItems(initResultNode, selectOffset);


                    ws.AddAuthorizationIfNeeded(wc);

                    if (ws.GetItemsRequest.UseGetMethod)
                    {
                        data = wc.DownloadData(ws.GetUrlForGetItems(initResultNode, selectOffset));
                    }
                    else
                    {
                        var body = new byte[0];

                        if (!string.IsNullOrEmpty(ws.GetItemsRequest.Body))
                            body =
                                DbWebServiceReaderHelper.ClearData(
                                    System.Text.Encoding.UTF8.GetBytes(ws.GetBodyForGetItems(initResultNode,
                                        selectOffset)));



                        data = wc.UploadData(ws.GetUrlForGetItems(initResultNode, selectOffset), ws.GetItemsRequest.HttpMethod,
                            body);

                    }

                    // The error-response check runs before the transform and parse, so a service
                    // error surfaces as an exception and is shown by the catch below.
                    ws.ThrowErrorResponseExceptionIfNeeded(data);

                    // The GetItems XSLT is applied before loading, so the XPath below must match
                    // the transformed output.
                    data = ws.TransformDataIfNeeded(data, ws.GetItemsRequest.XslStyleSheet);

                    // The bytes are read through a reader chosen by DataFormat into one XElement
                    // tree, which all the XPath queries below run against.
                    var rootNode = XElement.Load(DbWebServiceReaderHelper.GetReader(data, ws.DataFormat));

                    // Each element matched by GetItemsXPath becomes one row of the table.
                    var dataNodes = rootNode.XPathSelectElements(ws.GetItemsRequest.GetItemsXPath, ws.GetNameSpaceManager());

                    // Appending "/.." selects the parent of the matched items. For example,
                    // "/root/items/item" becomes "/root/items/item/..", giving the items element.
                    // Its local name is stored in RootTagName only when that is still empty, and
                    // this changes the profile's settings.
                    var rootNameNode = rootNode.XPathSelectElement(string.Format("{0}/..", ws.GetItemsRequest.GetItemsXPath), ws.GetNameSpaceManager());

                    if (rootNameNode != null && string.IsNullOrEmpty(ws.RootTagName))
                        ws.RootTagName = rootNameNode.Name.LocalName;

                    //Spaltenstruktur erzeugen.

                    var dataColumnIndexes = rootNode.XPathSelectElements(ws.GetItemsRequest.GetItemsXPath, ws.GetNameSpaceManager()).First().Elements().Select(x => new DbWebServiceFieldProperties() { Name = x.Name.LocalName, XmlDataType = DbWebServiceFieldProperties.GetTypeName(x) }).ToList();

                    // The columns come only from the child elements of the first matched item. If
                    // GetItemsXPath matches nothing, First() throws and the error box is shown. A
                    // repeated child name in that item makes Columns.Add throw
                    // DuplicateNameException.
                    foreach (var columnConfig in dataColumnIndexes)
                    {
                        // The string default is overwritten at once by the type mapped from the
                        // XML data type.
                        Type dataType = typeof(string);

                        dataType = DbWebServiceReaderHelper.GetDotNetType(columnConfig.XmlDataType);

                        // The columns allow nulls, so a cell stays DBNull when an item lacks that
                        // element.
                        dataTable.Columns.Add(columnConfig.Name, dataType).AllowDBNull = true;
                    }

                    foreach (var dataNode in dataNodes)
                    {
                        // Rows.Add() without values appends a row with every column at its default
                        // value.
                        var row = dataTable.Rows.Add();

                        foreach (var node in dataNode.Elements())
                        {
                            var nodeName = node.Name.LocalName;

                            // Elements are matched to columns by local name. An element missing
                            // from the first item has no column and is skipped.
                            var columnConfig = dataColumnIndexes.FirstOrDefault(x => x.Name == nodeName);

                            if (columnConfig != null)
                            {

                                ValueDataFormat mapValueToLongTimeNumber = ValueDataFormat.@string;

                                // The column's XML data type decides the conversion; the string
                                // format is only the fallback.
                                if (node.Value != null)
                                    mapValueToLongTimeNumber = columnConfig.XmlDataType;


                                // A null from GetValue is stored as DBNull.Value, so the cell
                                // stays empty.
                                row[nodeName] = DbWebServiceReaderHelper.GetValue(node.Value, mapValueToLongTimeNumber)
                                                ?? DBNull.Value;

                            }
                        }
                    }
                }
                // The grid dialog opens after the WebClient has been disposed and shows the
                // finished table.
                GetItemsResponseDataGridDialog form = new GetItemsResponseDataGridDialog(dataTable);
                form.ShowDialog();
            }
            catch (System.Exception exc)
            {
                XtraMessageBox.Show(exc.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // The saved cursor is restored whether parsing succeeded or failed.
                Cursor.Current = sCursor;
            }
        }



        /// <summary>
        /// Bearbeitet das InsertItemRequest.Xslt
        /// </summary>
        private void editInsertXsltButton_Click(object sender, System.EventArgs e)
        {
            // The editor starts from the current stylesheet text in XSLT mode.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.InsertItemRequest.XslStyleSheet,
                XmlEditType.Xslt);

            // Only OK writes the text back. The grid is refreshed so it shows the new value;
            // Cancel leaves the setting unchanged.
            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.InsertItemRequest.XslStyleSheet = form.XmlText;
                webServiceInsertPropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Bearbeitet das PostInsertItemRequest.Xslt
        /// </summary>
        private void editPostInsertXsltButton_Click(object sender, System.EventArgs e)
        {
            // Same pattern for the PostInsert stylesheet and its own grid.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.PostInsertItemRequest.XslStyleSheet,
                XmlEditType.Xslt);

            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.PostInsertItemRequest.XslStyleSheet = form.XmlText;
                webServicePostInsertPropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Bearbeitet das UpdateItemRequest.Xslt
        /// </summary>
        private void editUpdateXsltButton_Click(object sender, System.EventArgs e)
        {
            // Same pattern for the Update stylesheet.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.UpdateItemRequest.XslStyleSheet,
                XmlEditType.Xslt);

            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.UpdateItemRequest.XslStyleSheet = form.XmlText;
                webServiceUpdatePropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Stellt die Bearbeitungsmethode der http-Body-XmlEditorDialog ein
        /// </summary>
        private XmlEditType getEditType()
        {
            // Xml is the default, so any DataFormat other than JSON and XML also opens the Xml
            // editor.
            XmlEditType type = XmlEditType.Xml;

            switch (EditProfile.DbWebService.DataFormat)
            {
                case ReaderWriterDataFormat.JSON:
                    type = XmlEditType.Json;
                    break;
                case ReaderWriterDataFormat.XML:
                    type = XmlEditType.Xml;
                    break;
                default:
                    break;
            }

            return type;
        }
        /// <summary>
        /// Bearbeitet das InsertItemRequest.Body
        /// </summary>
        private void editInsertBodyButton_Click(object sender, System.EventArgs e)
        {
            // The editor mode follows DataFormat, and the editor receives the parameters available
            // to the insert request.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.InsertItemRequest.Body, getEditType(), EditProfile.DbWebService.GetAvaliableParametersForInsert());



            // The body is saved and the grid refreshed only on OK.
            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.InsertItemRequest.Body = form.XmlText;
                webServiceInsertPropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Bearbeitet das PostInsertItemRequest.Body
        /// </summary>
        private void editPostInsertBodyButton_Click(object sender, System.EventArgs e)
        {
            // Same pattern with the PostInsert parameter set.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.PostInsertItemRequest.Body, getEditType(), EditProfile.DbWebService.GetAvaliableParametersForPostInsert());



            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.PostInsertItemRequest.Body = form.XmlText;
                webServicePostInsertPropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Bearbeitet das UpdateItemRequest.Body
        /// </summary>
        private void editUpdateBodyButton_Click(object sender, System.EventArgs e)
        {
            // Same pattern with the Update parameter set.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.UpdateItemRequest.Body, getEditType(), EditProfile.DbWebService.GetAvaliableParametersForUpdate());



            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.UpdateItemRequest.Body = form.XmlText;
                webServiceUpdatePropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Bearbeitet das DeleteItemRequest.Body
        /// </summary>
        private void editDeleteBodyButton_Click(object sender, System.EventArgs e)
        {
            // Same pattern with the Delete parameter set.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.DeleteItemRequest.Body, getEditType(), EditProfile.DbWebService.GetAvaliableParametersForDelete());



            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.DeleteItemRequest.Body = form.XmlText;
                webServiceDeletePropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Bearbeitet das PreInitRequest.Body
        /// </summary>
        private void editPreInitBodyButton_Click(object sender, System.EventArgs e)
        {
            // Same pattern with the PreInit parameter set.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.PreInitRequest.Body, getEditType(), EditProfile.DbWebService.GetAvaliableParametersForPreInit());



            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.PreInitRequest.Body = form.XmlText;
                webServicePreInitPropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Bearbeitet das InitRequest.Body
        /// </summary>
        private void editInitBodyButton_Click(object sender, System.EventArgs e)
        {
            // Same pattern with the Init parameter set.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.InitRequest.Body, getEditType(), EditProfile.DbWebService.GetAvaliableParametersForInit());



            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.InitRequest.Body = form.XmlText;
                webServiceInitPropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Bearbeitet das GetItemsRequest.Body
        /// </summary>
        private void editGetItemsBodyButton_Click(object sender, System.EventArgs e)
        {
            // Same pattern with the GetItems parameter set; GetItems previews use this body too.
            XmlEditorDialog form = new XmlEditorDialog(EditProfile.DbWebService.GetItemsRequest.Body, getEditType(), EditProfile.DbWebService.GetAvaliableParametersForGetItems());



            if (form.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbWebService.GetItemsRequest.Body = form.XmlText;
                webServiceGetItemsPropertyGridControl.Refresh();
            }
        }
        /// <summary>
        /// Die Oem-Filter-Zuordnung wird modifiziert
        /// </summary>
        private void syncPropertiesPropertyGridControl_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a right-button double-click opens the Oem field dialog; other buttons do
            // nothing.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                var oemFieldsDialog = new OemFieldsDialog(EditProfile.OemFields);
                if (oemFieldsDialog.ShowDialog() == DialogResult.OK)
                {
                    // The whole OemFields value is replaced by the dialog result, and only when
                    // the user confirms with OK.
                    EditProfile.OemFields = oemFieldsDialog.OemFieldsResult;

                }
            }
        }
        /// <summary>
        /// Stellt die Exchangeverbindung über den Autodiscover-Assistenten ein
        /// </summary>
        private void ewsConnectionWizardButton_Click(object sender, System.EventArgs e)
        {
            // The autodiscover wizard collects the server version, service URL and credentials.
            var ewsConnectionWizard = new EwsAutodiscoverWizard();

            if (ewsConnectionWizard.ShowDialog() == DialogResult.OK)
            {
                EwsConnectionAutodiscoverProperties connectionResult = ewsConnectionWizard.EwsConnectionResult;

                //Die Einstellungen aus den Autodiscover.
                EditProfile.OutlookConnection.Logon = LogonMethod.ExchangeWebServiceLogon;

                // Autodiscover yields the service URL directly, so the profile uses it with the
                // supplied credentials and ignores redirection.
                EditProfile.OutlookConnection.EwsUseServiceUrl = true;
                EditProfile.OutlookConnection.MyEwsServerVersion = connectionResult.EwsServerVersion;
                EditProfile.OutlookConnection.EwsServiceUrl = connectionResult.EwsServiceUrl;
                EditProfile.OutlookConnection.EwsPassword = connectionResult.EwsPassword;
                EditProfile.OutlookConnection.EwsDomain = connectionResult.EwsDomain;
                EditProfile.OutlookConnection.EwsAutodiscoverEmailAddress =
                    connectionResult.EwsAutodiscoverEmailAddress;
                EditProfile.OutlookConnection.EwsUsername = connectionResult.EwsUsername;
                EditProfile.OutlookConnection.EwsUseOtherCredentials = true;
                // The certificate check method is taken from the wizard's SSL choice.
                EditProfile.OutlookConnection.EwsCertificateCheckMethod = connectionResult.SslMethod;
                EditProfile.OutlookConnection.EwsIgnoreRedirection = true;
                // Keep-alive is enabled only when the discovered version is Exchange2013 or later,
                // compared by enum order.
                EditProfile.OutlookConnection.EwsKeepAlive = connectionResult.EwsServerVersion >= Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2013;


            }

            // The visibility updates and the grid refresh run even when the wizard was cancelled,
            // so the page matches the current logon settings.
            setConnectorDependVisibility();
            setOutlookPropertyGridVisibility();

            setEwsVisibility();
            setFolderGridViewVisibility();
            outlookPropertyGridControl.Refresh();


        }

        /// <summary>
        /// Einstellungen rücksetzen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unlockEditingButton_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A right-button double-click reveals the reset region; other buttons leave it hidden.
            if (e.Button == MouseButtons.Right)
                showResetRegion();
        }
    }
}
