/*
 * Holds the fields of a token response, all as strings. PowerofficeAuthenticationService
 * deserialises into it and reuses refresh_token when renewing.
 */
using System.Runtime.Serialization;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO
{
    public class AccessTokenDto
    {
        [DataMember]
        public string access_token { get; set; }

        [DataMember]
        public string refresh_token { get; set; }

        [DataMember]
        public string token_type { get; set; }

        [DataMember]
        public string expires_in { get; set; }

        [DataMember]
        public string scope { get; set; }
    }
}
