// Stand-in for Infralution Licensing System: LicenseValidationFormAttribute (assembly level) names the form
// an application shows when its licence needs attention; LicenseForm is the plain form offered for it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infralution.Licensing
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class LicenseValidationFormAttribute : Attribute
    {
        public LicenseValidationFormAttribute(Type formType)
        {
            if (formType != null && !typeof(Form).IsAssignableFrom(formType))
                throw new ArgumentException("The licence validation form must derive from Form.", nameof(formType));
            FormType = formType;
        }

        public Type FormType { get; }
    }

    /// <summary>Tells the user that no valid licence is installed and offers to close.</summary>
    public class LicenseForm : Form
    {
        public LicenseForm()
        {
            Text = "Licence";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 110);
            MinimizeBox = MaximizeBox = false;
            var label = new Label { Dock = DockStyle.Top, Height = 60, Padding = new Padding(10),
                Text = "No valid licence is installed for " + Application.ProductName + "." };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            ok.Location = new Point(ClientSize.Width - ok.Width - 10, ClientSize.Height - ok.Height - 10);
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
