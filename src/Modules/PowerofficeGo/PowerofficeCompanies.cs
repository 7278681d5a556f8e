/*
 * Extends the company list and company types so that a company also carries the access token for
 * its client.
 */
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo
{
    public class PowerofficeCompanies : ExchangeCompaniesClass
    {
        /// <summary>
        /// Returns a new PowerofficeCompany holding the given token, company number, org number and
        /// name.
        /// </summary>
        public PowerofficeCompany Add(AccessTokenDto accessToken, string companyNo, string orgNo, string name)
        {
            var company = new PowerofficeCompany ()
            {
                AccessToken = accessToken,
                CompanyNo = companyNo,
                OrgNo = orgNo,
                Name = name
            };
            return company;
        }
    }

    public class PowerofficeCompany : ExchangeCompanyClass
    {
        public AccessTokenDto AccessToken { get; set; }
    }
}
