#pragma warning disable 1591

namespace Cyvevia.Utils.Exchange.TwentyFourSevenOffice.ProjectService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProjectServiceSoap", Namespace="http://24sevenoffice.com/webservices")]
    public partial class ProjectService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ProjectService() {
            this.Url = global::Cyvevia.Utils.Exchange.Properties.Settings.Default.Cyvevia_Utils_Exchange_TwentyFourSevenOffice_ProjectService_ProjectService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/GetProjectList", RequestNamespace="http://24sevenoffice.com/webservices", ResponseNamespace="http://24sevenoffice.com/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Project[] GetProjectList(ProjectSearch ps) {
            object[] results = this.Invoke("GetProjectList", new object[] {
                        ps});
            return ((Project[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices")]
    public partial class ProjectSearch {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices")]
    public partial class Project {
        
        /// <remarks/>
        public int Id { get; set; }
        
        /// <remarks/>
        public string Name { get; set; }
    }
}

#pragma warning restore 1591
