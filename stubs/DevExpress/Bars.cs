// Stand-in for DevExpress WinForms, written for this project on Windows Forms: ribbon, status bar and their items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Right }

    /// <summary>
    /// Carries only the item, while DevExpress's ItemClickEventArgs also gives the link that was
    /// clicked.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions : ImageOptions
    {
        public int LargeImageIndex { get; set; } = -1;
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A command shown as one tool-strip item per link; changes of Caption or appearance reach
    /// every link, also when they are made on another thread.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> _links = new List<ToolStripItem>();
        private string _caption;

        public BarItem() { ItemAppearance.Normal.Changed += (s, e) => UpdateLinks(); }

        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public int LargeWidth { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public string Caption { get { return _caption; } set { _caption = value; UpdateLinks(); } }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }

        internal virtual ToolStripItem CreateLink(bool large, ImageCollection images)
        {
            ToolStripButton link = new ToolStripButton();
            if (large)
            {
                link.TextImageRelation = TextImageRelation.ImageAboveText;
                link.ImageScaling = ToolStripItemImageScaling.None;
                if (images != null && ImageOptions.LargeImageIndex >= 0 && ImageOptions.LargeImageIndex < images.Images.Count)
                    link.Image = images.Images[ImageOptions.LargeImageIndex];
            }
            else
                link.Image = ImageOptions.Image;
            link.Click += (s, e) => PerformClick();
            return AddLink(link);
        }

        protected ToolStripItem AddLink(ToolStripItem link)
        {
            link.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            _links.Add(link);
            ApplyTo(link);
            return link;
        }

        protected virtual void ApplyTo(ToolStripItem link)
        {
            link.Text = Caption;
            AppearanceObject appearance = ItemAppearance.Normal;
            if (appearance.Options.UseForeColor) link.ForeColor = appearance.ForeColor;
        }

        protected void UpdateLinks()
        {
            foreach (ToolStripItem link in _links)
            {
                ToolStripItem target = link;
                ToolStrip owner = link.Owner;
                if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
                    owner.BeginInvoke((Action)(() => ApplyTo(target)));
                else
                    ApplyTo(target);
            }
        }
    }

    public class BarButtonItem : BarItem { }

    /// <summary>A menu of the registered skins; choosing one makes it the active skin.</summary>
    public class SkinDropDownButtonItem : BarItem
    {
        public SkinDropDownButtonItem() { UserLookAndFeel.Default.StyleChanged += (s, e) => UpdateLinks(); }

        public bool RememberLastCommand { get; set; }

        /// <summary>
        /// Builds a plain menu of skin names, where DevExpress shows a skin gallery with previews.
        /// </summary>
        internal override ToolStripItem CreateLink(bool large, ImageCollection images)
        {
            ToolStripDropDownButton link = new ToolStripDropDownButton();
            link.DropDownOpening += (s, e) =>
            {
                link.DropDownItems.Clear();
                foreach (string skinName in DevExpress.Skins.SkinManager.Skins.Keys)
                {
                    ToolStripMenuItem skin = new ToolStripMenuItem(skinName) { Checked = skinName == UserLookAndFeel.Default.ActiveSkinName };
                    skin.Click += (s2, e2) => UserLookAndFeel.Default.SetSkinStyle(skin.Text);
                    link.DropDownItems.Add(skin);
                }
            };
            link.DropDownItems.Add(string.Empty);
            return AddLink(link);
        }

        protected override void ApplyTo(ToolStripItem link)
        {
            link.Text = UserLookAndFeel.Default.ActiveSkinName;
        }
    }

    public class BarItemCollection : List<BarItem> { }

    public class BarItemLinkCollection : List<BarItem>
    {
        internal Action<BarItem> Added = item => { };
        public new void Add(BarItem item)
        {
            base.Add(item);
            Added(item);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonCaptionAlignment { Default, Right }
    public enum ShowPageHeadersMode { Default, Show }
    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonPageGroup
    {
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPage
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    /// <summary>Docked on top: the links of its pages' groups as large buttons.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        /// <summary>
        /// Links from all pages' groups go into this one strip, with no page tabs or group
        /// captions. DevExpress's ribbon instead shows the selected page's groups under page
        /// headers.
        /// </summary>
        private readonly ToolStrip _strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(_strip);
        }

        public BarItem ExpandCollapseItem { get; } = new BarButtonItem();
        public BarItem SearchEditItem { get; } = new BarButtonItem();
        public BarItemCollection Items { get; } = new BarItemCollection();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public ImageCollection LargeImages { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// RibbonCaptionAlignment, ShowApplicationButton, ShowPageHeadersMode and ToolbarLocation
        /// are only stored here. In DevExpress they change the caption, the application button, the
        /// page headers and the quick access toolbar.
        /// </summary>
        public RibbonCaptionAlignment RibbonCaptionAlignment { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>
        /// Does nothing. Because EndInit rebuilds the strip only once, links added to groups
        /// afterwards are not shown, unlike DevExpress, where the ribbon follows later changes.
        /// </summary>
        public void BeginInit() { }

        public void EndInit()
        {
            _strip.Items.Clear();
            foreach (BarItem item in Pages.SelectMany(p => p.Groups).SelectMany(g => g.ItemLinks))
                _strip.Items.Add(item.CreateLink(true, LargeImages));
            Height = _strip.Items.Cast<ToolStripItem>().Select(i => i.GetPreferredSize(Size.Empty).Height).DefaultIfEmpty(0).Max() + 8;
        }
    }

    /// <summary>
    /// Docked at the bottom: its links as small items, right-aligned ones on the right. Where they
    /// do not all fit, the widest is cut short to the room the others leave.
    /// </summary>
    public class RibbonStatusBar : StatusStrip
    {
        private ToolStripItem _cut;
        private bool _fitting;

        public RibbonStatusBar()
        {
            LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            ItemLinks.Added = item =>
            {
                ToolStripItem link = item.CreateLink(false, null);
                link.TextChanged += (s, e) => PerformLayout();
                Items.Add(link);
            };
        }

        /// <summary>
        /// Only links added through ItemLinks.Add appear here, and removing links from the
        /// collection leaves the bar unchanged, unlike DevExpress.
        /// </summary>
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (!_fitting)
            {
                _fitting = true;
                Fit();
                _fitting = false;
            }
            // Mono places a right-aligned item by the width it had before the layout: the second
            // pass places it by its new width, so that it does not overlap its neighbour.
            base.OnLayout(e);
            base.OnLayout(e);
        }

        /// <summary>Mono's layout would drop the items that do not fit; the widest is cut short instead.</summary>
        private void Fit()
        {
            if (_cut != null) _cut.AutoSize = true;
            _cut = null;
            List<ToolStripItem> items = Items.Cast<ToolStripItem>().Where(i => i.Available).ToList();
            int excess = items.Sum(i => i.GetPreferredSize(Size.Empty).Width + i.Margin.Horizontal) - DisplayRectangle.Width;
            if (excess <= 0) return;
            ToolStripItem widest = items.OrderByDescending(i => i.GetPreferredSize(Size.Empty).Width).First();
            int width = widest.GetPreferredSize(Size.Empty).Width - excess;
            if (width <= 0) return;
            widest.AutoSize = false;
            widest.Width = width;
            _cut = widest;
        }
    }
}
