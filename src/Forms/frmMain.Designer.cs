namespace ZalbeVex.Forms
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbi_BookShelf = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_DownloadBook = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_Customer = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_CustomerInfo = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_TestPdf = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_Contact = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_Help = new DevExpress.XtraBars.BarButtonItem();
            this.skinDropDownButtonItem1 = new DevExpress.XtraBars.SkinDropDownButtonItem();
            this.bbi_OpenLocalFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_ErrorMessage = new DevExpress.XtraBars.BarButtonItem();
            this.LargeImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.pnl_Content = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LargeImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Content)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.ribbonControl1.SearchEditItem,
            this.bbi_BookShelf,
            this.bbi_DownloadBook,
            this.bbi_Customer,
            this.bbi_CustomerInfo,
            this.bbi_TestPdf,
            this.bbi_Contact,
            this.bbi_Help,
            this.skinDropDownButtonItem1,
            this.bbi_OpenLocalFile,
            this.bbi_ErrorMessage});
            this.ribbonControl1.LargeImages = this.LargeImageCollection;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 12;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonCaptionAlignment = DevExpress.XtraBars.Ribbon.RibbonCaptionAlignment.Right;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.Size = new System.Drawing.Size(784, 154);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // bbi_BookShelf
            // 
            this.bbi_BookShelf.Caption = "Tủ sách";
            this.bbi_BookShelf.Id = 1;
            this.bbi_BookShelf.ImageOptions.LargeImageIndex = 0;
            this.bbi_BookShelf.LargeWidth = 64;
            this.bbi_BookShelf.Name = "bbi_BookShelf";
            this.bbi_BookShelf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_BookShelf_ItemClick);
            // 
            // bbi_DownloadBook
            // 
            this.bbi_DownloadBook.Caption = "Tải sách";
            this.bbi_DownloadBook.Id = 2;
            this.bbi_DownloadBook.ImageOptions.LargeImageIndex = 3;
            this.bbi_DownloadBook.LargeWidth = 64;
            this.bbi_DownloadBook.Name = "bbi_DownloadBook";
            this.bbi_DownloadBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_DownloadBook_ItemClick);
            // 
            // bbi_Customer
            // 
            this.bbi_Customer.Caption = "Tài khoản";
            this.bbi_Customer.Id = 3;
            this.bbi_Customer.ImageOptions.LargeImageIndex = 1;
            this.bbi_Customer.LargeWidth = 64;
            this.bbi_Customer.Name = "bbi_Customer";
            this.bbi_Customer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_Customer_ItemClick);
            // 
            // bbi_CustomerInfo
            // 
            this.bbi_CustomerInfo.Caption = "Thông tin tài khoản";
            this.bbi_CustomerInfo.Id = 4;
            this.bbi_CustomerInfo.ImageOptions.Image = global::ZalbeVex.Properties.Resources.userdecentralization16;
            this.bbi_CustomerInfo.Name = "bbi_CustomerInfo";
            this.bbi_CustomerInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_CustomerInfo_ItemClick);
            // 
            // bbi_TestPdf
            // 
            this.bbi_TestPdf.Caption = "Test Pdf";
            this.bbi_TestPdf.Id = 6;
            this.bbi_TestPdf.Name = "bbi_TestPdf";
            // 
            // bbi_Contact
            // 
            this.bbi_Contact.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bbi_Contact.Caption = "Liên hệ";
            this.bbi_Contact.Id = 7;
            this.bbi_Contact.ImageOptions.Image = global::ZalbeVex.Properties.Resources.sendmail16;
            this.bbi_Contact.Name = "bbi_Contact";
            this.bbi_Contact.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_Contact_ItemClick);
            // 
            // bbi_Help
            // 
            this.bbi_Help.Caption = "Hướng dẫn";
            this.bbi_Help.Id = 8;
            this.bbi_Help.ImageOptions.LargeImageIndex = 4;
            this.bbi_Help.LargeWidth = 64;
            this.bbi_Help.Name = "bbi_Help";
            this.bbi_Help.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_Help_ItemClick);
            // 
            // skinDropDownButtonItem1
            // 
            this.skinDropDownButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinDropDownButtonItem1.Id = 9;
            this.skinDropDownButtonItem1.Name = "skinDropDownButtonItem1";
            this.skinDropDownButtonItem1.RememberLastCommand = true;
            // 
            // bbi_OpenLocalFile
            // 
            this.bbi_OpenLocalFile.Caption = "Mở file";
            this.bbi_OpenLocalFile.Id = 10;
            this.bbi_OpenLocalFile.ImageOptions.LargeImageIndex = 2;
            this.bbi_OpenLocalFile.LargeWidth = 64;
            this.bbi_OpenLocalFile.Name = "bbi_OpenLocalFile";
            this.bbi_OpenLocalFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_OpenLocalFile_ItemClick);
            // 
            // bbi_ErrorMessage
            // 
            this.bbi_ErrorMessage.Id = 11;
            this.bbi_ErrorMessage.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
            this.bbi_ErrorMessage.ItemAppearance.Normal.Options.UseForeColor = true;
            this.bbi_ErrorMessage.Name = "bbi_ErrorMessage";
            this.bbi_ErrorMessage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_ErrorMessage_ItemClick);
            // 
            // LargeImageCollection
            // 
            this.LargeImageCollection.ImageSize = new System.Drawing.Size(64, 64);
            this.LargeImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("LargeImageCollection.ImageStream")));
            this.LargeImageCollection.Images.SetKeyName(0, "TuSach.png");
            this.LargeImageCollection.Images.SetKeyName(1, "icon-human-head.png");
            this.LargeImageCollection.Images.SetKeyName(2, "icons8-pdf-96.png");
            this.LargeImageCollection.Images.SetKeyName(3, "icons8-downloading-updates-64.png");
            this.LargeImageCollection.Images.SetKeyName(4, "icons8-help-80.png");
            this.LargeImageCollection.Images.SetKeyName(5, "logo-1.png");
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Menu";
            this.ribbonPageGroup1.ItemLinks.Add(this.bbi_BookShelf);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbi_DownloadBook);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbi_Customer);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbi_OpenLocalFile);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbi_Help);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.bbi_CustomerInfo);
            this.ribbonStatusBar1.ItemLinks.Add(this.skinDropDownButtonItem1);
            this.ribbonStatusBar1.ItemLinks.Add(this.bbi_Contact);
            this.ribbonStatusBar1.ItemLinks.Add(this.bbi_ErrorMessage);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 489);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(784, 22);
            // 
            // pnl_Content
            // 
            this.pnl_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Content.Location = new System.Drawing.Point(0, 154);
            this.pnl_Content.Name = "pnl_Content";
            this.pnl_Content.Size = new System.Drawing.Size(784, 335);
            this.pnl_Content.TabIndex = 3;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 511);
            this.Controls.Add(this.pnl_Content);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(786, 512);
            this.Name = "frmMain";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "RALTARIA Reader";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LargeImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Content)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraEditors.PanelControl pnl_Content;
        private DevExpress.XtraBars.BarButtonItem bbi_BookShelf;
        private DevExpress.XtraBars.BarButtonItem bbi_DownloadBook;
        private DevExpress.XtraBars.BarButtonItem bbi_Customer;
        private DevExpress.XtraBars.BarButtonItem bbi_CustomerInfo;
        private DevExpress.XtraBars.BarButtonItem bbi_TestPdf;
        private DevExpress.XtraBars.BarButtonItem bbi_Contact;
        private DevExpress.XtraBars.BarButtonItem bbi_Help;
        private DevExpress.XtraBars.SkinDropDownButtonItem skinDropDownButtonItem1;
        private DevExpress.XtraBars.BarButtonItem bbi_OpenLocalFile;
        private DevExpress.Utils.ImageCollection LargeImageCollection;
        public DevExpress.XtraBars.BarButtonItem bbi_ErrorMessage;
    }
}
