// Stand-in for DevExpress WinForms, written for this project on Windows Forms: wait forms.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraWaitForm
{
    /// <summary>A caption over a description, with a running bar.</summary>
    public class ProgressPanel : Control
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 28 };
        private readonly Label _description = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 22 };
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Top, Height = 8, Style = ProgressBarStyle.Marquee };

        public ProgressPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Controls.Add(_bar);
            Controls.Add(_description);
            Controls.Add(_caption);
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AppearanceCaption.Changed += (s, e) => AppearanceCaption.ApplyTo(_caption);
            AppearanceDescription.Changed += (s, e) => AppearanceDescription.ApplyTo(_description);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public int BarAnimationElementThickness { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public bool AutoHeight { get; set; }
        public string Caption { get { return _caption.Text; } set { _caption.Text = value; } }
        public string Description { get { return _description.Text; } set { _description.Text = value; } }
    }

    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public virtual void SetCaption(string caption) { Text = caption; }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a wait form of the given type over its parent while work runs.</summary>
    public class SplashScreenManager
    {
        private readonly Form _parent;
        private readonly Type _waitFormType;
        private WaitForm _form;

        /// <summary>
        /// useFadeIn and useFadeOut are ignored, and ClosingDelay is never read, so the form
        /// appears and closes at once, without the fades and delay DevExpress applies.
        /// </summary>
        public SplashScreenManager(Form parent, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            _parent = parent;
            _waitFormType = waitFormType;
        }

        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible { get { return _form != null && !_form.IsDisposed && _form.Visible; } }

        public void ShowWaitForm()
        {
            // The form runs on the calling thread, not its own as in DevExpress, so it repaints
            // only through these Refresh calls while work runs.
            _form = (WaitForm)Activator.CreateInstance(_waitFormType);
            if (_parent.Visible) _form.Show(_parent); else _form.Show();
            _form.Refresh();
        }

        public void SetWaitFormCaption(string caption) { _form?.SetCaption(caption); _form?.Refresh(); }
        public void SetWaitFormDescription(string description) { _form?.SetDescription(description); _form?.Refresh(); }

        public void CloseWaitForm()
        {
            _form?.Close();
            _form = null;
        }
    }
}
