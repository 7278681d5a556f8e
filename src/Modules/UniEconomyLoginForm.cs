namespace Cyvevia.Utils.Exchange.Modules
{
    /// <summary>
    /// Sign-in form of the Uni Economy module: gives the authorization code to trade for a token.
    /// </summary>
    public class UniEconomyLoginForm : LoginForm
    {
        public UniEconomyLoginForm(string IdentityHost)
            : base("Logg inn i Uni Economy", IdentityHost, UniEconomyModuleClass.ClientId, UniEconomyModuleClass.RedirectUri, "openid profile")
        {
        }

        /// <summary>
        /// Returns the code, or an empty string when the user cancels.
        /// </summary>
        public static string Execute(string IdentityHost = UniEconomyModuleClass.IdentityServiceHost)
        {
            return ShowLogin(new UniEconomyLoginForm(IdentityHost));
        }
    }
}
