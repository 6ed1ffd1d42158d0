namespace ZalbeVex.ReaderControls
{
    /// <summary>
    /// Sign-in panel that frmLogin.LoginStaff shows; nothing calls that method, since uctLogin signs
    /// in through the sign-in service itself.
    /// </summary>
    public class uctLoginStaff : DevExpress.XtraEditors.XtraUserControl
    {
    }
}
