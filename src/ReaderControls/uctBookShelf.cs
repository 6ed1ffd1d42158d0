/*
 * A user control that lists the books from Book.Book_GetAll in a grid, with a read button and a
 * delete button on each row. LoadData rebuilds the grid. When the user is not logged in, the grid
 * is left empty. Otherwise the rows are shown sorted by BookID descending, and only title, author
 * and year are visible besides the two button columns. The read button and a row double-click both
 * pass the focused row's BookID to frmMain.me.OpenBook, while delete asks first and reloads on
 * success. Exceptions are shown through ValriviaMessage.ShowError rather than rethrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalbeVex.ReaderControls
{
	public class uctBookShelf : UserControl
	{
		private IContainer components = null;
		private DevExpress.XtraGrid.GridControl gct_Data;
		private DevExpress.XtraGrid.Views.Grid.GridView grv_Data;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonDetail;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonDelete;
		/// <summary>
		/// Replaced by a new table on each GetData call.
		/// </summary>
		private DataTable _dtData = new DataTable();

		public uctBookShelf()
		{
			InitializeComponent();
			// Button handlers are attached once here, while GetData re-adds the button columns on
			// every load.
			CommonFunctions.Grid_SetDevButtonWithText(ButtonDetail, "ĐỌC");
			ButtonDetail.ButtonClick += ButtonDetail_ButtonClick;			
			CommonFunctions.Grid_SetDevButtonWithKind(ButtonDelete, DevExpress.XtraEditors.Controls.ButtonPredefines.Close);			
			ButtonDelete.ButtonClick += ButtonDelete_ButtonClick;						
		}		

		public void LoadData()
		{			
			GetData();
		}

		//========================================================================
		private void GetData()
		{
			try
			{
				// Cleared before the login check, so a logged-out user sees an empty grid instead
				// of a stale list.
				CommonFunctions.Grid_SetNull(gct_Data);
				if (Authentication.IS_NOT_LOGIN) return;
				_dtData = Book.Book_GetAll();
				// The sort lives on the view, so _dtData keeps its loaded order.
				gct_Data.DataSource = new DataView(_dtData) { Sort = "BookID desc" };
				CommonFunctions.Grid_HideColumns(grv_Data, new string[] { "BookID", "RecordID", "SearchTitle", "SearchAuthor", "FileName", "FileSize", "ReadingEndDate", "PassKey", "PrivateKey", "PublicKey", "CustomerID" });				
				CommonFunctions.Grid_ConfigDevGridColumn(grv_Data, "Title", "Nhan đề", 250, false, true, DevAlign.Left);
				CommonFunctions.Grid_ConfigDevGridColumn(grv_Data, "Author", "Tác giả", 100, false, true, DevAlign.Left);
				CommonFunctions.Grid_ConfigDevGridColumn(grv_Data, "PublishYear", "Năm", 50, false, true, DevAlign.Center);					
				CommonFunctions.Grid_AddButton(grv_Data, ButtonDetail, string.Empty, 80, true);
				CommonFunctions.Grid_AddButton(grv_Data, ButtonDelete, string.Empty, 70, true);
				CommonFunctions.Grid_SetDefaultFilter(gct_Data);				
			}
			catch (Exception ex)
			{
				ValriviaMessage.ShowError(ex.Message);
			}
		}

		private void ButtonDetail_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			try
			{				
				DataRowView _view = (DataRowView)grv_Data.GetFocusedRow();
				// Null when no row is focused, for example on an empty grid.
				if (_view == null) return;
				string _BookID = _view["BookID"].ToString();
				Forms.frmMain.me.OpenBook(_BookID);
			}
			catch (Exception ex)
			{
				ValriviaMessage.ShowError(ex.Message);
			}
		}

		private void ButtonDelete_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			try
			{
				DataRowView _view = (DataRowView)grv_Data.GetFocusedRow();
				if (_view == null) return;
				string _BookID = _view["BookID"].ToString();
				if (ValriviaMessage.ShowQuestion("Xác nhận xóa?") == DialogResult.Yes)
				{
					// Reloads only when DeleteBook returns true, so after a failed delete the list
					// stays unchanged.
					if (Forms.frmMain.me.DeleteBook(_BookID)) GetData();					
				}				
			}
			catch (Exception ex)
			{
				ValriviaMessage.ShowError(ex.Message);
			}
		}

		private void grv_Data_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
		{
			// Only data rows (handle >= 0) get a number, shown 1-based: handle 0 displays "1".
			if (e.RowHandle >= 0) e.Info.DisplayText = (e.RowHandle + 1).ToString();
		}

		private void grv_Data_DoubleClick(object sender, EventArgs e)
		{
			// Null sender and args are fine because the handler reads only the focused row.
			ButtonDetail_ButtonClick(null, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.gct_Data = new DevExpress.XtraGrid.GridControl();
			this.grv_Data = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.ButtonDetail = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.ButtonDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			((System.ComponentModel.ISupportInitialize)(this.gct_Data)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grv_Data)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonDelete)).BeginInit();
			this.SuspendLayout();
			// 
			// gct_Data
			// 
			this.gct_Data.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gct_Data.Location = new System.Drawing.Point(0, 0);
			this.gct_Data.MainView = this.grv_Data;
			this.gct_Data.Name = "gct_Data";
			this.gct_Data.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ButtonDetail,
            this.ButtonDelete});
			this.gct_Data.Size = new System.Drawing.Size(769, 514);
			this.gct_Data.TabIndex = 0;
			this.gct_Data.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grv_Data});
			// 
			// grv_Data
			// 
			this.grv_Data.GridControl = this.gct_Data;
			this.grv_Data.IndicatorWidth = 40;
			this.grv_Data.Name = "grv_Data";
			this.grv_Data.OptionsView.ShowAutoFilterRow = true;
			this.grv_Data.OptionsView.ShowGroupPanel = false;
			this.grv_Data.RowHeight = 45;
			this.grv_Data.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.grv_Data_CustomDrawRowIndicator);
			this.grv_Data.DoubleClick += new System.EventHandler(this.grv_Data_DoubleClick);
			// 
			// ButtonDetail
			// 
			this.ButtonDetail.AutoHeight = false;
			this.ButtonDetail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ButtonDetail.Name = "ButtonDetail";
			// 
			// ButtonDelete
			// 
			this.ButtonDelete.AutoHeight = false;
			this.ButtonDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ButtonDelete.Name = "ButtonDelete";
			// 
			// uctBookShelf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.gct_Data);
			this.Name = "uctBookShelf";
			this.Size = new System.Drawing.Size(769, 514);
			((System.ComponentModel.ISupportInitialize)(this.gct_Data)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grv_Data)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonDelete)).EndInit();
			this.ResumeLayout(false);
		}
	}	
}
