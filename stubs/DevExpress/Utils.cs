// Stand-in for DevExpress WinForms, written for this project on Windows Forms: appearance, images, look and feel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public class AppearanceOptions
    {
        private readonly Action _changed;
        private bool _useFont, _useForeColor, _useBackColor, _useTextOptions;
        internal AppearanceOptions(Action changed) { _changed = changed; }
        public bool UseFont { get { return _useFont; } set { _useFont = value; _changed(); } }
        public bool UseForeColor { get { return _useForeColor; } set { _useForeColor = value; _changed(); } }
        public bool UseBackColor { get { return _useBackColor; } set { _useBackColor = value; _changed(); } }
        public bool UseTextOptions { get { return _useTextOptions; } set { _useTextOptions = value; _changed(); } }
    }

    public class TextOptions
    {
        private readonly Action _changed;
        private HorzAlignment _hAlignment;
        internal TextOptions(Action changed) { _changed = changed; }
        public HorzAlignment HAlignment { get { return _hAlignment; } set { _hAlignment = value; _changed(); } }
    }

    /// <summary>Font, colours and alignment of what a control draws; Changed is raised on every change.</summary>
    public class AppearanceObject
    {
        private Font _font;
        private Color _foreColor, _backColor;
        public event EventHandler Changed;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(OnChanged);
            TextOptions = new TextOptions(OnChanged);
        }

        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }
        public Font Font { get { return _font; } set { _font = value; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; OnChanged(); } }
        public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Applies the values whose Use option is set.</summary>
        internal void ApplyTo(Control control)
        {
            if (Options.UseFont && Font != null) control.Font = Font;
            if (Options.UseForeColor && !ForeColor.IsEmpty) control.ForeColor = ForeColor;
            if (Options.UseBackColor && !BackColor.IsEmpty) control.BackColor = BackColor;
        }

        internal static ContentAlignment ToContentAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter
                : alignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
    }

    public class ImageOptions
    {
        public Image Image { get; set; }
    }

    /// <summary>
    /// The images of a ribbon, read from one horizontal strip of square images (ImageStream).
    /// </summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { Images = new ImageList(); }
        public ImageCollection(IContainer container) : this() { container.Add(this); }

        public ImageList Images { get; }
        public Size ImageSize { get; set; }

        public ImageCollectionStreamer ImageStream
        {
            // The getter always gives null here, unlike DevExpress, which returns the stored
            // images.
            get { return null; }
            set
            {
                Images.Clear();
                if (value == null) return;
                Image strip = value.Strip;
                int side = strip.Height;
                for (int x = 0; x + side <= strip.Width; x += side)
                {
                    Bitmap piece = new Bitmap(side, side);
                    using (Graphics g = Graphics.FromImage(piece))
                        g.DrawImage(strip, new Rectangle(0, 0, side, side), new Rectangle(x, 0, side, side), GraphicsUnit.Pixel);
                    Images.Add(piece);
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageList : List<Image>
    {
        /// <summary>The stand-in finds images by index only.</summary>
        public void SetKeyName(int index, string name) { }
    }

    /// <summary>A strip of images as stored in a form's resources: the bytes of one picture.</summary>
    [TypeConverter(typeof(ImageCollectionStreamerConverter))]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(byte[] data) { Strip = Image.FromStream(new MemoryStream(data)); }
        internal Image Strip { get; }
    }

    public class ImageCollectionStreamerConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            byte[] data = value as byte[];
            return data != null ? new ImageCollectionStreamer(data) : base.ConvertFrom(context, culture, value);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Skin, UltraFlat }

    /// <summary>
    /// The look of the program. Default is the one every stand-in form follows; SetSkinStyle
    /// changes it, repaints the open forms and raises StyleChanged.
    /// </summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public event EventHandler StyleChanged;
        public string ActiveSkinName { get; private set; } = DevExpress.Skins.SkinManager.DefaultSkinName;
        /// <summary>
        /// These colours, Style and UseDefaultLookAndFeel are kept but never read in this stub; in
        /// DevExpress they change how skinned controls look.
        /// </summary>
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;

        public void SetSkinStyle(string skinName)
        {
            if (!DevExpress.Skins.SkinManager.Skins.ContainsKey(skinName))
                throw new ArgumentException("Unknown skin: " + skinName);
            ActiveSkinName = skinName;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                ApplySkin(form);
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }

        internal static void ApplySkin(Control control)
        {
            Color[] colors = DevExpress.Skins.SkinManager.Skins[Default.ActiveSkinName];
            if (control.InvokeRequired)
            {
                control.BeginInvoke((Action)(() => ApplySkin(control)));
                return;
            }
            control.BackColor = colors[0];
            control.ForeColor = colors[1];
            foreach (ToolStrip strip in control.Controls.OfType<ToolStrip>())
            {
                strip.BackColor = colors[2];
                strip.ForeColor = colors[1];
            }
            foreach (Control child in control.Controls)
                if (child is ContainerControl || child is Panel || child.Controls.OfType<ToolStrip>().Any())
                    ApplySkin(child);
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>The registered skins, each a back, fore and bar colour.</summary>
    public static class SkinManager
    {
        internal const string DefaultSkinName = "Sáng";

        internal static readonly Dictionary<string, Color[]> Skins = new Dictionary<string, Color[]>
        {
            { DefaultSkinName, new[] { SystemColors.Control, SystemColors.ControlText, SystemColors.Control } },
            { "Tối", new[] { Color.FromArgb(45, 45, 48), Color.WhiteSmoke, Color.FromArgb(30, 30, 30) } },
            { "Xanh", new[] { Color.FromArgb(221, 235, 247), Color.Black, Color.FromArgb(189, 215, 238) } },
        };

        /// <summary>
        /// Does nothing in this stub; in DevExpress it lets skins paint form title bars and
        /// borders.
        /// </summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>Adds the bonus skins to the skin menu.</summary>
        public static void Register()
        {
            // DevExpress registers the skins of its bonus skin library here; this stub adds two
            // colour sets to its own skin table instead.
            DevExpress.Skins.SkinManager.Skins["Cát"] = new[] { Color.FromArgb(245, 235, 215), Color.FromArgb(60, 40, 20), Color.FromArgb(230, 215, 185) };
            DevExpress.Skins.SkinManager.Skins["Rừng"] = new[] { Color.FromArgb(226, 239, 218), Color.FromArgb(30, 60, 30), Color.FromArgb(197, 224, 180) };
        }
    }
}
