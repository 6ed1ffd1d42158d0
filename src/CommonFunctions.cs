/*
 * Static helpers for DevExpress grids, file handling and small conversions used across the
 * application. Grid helpers either configure existing columns by field name or build new columns,
 * and most wrap their work in empty catch blocks, so a missing column or bad argument leaves the
 * grid as it was. Export, sorting and file opening report failures through ValriviaMessage, which
 * updates the main form's status. EncodeMD5 also feeds the device number built in Authentication.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using System.Data;
using DevExpress.Data.Filtering;
namespace ZalbeVex
{
    public class CommonFunctions
    {
        /// <summary>
        /// The format is chosen by testing the chosen path with Contains in a fixed order; ".xlsx"
        /// must be tested before ".xls" because any path containing ".xlsx" also contains ".xls",
        /// and a name such as "a.pdf.txt" goes to PDF because PDF is tested first.
        /// </summary>
        public static void Grid_ExportData(GridView grv_Data)
        {
            try
            {
                if (grv_Data.DataSource != null)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "Excel 2000 (*.xls)|*.xls|Excel 2007 (*.xlsx)|*.xlsx|Acrobat Reader (*.pdf)|*.pdf|Web Page (*.html)|*.html|Web Page (*.mht)|*.mht|Rich Text Format (*.rtf)|*.rtf|Text (*.txt)|*.txt";
                    saveFileDialog.Title = "Chọn đường dẫn lưu file:";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.FileName != string.Empty)
                    {
                        string strPath = saveFileDialog.FileName;
                        if (strPath.Contains(".pdf"))
                            grv_Data.ExportToPdf(saveFileDialog.FileName);
                        else if (strPath.Contains(".xlsx"))
                            grv_Data.ExportToXlsx(saveFileDialog.FileName);
                        else if (strPath.Contains(".xls"))
                            grv_Data.ExportToXls(saveFileDialog.FileName);
                        else if (strPath.Contains(".html"))
                            grv_Data.ExportToHtml(saveFileDialog.FileName);
                        else if (strPath.Contains(".mht"))
                            grv_Data.ExportToMht(saveFileDialog.FileName);
                        else if (strPath.Contains(".rtf"))
                            grv_Data.ExportToRtf(saveFileDialog.FileName);
                        else if (strPath.Contains(".txt"))
                            grv_Data.ExportToText(saveFileDialog.FileName);
                        ValriviaMessage.ShowSuccess("Xuất dữ liệu");
                        OpenFile(saveFileDialog.FileName);
                    }
                    saveFileDialog.Dispose();
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Clearing the data source, grouping and columns of every view means a later DataSource
        /// starts with no leftover columns or groups; any error is ignored.
        /// </summary>
        public static void Grid_SetNull(DevExpress.XtraGrid.GridControl gctData)
        {
            try
            {
                gctData.DataSource = null;
                foreach (GridView gv in gctData.Views)
                {
                    gv.ClearGrouping();
                    gv.Columns.Clear();
                }
                gctData.RefreshDataSource();
            }
            catch
            {
            }
        }

        public static void Grid_SetDefaultFilter(DevExpress.XtraGrid.GridControl gctData)
        {
            try
            {
                // Every column of every view gets the Contains auto-filter condition, matching
                // what Grid_ConfigDevGridColumn sets per column.
                foreach (GridView gv in gctData.ViewCollection)
                {
                    for (int i = 0; i < gv.Columns.Count; i++)
                        gv.Columns[i].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The column is looked up by field name on each step; if none matches, the first access
        /// throws and the empty catch turns the whole call into a no-op.
        /// </summary>
        public static void Grid_ConfigDevGridColumn(GridView grv_Data, string columnname, string caption, int width, bool allowfocus, bool visible, DevAlign align)
        {
            try
            {
                grv_Data.Columns[columnname].Visible = visible;

                // Hidden columns keep their previous caption, width, focus and alignment; only
                // visible ones are configured.
                if (!visible) return;

                grv_Data.Columns[columnname].Caption = caption;
                // A width of zero or less keeps the column's current width.
                if (width > 0)
                    grv_Data.Columns[columnname].Width = width;
                grv_Data.Columns[columnname].OptionsColumn.AllowFocus = allowfocus;

                // An align value outside these three cases leaves the alignment unchanged.
                switch (align)
                {
                    case DevAlign.Left:
                        grv_Data.Columns[columnname].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case DevAlign.Right:
                        grv_Data.Columns[columnname].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case DevAlign.Center:
                        grv_Data.Columns[columnname].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                }

                grv_Data.Columns[columnname].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps as the overload above plus ReadOnly, kept as a separate copy, so a change to
        /// one overload has to be repeated in the other.
        /// </summary>
        public static void Grid_ConfigDevGridColumn(GridView grv_Data, string columnname, string caption, int width, bool allowfocus, bool visible, DevAlign align, bool isReadOnly)
        {
            try
            {
                grv_Data.Columns[columnname].Visible = visible;

                if (!visible) return;

                grv_Data.Columns[columnname].Caption = caption;
                if (width > 0)
                    grv_Data.Columns[columnname].Width = width;
                grv_Data.Columns[columnname].OptionsColumn.AllowFocus = allowfocus;
                grv_Data.Columns[columnname].OptionsColumn.ReadOnly = isReadOnly;

                switch (align)
                {
                    case DevAlign.Left:
                        grv_Data.Columns[columnname].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case DevAlign.Right:
                        grv_Data.Columns[columnname].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case DevAlign.Center:
                        grv_Data.Columns[columnname].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                }

                grv_Data.Columns[columnname].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            }
            catch
            {
            }
        }

        public static void Grid_HideColumns(GridView grv_Data, string[] listColumns)
        {
            // Each name gets its own try, so a missing column skips only that name instead of
            // stopping the rest.
            foreach (string colName in listColumns)
            {
                try
                {
                    grv_Data.Columns[colName].Visible = false;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Compares the column's Name, not its FieldName, ignoring case; columns built by
        /// Grid_InitColumn are named "col" plus the field, so field Price is matched by "colPrice".
        /// Every column not listed is hidden, so an empty list hides them all.
        /// </summary>
        public static void Grid_ShowColumns(GridView grv_Data, string[] listColumns)
        {
            foreach (GridColumn col in grv_Data.Columns)
            {
                try
                {
                    bool bVisible = false;
                    foreach (string colName in listColumns)
                    {
                        if (col.Name.ToLower() == colName.ToLower())
                        {
                            bVisible = true;
                            break;
                        }
                    }
                    col.Visible = bVisible;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds a column that is not yet attached to any view; the caller must add it to a view's
        /// Columns. UseTextOptions is switched on first so the chosen alignment takes effect.
        /// </summary>
        public static GridColumn Grid_InitColumn(int index, string fieldName, string caption, int width, bool allowFocus, DevAlign align)
        {
            GridColumn column = new GridColumn();
            try
            {
                column.AppearanceCell.Options.UseTextOptions = true;
                switch (align)
                {
                    case DevAlign.Left:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case DevAlign.Center:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case DevAlign.Right:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }
                column.Caption = caption;
                column.FieldName = fieldName;
                // This "col" prefix is what Grid_ShowColumns compares against.
                column.Name = "col" + fieldName;
                column.OptionsColumn.AllowFocus = allowFocus;
                column.Visible = true;
                column.VisibleIndex = index;
                column.Width = width;
            }
            catch
            {
            }
            return column;
        }

        /// <summary>
        /// Assumes the editor already has at least one button; with none, Buttons[0] throws and the
        /// call silently does nothing.
        /// </summary>
        public static void Grid_SetDevButtonWithKind(RepositoryItemButtonEdit button, ButtonPredefines kind)
        {
            try
            {
                button.Buttons[0].Kind = kind;
                button.TextEditStyle = TextEditStyles.HideTextEditor;
            }
            catch
            {
            }
        }

        public static void Grid_SetDevButtonWithText(RepositoryItemButtonEdit button, string buttonText)
        {
            try
            {
                // NullText shows the label in cells with no value, while the Glyph kind with a
                // Caption shows it on the button itself.
                button.NullText = buttonText;
                button.Buttons[0].Kind = ButtonPredefines.Glyph;
                button.Buttons[0].Caption = buttonText;
                button.TextEditStyle = TextEditStyles.HideTextEditor;
            }
            catch
            {
            }
        }

        public static void Grid_AddButton(GridView grv_Data, RepositoryItemButtonEdit Button, string caption, int width, bool visible)
        {
            try
            {
                GridColumn column = new GridColumn();
                column.Width = width;
                // MaxWidth equal to Width keeps the user from widening the button column.
                column.MaxWidth = width;
                column.Caption = caption;
                column.ColumnEdit = Button;
                grv_Data.Columns.Add(column);
                column.OptionsColumn.AllowEdit = true;
                column.Visible = visible;
                // Count - 1 is read after the Add, so the new column is placed last.
                column.VisibleIndex = grv_Data.Columns.Count - 1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null for a null view, and the view's own DataView when no filter is active (null
        /// if the source is not a DataView). Otherwise it builds a new DataView over the underlying
        /// table and turns the grid's criteria into a RowFilter string, so only rows passing the
        /// grid filter remain; the new view carries no sort from the original.
        /// </summary>
        public static DataView Grid_GetFilteredData(ColumnView view)
        {
            if (view == null)
            {
                return null;
            }

            if (view.ActiveFilter == null || !view.ActiveFilterEnabled || view.ActiveFilter.Expression == "")
            {
                return view.DataSource as DataView;
            }
            else
            {
                DataTable dbTable = ((DataView)view.DataSource).Table;
                DataView dataView = new DataView(dbTable);
                dataView.RowFilter = CriteriaToWhereClauseHelper.GetDataSetWhere(view.ActiveFilterCriteria);
                return dataView;
            }
        }

        /// <summary>
        /// The hash comes back as a hex string; any failure, including a null input, yields an
        /// empty string instead of an exception.
        /// </summary>
        public static string EncodeMD5(string value)
        {
            string returnValue = string.Empty;
            try
            {
                returnValue = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(value, "MD5");
            }
            catch
            {
                returnValue = string.Empty;
            }
            return returnValue;
        }

        /// <summary>
        /// Sắp xếp lại dòng dữ liệu theo sortString từ nhỏ đến lớn
        /// </summary>
        public static void SortTable(ref DataTable dt, string sortString)
        {
            try
            {
                // Removing and re-adding Sort lets the method run again on the same table without
                // a duplicate-column error.
                if (dt.Columns.Contains("Sort")) dt.Columns.Remove("Sort");
                dt.Columns.Add("Sort", typeof(int));
                DataView dv = new DataView(dt);
                dv.Sort = sortString;
                for (var i = 0; i < dv.Count; i++)
                {
                    // Writes a 1-based rank through the sorted view into the original rows; with
                    // sortString "Name" and rows B then A, A gets 1 and B gets 2.
                    dv[i]["Sort"] = (i + 1);
                }
                // ToTable copies rows in view order, and because dt is passed by ref the caller's
                // variable now points at the new sorted table.
                dt = dv.ToTable();
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        public static void OpenFile(string fileLocation)
        {
            try
            {
                // Starting a process with only a file name opens the file with its associated
                // program; disposing the Process object releases only the handle, not the launched
                // program.
                using (System.Diagnostics.Process process = new System.Diagnostics.Process())
                {
                    process.StartInfo.FileName = fileLocation;
                    process.Start();
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Builds a year-month-day-hour-minute-second string with manual zero padding, so month 3
        /// becomes "03"; two calls within the same second return the same ID.
        /// </summary>
        public static string GetIDByDate(DateTime d)
        {
            return d.Year.ToString() + (d.Month < 10 ? "0" : "") + d.Month.ToString()
                + (d.Day < 10 ? "0" : "") + d.Day.ToString()
                + (d.Hour < 10 ? "0" : "") + d.Hour.ToString()
                + (d.Minute < 10 ? "0" : "") + d.Minute.ToString()
                + (d.Second < 10 ? "0" : "") + d.Second.ToString();
        }

        public static void DownloadFile(string fileUrl, string saveFilePath)
        {
            // There is no try/catch here, so network and file errors reach the caller, unlike most
            // helpers in this class.
            using (System.Net.WebClient client = new System.Net.WebClient())
                client.DownloadFile(fileUrl, saveFilePath);
        }

        /// <summary>
        /// Scales the image to fit the PictureBox while keeping its aspect ratio, using the smaller
        /// of the width and height ratios. An image that is larger in either dimension or smaller
        /// in both is resized; one that fits exactly on one side keeps ratio 1. For a 200x100 box
        /// and a 400x100 image, ratios are 0.5 and 1, so it becomes 200x50.
        /// </summary>
        public static void LoadImageFromUrl(string url, ref System.Windows.Forms.PictureBox pic)
        {
            try
            {
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                using (System.Net.WebResponse response = request.GetResponse())
                {
                    using (System.IO.Stream stream = response.GetResponseStream())
                    {
                        System.Drawing.Bitmap image = new System.Drawing.Bitmap(stream);
                        double ratio = 1;
                        if (image.Width > pic.Width || image.Height > pic.Height || (image.Width < pic.Width && image.Height < pic.Height))
                        {
                            double wRatio = (double)pic.Width / image.Width;
                            double hRatio = (double)pic.Height / image.Height;
                            ratio = wRatio < hRatio ? wRatio : hRatio;
                        }
                        // The downloaded bitmap is disposed once the resized copy exists, even
                        // when the ratio is 1.
                        using (System.Drawing.Bitmap original = image)
                            image = new System.Drawing.Bitmap(original, (int)(original.Width * ratio), (int)(original.Height * ratio));
                        // The previous image is disposed before it is replaced, so repeated loads
                        // do not keep old bitmaps alive.
                        if (pic.Image != null) pic.Image.Dispose();
                        pic.Image = image;
                        // Padding centres the image on one axis only; in the 200x50 example the
                        // widths are equal, so 25 pixels go above and below.
                        if (pic.Width > image.Width)
                            pic.Padding = new Padding((pic.Width - image.Width) / 2, 0, (pic.Width - image.Width) / 2, 0);
                        else if (pic.Height > image.Height)
                            pic.Padding = new Padding(0, (pic.Height - image.Height) / 2, 0, (pic.Height - image.Height) / 2);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
