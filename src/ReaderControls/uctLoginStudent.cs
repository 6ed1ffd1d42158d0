namespace ZalbeVex.ReaderControls
{
    /// <summary>
    /// Sign-in panel that frmLogin.LoginStudent shows; nothing calls that method, since uctLogin signs
    /// in through the sign-in service itself.
    /// </summary>
    public class uctLoginStudent : DevExpress.XtraEditors.XtraUserControl
    {
    }
}
