/*
 * Reports messages to the user through a message box, a coloured status line on the main form via
 * frmMain.me, or both. Success and warning use both, errors only update the status line, and plain
 * information and questions only show the box. The status calls depend on frmMain.me being set.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZalbeVex.Forms;
namespace ZalbeVex
{
    public class ValriviaMessage
    {
        public static void Show(string message)
        {
            XtraMessageBox.Show(message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowSuccess(string message)
        {
            frmMain.me.UpdateMessage(message, System.Drawing.Color.Green);
            XtraMessageBox.Show(message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(string message)
        {
            // Errors show no dialog, so they are visible only on the main form's status line.
            frmMain.me.UpdateMessage(message, System.Drawing.Color.Red);
        }

        public static void ShowWarning(string message)
        {
            frmMain.me.UpdateMessage(message, System.Drawing.Color.DarkOrange);
            XtraMessageBox.Show(message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowQuestion(string message)
        {
            return XtraMessageBox.Show(message, "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Returns false only for Cancel; every other result counts as allowed.
        /// </summary>
        private static bool canCloseFunc(DialogResult parameter)
        {
            return parameter != DialogResult.Cancel;
        }
    }
}
