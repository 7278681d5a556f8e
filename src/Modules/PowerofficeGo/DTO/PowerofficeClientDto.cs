/*
 * Single-object counterpart to PowerofficeBaseListDto. PowerofficeClientDto fixes its payload to
 * PowerofficeClientDataDto, so a client response deserialises into the client's id, name, legal
 * name and VAT number, each as a string.
 */
using System.Runtime.Serialization;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO
{
    [DataContract]
    public class PowerofficeBaseSingleDto<T>
    {
        [DataMember]
        public T data { get; set; }
        [DataMember]
        public string success { get; set; }
    }

    [DataContract]
    public class PowerofficeClientDto : PowerofficeBaseSingleDto<PowerofficeClientDataDto>
    {
    }

    [DataContract]
    public class PowerofficeClientDataDto
    {
        // Client Id.
        [DataMember]
        public string id { get; set; }
        // Client name.
        [DataMember]
        public string name { get; set; }
        // Official company or personal name.
        [DataMember]
        public string legalName { get; set; }
        // Company VAT/tax identification number.
        [DataMember]
        public string vatNumber { get; set; }
    }
}
