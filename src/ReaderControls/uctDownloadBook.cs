/*
 * A WinForms control lets a logged-in reader pick a packet and then an ology, type search text,
 * and page through the matching books in a grid, opening a detail dialog for each book. LoadData
 * fills the packet lookup, and choosing a packet raises its EditValueChanged, so GetOlogies runs;
 * setting the ology lookup in turn starts SearchNew, which calls GetData. The packets, the ologies
 * and the book batches are each fetched through a modal frmDataProgress: inputs go into its _str
 * and _num fields, and its results are read after ShowDialog only when _submit is true. Loaded
 * batches collect in _dtData, and the criteria are copied into fields when a search starts, so
 * each later batch uses the same search.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ZalbeVex.Forms;
using ZalbeVex.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalbeVex.ReaderControls
{
    public class uctDownloadBook : UserControl
    {
        /// <summary>
        /// Holds every batch loaded for the current search. SearchNew replaces it with an empty
        /// table, and GetData takes a table with no columns to mean that no batch has arrived yet.
        /// </summary>
        private DataTable _dtData = new DataTable();

        /// <summary>
        /// Packet, ology and search text are copied here by SearchNew, so next-batch requests keep
        /// the criteria of the search that began them even if the editors have changed since.
        /// </summary>
        private string _currentPacketId = string.Empty;

        private string _currentOlogyId = string.Empty;

        private string _searchValue = string.Empty;

        /// <summary>
        /// Offset of the first row of the requested batch; 0 marks the first batch, the only one
        /// that binds and configures the grid.
        /// </summary>
        private int _currentIndex = 0;

        /// <summary>
        /// Batch size sent to the server as _num2.
        /// </summary>
        private int _count = 10000;

        /// <summary>
        /// Total reported by the server for the current search; 0 means no batch has reported one,
        /// and that blocks the next-batch buttons.
        /// </summary>
        private int _totalBooks = 0;

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl gct_Data;

        private DevExpress.XtraGrid.Views.Grid.GridView grv_Data;

        private RepositoryItemButtonEdit ButtonDetail;

        private DevExpress.XtraEditors.LookUpEdit lue_SelectPacket;

        private DevExpress.XtraEditors.LookUpEdit lue_SelectOlogy;

        private RepositoryItemTextEdit ButtonOpenBook;

        private DevExpress.XtraEditors.TextEdit txt_SearchContent;

        private DevExpress.XtraEditors.SimpleButton btn_Search;

        private DevExpress.XtraEditors.LabelControl lbl_SearchResult;

        private DevExpress.XtraEditors.SimpleButton btn_SearchNext;

        public uctDownloadBook()
        {
            InitializeComponent();
            // ButtonDetail's click handler is attached here rather than in InitializeComponent.
            CommonFunctions.Grid_SetDevButtonWithKind(ButtonDetail, ButtonPredefines.Ellipsis);
            ButtonDetail.ButtonClick += ButtonDetail_ButtonClick;
        }

        /// <summary>
        /// All three data sources are cleared first, so a logged-out user sees empty controls; when
        /// logged in, refilling the packets sets off the rest of the chain.
        /// </summary>
        public void LoadData()
        {
            lue_SelectPacket.Properties.DataSource = null;
            lue_SelectOlogy.Properties.DataSource = null;
            gct_Data.DataSource = null;
            if (Authentication.IS_NOT_LOGIN)
            {
                return;
            }
            GetPackets();
        }

        private void GetPackets()
        {
            try
            {
                lue_SelectPacket.Properties.DataSource = null;
                lue_SelectPacket.Properties.Columns.Clear();
                frmDataProgress frmDataProgress = new frmDataProgress();
                // CallMethod selects the operation and ShowDialog runs it; _dtData1 is only read
                // when _submit is true.
                frmDataProgress.CallMethod(ZalbeVex.Forms.FormMethods.uctDownloadBook_GetPackets);
                frmDataProgress.ShowDialog();
                if (frmDataProgress._submit)
                {
                    // Ordering by the Sort column decides which packet dataView[0] picks below.
                    DataView dataView = new DataView(frmDataProgress._dtData1)
                    {
                        Sort = "Sort"
                    };
                    lue_SelectPacket.Properties.DataSource = dataView;
                    lue_SelectPacket.Properties.Columns.Add(new LookUpColumnInfo("PacketName", "Tên gói"));
                    lue_SelectPacket.Properties.ValueMember = "PacketID";
                    lue_SelectPacket.Properties.DisplayMember = "PacketName";
                    // Setting EditValue raises lue_SelectPacket_EditValueChanged, which loads that
                    // packet's ologies. An error here, such as an empty list, ends in the catch
                    // block.
                    lue_SelectPacket.EditValue = dataView[0]["PacketID"].ToString();
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Returns "-" when no packet is chosen; GetOlogies and SearchNew both treat "-" as no
        /// packet.
        /// </summary>
        private string SELECTED_PACKETID
        {
            get
            {
                if (lue_SelectPacket.EditValue == null)
                {
                    return "-";
                }
                return lue_SelectPacket.EditValue.ToString();
            }
        }

        private void GetOlogies()
        {
            try
            {
                lue_SelectOlogy.Properties.DataSource = null;
                lue_SelectOlogy.Properties.Columns.Clear();
                // With no packet the ology lookup stays empty and no search starts.
                if (SELECTED_PACKETID != "-")
                {
                    frmDataProgress frmDataProgress = new frmDataProgress();
                    frmDataProgress._str1 = SELECTED_PACKETID;
                    frmDataProgress.CallMethod(ZalbeVex.Forms.FormMethods.uctDownloadBook_GetOlogies);
                    frmDataProgress.ShowDialog();
                    if (frmDataProgress._submit)
                    {
                        DataTable dt = frmDataProgress._dtData1;
                        CommonFunctions.SortTable(ref dt, "OlogyName");

                        // The added "ALL" row gets Sort 0, so the view puts it ahead of rows with
                        // a higher Sort value, and dataView[0] below picks it.
                        DataRow dataRow = dt.NewRow();
                        dataRow["OlogyID"] = "ALL";
                        dataRow["OlogyName"] = "Tất cả các ngành";
                        dataRow["Sort"] = 0;
                        dt.Rows.Add(dataRow);

                        DataView dataView = new DataView(dt)
                        {
                            Sort = "Sort"
                        };
                        lue_SelectOlogy.Properties.DataSource = dataView;
                        lue_SelectOlogy.Properties.Columns.Add(new LookUpColumnInfo("OlogyName", "Tên gói"));
                        lue_SelectOlogy.Properties.ValueMember = "OlogyID";
                        lue_SelectOlogy.Properties.DisplayMember = "OlogyName";
                        // Another packet leaves "ALL" chosen, and an unchanged value raises no
                        // EditValueChanged, so that packet's search is started here.
                        bool unchanged = Equals(lue_SelectOlogy.EditValue, dataView[0]["OlogyID"].ToString());
                        lue_SelectOlogy.EditValue = dataView[0]["OlogyID"].ToString();
                        if (unchanged) SearchNew();
                    }
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// An empty selection falls back to "ALL", the same key as the row added in GetOlogies.
        /// </summary>
        private string SELECTED_OLOGYID
        {
            get
            {
                if (lue_SelectOlogy.EditValue == null)
                {
                    return "ALL";
                }
                return lue_SelectOlogy.EditValue.ToString();
            }
        }

        private void SearchNew()
        {
            try
            {
                // Paging is reset and the criteria copied before any request, so GetData and the
                // next-batch handlers work from this search only.
                _currentIndex = 0;
                _totalBooks = 0;
                _dtData = new DataTable();
                _currentPacketId = SELECTED_PACKETID;
                _currentOlogyId = SELECTED_OLOGYID;
                _searchValue = txt_SearchContent.Text.Trim();
                CommonFunctions.Grid_SetNull(gct_Data);
                // Stays disabled until GetData finds rows past the ones loaded.
                btn_SearchNext.Enabled = false;
                // A search that finds nothing sets no count, so the last search's count goes here.
                lbl_SearchResult.Text = "0 tài liệu";
                // Only a logged-in user with a chosen packet gets a request; otherwise the grid is
                // left empty.
                if (!Authentication.IS_NOT_LOGIN && _currentPacketId != "-")
                {
                    GetData();
                }
            }
            catch (Exception e)
            {
                ValriviaMessage.ShowError(e.Message);
            }
        }

        /// <summary>
        /// Sends the saved criteria with _currentIndex and _count, marks books found locally, adds
        /// the batch to _dtData, and on the first batch binds and configures the grid.
        /// </summary>
        private void GetData()
        {
            try
            {
                frmDataProgress frmDataProgress = new frmDataProgress();
                frmDataProgress._str1 = _currentPacketId;
                frmDataProgress._str2 = _currentOlogyId;
                frmDataProgress._str3 = _searchValue;
                frmDataProgress._num1 = _currentIndex;
                frmDataProgress._num2 = _count;
                frmDataProgress.CallMethod(ZalbeVex.Forms.FormMethods.uctDownloadBook_SearchBook);
                frmDataProgress.ShowDialog();
                if (frmDataProgress._submit)
                {
                    RequestBook[] requestBooks = frmDataProgress.RequestBooks;
                    // A single entry with Success false carries the server's error; returning here
                    // leaves _dtData, the grid and the buttons as they were.
                    if (requestBooks.Length == 1 && !requestBooks[0].Success)
                    {
                        ValriviaMessage.ShowError(requestBooks[0].Message);
                        return;
                    }
                    // _totalBooks is reset to 0 only by SearchNew, so the total is taken from the first
                    // batch of a search; the result label counts every batch loaded so far.
                    if (requestBooks.Length != 0)
                    {
                        if (_totalBooks == 0) _totalBooks = requestBooks[0].TotalBooks;
                        lbl_SearchResult.Text = Convert.ToString(_currentIndex + requestBooks.Length) + "/" + _totalBooks + " tài liệu";
                    }
                    // Example: total 25000, batch 10000. The first batch gives 0+10000 < 25000, so
                    // Next is enabled; the third starts at 20000 and returns 5000, and 25000 <
                    // 25000 turns it off. An empty batch leaves the label unchanged.
                    btn_SearchNext.Enabled = _currentIndex + requestBooks.Length < _totalBooks;
                    DataTable bookTable = RequestBook.GetBookTable(requestBooks);
                    // BookStatus starts blank and is set only for books that Book.CheckBookExists
                    // finds stored locally.
                    bookTable.Columns.Add("BookStatus", typeof(string));
                    foreach (DataRow row in bookTable.Rows)
                    {
                        if (Book.CheckBookExists(Convert.ToInt32(row["BookID"].ToString())))
                        {
                            row["BookStatus"] = "ĐÃ TẢI VỀ";
                        }
                    }

                    // The first batch becomes _dtData itself, and the grid below is bound to that
                    // same table, so rows merged in from later batches appear in the grid without
                    // rebinding.
                    if (_dtData.Columns.Count == 0)
                    {
                        _dtData = bookTable;
                    }
                    else
                    {
                        _dtData.Merge(bookTable);
                    }

                    // Column setup runs once per search; later batches reach the grid through the
                    // merge above.
                    if (_currentIndex == 0)
                    {
                        gct_Data.DataSource = new DataView(bookTable)
                        {
                            Sort = "RowNumber"
                        };
                        // Identifier, cover and total columns stay in the table for code use but
                        // are hidden from the reader.
                        CommonFunctions.Grid_HideColumns(grv_Data, new string[4] { "RowNumber", "BookID", "BookCover", "TotalBooks" });
                        CommonFunctions.Grid_ConfigDevGridColumn(grv_Data, "Title", "Nhan đề", 250, false, true, DevAlign.Left);
                        CommonFunctions.Grid_ConfigDevGridColumn(grv_Data, "Author", "Tác giả", 100, false, true, DevAlign.Left);
                        CommonFunctions.Grid_ConfigDevGridColumn(grv_Data, "PublishYear", "Năm XB", 50, false, true, DevAlign.Center);
                        CommonFunctions.Grid_ConfigDevGridColumn(grv_Data, "Pages", "Số trang", 50, false, true, DevAlign.Center);
                        CommonFunctions.Grid_ConfigDevGridColumn(grv_Data, "BookStatus", "Tình trạng", 50, false, true, DevAlign.Center);
                        CommonFunctions.Grid_AddButton(grv_Data, ButtonDetail, string.Empty, 40, true);
                        CommonFunctions.Grid_SetDefaultFilter(gct_Data);
                    }
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        private void Txt_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Return)
            {
                SearchNew();
            }
        }

        private void Lue_Packets_EditValueChanged(object sender, EventArgs e)
        {
            GetOlogies();
        }

        private void bbi_Search_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SearchNew();
        }

        /// <summary>
        /// Shows 1-based row numbers in the indicator; negative handles are special rows and keep
        /// their default text.
        /// </summary>
        private void grv_Data_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// Reads the focused grid row rather than the event arguments, which lets the double-click
        /// handler call it with nulls. When the dialog submits, all loaded rows are checked again,
        /// and since the grid shows _dtData, newly downloaded books show their status at once.
        /// </summary>
        private void ButtonDetail_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                DataRowView dataRowView = (DataRowView)grv_Data.GetFocusedRow();
                if (dataRowView != null)
                {
                    int bookId = Convert.ToInt32(dataRowView["BookID"].ToString());
                    frmRequestBookInfo frmRequestBookInfo = new frmRequestBookInfo();
                    frmRequestBookInfo.LoadData(bookId, _currentPacketId);
                    frmRequestBookInfo.ShowDialog();
                    if (frmRequestBookInfo._submit)
                    {
                        foreach (DataRow row in _dtData.Rows)
                        {
                            if (Book.CheckBookExists(Convert.ToInt32(row["BookID"].ToString())))
                            {
                                row["BookStatus"] = "ĐÃ TẢI VỀ";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        private void grv_Data_DoubleClick(object sender, EventArgs e)
        {
            ButtonDetail_ButtonClick(null, null);
        }

        private void bbi_SearchNext_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A nonzero total means a first batch succeeded; the row count check stops requests
            // once everything is loaded.
            if (_totalBooks != 0 && _dtData.Rows.Count < _totalBooks)
            {
                // The next batch starts after the rows loaded so far, so a batch that failed is
                // asked for again instead of skipped.
                _currentIndex = _dtData.Rows.Count;
                GetData();
            }
        }

        private void lue_SelectPacket_EditValueChanged(object sender, EventArgs e)
        {
            GetOlogies();
        }

        private void lue_SelectOlogy_EditValueChanged(object sender, EventArgs e)
        {
            SearchNew();
        }

        /// <summary>
        /// Enter with no modifier keys starts a new search, just as clicking Search does.
        /// </summary>
        private void txt_SearchContent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Return)
            {
                btn_Search_Click(null, null);
            }
        }

        private void btn_Search_Click(object sender, EventArgs e)
        {
            SearchNew();
        }

        private void btn_SearchNext_Click(object sender, EventArgs e)
        {
            // A nonzero total means a first batch succeeded, and loading stops once the loaded
            // rows reach it.
            if (_totalBooks != 0 && _dtData.Rows.Count < _totalBooks)
            {
                // The next batch starts after the rows loaded so far, so a batch that failed is
                // asked for again instead of skipped.
                _currentIndex = _dtData.Rows.Count;
                GetData();
            }
        }

        /// <summary>
        /// Disposes designer-created components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires editor, grid and button events. The BeginInit and EndInit
        /// pairs batch property changes so each control applies its settings once.
        /// </summary>
        private void InitializeComponent()
        {
            gct_Data = new DevExpress.XtraGrid.GridControl();
            grv_Data = new DevExpress.XtraGrid.Views.Grid.GridView();
            ButtonDetail = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ButtonOpenBook = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            lue_SelectPacket = new DevExpress.XtraEditors.LookUpEdit();
            lue_SelectOlogy = new DevExpress.XtraEditors.LookUpEdit();
            txt_SearchContent = new DevExpress.XtraEditors.TextEdit();
            btn_Search = new DevExpress.XtraEditors.SimpleButton();
            lbl_SearchResult = new DevExpress.XtraEditors.LabelControl();
            btn_SearchNext = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)gct_Data).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grv_Data).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ButtonDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ButtonOpenBook).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lue_SelectPacket.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lue_SelectOlogy.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txt_SearchContent.Properties).BeginInit();
            SuspendLayout();
            gct_Data.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gct_Data.Location = new System.Drawing.Point(3, 57);
            gct_Data.MainView = grv_Data;
            gct_Data.Name = "gct_Data";
            gct_Data.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[2]
            {
            ButtonDetail,
            ButtonOpenBook
            });
            gct_Data.Size = new System.Drawing.Size(859, 310);
            gct_Data.TabIndex = 3;
            gct_Data.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1] { grv_Data });
            grv_Data.GridControl = gct_Data;
            grv_Data.IndicatorWidth = 40;
            grv_Data.Name = "grv_Data";
            grv_Data.OptionsView.ShowGroupPanel = false;
            grv_Data.RowHeight = 45;
            grv_Data.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(grv_Data_CustomDrawRowIndicator);
            grv_Data.DoubleClick += new System.EventHandler(grv_Data_DoubleClick);
            ButtonDetail.AutoHeight = false;
            ButtonDetail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ButtonDetail.ContextImageOptions.Image = Resources.detail16;
            ButtonDetail.Name = "ButtonDetail";
            ButtonOpenBook.AutoHeight = false;
            ButtonOpenBook.ContextImageOptions.Image = Resources.bookopen;
            ButtonOpenBook.Name = "ButtonOpenBook";
            lue_SelectPacket.Location = new System.Drawing.Point(3, 3);
            lue_SelectPacket.Name = "lue_SelectPacket";
            lue_SelectPacket.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25f);
            lue_SelectPacket.Properties.Appearance.Options.UseFont = true;
            lue_SelectPacket.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lue_SelectPacket.Properties.NullText = "[Danh Sách Gói]";
            lue_SelectPacket.Size = new System.Drawing.Size(227, 30);
            lue_SelectPacket.TabIndex = 4;
            lue_SelectPacket.EditValueChanged += new System.EventHandler(lue_SelectPacket_EditValueChanged);
            lue_SelectOlogy.Location = new System.Drawing.Point(236, 3);
            lue_SelectOlogy.Name = "lue_SelectOlogy";
            lue_SelectOlogy.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25f);
            lue_SelectOlogy.Properties.Appearance.Options.UseFont = true;
            lue_SelectOlogy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lue_SelectOlogy.Properties.NullText = "[Danh Sách Ngành]";
            lue_SelectOlogy.Size = new System.Drawing.Size(275, 30);
            lue_SelectOlogy.TabIndex = 5;
            lue_SelectOlogy.EditValueChanged += new System.EventHandler(lue_SelectOlogy_EditValueChanged);
            txt_SearchContent.Location = new System.Drawing.Point(517, 3);
            txt_SearchContent.Name = "txt_SearchContent";
            txt_SearchContent.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25f);
            txt_SearchContent.Properties.Appearance.Options.UseFont = true;
            txt_SearchContent.Size = new System.Drawing.Size(187, 30);
            txt_SearchContent.TabIndex = 6;
            txt_SearchContent.KeyDown += new System.Windows.Forms.KeyEventHandler(txt_SearchContent_KeyDown);
            btn_Search.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
            btn_Search.Appearance.Options.UseFont = true;
            btn_Search.ImageOptions.Image = Resources.search16;
            btn_Search.Location = new System.Drawing.Point(710, 3);
            btn_Search.Name = "btn_Search";
            btn_Search.Size = new System.Drawing.Size(64, 30);
            btn_Search.TabIndex = 7;
            btn_Search.Text = "Tìm";
            btn_Search.Click += new System.EventHandler(btn_Search_Click);
            lbl_SearchResult.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold);
            lbl_SearchResult.Appearance.ForeColor = System.Drawing.Color.DarkSlateBlue;
            lbl_SearchResult.Appearance.Options.UseFont = true;
            lbl_SearchResult.Appearance.Options.UseForeColor = true;
            lbl_SearchResult.Location = new System.Drawing.Point(714, 35);
            lbl_SearchResult.Name = "lbl_SearchResult";
            lbl_SearchResult.Size = new System.Drawing.Size(55, 16);
            lbl_SearchResult.TabIndex = 8;
            lbl_SearchResult.Text = "0 tài liệu";
            btn_SearchNext.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
            btn_SearchNext.Appearance.Options.UseFont = true;
            btn_SearchNext.ImageOptions.Image = Resources.gonext16;
            btn_SearchNext.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            btn_SearchNext.Location = new System.Drawing.Point(780, 3);
            btn_SearchNext.Name = "btn_SearchNext";
            btn_SearchNext.Size = new System.Drawing.Size(42, 30);
            btn_SearchNext.TabIndex = 9;
            btn_SearchNext.Click += new System.EventHandler(btn_SearchNext_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            base.Controls.Add(btn_SearchNext);
            base.Controls.Add(lbl_SearchResult);
            base.Controls.Add(btn_Search);
            base.Controls.Add(txt_SearchContent);
            base.Controls.Add(lue_SelectOlogy);
            base.Controls.Add(lue_SelectPacket);
            base.Controls.Add(gct_Data);
            base.Name = "uctDownloadBook";
            base.Size = new System.Drawing.Size(865, 370);
            ((System.ComponentModel.ISupportInitialize)gct_Data).EndInit();
            ((System.ComponentModel.ISupportInitialize)grv_Data).EndInit();
            ((System.ComponentModel.ISupportInitialize)ButtonDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)ButtonOpenBook).EndInit();
            ((System.ComponentModel.ISupportInitialize)lue_SelectPacket.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lue_SelectOlogy.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txt_SearchContent.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
