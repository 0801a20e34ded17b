using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace OutlookSyncDb
{
	public class ZalbetecSplashScreen : SplashScreen
	{
		private IContainer components;

		private LabelControl versionLabel;

		private LabelControl ownerLabelControl;

		private MarqueeProgressBarControl marqueeProgressBarControl1;

		public ZalbetecSplashScreen()
		{
			this.InitializeComponent();
			this.versionLabel.Text = string.Format(string.Format(Resources.VersionX0, Assembly.GetExecutingAssembly().GetName().Version), new object[0]);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalbetecSplashScreen));
			this.versionLabel = new DevExpress.XtraEditors.LabelControl();
			this.ownerLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
			base.SuspendLayout();
			// 
			// versionLabel
			// 
			this.versionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.versionLabel.Location = new System.Drawing.Point(227, 296);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(64, 13);
			this.versionLabel.TabIndex = 10;
			this.versionLabel.Text = "Version 3.0.0";
			// 
			// ownerLabelControl
			// 
			this.ownerLabelControl.AllowHtmlString = true;
			this.ownerLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ownerLabelControl.Appearance.ForeColor = System.Drawing.Color.White;
			this.ownerLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ownerLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.ownerLabelControl.Location = new System.Drawing.Point(17, 15);
			this.ownerLabelControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ownerLabelControl.Name = "ownerLabelControl";
			this.ownerLabelControl.Size = new System.Drawing.Size(489, 14);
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
			// ZalbetecSplashScreen
			// 
			this.AllowControlsInImageMode = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(518, 343);
			this.Controls.Add(this.marqueeProgressBarControl1);
			this.Controls.Add(this.ownerLabelControl);
			this.Controls.Add(this.versionLabel);
			this.Name = "ZalbetecSplashScreen";
			this.ShowMode = DevExpress.XtraSplashScreen.ShowMode.Form;
			this.SplashImage = ((System.Drawing.Image)(resources.GetObject("$this.SplashImage")));
			this.Text = "Form1";
			((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();

		}
	}
}
