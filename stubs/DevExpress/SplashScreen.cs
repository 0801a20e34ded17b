// Stand-in for DevExpress.XtraSplashScreen: a SplashScreen is a borderless form centred on the screen that shows
// its controls (ShowMode.Form) or its SplashImage (ShowMode.Image); commands reach it through ProcessCommand.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public enum ShowMode { Form, Image }

    public class SplashScreen : Form
    {
        ShowMode showMode;
        Image splashImage;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }

        public ShowMode ShowMode { get => showMode; set { showMode = value; ApplyMode(); } }
        public Image SplashImage { get => splashImage; set { splashImage = value; ApplyMode(); } }
        public bool AllowControlsInImageMode { get; set; }

        void ApplyMode()
        {
            bool image = showMode == ShowMode.Image && splashImage != null;
            BackgroundImage = image ? splashImage : null;
            if (image) ClientSize = splashImage.Size;
            foreach (Control c in Controls) c.Visible = !image || AllowControlsInImageMode;
        }

        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); ApplyMode(); }

        /// <summary>Receives a command sent to the splash screen; derived screens act on their own commands.</summary>
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}
