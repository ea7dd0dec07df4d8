namespace SYSTRANApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SystranTranslationWebService", Namespace="http://www.systransoft.com/soap/api/5.1")]
    public class SystranTranslationWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        #region constructors
        public SystranTranslationWebService() {
            this.Url = "http://localhost/systran/tws.asmx";
        }

        public SystranTranslationWebService(string url) {
            this.Url = url;
        }
        #endregion


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.systransoft.com/Translate", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("systranApiResponse", Namespace="http://www.systransoft.com/soap/api/5.1")]
        public SystranApiResponse Translate([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")] SystranApiRequest systranApiRequest) {
            object[] results = this.Invoke("Translate", new object[] {
                        systranApiRequest});
            return ((SystranApiResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginTranslate(SystranApiRequest systranApiRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Translate", new object[] {
                        systranApiRequest}, callback, asyncState);
        }
        
        public SystranApiResponse EndTranslate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SystranApiResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.systransoft.com/GetInfo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("systranApiResponse", Namespace="http://www.systransoft.com/soap/api/5.1")]
        public SystranApiResponse GetInfo([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")] SystranApiRequest systranApiRequest) {
            object[] results = this.Invoke("GetInfo", new object[] {
                        systranApiRequest});
            return ((SystranApiResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetInfo(SystranApiRequest systranApiRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInfo", new object[] {
                        systranApiRequest}, callback, asyncState);
        }
        
        public SystranApiResponse EndGetInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SystranApiResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.systransoft.com/UpdateInfo", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("systranApiResponse", Namespace="http://www.systransoft.com/soap/api/5.1")]
        public SystranApiResponse UpdateInfo([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")] SystranApiRequest systranApiRequest) {
            object[] results = this.Invoke("UpdateInfo", new object[] {
                        systranApiRequest});
            return ((SystranApiResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateInfo(SystranApiRequest systranApiRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInfo", new object[] {
                        systranApiRequest}, callback, asyncState);
        }
        
        public SystranApiResponse EndUpdateInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SystranApiResponse)(results[0]));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")]
    public class SystranApiRequest {
        
        [System.Xml.Serialization.XmlElementAttribute("option", IsNullable=true)]
        public Option[] option;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("dict", IsNullable=false)]
        public Dictionary[] dictCompileRequest;

        [System.Xml.Serialization.XmlArrayItemAttribute("dict", IsNullable=false)]
        public Dictionary[] dictExportRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")]
    public class Option {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")]
    public class DictSearchResults {
        
        [System.Xml.Serialization.XmlElementAttribute("dict", IsNullable=true)]
        public Dictionary[] dict;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cacheid;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")]
    public class Dictionary {
        
        public string summary;
        
        public string note;
        
        public string author;
        
        public string version;
        
        public string modified;
        
        [System.Xml.Serialization.XmlElementAttribute("domain", IsNullable=true)]
        public Domain[] domain;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] data;
        
        public string errordata;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dictid;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string src;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tgt;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nbentries;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dctversion;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dtype;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string owner;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @public;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string shared;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @default;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string format;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string error;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")]
    public class Domain {
        
        public string summary;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valueID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valueTG;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.systransoft.com/soap/api/5.1")]
    public class SystranApiResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("option", IsNullable=true)]
        public Option[] option;

        public DictSearchResults dictSearchResults;

        [System.Xml.Serialization.XmlArrayItemAttribute("dict", IsNullable=false)]
        public Dictionary[] dictCompileResults;

        [System.Xml.Serialization.XmlArrayItemAttribute("dict", IsNullable=false)]
        public Dictionary[] dictExportResults;
    }
}
