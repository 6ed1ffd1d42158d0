// Stand-in for the sign-in service, written for this project: the ADAL client members that uctLogin
// calls. Instead of the service's sign-in page, a dialog names the authority and asks for the account.
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.IdentityModel.Clients.ActiveDirectory
{
    public enum PromptBehavior { Auto, Always }

    public class PlatformParameters
    {
        public PlatformParameters(PromptBehavior promptBehavior) { PromptBehavior = promptBehavior; }
        public PromptBehavior PromptBehavior { get; }
    }

    public class UserInfo
    {
        public string DisplayableId { get; internal set; }
    }

    public class AuthenticationResult
    {
        public UserInfo UserInfo { get; internal set; }
    }

    public class AuthenticationContext
    {
        public AuthenticationContext(string authority, bool validateAuthority) { Authority = authority; }

        public string Authority { get; }

        /// <summary>Asks for the account in a modal dialog; Cancel fails the task.</summary>
        public Task<AuthenticationResult> AcquireTokenAsync(string resource, string clientId, Uri redirectUri, PlatformParameters parameters)
        {
            // Unlike ADAL, which asks the service for a token for the resource and client ID, this
            // stub ignores those arguments, the redirect URI and the prompt behaviour. It returns
            // only the typed account name, with no access token.
            using (Form dialog = new Form { Text = "Đăng nhập", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(360, 120) })
            {
                Label label = new Label { Text = Authority + "\r\nTài khoản (e-mail):", Location = new Point(10, 10), Size = new Size(340, 32) };
                TextBox account = new TextBox { Location = new Point(10, 46), Width = 340 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, 84) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 84) };
                dialog.Controls.AddRange(new Control[] { label, account, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog() != DialogResult.OK || account.Text.Trim() == string.Empty)
                    return Task.FromException<AuthenticationResult>(new OperationCanceledException("authentication_canceled: User canceled authentication"));
                return Task.FromResult(new AuthenticationResult { UserInfo = new UserInfo { DisplayableId = account.Text.Trim() } });
            }
        }
    }
}
