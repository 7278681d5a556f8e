/*
 * List response for cost units, where each unit has an id, name and code as strings inside the
 * shared data and success wrapper.
 */
using System.Runtime.Serialization;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO
{
    [DataContract]
    public class PowerofficeCostUnitsDto : PowerofficeBaseListDto<PowerofficeCostUnitDto>
    {
    }

    [DataContract]
    public class PowerofficeCostUnitDto
    {
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string code { get; set; }
    }
}
