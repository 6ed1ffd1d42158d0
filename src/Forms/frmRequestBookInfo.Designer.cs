namespace ZalbeVex.Forms
{
    partial class frmRequestBookInfo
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
            this.wbr_BookContent = new System.Windows.Forms.WebBrowser();
            this.btn_ReadDemo = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Download = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Close = new DevExpress.XtraEditors.SimpleButton();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::ZalbeVex.Forms.WaitForm1), true, true);
            this.SuspendLayout();
            // 
            // wbr_BookContent
            // 
            this.wbr_BookContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wbr_BookContent.Location = new System.Drawing.Point(12, 12);
            this.wbr_BookContent.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbr_BookContent.Name = "wbr_BookContent";
            this.wbr_BookContent.Size = new System.Drawing.Size(760, 386);
            this.wbr_BookContent.TabIndex = 0;
            this.wbr_BookContent.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.wbr_BookContent_PreviewKeyDown);
            // 
            // btn_ReadDemo
            // 
            this.btn_ReadDemo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ReadDemo.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ReadDemo.Appearance.Options.UseFont = true;
            this.btn_ReadDemo.Location = new System.Drawing.Point(528, 404);
            this.btn_ReadDemo.Name = "btn_ReadDemo";
            this.btn_ReadDemo.Size = new System.Drawing.Size(82, 45);
            this.btn_ReadDemo.TabIndex = 1;
            this.btn_ReadDemo.Text = "Đọc thử";
            this.btn_ReadDemo.Click += new System.EventHandler(this.btn_ReadDemo_Click);
            this.btn_ReadDemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestKey);
            // 
            // btn_Download
            // 
            this.btn_Download.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Download.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Download.Appearance.Options.UseFont = true;
            this.btn_Download.Location = new System.Drawing.Point(616, 404);
            this.btn_Download.Name = "btn_Download";
            this.btn_Download.Size = new System.Drawing.Size(75, 45);
            this.btn_Download.TabIndex = 2;
            this.btn_Download.Text = "Tải về";
            this.btn_Download.Click += new System.EventHandler(this.btn_Download_Click);
            this.btn_Download.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestKey);
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Close.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Close.Appearance.Options.UseFont = true;
            this.btn_Close.Location = new System.Drawing.Point(697, 404);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 45);
            this.btn_Close.TabIndex = 3;
            this.btn_Close.Text = "Trở về";
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            this.btn_Close.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestKey);
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // frmRequestBookInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Download);
            this.Controls.Add(this.btn_ReadDemo);
            this.Controls.Add(this.wbr_BookContent);
            this.MinimumSize = new System.Drawing.Size(794, 493);
            this.Name = "frmRequestBookInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Thông tin sách";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser wbr_BookContent;
        private DevExpress.XtraEditors.SimpleButton btn_ReadDemo;
        private DevExpress.XtraEditors.SimpleButton btn_Download;
        private DevExpress.XtraEditors.SimpleButton btn_Close;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}
