/*
 * Data contracts for two list responses: account balances with code, name, balance and budget, and
 * the chart of accounts. Both reuse PowerofficeBaseListDto for the data and success wrapper, and
 * the JSON keys equal the property names because no DataMember sets a Name.
 */
using System.Runtime.Serialization;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO
{
    [DataContract]
    public class PowerofficeAccountsBalanceDto : PowerofficeBaseListDto<PowerofficeAccountBalanceDto>
    {
    }

    [DataContract]
    public class PowerofficeAccountBalanceDto
    {
        [DataMember]
        public string accountCode { get; set; }
        [DataMember]
        public string accountName { get; set; }
        [DataMember]
        public string balance { get; set; }
        [DataMember]
        public string budget { get; set; }
    }

    /// <summary>
    /// Unlike the balance rows, account rows carry an id, and their code field is named code
    /// instead of accountCode.
    /// </summary>
    [DataContract]
    public class PowerofficeAccountsDto : PowerofficeBaseListDto<PowerofficeAccountDto>
    {
    }

    [DataContract]
    public class PowerofficeAccountDto
    {
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string code { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string vatCode { get; set; }
        [DataMember]
        public string departmentCode { get; set; }
        [DataMember]
        public string createdFromImportJournalId { get; set; }
    }
}
