/*
 * Generic wrapper for list responses: the records go into data, and the success flag is kept as
 * text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO
{
    [DataContract]
    public class PowerofficeBaseListDto<T>
    {
        [DataMember]
        public List<T> data { get; set; }
        [DataMember]
        public string success { get; set; }
    }
}
