/*
 * Lets the user pick a transformer from the factory's selector list, edit its parameter object in
 * a property grid, and try it out by converting a sample value in either direction.
 * SelectedTransfomerProperties holds the result the caller reads after the dialog closes; null
 * means no transformer. The constructor either shows the property grid or, for the cascade
 * selector, a grid bound to the cascade parameter's list of nested items. Each nested item's
 * button opens another instance of this dialog for that item and writes its result back into the
 * row.
 */
using OutlookSyncDb.Data;
using OutlookSyncDb.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
   public partial class PickTransformerDialog : DevExpress.XtraEditors.XtraForm
   {
      /// <summary>
      /// Stays false until the constructor has finished, so the selection handler ignores the
      /// initial SelectedItem assignment and does not replace the caller's properties with
      /// defaults. With only the parameterless constructor, it never becomes true.
      /// </summary>
      private bool initDone;
      /// <summary>
      /// Built from the profile and used by the selection handler and both test buttons to create a
      /// transformer for the current properties.
      /// </summary>
      private TransformerFactory transformerFactory;
      private Profile profile;

      /// <summary>
      /// TransformerProperties.
      /// null = default;
      /// </summary>
      public TransformerProperties SelectedTransfomerProperties { get; set; }

      public PickTransformerDialog(TransformerProperties transformerProperties, Profile profile)
          : this()
      {
         this.profile = profile;
         this.transformerFactory = new TransformerFactory(profile);
         List<TransformerSelector> transformerSelectors = TransformerFactory.TransformerSelectors;
         this.transformerNameComboBoxEdit.Properties.Items.AddRange(transformerSelectors);
         this.SelectedTransfomerProperties = transformerProperties;

         if (transformerProperties?.Selector != null)
         {
            // Matches by Index rather than by reference, so a selector instance stored elsewhere
            // still finds its list entry. If no Index matches, Find returns null and the combo box
            // stays empty.
            this.transformerNameComboBoxEdit.SelectedItem = transformerSelectors.Find(x => x.Index == transformerProperties.Selector.Index);
            this.transformerPropertyGridControl.SelectedObject = this.SelectedTransfomerProperties.Parameter;
         }

         // The cascade branch casts Parameter to CascadeParameter. The binding source then uses
         // its TransformerList, so grid edits change that list in place.
         if (transformerProperties?.Selector != null && this.SelectedTransfomerProperties?.Selector.Index == TransformerFactory.CascadeIndex)
         {
            this.cascadeTransformerLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            this.parameterLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.cascadeTransformerParameterItemBindingSource.DataSource = ((CascadeParameter)this.SelectedTransfomerProperties.Parameter).TransformerList;
         }
         else
         {
            this.cascadeTransformerLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.parameterLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
         }

         this.initDone = true;
      }

      /// <summary>
      /// Called first by the other constructor through this(), so all controls exist before fields
      /// and items are assigned.
      /// </summary>
      public PickTransformerDialog()
      {
         this.InitializeComponent();
         this.helpProvider1.HelpNamespace = Common.Constants.HelpFilePath;
      }

      private void transformerNameComboBoxEdit_SelectedValueChanged(object sender, EventArgs e)
      {
         if (this.initDone)
         {
            Cursor cursor = Cursor.Current;

            try
            {

               if (this.transformerNameComboBoxEdit.EditValue != null)
               {
                  Cursor.Current = Cursors.WaitCursor;

                  // A new selection always starts from fresh properties with the transformer's
                  // default parameter, so earlier edits to a different transformer are discarded.
                  this.SelectedTransfomerProperties = new TransformerProperties();
                  this.SelectedTransfomerProperties.Selector = (TransformerSelector)this.transformerNameComboBoxEdit.SelectedItem;
                  ITransformer transfomer = this.transformerFactory.GetTransformer(this.SelectedTransfomerProperties);
                  this.SelectedTransfomerProperties.Parameter = transfomer.GetDefaultParameter();
                  this.transformerPropertyGridControl.SelectedObject = this.SelectedTransfomerProperties.Parameter;

                  // A null default parameter leaves rows from the previous selection in the grid
                  // unless they are cleared. Otherwise RetrieveFields rebuilds the rows for the
                  // new parameter type.
                  if (this.transformerPropertyGridControl.SelectedObject == null)
                  {
                     this.transformerPropertyGridControl.Rows.Clear();
                  }
                  else
                  {
                     this.transformerPropertyGridControl.RetrieveFields();
                  }

                  if (this.SelectedTransfomerProperties.Selector.Index == TransformerFactory.CascadeIndex)
                  {
                     this.cascadeTransformerLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                     this.parameterLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                     this.cascadeTransformerParameterItemBindingSource.DataSource = ((CascadeParameter)this.SelectedTransfomerProperties.Parameter).TransformerList;
                  }
                  else
                  {
                     this.cascadeTransformerLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                     this.parameterLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                  }
               }
               else
               {
                  // A null value, for example from the delete button, makes the result null and
                  // empties the grid.
                  this.SelectedTransfomerProperties = null;
                  this.transformerPropertyGridControl.SelectedObject = new object();
                  this.transformerPropertyGridControl.Rows.Clear();
               }
            }
            finally
            {
               Cursor.Current = cursor;
            }
         }
      }

      /// <summary>
      /// Builds a transformer from the current properties on each click. Any exception from
      /// creating it or converting is shown as a warning with its message, and the target field
      /// keeps its old value.
      /// </summary>
      private void outlookToDbButton_Click(object sender, EventArgs e)
      {
         try
         {
            ITransformer transfomer = this.transformerFactory.GetTransformer(this.SelectedTransfomerProperties);
            this.dbTextEdit.EditValue = transfomer.FromOutlookToDbValue(this.outlookTextEdit.EditValue);
         }
         catch (Exception ex)
         {
            DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
      }

      private void DbToOutlookButton_Click(object sender, EventArgs e)
      {
         try
         {
            ITransformer transfomer = this.transformerFactory.GetTransformer(this.SelectedTransfomerProperties);
            this.outlookTextEdit.EditValue = transfomer.FromDbToOutlookValue(this.dbTextEdit.EditValue);
         }
         catch (Exception ex)
         {
            DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
      }

      /// <summary>
      /// Running this before closing lets a pending combo-box edit reach the handler, so
      /// SelectedTransfomerProperties is final when the caller reads it.
      /// </summary>
      protected override void OnClosing(CancelEventArgs e)
      {
         this.transformerNameComboBoxEdit.Focus();  // causes the SelectedValueChanged event to be fired, if in edit mode
         base.OnClosing(e);
      }

      protected override void OnFormClosed(FormClosedEventArgs e)
      {
         base.OnFormClosed(e);
      }

      private void closeButton_Click(object sender, EventArgs e)
      {
         this.Close();
      }

      /// <summary>
      /// Clearing the editor goes through the selection handler's null branch, which sets the
      /// result to null.
      /// </summary>
      private void deleteTransformerAndCloseButten_Click(object sender, EventArgs e)
      {
         this.transformerNameComboBoxEdit.EditValue = null;
      }

      /// <summary>
      /// Opens a nested dialog for the focused cascade item. Whatever that dialog holds when it
      /// closes, including null, is written back to the item, and RefreshRow redraws the row.
      /// </summary>
      private void pickTransformerButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         PickTransformerDialog ptd = new PickTransformerDialog(((CascadeTransformerParameterItem)this.transformerGridView.GetFocusedRow()).TransformerProperties, this.profile);
         ptd.ShowDialog();
         ((CascadeTransformerParameterItem)this.transformerGridView.GetFocusedRow()).TransformerProperties = ptd.SelectedTransfomerProperties;
         this.transformerGridView.RefreshRow(this.transformerGridView.FocusedRowHandle);
         // The hint appears only when the chosen parameter implements
         // ITransformerParameterBehaviour with OnlyApplyToNewDatabaseItems. A null result or a
         // parameter without that interface shows nothing.
         if ((ptd.SelectedTransfomerProperties?.Parameter as ITransformerParameterBehaviour)?.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems)
         {
            DevExpress.XtraEditors.XtraMessageBox.Show(Resources.OnlyApplyToNewDatabaseItemsHint, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
      }
   }
}
