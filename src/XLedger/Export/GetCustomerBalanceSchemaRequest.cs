namespace Cyvevia.Utils.Exchange.XLedger.Export {
    
    
        [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
        public class GetCustomerBalanceSchemaRequest {
            
            [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCustomerBalanceSchema", Namespace="http://ws.xledger.net/", Order=0)]
            public Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerBalanceSchemaRequestBody Body;
            
            public GetCustomerBalanceSchemaRequest() {
            }
            
            public GetCustomerBalanceSchemaRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerBalanceSchemaRequestBody Body) {
                this.Body = Body;
            }
        }
}
