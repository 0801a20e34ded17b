using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookSyncDb
{
	public class MainSplashScreen : SplashScreen
	{
		private IContainer components;

		private LabelControl ownerLabelControl;

		private MarqueeProgressBarControl marqueeProgressBarControl1;

		public MainSplashScreen()
		{
			this.InitializeComponent();
			if (LicenseInfo.UniqueInstance.IsEvaluation)
			{
				this.ownerLabelControl.Text = Resources.EvalVersion;
				return;
			}
			this.ownerLabelControl.Text = string.Format(Resources.LicenseForX0, LicenseInfo.UniqueInstance.LicensedTo);
		}

		public override void ProcessCommand(Enum cmd, object arg)
		{
			base.ProcessCommand(cmd, arg);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainSplashScreen));
			this.ownerLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
			base.SuspendLayout();
			// 
			// ownerLabelControl
			// 
			this.ownerLabelControl.AllowHtmlString = true;
			this.ownerLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ownerLabelControl.Appearance.Font")));
			this.ownerLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ownerLabelControl.Appearance.ForeColor")));
			this.ownerLabelControl.Appearance.Options.UseFont = true;
			this.ownerLabelControl.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.ownerLabelControl, "ownerLabelControl");
			this.ownerLabelControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ownerLabelControl.Name = "ownerLabelControl";
			// 
			// marqueeProgressBarControl1
			// 
			resources.ApplyResources(this.marqueeProgressBarControl1, "marqueeProgressBarControl1");
			this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
			this.marqueeProgressBarControl1.Properties.EndColor = System.Drawing.Color.FromArgb(212, 133, 0);
			this.marqueeProgressBarControl1.Properties.LookAndFeel.SkinName = "Office 2013";
			this.marqueeProgressBarControl1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.marqueeProgressBarControl1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.marqueeProgressBarControl1.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
			this.marqueeProgressBarControl1.Properties.StartColor = System.Drawing.Color.FromArgb(212, 133, 0);
			// 
			// MainSplashScreen
			// 
			this.AllowControlsInImageMode = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.marqueeProgressBarControl1);
			this.Controls.Add(this.ownerLabelControl);
			this.Name = "MainSplashScreen";
			this.ShowMode = DevExpress.XtraSplashScreen.ShowMode.Form;
			this.SplashImage = ((System.Drawing.Image)(resources.GetObject("$this.SplashImage")));
			((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
			base.ResumeLayout(false);

		}
	}
}
