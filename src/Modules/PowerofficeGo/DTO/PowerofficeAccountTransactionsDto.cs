/*
 * Describes a list response of account transactions. The generic base supplies the data list and
 * success flag, and each element's properties map by name to JSON fields. Every value, including
 * amount and the dates, stays a string, so callers parse them themselves.
 */
using System.Runtime.Serialization;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO
{
    [DataContract]
    public class PowerofficeAccountTransactionsDto : PowerofficeBaseListDto<PowerofficeAccountTransactionDto>
    {
    }

    [DataContract]
    public class PowerofficeAccountTransactionDto
    {
        [DataMember]
        public string lastChanged { get; set; }
        [DataMember]
        public string createdDate { get; set; }
        [DataMember]
        public string text { get; set; }
        [DataMember]
        public string description { get; set; }
        [DataMember]
        public string date { get; set; }
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string accountCode { get; set;}
        [DataMember]
        public string amount { get; set; }
        [DataMember]
        public string projectCode { get; set; }
        [DataMember]
        public string productCode { get; set; }
        [DataMember]
        public string departmentCode { get; set; }
    }
}
