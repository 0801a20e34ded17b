/*
 * Lets the user edit XML, XSLT or JSON text in a syntax editor and hands the edited text back to
 * the caller. The constructor picks the syntax language and schema set for the edit type, shows or
 * hides the matching ribbon buttons, error pane and parameter picker, then loads the given text
 * into the editor. While the user types, editor events keep the error list, caret position and
 * undo/redo buttons up to date, and the find/replace form reports its progress in the status bar.
 * Save and exit copies the editor text into XmlText and sets DialogResult to OK, which lets
 * OnClosing skip its discard prompt. The parser service started in the constructor is stopped
 * again in OnClosed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;
using ActiproSoftware.SyntaxEditor.Addons.Xml;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

using OutlookSyncDb.SynchronizeProfile.DbWebService;
using OutlookSyncDb.SyntaxEditor;

using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;


namespace OutlookSyncDb.SynchronizeProfile.Forms
{
	public partial class XmlEditorDialog : RibbonForm
	{
		/// <summary>
		/// Only assigned by save and exit, so XmlText stays null whenever the dialog is closed any
		/// other way.
		/// </summary>
		private string xmlText;
		/// <summary>
		/// One options object is kept for the form's lifetime and passed to the find form, so
		/// search and replace settings carry over each time the find form is shown.
		/// </summary>
		private ActiproSoftware.SyntaxEditor.FindReplaceOptions findReplaceOptions = new ActiproSoftware.SyntaxEditor.FindReplaceOptions();
		/// <summary>
		/// Filled in the constructor and extended later by the load XSD button. For XML and XSLT it
		/// is attached to the document as LanguageData, so schemas added afterwards reach the same
		/// document.
		/// </summary>
		private ActiproSoftware.SyntaxEditor.Addons.Xml.XmlSchemaResolver schemaResolver = new ActiproSoftware.SyntaxEditor.Addons.Xml.XmlSchemaResolver();
		/// <summary>
		/// Created on the first search click and reused after that.
		/// </summary>
		private FindReplaceForm findReplaceForm;

		public string XmlText
		{
			get
			{
				return this.xmlText;
			}
		}

		/// <summary>
		/// Passing null hides the parameter combo box and its insert button.
		/// </summary>
		public XmlEditorDialog(string xmlText, XmlEditType editType) : this(xmlText, editType, null) { }

		public XmlEditorDialog(string xmlText, XmlEditType editType, IEnumerable<ParaConstSelectionItem> availableParameters)
		{
			InitializeComponent();

			try
			{
				// The combo box holds the ParaConstSelectionItem objects themselves, which lets
				// insertParameterButton_Click cast SelectedItem back to that type.
				if (availableParameters != null)
					this.parametersComboBoxEdit.Properties.Items.AddRange(availableParameters.ToArray());
				else
				{
					// With no parameters, both layout items are hidden so the editor fills the
					// space.
					this.parametersLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					this.parametersButtonLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}

				// Indicate that parsing services should automatically be started
				SemanticParserService.Start();

				// Determine the appropriate syntax language
				SyntaxLanguage language = null;
				// An edit type other than these three leaves language null and keeps the
				// designer's visibility for every item.
				switch (editType)
				{
					case XmlEditType.Xml:
						language = new XmlSyntaxLanguage();
						// XML.xsd is read from PathConstants.RootFolder; if it is missing, the
						// exception goes to the catch below and the rest of the setup is skipped.
						schemaResolver.LoadSchemaFile(Path.Combine(PathConstants.RootFolder, "XML.xsd"));
						xmlEditor.Document.LanguageData = schemaResolver;
						loadXsdBarButtonItem.Visibility = BarItemVisibility.Always;
						newXsltBarButtonItem.Visibility = BarItemVisibility.Never;
						formatXmlBarButtonItem.Visibility = BarItemVisibility.Always;
						errorLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
						splitterItem1.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
						this.Text = "XML Editor";
						break;
					case XmlEditType.Xslt:
						language = new XmlSyntaxLanguage();
						// XSLT starts from the same base schema and then adds two more files, so
						// the resolver holds all three.
						schemaResolver.LoadSchemaFile(Path.Combine(PathConstants.RootFolder, "XML.xsd"));
						schemaResolver.AddSchemaFile(Path.Combine(PathConstants.RootFolder, "XMLSchema.xsd"));
						schemaResolver.AddSchemaFile(Path.Combine(PathConstants.RootFolder, "XSLT.xsd"));
						xmlEditor.Document.LanguageData = schemaResolver;
						errorLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
						splitterItem1.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
						loadXsdBarButtonItem.Visibility = BarItemVisibility.Never;
						newXsltBarButtonItem.Visibility = BarItemVisibility.Always;
						formatXmlBarButtonItem.Visibility = BarItemVisibility.Always;
						this.Text = "XSL Stylesheet Editor";
						break;
					case XmlEditType.Json:
						// JSON uses a dynamic language definition loaded from a file and attaches
						// no schema resolver; formatting, XSD loading and the error pane are all
						// hidden.
						language = DynamicSyntaxLanguage.LoadFromXml(Path.Combine(PathConstants.RootFolder, "JSON.xdef"), 0);
						loadXsdBarButtonItem.Visibility = BarItemVisibility.Never;
						newXsltBarButtonItem.Visibility = BarItemVisibility.Never;
						formatXmlBarButtonItem.Visibility = BarItemVisibility.Never;
						errorLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
						splitterItem1.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
						this.Text = "JSON Editor";
						break;
				}

				xmlEditor.Document.Language = language;

				// The incoming text only fills the editor; the xmlText field is left unset until
				// save and exit.
				xmlEditor.Document.Text = xmlText;
			}
			catch (Exception ex)
			{
				// Errors are only shown to the user, so the dialog still opens, possibly without a
				// language or text.
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			try
			{
				// Pairs with SemanticParserService.Start in the constructor. A failure here is
				// only reported, so base.OnClosed still runs.
				SemanticParserService.Stop();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			base.OnClosed(e);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Any close that was not started by save and exit asks the user to confirm dropping
			// the edits; Cancel keeps the form open.
			if (this.DialogResult != DialogResult.OK)
			{
				DialogResult result = XtraMessageBox.Show(OutlookSyncDb.Properties.Resources.CloseWithoutSave, OutlookSyncDb.Properties.Resources.MsgBoxQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

				if (result == DialogResult.Cancel)
					e.Cancel = true;
			}

			base.OnClosing(e);
		}

		private void formatXmlBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				// Format the document
				this.xmlEditor.Document.Language.FormatDocument(this.xmlEditor.Document);

				// Move the caret to the begining
				this.xmlEditor.Caret.Offset = 0;

				// Focus xmlEditor
				this.xmlEditor.Focus();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Updates the error list.
		/// </summary>
		public void UpdateErrorsList()
		{
			try
			{
				// Check to see if there is a valid semantic parse data available yet
				IList syntaxErrorsList = null;
				if (this.xmlEditor.Document.SemanticParseData is ICompilationUnit)
				{
					syntaxErrorsList = ((ICompilationUnit)this.xmlEditor.Document.SemanticParseData).SyntaxErrors;
				}

				// Check to see if there probably is a valid parse data object
				if (syntaxErrorsList != null)
				{
					// Start updating
					this.errorsListView.BeginUpdate();
					// The list is cleared inside BeginUpdate so that the rebuild is drawn once.
					this.errorsListView.Items.Clear();

					// Enumerate the max number of errors
					for (int index = 0; (index < 100) && (index < syntaxErrorsList.Count); index++)
					{
						SyntaxError syntaxError = (SyntaxError)syntaxErrorsList[index];

						// Convert the start offset into a document line/character position
						DocumentPosition docPos = this.xmlEditor.Document.OffsetToPosition(syntaxError.TextRange.StartOffset);

						// Add a new item
						ListViewItem item = new ListViewItem(new string[] {
							(docPos.Line + 1).ToString(),
							(docPos.Character + 1).ToString(),
							syntaxError.Message});

						// Store the TextRange as the tag
						item.Tag = syntaxError.TextRange;
						this.errorsListView.Items.Add(item);
					}

					// End updating
					this.errorsListView.EndUpdate();
				}
				else
					this.errorsListView.Items.Clear();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void xmlEditor_UserInterfaceUpdate(object sender, EventArgs e)
		{
			this.UpdateErrorsList();
		}

		private void xmlEditor_SelectionChanged(object sender, ActiproSoftware.SyntaxEditor.SelectionEventArgs e)
		{
			// The caption puts line, column and character in one status item, separated by tabs.
			// Column and character come from two different event properties.
			this.positionBarStaticItem.Caption = string.Format("Zeile {0}\tSpalte {1}\tZeichen {2}", e.DisplayCaretDocumentPosition.Line, e.DisplayCaretCharacterColumn, e.DisplayCaretDocumentPosition.Character);
		}

		private void searchAndReplaceBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				// Check to create a search & replace form
				if (this.findReplaceForm == null)
				{
					// The handler is subscribed only when the form is created, so repeated clicks
					// never add duplicate handlers.
					this.findReplaceForm = new FindReplaceForm(this.xmlEditor, this.findReplaceOptions);
					this.findReplaceForm.StatusChanged += new FindReplaceStatusChangeEventHandler(findReplaceForm_StatusChanged);
				}

				// Show search & replace
				this.findReplaceForm.Owner = this;
				if (this.findReplaceForm.Visible)
					this.findReplaceForm.Activate();
				else
					this.findReplaceForm.Show();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void findReplaceForm_StatusChanged(object sender, ActiproSoftware.SyntaxEditor.FindReplaceStatusChangeEventArgs e)
		{
			try
			{
				// Each status is mapped to a German status-bar text; any other change type leaves
				// the current message as it is.
				switch (e.ChangeType)
				{
					case FindReplaceStatusChangeType.Ready:
						this.SetStatusMessage("");
						break;
					case FindReplaceStatusChangeType.Find:
						this.SetStatusMessage(String.Concat("Suche: \"", e.Options.FindText, "\""));
						break;
					case FindReplaceStatusChangeType.Replace:
						this.SetStatusMessage(String.Concat("Ersetze: \"", e.Options.FindText, "\" mit \"", e.Options.ReplaceText, "\""));
						break;
					case FindReplaceStatusChangeType.PastDocumentEnd:
						this.SetStatusMessage("Ende des Dokuments erreicht");
						break;
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sets the status message.
		/// </summary>
		public void SetStatusMessage(string text)
		{
			// Writes to the right-aligned item in the ribbon status bar.
			this.messageBarStaticItem.Caption = text;
		}

		private void openXmlFilebarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "XML-Dokumente|*.xml";

				// LoadFile replaces the whole editor content with the chosen file; cancelling the
				// dialog leaves the document unchanged.
				if (dlg.ShowDialog() == DialogResult.OK)
					this.xmlEditor.Document.LoadFile(dlg.FileName);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void copyBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				// Copy, cut, paste and delete all act on the editor's selected view rather than on
				// the document.
				this.xmlEditor.SelectedView.CopyToClipboard();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cutBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				this.xmlEditor.SelectedView.CutToClipboard();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void pasteBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				this.xmlEditor.SelectedView.PasteFromClipboard();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void xmlEditor_DocumentUndoRedoStateChanged(object sender, ActiproSoftware.SyntaxEditor.UndoRedoStateChangedEventArgs e)
		{
			// The buttons start disabled in the designer and are only updated when their enabled
			// state actually changes.
			if (e.EnabledStatesChanged)
			{
				this.undoBarButtonItem.Enabled = this.xmlEditor.Document.UndoRedo.CanUndo;
				this.redoBarButtonItem.Enabled = this.xmlEditor.Document.UndoRedo.CanRedo;
			}
		}

		private void undoBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				this.xmlEditor.Document.UndoRedo.Undo();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void redoBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				this.xmlEditor.Document.UndoRedo.Redo();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void deleteBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				this.xmlEditor.SelectedView.Delete();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void loadXsdBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "XSD-Dokumente|*.xsd";

				// Adds the file to the resolver that is already attached to the document. The
				// button is only visible in XML mode.
				if (dlg.ShowDialog() == DialogResult.OK)
					this.schemaResolver.AddSchemaFile(dlg.FileName);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void newXsltBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Overwrites the whole document with an empty stylesheet skeleton. The button is only
			// visible in XSLT mode.
			string newXslt =
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<xsl:stylesheet xmlns:xsl=""http://www.w3.org/1999/XSL/Transform"" xmlns:xs=""http://www.w3.org/2001/XMLSchema"" version=""1.0"">
	<xsl:template match=""/"">
	</xsl:template>
</xsl:stylesheet>";

			this.xmlEditor.Document.Text = newXslt;
		}

		private void saveAndExitBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.xmlText = this.xmlEditor.Document.Text;
			// Setting OK here makes OnClosing skip the discard prompt.
			this.DialogResult = DialogResult.OK;
		}

		private void insertParameterButton_Click(object sender, EventArgs e)
		{
			// The as-cast returns null when nothing is selected, and the click then does nothing.
			// Otherwise the parameter text replaces the current selection, or is inserted at the
			// caret, as a paste modification.
			var selectedItem = parametersComboBoxEdit.SelectedItem as ParaConstSelectionItem;

			if (selectedItem != null)
				xmlEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, selectedItem.Parameter);
		}
	}
}
