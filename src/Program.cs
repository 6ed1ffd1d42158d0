/*
 * Registers the extra DevExpress skins and skinned form borders, turns off changing grid
 * auto-filter conditions, then runs frmMain as the main form.
 */
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZalbeVex.Forms;
using System;
using System.Windows.Forms;
namespace ZalbeVex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            Application.EnableVisualStyles();
            // Users cannot switch away from the Contains condition that the grid helpers set.
            WindowsFormsSettings.AllowAutoFilterConditionChange = DefaultBoolean.False;
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
