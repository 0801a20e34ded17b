/*
 * A WinForms dialog that shows the categories of one Outlook session at a time and lets the user
 * add or remove a category in that session or in all listed sessions. Choosing a session in the
 * list box calls refreshCategoriesGrid, which loads categories through EWS for web service logons
 * and through a Redemption RDOSession otherwise, then rebinds the grid to the shared
 * categoriesList. The add and remove handlers pass the change to CategoryProperties and then
 * reload the grid. Each handler shows a wait cursor, reports any exception in an error box and
 * restores the cursor in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Ews;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Rdo
{
	public class CategoriesManagerForm : DevExpress.XtraEditors.XtraForm
	{

		/// <summary>
		/// With no arguments, the form uses one session with the default Outlook logon.
		/// </summary>
		public CategoriesManagerForm() : this(new List<OutlookSessionProperties>() { new OutlookSessionProperties() { Logon = LogonMethod.OutlookDefaultLogon } })
		{
			
		}

		public CategoriesManagerForm(OutlookSessionProperties sessionProperties) : this(new List<OutlookSessionProperties>() { sessionProperties }) 
		{
		}


		/// <summary>
		/// A single list instance that each refresh clears and refills in place, and that the
		/// binding source points at.
		/// </summary>
		private List<CategoryProperties> categoriesList = new List<CategoryProperties>();


		public CategoriesManagerForm(List<OutlookSessionProperties> sessionPropertiesList)
		{
			InitializeComponent();
			
			// A null list gets the same single default-logon session as the parameterless
			// constructor.
			if (sessionPropertiesList == null) 
				sessionPropertiesList = new List<OutlookSessionProperties>() { new OutlookSessionProperties() { Logon = LogonMethod.OutlookDefaultLogon } };

			// Only profile, default, Exchange mailbox and EWS logons are kept, and duplicates by
			// OutlookSessionPropertiesComparer are dropped. Sessions with any other logon method
			// never reach the list, so categories are never added to or removed from them.
			this.sessionPropertiesList =
				sessionPropertiesList.Where(
					x =>
						x.Logon == OutlookSyncDb.Outlook.LogonMethod.OutlookProfileLogon ||
						x.Logon == OutlookSyncDb.Outlook.LogonMethod.OutlookDefaultLogon ||
						x.Logon == OutlookSyncDb.Outlook.LogonMethod.ExchangeMailboxLogon ||
						x.Logon == OutlookSyncDb.Outlook.LogonMethod.ExchangeWebServiceLogon).Distinct(new OutlookSessionPropertiesComparer()).ToList();

			sessionsListBoxControl.Items.Clear();
			sessionsListBoxControl.Items.AddRange(this.sessionPropertiesList.ToArray());
			
		}


		/// <summary>
		/// The filtered, de-duplicated sessions, which every "all sessions" add or remove iterates.
		/// </summary>
		List<OutlookSessionProperties> sessionPropertiesList;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl categoriesGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView categoriesGridView;
		private System.Windows.Forms.BindingSource categoryPropertiesBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colCategoryName;
		private DevExpress.XtraGrid.Columns.GridColumn colColor;
		private DevExpress.XtraGrid.Columns.GridColumn colShortCut;
		private DevExpress.XtraEditors.ListBoxControl sessionsListBoxControl;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.SimpleButton addCategoryButton;
		private DevExpress.XtraEditors.SimpleButton removeCategoryButton;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox colorImageComboBox;
		private System.Windows.Forms.ImageList colorPicturesImageList;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoriesManagerForm));
			this.categoriesGridControl = new DevExpress.XtraGrid.GridControl();
			this.categoryPropertiesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.categoriesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCategoryName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colorImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.colorPicturesImageList = new System.Windows.Forms.ImageList(this.components);
			this.colShortCut = new DevExpress.XtraGrid.Columns.GridColumn();
			this.sessionsListBoxControl = new DevExpress.XtraEditors.ListBoxControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.addCategoryButton = new DevExpress.XtraEditors.SimpleButton();
			this.removeCategoryButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.categoriesGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.categoryPropertiesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.categoriesGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorImageComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sessionsListBoxControl)).BeginInit();
			this.SuspendLayout();
			// 
			// categoriesGridControl
			// 
			resources.ApplyResources(this.categoriesGridControl, "categoriesGridControl");
			this.categoriesGridControl.DataSource = this.categoryPropertiesBindingSource;
			this.categoriesGridControl.MainView = this.categoriesGridView;
			this.categoriesGridControl.Name = "categoriesGridControl";
			this.categoriesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.colorImageComboBox});
			this.categoriesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.categoriesGridView});
			// 
			// categoryPropertiesBindingSource
			// 
			this.categoryPropertiesBindingSource.DataSource = typeof(OutlookSyncDb.Rdo.CategoryProperties);
			// 
			// categoriesGridView
			// 
			this.categoriesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCategoryName,
            this.colColor,
            this.colShortCut});
			this.categoriesGridView.GridControl = this.categoriesGridControl;
			this.categoriesGridView.Name = "categoriesGridView";
			this.categoriesGridView.OptionsBehavior.Editable = false;
			this.categoriesGridView.OptionsView.ShowGroupPanel = false;
			// 
			// colCategoryName
			// 
			resources.ApplyResources(this.colCategoryName, "colCategoryName");
			this.colCategoryName.FieldName = "CategoryName";
			this.colCategoryName.Name = "colCategoryName";
			// 
			// colColor
			// 
			resources.ApplyResources(this.colColor, "colColor");
			this.colColor.ColumnEdit = this.colorImageComboBox;
			this.colColor.FieldName = "Color";
			this.colColor.Name = "colColor";
			// 
			// colorImageComboBox
			// 
			resources.ApplyResources(this.colorImageComboBox, "colorImageComboBox");
			this.colorImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorImageComboBox.Buttons"))))});
			this.colorImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items"), resources.GetObject("colorImageComboBox.Items1"), ((int)(resources.GetObject("colorImageComboBox.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items3"), resources.GetObject("colorImageComboBox.Items4"), ((int)(resources.GetObject("colorImageComboBox.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items6"), resources.GetObject("colorImageComboBox.Items7"), ((int)(resources.GetObject("colorImageComboBox.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items9"), resources.GetObject("colorImageComboBox.Items10"), ((int)(resources.GetObject("colorImageComboBox.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items12"), resources.GetObject("colorImageComboBox.Items13"), ((int)(resources.GetObject("colorImageComboBox.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items15"), resources.GetObject("colorImageComboBox.Items16"), ((int)(resources.GetObject("colorImageComboBox.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items18"), resources.GetObject("colorImageComboBox.Items19"), ((int)(resources.GetObject("colorImageComboBox.Items20")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items21"), resources.GetObject("colorImageComboBox.Items22"), ((int)(resources.GetObject("colorImageComboBox.Items23")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items24"), resources.GetObject("colorImageComboBox.Items25"), ((int)(resources.GetObject("colorImageComboBox.Items26")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items27"), resources.GetObject("colorImageComboBox.Items28"), ((int)(resources.GetObject("colorImageComboBox.Items29")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items30"), resources.GetObject("colorImageComboBox.Items31"), ((int)(resources.GetObject("colorImageComboBox.Items32")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items33"), resources.GetObject("colorImageComboBox.Items34"), ((int)(resources.GetObject("colorImageComboBox.Items35")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items36"), resources.GetObject("colorImageComboBox.Items37"), ((int)(resources.GetObject("colorImageComboBox.Items38")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items39"), resources.GetObject("colorImageComboBox.Items40"), ((int)(resources.GetObject("colorImageComboBox.Items41")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items42"), resources.GetObject("colorImageComboBox.Items43"), ((int)(resources.GetObject("colorImageComboBox.Items44")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items45"), resources.GetObject("colorImageComboBox.Items46"), ((int)(resources.GetObject("colorImageComboBox.Items47")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items48"), resources.GetObject("colorImageComboBox.Items49"), ((int)(resources.GetObject("colorImageComboBox.Items50")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items51"), resources.GetObject("colorImageComboBox.Items52"), ((int)(resources.GetObject("colorImageComboBox.Items53")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items54"), resources.GetObject("colorImageComboBox.Items55"), ((int)(resources.GetObject("colorImageComboBox.Items56")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items57"), resources.GetObject("colorImageComboBox.Items58"), ((int)(resources.GetObject("colorImageComboBox.Items59")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items60"), resources.GetObject("colorImageComboBox.Items61"), ((int)(resources.GetObject("colorImageComboBox.Items62")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items63"), resources.GetObject("colorImageComboBox.Items64"), ((int)(resources.GetObject("colorImageComboBox.Items65")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items66"), resources.GetObject("colorImageComboBox.Items67"), ((int)(resources.GetObject("colorImageComboBox.Items68")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items69"), resources.GetObject("colorImageComboBox.Items70"), ((int)(resources.GetObject("colorImageComboBox.Items71")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items72"), resources.GetObject("colorImageComboBox.Items73"), ((int)(resources.GetObject("colorImageComboBox.Items74")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items75"), resources.GetObject("colorImageComboBox.Items76"), ((int)(resources.GetObject("colorImageComboBox.Items77"))))});
			this.colorImageComboBox.LargeImages = this.colorPicturesImageList;
			this.colorImageComboBox.Name = "colorImageComboBox";
			this.colorImageComboBox.SmallImages = this.colorPicturesImageList;
			// 
			// colorPicturesImageList
			// 
			this.colorPicturesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("colorPicturesImageList.ImageStream")));
			this.colorPicturesImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.colorPicturesImageList.Images.SetKeyName(0, "ColorNone.ico");
			this.colorPicturesImageList.Images.SetKeyName(1, "ColorRed.ico");
			this.colorPicturesImageList.Images.SetKeyName(2, "ColorOrange.ico");
			this.colorPicturesImageList.Images.SetKeyName(3, "ColorPeach.ico");
			this.colorPicturesImageList.Images.SetKeyName(4, "ColorYellow.ico");
			this.colorPicturesImageList.Images.SetKeyName(5, "ColorGreen.ico");
			this.colorPicturesImageList.Images.SetKeyName(6, "ColorTeal.ico");
			this.colorPicturesImageList.Images.SetKeyName(7, "ColorOlive.ico");
			this.colorPicturesImageList.Images.SetKeyName(8, "ColorBlue.ico");
			this.colorPicturesImageList.Images.SetKeyName(9, "ColorPurple.ico");
			this.colorPicturesImageList.Images.SetKeyName(10, "ColorMaroon.ico");
			this.colorPicturesImageList.Images.SetKeyName(11, "ColorSteel.ico");
			this.colorPicturesImageList.Images.SetKeyName(12, "ColorDarkSteel.ico");
			this.colorPicturesImageList.Images.SetKeyName(13, "ColorGray.ico");
			this.colorPicturesImageList.Images.SetKeyName(14, "ColorDarkGray.ico");
			this.colorPicturesImageList.Images.SetKeyName(15, "ColorBlack.ico");
			this.colorPicturesImageList.Images.SetKeyName(16, "ColorDarkRed.ico");
			this.colorPicturesImageList.Images.SetKeyName(17, "ColorDarkOrange.ico");
			this.colorPicturesImageList.Images.SetKeyName(18, "ColorDarkPeach.ico");
			this.colorPicturesImageList.Images.SetKeyName(19, "ColorDarkYellow.ico");
			this.colorPicturesImageList.Images.SetKeyName(20, "ColorDarkGreen.ico");
			this.colorPicturesImageList.Images.SetKeyName(21, "ColorDarkTeal.ico");
			this.colorPicturesImageList.Images.SetKeyName(22, "ColorDarkOlive.ico");
			this.colorPicturesImageList.Images.SetKeyName(23, "ColorDarkBlue.ico");
			this.colorPicturesImageList.Images.SetKeyName(24, "ColorDarkPurple.ico");
			this.colorPicturesImageList.Images.SetKeyName(25, "ColorDarkMaroon.ico");
			// 
			// colShortCut
			// 
			resources.ApplyResources(this.colShortCut, "colShortCut");
			this.colShortCut.FieldName = "ShortcutKey";
			this.colShortCut.Name = "colShortCut";
			// 
			// sessionsListBoxControl
			// 
			resources.ApplyResources(this.sessionsListBoxControl, "sessionsListBoxControl");
			this.sessionsListBoxControl.Name = "sessionsListBoxControl";
			this.sessionsListBoxControl.SelectedIndexChanged += new System.EventHandler(this.sessionListBoxControl_SelectedIndexChanged);
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			// 
			// addCategoryButton
			// 
			resources.ApplyResources(this.addCategoryButton, "addCategoryButton");
			this.addCategoryButton.Image = ((System.Drawing.Image)(resources.GetObject("addCategoryButton.Image")));
			this.addCategoryButton.Name = "addCategoryButton";
			this.addCategoryButton.Click += new System.EventHandler(this.addCategoryButton_Click);
			// 
			// removeCategoryButton
			// 
			resources.ApplyResources(this.removeCategoryButton, "removeCategoryButton");
			this.removeCategoryButton.Image = ((System.Drawing.Image)(resources.GetObject("removeCategoryButton.Image")));
			this.removeCategoryButton.Name = "removeCategoryButton";
			this.removeCategoryButton.Click += new System.EventHandler(this.removeCategoryButton_Click);
			// 
			// CategoriesManagerForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.removeCategoryButton);
			this.Controls.Add(this.addCategoryButton);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.sessionsListBoxControl);
			this.Controls.Add(this.categoriesGridControl);
			this.Name = "CategoriesManagerForm";
			this.ShowIcon = false;
			((System.ComponentModel.ISupportInitialize)(this.categoriesGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.categoryPropertiesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.categoriesGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorImageComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sessionsListBoxControl)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		#endregion

		/// <summary>
		/// Reloads the grid from whichever session is selected in the list box.
		/// </summary>
		private void refreshCategoriesGrid()
		{
			Cursor cur = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				OutlookSessionProperties prop = sessionsListBoxControl.SelectedItem as OutlookSessionProperties;
				if (prop != null)
				{
					if (prop.Logon == LogonMethod.ExchangeWebServiceLogon)
					{
						// EWS categories fill only name and color index, so ShortcutKey keeps its
						// default.
						ExchangeService session = EwsConnector.GetService(prop);

						var categories = new MasterCategoryList(session);
						categories.Load();
						categoriesList.Clear();
						categoriesList.AddRange(categories.Cast<Category>().Select(x => new CategoryProperties() { CategoryName = x.Name, Color = x.ColorIndex }));

					}
					else
					{
						RDOSession session = RdoConnector.GetSession(prop);
						RDOCategories cats = session.Categories;
						categoriesList.Clear();

						// The unchecked cast reinterprets the bits of a negative color instead of
						// throwing, so -1 becomes 4294967295.
						categoriesList.AddRange((from RDOCategory x in cats select new CategoryProperties() { CategoryName = x.Name, Color = unchecked((uint)x.Color), ShortcutKey = x.ShortcutKey}));
					}
				}

				// When no session is selected, nothing was cleared, so the grid rebinds to
				// whatever the previous load left.
				categoryPropertiesBindingSource.DataSource = categoriesList;
				categoriesGridControl.RefreshDataSource();
			}
			catch (Exception e)
			{
				// A failed load leaves the list as it stood when the exception was thrown, which
				// may be empty after Clear.
				DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = cur;
			}
		}

		private void sessionListBoxControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			refreshCategoriesGrid();
		}



		/// <summary>
		/// Opens AddCategoryForm and applies the entered category to all sessions or only to the
		/// selected one.
		/// </summary>
		private void addCategoryButton_Click(object sender, EventArgs e)
		{
			Cursor cur = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				AddCategoryForm frm = new AddCategoryForm();
				if (frm.ShowDialog() == DialogResult.OK)
				{
					CategoryProperties p = frm.CategoryProperties;

					// A failure partway through stops the loop, so sessions before the failing one
					// keep the new category.
					if (frm.AllSessions)
					{
						foreach (OutlookSessionProperties x in sessionPropertiesList)
						{
							p.AddCategoryToSession(x);
						}
					}
					else
					{
						OutlookSessionProperties prop = sessionsListBoxControl.SelectedItem as OutlookSessionProperties;
						if (prop != null)
						{
							p.AddCategoryToSession(prop);
						}
						else
						{
							// With no selected session, nothing is added and the grid is not
							// refreshed; finally still restores the cursor.
							return;
						}
					}

					refreshCategoriesGrid();
				}
			}
			catch (Exception e1)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(e1.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = cur;
			}
		}

		/// <summary>
		/// Removes the grid's current category after asking whether to remove it from all sessions
		/// or only the selected one.
		/// </summary>
		private void removeCategoryButton_Click(object sender, EventArgs e)
		{
			Cursor cur = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				CategoryProperties p = categoryPropertiesBindingSource.Current as CategoryProperties;
				if (p != null)
				{
					DialogResult res;
					OutlookSessionProperties prop = sessionsListBoxControl.SelectedItem as OutlookSessionProperties;
					if (prop != null)
					{
						//Question
						res = DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(Properties.Resources.RemoveCategoryInAllSessions, p.CategoryName), Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					}
					else
					{
						// With no session selected, the code acts as if the user answered Yes and
						// removes the category from every session.
						res = DialogResult.Yes;
					}

					if (res == DialogResult.Yes)
					{
						foreach (OutlookSessionProperties x in sessionPropertiesList)
						{
							p.RemoveCategoryFromSession(x);
						}
					}
					else if (res == DialogResult.No)
					{
						// No removes the category from the selected session only.
						p.RemoveCategoryFromSession(prop);
					}
					else
					{
						// Cancel, or closing the box, leaves all sessions unchanged and skips the
						// refresh.
						return;
					}
					
					refreshCategoriesGrid();
				}
			}
			catch (Exception e1)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(e1.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = cur;
			}
		}

	}
}
