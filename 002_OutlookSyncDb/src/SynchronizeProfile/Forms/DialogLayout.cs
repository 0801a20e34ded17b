using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Aufbau der kleinen Dialoge des Profil-Assistenten: Titel, Größe und eine Knopfleiste unten
    /// (OK/Abbrechen oder Schließen), weitere Knöpfe werden links davon angefügt.
    /// </summary>
    internal static class DialogLayout
    {
        public static FlowLayoutPanel Setup(XtraForm form, string title, Size size, bool withOk)
        {
            form.Text = title;
            form.ClientSize = size;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowInTaskbar = false;
            form.MinimizeBox = false;
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new SimpleButton { Text = withOk ? "Cancel" : "Close", DialogResult = DialogResult.Cancel, Width = 90 };
            bar.Controls.Add(cancel);
            form.CancelButton = cancel;
            if (withOk)
            {
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Width = 90, Name = "okButton" };
                bar.Controls.Add(ok);
                form.AcceptButton = ok;
            }
            form.Controls.Add(bar);
            return bar;
        }

        /// <summary>Adds a button to the bar (left of the ones already there).</summary>
        public static SimpleButton AddButton(FlowLayoutPanel bar, string text, System.EventHandler click)
        {
            var button = new SimpleButton { Text = text, AutoSize = true, MinimumSize = new Size(90, 0) };
            button.Click += click;
            bar.Controls.Add(button);
            return button;
        }

        /// <summary>Puts a control into the space the docked parts leave.</summary>
        public static T Fill<T>(Control parent, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            parent.Controls.Add(control);
            control.BringToFront();
            return control;
        }

        /// <summary>A label docked at the top of the parent.</summary>
        public static LabelControl Caption(Control parent, string text)
        {
            var label = new LabelControl { Text = text, Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.Vertical, Padding = new Padding(4) };
            parent.Controls.Add(label); // docked before the filling control, so it keeps the top
            return label;
        }

        /// <summary>A read-only grid showing the rows of a table, one column per table column.</summary>
        public static GridControlHolder ReadOnlyGrid(Control parent, object dataSource)
        {
            var grid = new DevExpress.XtraGrid.GridControl();
            var view = new DevExpress.XtraGrid.Views.Grid.GridView();
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ColumnAutoWidth = false;
            grid.MainView = view;
            Fill(parent, grid);
            grid.DataSource = dataSource;
            view.PopulateColumns();
            return new GridControlHolder(grid, view);
        }
    }

    internal sealed class GridControlHolder
    {
        public GridControlHolder(DevExpress.XtraGrid.GridControl grid, DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            Grid = grid;
            View = view;
        }

        public DevExpress.XtraGrid.GridControl Grid { get; }
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; }
    }
}
