/*
 * Describes the Xledger module to the exchange framework: its name, localized description, server
 * type, Norwegian-only availability, the connection parameters it asks for, and a factory for new
 * XledgerModuleClass instances. The certificate parameter's drop-down is filled by
 * FindCertificates, whose first entry is the placeholder text that XledgerModuleClass reads as no
 * certificate.
 */
using System;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.XLedger.Authentication;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class XledgerModuleEnumerationItem : ExchangeModuleEnumerationItemClass
    {
        public override string Name
        {
            get { return "Xledger"; }
        }
        public override string Description
        {
            get { return TextManager.GetText("XLedgerModuleDescription"); }
        }

        public override AvailableDetails AvailableDetails
        {
            get
            {
                // Only company number and name are offered as company details.
                return AvailableDetails.CompanyNo |
                        AvailableDetails.Name;
            }
        }
        public override ModuleType ModuleType
        {
            get { return ModuleType.Server; }
        }

        /// <summary>
        /// Searches for installed certificates. Invoked in the server
        /// config module.
        /// </summary>
        /// <param name="Sender"></param>
        /// <returns></returns>
        public string FindCertificates(object Sender)
        {
            // Lists valid certificates issued by XLEDGER.NET in the current user's personal store.
            // With none found the result is an empty string; otherwise it is the placeholder text
            // followed by one subject per line, separated by CRLF.
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.OpenExistingOnly);
                string CertificateList = "";
                X509Certificate2Collection CertificateCollection = store.Certificates.Find(X509FindType.FindByIssuerName,
                    "XLEDGER.NET", true);
                if (CertificateCollection.Count > 0)
                {
                    CertificateList = TextManager.GetText("CertificateEmpty");
                    foreach (X509Certificate2 CheckCertificate in CertificateCollection)
                    {
                        CertificateList += "\r\n" + CheckCertificate.Subject;
                    }
                }
                return CertificateList;
            }
            finally
            {
                // Closing in finally releases the store whether the search succeeds or throws.
                store.Close();
            }
        }

        public override IExchangeServerModuleParameters GetServerModuleParameters()
        {
            // Built on the first call and reused, so later calls return the same parameter set.
            if (Parameters == null)
            {
                Parameters = new ExchangeServerModuleParametersClass();
                Parameters.Add("Username", TextManager.GetText("ParameterUsernameText"),
                TextManager.GetText("ParameterUsernameHint"), true, 120);
                Parameters.Add("Password", TextManager.GetText("ParameterPasswordText"),
                TextManager.GetText("ParameterPasswordHint"), true, false,
                ParameterType.Password, 120);
                Parameters.Add("EntityCode", TextManager.GetText("ParameterEntityCodeText"),
                TextManager.GetText("ParameterEntityCodeHint"), true, false, ParameterType.Number, 80);
                IExchangeServerModuleParameter par;
                par = Parameters.Add("Certificate",
                    TextManager.GetText("ParameterCertificateText"),
                    TextManager.GetText("ParameterCertificateHint"), false, true,
                    ParameterType.DropDownList, 0);
                // The handler runs when the drop-down items are requested, so the list reflects
                // the store at that moment.
                par.OnGetDropDownItems += FindCertificates;

                Parameters.Add("Server", TextManager.GetText("ParameterWebServerText"),
                TextManager.GetText("ParameterWebServerHint"), false, true, 120);
                // XledgerModuleClass.Connect reads this value as seconds, and zero keeps the
                // service defaults.
                Parameters.Add("Timeout", TextManager.GetText("ParameterWebServerTimeoutText"),
                TextManager.GetText("ParameterWebServerTimeoutHint"), false, true, ParameterType.Number, 80);
                Parameters.Add("SplitDownload", TextManager.GetText("ParameterSplitDownloadText"),
                TextManager.GetText("ParameterSplitDownloadHint"), false, true, ParameterType.Checkbox, 15);
            }
            return Parameters;
        }
        public override IExchangeServerModule GetServerModule()
        {
            // Each call returns a new module that is not yet connected.
            return new XledgerModuleClass();
        }

        public override bool AvailableInLanguage(string Language)
        {
            // Exact, case-sensitive match, so only the code "NO" enables the module.
            return Language.Equals("NO");
        }
    }
}
