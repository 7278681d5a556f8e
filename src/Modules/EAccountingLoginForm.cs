namespace Cyvevia.Utils.Exchange.Modules
{
    /// <summary>
    /// Sign-in form of the Visma eAccounting module: gives the authorization code to trade for a token.
    /// </summary>
    public class EAccountingLoginForm : LoginForm
    {
        public EAccountingLoginForm(string IdentityHost)
            : base("Logg inn i Visma eAccounting", IdentityHost, EAccountingModuleClass.ClientId, EAccountingModuleClass.RedirectUri, "ea:api offline_access ea:accounting")
        {
        }

        /// <summary>
        /// Returns the code, or an empty string when the user cancels.
        /// </summary>
        public static string Execute(string IdentityHost = EAccountingModuleClass.IdentityServiceHost)
        {
            return ShowLogin(new EAccountingLoginForm(IdentityHost));
        }
    }
}
