/*
 * DevExpress splash form that shows a resource image with a version label, a license line and a
 * marquee bar on top. The constructor runs the designer setup first, then replaces the placeholder
 * label texts with the assembly version and either an evaluation notice or the licensee name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using System.Reflection;

namespace OutlookSyncDb
{
    public class EvrilixSplashScreen : SplashScreen
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl versionLabel;
        private DevExpress.XtraEditors.LabelControl ownerLabelControl;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;

        public EvrilixSplashScreen()
        {
            InitializeComponent();
            // The version comes from the executing assembly, so it follows the assembly version
            // rather than the designer's placeholder text.
            this.versionLabel.Text = String.Format(String.Format(Properties.Resources.VersionX0, Assembly.GetExecutingAssembly().GetName().Version));

            if (Licensing.LicenseInfo.UniqueInstance.IsEvaluation)
            {
                this.ownerLabelControl.Text = Properties.Resources.EvalVersion;
            }
            else
            {
                this.ownerLabelControl.Text = String.Format(Properties.Resources.LicenseForX0, Licensing.LicenseInfo.UniqueInstance.LicensedTo);
            }
        }


        /// <summary>
        /// Adds nothing and forwards every command to the base splash screen.
        /// </summary>
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designer-generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookSyncDb.EvrilixSplashScreen));
            this.versionLabel = new DevExpress.XtraEditors.LabelControl();
            this.ownerLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // versionLabel
            // 
            this.versionLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionLabel.Location = new System.Drawing.Point(17, 304);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(97, 21);
            this.versionLabel.TabIndex = 10;
            this.versionLabel.Text = "Version 3.0.0";
            // 
            // ownerLabelControl
            // 
            this.ownerLabelControl.AllowHtmlString = true;
            this.ownerLabelControl.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ownerLabelControl.Appearance.ForeColor = Color.White;
            this.ownerLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ownerLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ownerLabelControl.Location = new System.Drawing.Point(17, 15);
            this.ownerLabelControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ownerLabelControl.Name = "ownerLabelControl";
            this.ownerLabelControl.Size = new System.Drawing.Size(489, 22);
            this.ownerLabelControl.TabIndex = 11;
            this.ownerLabelControl.Text = "Lizenziert für ...";
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(209, 315);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(100, 10);
            this.marqueeProgressBarControl1.TabIndex = 12;
            // 
            // EvrilixSplashScreen
            // 
            this.AllowControlsInImageMode = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(518, 343);
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Controls.Add(this.ownerLabelControl);
            this.Controls.Add(this.versionLabel);
            this.Name = "EvrilixSplashScreen";
            this.ShowMode = ShowMode.Image;
            this.SplashImage = ((System.Drawing.Image)(resources.GetObject("$this.SplashImage")));
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
