using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cyvevia.Utils.Exchange.Modules
{
    /// <summary>
    /// Modal sign-in form of the modules that sign in with an authorization code. It shows the
    /// provider's sign-in address and takes the code that the provider's redirect page shows, or
    /// that whole address, from which the code is taken.
    /// </summary>
    public class LoginForm : Form
    {
        private readonly TextBox AddressBox = new TextBox();
        private readonly TextBox CodeBox = new TextBox();

        /// <summary>
        /// The sign-in address asks the identity host for an authorization code for the client.
        /// </summary>
        public LoginForm(string Caption, string IdentityHost, string ClientId, string RedirectUri, string Scope)
        {
            Text = Caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(560, 170);

            AddressBox.ReadOnly = true;
            AddressBox.Text = "https://" + IdentityHost + "/connect/authorize?client_id=" + ClientId + "&redirect_uri=" + Uri.EscapeDataString(RedirectUri) +
                "&scope=" + Uri.EscapeDataString(Scope) + "&state=exchange&response_type=code";
            AddressBox.SetBounds(12, 32, 536, 20);

            CodeBox.SetBounds(12, 92, 536, 20);

            var OkButton = new Button() { Text = "OK", DialogResult = DialogResult.OK };
            OkButton.SetBounds(392, 132, 75, 25);
            var CancelButton = new Button() { Text = "Avbryt", DialogResult = DialogResult.Cancel };
            CancelButton.SetBounds(473, 132, 75, 25);
            AcceptButton = OkButton;
            this.CancelButton = CancelButton;

            Controls.AddRange(new Control[] {
                new Label() { Text = "Åpne denne adressen i nettleseren og logg inn:", Bounds = new Rectangle(12, 12, 536, 18) },
                AddressBox,
                new Label() { Text = "Lim inn koden, eller hele adressen du sendes til etter innloggingen:", Bounds = new Rectangle(12, 72, 536, 18) },
                CodeBox, OkButton, CancelButton });
            ActiveControl = CodeBox;
        }

        /// <summary>
        /// The code as typed, or the code= value of a pasted address, for example
        /// "https://example.com/receiver?code=ab12&amp;state=x" gives "ab12".
        /// </summary>
        public string Code
        {
            get
            {
                string Value = CodeBox.Text.Trim();
                Match CodeMatch = Regex.Match(Value, "[?&]code=([^&#]*)");
                return CodeMatch.Success ? Uri.UnescapeDataString(CodeMatch.Groups[1].Value) : Value;
            }
        }

        /// <summary>
        /// Shows the form modally: OK gives the code, Cancel gives an empty string.
        /// </summary>
        protected static string ShowLogin(LoginForm Form)
        {
            using (Form)
            {
                return Form.ShowDialog() == DialogResult.OK ? Form.Code : "";
            }
        }
    }
}
