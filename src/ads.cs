namespace handScan.ads {
    using System.Runtime.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAd", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public getAdRequestBody Body;
        
        public getAdRequest() {
        }
        
        public getAdRequest(getAdRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class getAdRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int cId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int size;
        
        public getAdRequestBody() {
        }
        
        public getAdRequestBody(int cId, int size) {
            this.cId = cId;
            this.size = size;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAdResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public getAdResponseBody Body;
        
        public getAdResponse() {
        }
        
        public getAdResponse(getAdResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class getAdResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] getAdResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uri;
        
        public getAdResponseBody() {
        }
        
        public getAdResponseBody(byte[] getAdResult, string uri) {
            this.getAdResult = getAdResult;
            this.uri = uri;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class dategRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="dateg", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public dategRequestBody Body;
        
        public dategRequest() {
        }
        
        public dategRequest(dategRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class dategRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int cId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int size;
        
        public dategRequestBody() {
        }
        
        public dategRequestBody(int cId, int size) {
            this.cId = cId;
            this.size = size;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class dategResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="dategResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public dategResponseBody Body;
        
        public dategResponse() {
        }
        
        public dategResponse(dategResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class dategResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uri;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sale;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] dategResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool PP;
        
        public dategResponseBody() {
        }
        
        public dategResponseBody(string uri, string sale, byte[] dategResult, bool PP) {
            this.uri = uri;
            this.sale = sale;
            this.dategResult = dategResult;
            this.PP = PP;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class adategRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="adateg", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public adategRequestBody Body;
        
        public adategRequest() {
        }
        
        public adategRequest(adategRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class adategRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int cId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int size;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ver;
        
        public adategRequestBody() {
        }
        
        public adategRequestBody(int cId, int size, string ver) {
            this.cId = cId;
            this.size = size;
            this.ver = ver;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class adategResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="adategResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public adategResponseBody Body;
        
        public adategResponse() {
        }
        
        public adategResponse(adategResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class adategResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uri;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sale;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] adategResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool PP;
        
        public adategResponseBody() {
        }
        
        public adategResponseBody(string uri, string sale, byte[] adategResult, bool PP) {
            this.uri = uri;
            this.sale = sale;
            this.adategResult = adategResult;
            this.PP = PP;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cilsahRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cilsah", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public cilsahRequestBody Body;
        
        public cilsahRequest() {
        }
        
        public cilsahRequest(cilsahRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class cilsahRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ved;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int edoc;
        
        public cilsahRequestBody() {
        }
        
        public cilsahRequestBody(string ved, int edoc) {
            this.ved = ved;
            this.edoc = edoc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cilsahResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cilsahResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public cilsahResponseBody Body;
        
        public cilsahResponse() {
        }
        
        public cilsahResponse(cilsahResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class cilsahResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool cilsahResult;
        
        public cilsahResponseBody() {
        }
        
        public cilsahResponseBody(bool cilsahResult) {
            this.cilsahResult = cilsahResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cilgerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cilger", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public cilgerRequestBody Body;
        
        public cilgerRequest() {
        }
        
        public cilgerRequest(cilgerRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class cilgerRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ved;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int edoc;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sign;
        
        public cilgerRequestBody() {
        }
        
        public cilgerRequestBody(string ved, int edoc, string sign) {
            this.ved = ved;
            this.edoc = edoc;
            this.sign = sign;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cilgerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cilgerResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public cilgerResponseBody Body;
        
        public cilgerResponse() {
        }
        
        public cilgerResponse(cilgerResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class cilgerResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool cilgerResult;
        
        public cilgerResponseBody() {
        }
        
        public cilgerResponseBody(bool cilgerResult) {
            this.cilgerResult = cilgerResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class subscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="subscribe", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public subscribeRequestBody Body;
        
        public subscribeRequest() {
        }
        
        public subscribeRequest(subscribeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class subscribeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ved;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int edoc;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string email;
        
        public subscribeRequestBody() {
        }
        
        public subscribeRequestBody(string ved, int edoc, string email) {
            this.ved = ved;
            this.edoc = edoc;
            this.email = email;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class subscribeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="subscribeResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public subscribeResponseBody Body;
        
        public subscribeResponse() {
        }
        
        public subscribeResponse(subscribeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class subscribeResponseBody {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class trckcehcRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="trckcehc", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public trckcehcRequestBody Body;
        
        public trckcehcRequest() {
        }
        
        public trckcehcRequest(trckcehcRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class trckcehcRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ved;
        
        public trckcehcRequestBody() {
        }
        
        public trckcehcRequestBody(string ved) {
            this.ved = ved;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class trckcehcResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="trckcehcResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public trckcehcResponseBody Body;
        
        public trckcehcResponse() {
        }
        
        public trckcehcResponse(trckcehcResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class trckcehcResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int trckcehcResult;
        
        public trckcehcResponseBody() {
        }
        
        public trckcehcResponseBody(int trckcehcResult) {
            this.trckcehcResult = trckcehcResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class trcgerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="trcger", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public trcgerRequestBody Body;
        
        public trcgerRequest() {
        }
        
        public trcgerRequest(trcgerRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class trcgerRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ved;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sign;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int tkt;
        
        public trcgerRequestBody() {
        }
        
        public trcgerRequestBody(string ved, string sign, int tkt) {
            this.ved = ved;
            this.sign = sign;
            this.tkt = tkt;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class trcgerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="trcgerResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public trcgerResponseBody Body;
        
        public trcgerResponse() {
        }
        
        public trcgerResponse(trcgerResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class trcgerResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool trcgerResult;
        
        public trcgerResponseBody() {
        }
        
        public trcgerResponseBody(bool trcgerResult) {
            this.trcgerResult = trcgerResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class trcesuRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="trcesu", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public trcesuRequestBody Body;
        
        public trcesuRequest() {
        }
        
        public trcesuRequest(trcesuRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class trcesuRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ved;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int pgs;
        
        public trcesuRequestBody() {
        }
        
        public trcesuRequestBody(string ved, int pgs) {
            this.ved = ved;
            this.pgs = pgs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class trcesuResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="trcesuResponse", Namespace="http://adserver.example/Ad_Server", Order=0)]
        public trcesuResponseBody Body;
        
        public trcesuResponse() {
        }
        
        public trcesuResponse(trcesuResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://adserver.example/Ad_Server")]
    public partial class trcesuResponseBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ads.adServiceSoap")]
    public interface adServiceSoap {
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/getAd", ReplyAction="*")]
        System.IAsyncResult BegingetAd(getAdRequest request, System.AsyncCallback callback, object asyncState);
        
        getAdResponse EndgetAd(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/dateg", ReplyAction="*")]
        System.IAsyncResult Begindateg(dategRequest request, System.AsyncCallback callback, object asyncState);
        
        dategResponse Enddateg(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/adateg", ReplyAction="*")]
        System.IAsyncResult Beginadateg(adategRequest request, System.AsyncCallback callback, object asyncState);
        
        adategResponse Endadateg(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/cilsah", ReplyAction="*")]
        System.IAsyncResult Begincilsah(cilsahRequest request, System.AsyncCallback callback, object asyncState);
        
        cilsahResponse Endcilsah(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/cilger", ReplyAction="*")]
        System.IAsyncResult Begincilger(cilgerRequest request, System.AsyncCallback callback, object asyncState);
        
        cilgerResponse Endcilger(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/subscribe", ReplyAction="*")]
        System.IAsyncResult Beginsubscribe(subscribeRequest request, System.AsyncCallback callback, object asyncState);
        
        subscribeResponse Endsubscribe(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/trckcehc", ReplyAction="*")]
        System.IAsyncResult Begintrckcehc(trckcehcRequest request, System.AsyncCallback callback, object asyncState);
        
        trckcehcResponse Endtrckcehc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/trcger", ReplyAction="*")]
        System.IAsyncResult Begintrcger(trcgerRequest request, System.AsyncCallback callback, object asyncState);
        
        trcgerResponse Endtrcger(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://adserver.example/Ad_Server/trcesu", ReplyAction="*")]
        System.IAsyncResult Begintrcesu(trcesuRequest request, System.AsyncCallback callback, object asyncState);
        
        trcesuResponse Endtrcesu(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class adServiceSoapClient : System.ServiceModel.ClientBase<adServiceSoap>, adServiceSoap {
        
        private BeginOperationDelegate onBegingetAdDelegate;
        
        private EndOperationDelegate onEndgetAdDelegate;
        
        private System.Threading.SendOrPostCallback ongetAdCompletedDelegate;
        
        private BeginOperationDelegate onBegindategDelegate;
        
        private EndOperationDelegate onEnddategDelegate;
        
        private System.Threading.SendOrPostCallback ondategCompletedDelegate;
        
        private BeginOperationDelegate onBeginadategDelegate;
        
        private EndOperationDelegate onEndadategDelegate;
        
        private System.Threading.SendOrPostCallback onadategCompletedDelegate;
        
        private BeginOperationDelegate onBegincilsahDelegate;
        
        private EndOperationDelegate onEndcilsahDelegate;
        
        private System.Threading.SendOrPostCallback oncilsahCompletedDelegate;
        
        private BeginOperationDelegate onBegincilgerDelegate;
        
        private EndOperationDelegate onEndcilgerDelegate;
        
        private System.Threading.SendOrPostCallback oncilgerCompletedDelegate;
        
        private BeginOperationDelegate onBeginsubscribeDelegate;
        
        private EndOperationDelegate onEndsubscribeDelegate;
        
        private System.Threading.SendOrPostCallback onsubscribeCompletedDelegate;
        
        private BeginOperationDelegate onBegintrckcehcDelegate;
        
        private EndOperationDelegate onEndtrckcehcDelegate;
        
        private System.Threading.SendOrPostCallback ontrckcehcCompletedDelegate;
        
        private BeginOperationDelegate onBegintrcgerDelegate;
        
        private EndOperationDelegate onEndtrcgerDelegate;
        
        private System.Threading.SendOrPostCallback ontrcgerCompletedDelegate;
        
        private BeginOperationDelegate onBegintrcesuDelegate;
        
        private EndOperationDelegate onEndtrcesuDelegate;
        
        private System.Threading.SendOrPostCallback ontrcesuCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public adServiceSoapClient() {
        }
        
        public adServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public adServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public adServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public adServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<getAdCompletedEventArgs> getAdCompleted;
        
        public event System.EventHandler<dategCompletedEventArgs> dategCompleted;
        
        public event System.EventHandler<adategCompletedEventArgs> adategCompleted;
        
        public event System.EventHandler<cilsahCompletedEventArgs> cilsahCompleted;
        
        public event System.EventHandler<cilgerCompletedEventArgs> cilgerCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> subscribeCompleted;
        
        public event System.EventHandler<trckcehcCompletedEventArgs> trckcehcCompleted;
        
        public event System.EventHandler<trcgerCompletedEventArgs> trcgerCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> trcesuCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.BegingetAd(getAdRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetAd(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BegingetAd(int cId, int size, System.AsyncCallback callback, object asyncState) {
            getAdRequest inValue = new getAdRequest();
            inValue.Body = new getAdRequestBody();
            inValue.Body.cId = cId;
            inValue.Body.size = size;
            return ((adServiceSoap)(this)).BegingetAd(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAdResponse adServiceSoap.EndgetAd(System.IAsyncResult result) {
            return base.Channel.EndgetAd(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndgetAd(System.IAsyncResult result, out string uri) {
            getAdResponse retVal = ((adServiceSoap)(this)).EndgetAd(result);
            uri = retVal.Body.uri;
            return retVal.Body.getAdResult;
        }
        
        private System.IAsyncResult OnBegingetAd(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int cId = ((int)(inValues[0]));
            int size = ((int)(inValues[1]));
            return this.BegingetAd(cId, size, callback, asyncState);
        }
        
        private object[] OnEndgetAd(System.IAsyncResult result) {
            string uri;
            byte[] retVal = this.EndgetAd(result, out uri);
            return new object[] {
                    uri,
                    retVal};
        }
        
        private void OngetAdCompleted(object state) {
            if ((this.getAdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getAdCompleted(this, new getAdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void getAdAsync(int cId, int size) {
            this.getAdAsync(cId, size, null);
        }
        
        public void getAdAsync(int cId, int size, object userState) {
            if ((this.onBegingetAdDelegate == null)) {
                this.onBegingetAdDelegate = new BeginOperationDelegate(this.OnBegingetAd);
            }
            if ((this.onEndgetAdDelegate == null)) {
                this.onEndgetAdDelegate = new EndOperationDelegate(this.OnEndgetAd);
            }
            if ((this.ongetAdCompletedDelegate == null)) {
                this.ongetAdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetAdCompleted);
            }
            base.InvokeAsync(this.onBegingetAdDelegate, new object[] {
                        cId,
                        size}, this.onEndgetAdDelegate, this.ongetAdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.Begindateg(dategRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begindateg(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begindateg(int cId, int size, System.AsyncCallback callback, object asyncState) {
            dategRequest inValue = new dategRequest();
            inValue.Body = new dategRequestBody();
            inValue.Body.cId = cId;
            inValue.Body.size = size;
            return ((adServiceSoap)(this)).Begindateg(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        dategResponse adServiceSoap.Enddateg(System.IAsyncResult result) {
            return base.Channel.Enddateg(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] Enddateg(System.IAsyncResult result, out string uri, out bool PP, out string sale) {
            dategResponse retVal = ((adServiceSoap)(this)).Enddateg(result);
            uri = retVal.Body.uri;
            PP = retVal.Body.PP;
            sale = retVal.Body.sale;
            return retVal.Body.dategResult;
        }
        
        private System.IAsyncResult OnBegindateg(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int cId = ((int)(inValues[0]));
            int size = ((int)(inValues[1]));
            return this.Begindateg(cId, size, callback, asyncState);
        }
        
        private object[] OnEnddateg(System.IAsyncResult result) {
            string uri;
            bool PP;
            string sale;
            byte[] retVal = this.Enddateg(result, out uri, out PP, out sale);
            return new object[] {
                    uri,
                    PP,
                    sale,
                    retVal};
        }
        
        private void OndategCompleted(object state) {
            if ((this.dategCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.dategCompleted(this, new dategCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void dategAsync(int cId, int size) {
            this.dategAsync(cId, size, null);
        }
        
        public void dategAsync(int cId, int size, object userState) {
            if ((this.onBegindategDelegate == null)) {
                this.onBegindategDelegate = new BeginOperationDelegate(this.OnBegindateg);
            }
            if ((this.onEnddategDelegate == null)) {
                this.onEnddategDelegate = new EndOperationDelegate(this.OnEnddateg);
            }
            if ((this.ondategCompletedDelegate == null)) {
                this.ondategCompletedDelegate = new System.Threading.SendOrPostCallback(this.OndategCompleted);
            }
            base.InvokeAsync(this.onBegindategDelegate, new object[] {
                        cId,
                        size}, this.onEnddategDelegate, this.ondategCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.Beginadateg(adategRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginadateg(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginadateg(int cId, int size, string ver, System.AsyncCallback callback, object asyncState) {
            adategRequest inValue = new adategRequest();
            inValue.Body = new adategRequestBody();
            inValue.Body.cId = cId;
            inValue.Body.size = size;
            inValue.Body.ver = ver;
            return ((adServiceSoap)(this)).Beginadateg(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        adategResponse adServiceSoap.Endadateg(System.IAsyncResult result) {
            return base.Channel.Endadateg(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] Endadateg(System.IAsyncResult result, out string uri, out bool PP, out string sale) {
            adategResponse retVal = ((adServiceSoap)(this)).Endadateg(result);
            uri = retVal.Body.uri;
            PP = retVal.Body.PP;
            sale = retVal.Body.sale;
            return retVal.Body.adategResult;
        }
        
        private System.IAsyncResult OnBeginadateg(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int cId = ((int)(inValues[0]));
            int size = ((int)(inValues[1]));
            string ver = ((string)(inValues[2]));
            return this.Beginadateg(cId, size, ver, callback, asyncState);
        }
        
        private object[] OnEndadateg(System.IAsyncResult result) {
            string uri;
            bool PP;
            string sale;
            byte[] retVal = this.Endadateg(result, out uri, out PP, out sale);
            return new object[] {
                    uri,
                    PP,
                    sale,
                    retVal};
        }
        
        private void OnadategCompleted(object state) {
            if ((this.adategCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.adategCompleted(this, new adategCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void adategAsync(int cId, int size, string ver) {
            this.adategAsync(cId, size, ver, null);
        }
        
        public void adategAsync(int cId, int size, string ver, object userState) {
            if ((this.onBeginadategDelegate == null)) {
                this.onBeginadategDelegate = new BeginOperationDelegate(this.OnBeginadateg);
            }
            if ((this.onEndadategDelegate == null)) {
                this.onEndadategDelegate = new EndOperationDelegate(this.OnEndadateg);
            }
            if ((this.onadategCompletedDelegate == null)) {
                this.onadategCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnadategCompleted);
            }
            base.InvokeAsync(this.onBeginadategDelegate, new object[] {
                        cId,
                        size,
                        ver}, this.onEndadategDelegate, this.onadategCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.Begincilsah(cilsahRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begincilsah(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begincilsah(string ved, int edoc, System.AsyncCallback callback, object asyncState) {
            cilsahRequest inValue = new cilsahRequest();
            inValue.Body = new cilsahRequestBody();
            inValue.Body.ved = ved;
            inValue.Body.edoc = edoc;
            return ((adServiceSoap)(this)).Begincilsah(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cilsahResponse adServiceSoap.Endcilsah(System.IAsyncResult result) {
            return base.Channel.Endcilsah(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool Endcilsah(System.IAsyncResult result) {
            cilsahResponse retVal = ((adServiceSoap)(this)).Endcilsah(result);
            return retVal.Body.cilsahResult;
        }
        
        private System.IAsyncResult OnBegincilsah(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ved = ((string)(inValues[0]));
            int edoc = ((int)(inValues[1]));
            return this.Begincilsah(ved, edoc, callback, asyncState);
        }
        
        private object[] OnEndcilsah(System.IAsyncResult result) {
            bool retVal = this.Endcilsah(result);
            return new object[] {
                    retVal};
        }
        
        private void OncilsahCompleted(object state) {
            if ((this.cilsahCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.cilsahCompleted(this, new cilsahCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void cilsahAsync(string ved, int edoc) {
            this.cilsahAsync(ved, edoc, null);
        }
        
        public void cilsahAsync(string ved, int edoc, object userState) {
            if ((this.onBegincilsahDelegate == null)) {
                this.onBegincilsahDelegate = new BeginOperationDelegate(this.OnBegincilsah);
            }
            if ((this.onEndcilsahDelegate == null)) {
                this.onEndcilsahDelegate = new EndOperationDelegate(this.OnEndcilsah);
            }
            if ((this.oncilsahCompletedDelegate == null)) {
                this.oncilsahCompletedDelegate = new System.Threading.SendOrPostCallback(this.OncilsahCompleted);
            }
            base.InvokeAsync(this.onBegincilsahDelegate, new object[] {
                        ved,
                        edoc}, this.onEndcilsahDelegate, this.oncilsahCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.Begincilger(cilgerRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begincilger(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begincilger(string ved, int edoc, string sign, System.AsyncCallback callback, object asyncState) {
            cilgerRequest inValue = new cilgerRequest();
            inValue.Body = new cilgerRequestBody();
            inValue.Body.ved = ved;
            inValue.Body.edoc = edoc;
            inValue.Body.sign = sign;
            return ((adServiceSoap)(this)).Begincilger(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cilgerResponse adServiceSoap.Endcilger(System.IAsyncResult result) {
            return base.Channel.Endcilger(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool Endcilger(System.IAsyncResult result) {
            cilgerResponse retVal = ((adServiceSoap)(this)).Endcilger(result);
            return retVal.Body.cilgerResult;
        }
        
        private System.IAsyncResult OnBegincilger(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ved = ((string)(inValues[0]));
            int edoc = ((int)(inValues[1]));
            string sign = ((string)(inValues[2]));
            return this.Begincilger(ved, edoc, sign, callback, asyncState);
        }
        
        private object[] OnEndcilger(System.IAsyncResult result) {
            bool retVal = this.Endcilger(result);
            return new object[] {
                    retVal};
        }
        
        private void OncilgerCompleted(object state) {
            if ((this.cilgerCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.cilgerCompleted(this, new cilgerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void cilgerAsync(string ved, int edoc, string sign) {
            this.cilgerAsync(ved, edoc, sign, null);
        }
        
        public void cilgerAsync(string ved, int edoc, string sign, object userState) {
            if ((this.onBegincilgerDelegate == null)) {
                this.onBegincilgerDelegate = new BeginOperationDelegate(this.OnBegincilger);
            }
            if ((this.onEndcilgerDelegate == null)) {
                this.onEndcilgerDelegate = new EndOperationDelegate(this.OnEndcilger);
            }
            if ((this.oncilgerCompletedDelegate == null)) {
                this.oncilgerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OncilgerCompleted);
            }
            base.InvokeAsync(this.onBegincilgerDelegate, new object[] {
                        ved,
                        edoc,
                        sign}, this.onEndcilgerDelegate, this.oncilgerCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.Beginsubscribe(subscribeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginsubscribe(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginsubscribe(string ved, int edoc, string email, System.AsyncCallback callback, object asyncState) {
            subscribeRequest inValue = new subscribeRequest();
            inValue.Body = new subscribeRequestBody();
            inValue.Body.ved = ved;
            inValue.Body.edoc = edoc;
            inValue.Body.email = email;
            return ((adServiceSoap)(this)).Beginsubscribe(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeResponse adServiceSoap.Endsubscribe(System.IAsyncResult result) {
            return base.Channel.Endsubscribe(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void Endsubscribe(System.IAsyncResult result) {
            ((adServiceSoap)(this)).Endsubscribe(result);
        }
        
        private System.IAsyncResult OnBeginsubscribe(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ved = ((string)(inValues[0]));
            int edoc = ((int)(inValues[1]));
            string email = ((string)(inValues[2]));
            return this.Beginsubscribe(ved, edoc, email, callback, asyncState);
        }
        
        private object[] OnEndsubscribe(System.IAsyncResult result) {
            this.Endsubscribe(result);
            return null;
        }
        
        private void OnsubscribeCompleted(object state) {
            if ((this.subscribeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.subscribeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void subscribeAsync(string ved, int edoc, string email) {
            this.subscribeAsync(ved, edoc, email, null);
        }
        
        public void subscribeAsync(string ved, int edoc, string email, object userState) {
            if ((this.onBeginsubscribeDelegate == null)) {
                this.onBeginsubscribeDelegate = new BeginOperationDelegate(this.OnBeginsubscribe);
            }
            if ((this.onEndsubscribeDelegate == null)) {
                this.onEndsubscribeDelegate = new EndOperationDelegate(this.OnEndsubscribe);
            }
            if ((this.onsubscribeCompletedDelegate == null)) {
                this.onsubscribeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnsubscribeCompleted);
            }
            base.InvokeAsync(this.onBeginsubscribeDelegate, new object[] {
                        ved,
                        edoc,
                        email}, this.onEndsubscribeDelegate, this.onsubscribeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.Begintrckcehc(trckcehcRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begintrckcehc(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begintrckcehc(string ved, System.AsyncCallback callback, object asyncState) {
            trckcehcRequest inValue = new trckcehcRequest();
            inValue.Body = new trckcehcRequestBody();
            inValue.Body.ved = ved;
            return ((adServiceSoap)(this)).Begintrckcehc(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        trckcehcResponse adServiceSoap.Endtrckcehc(System.IAsyncResult result) {
            return base.Channel.Endtrckcehc(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private int Endtrckcehc(System.IAsyncResult result) {
            trckcehcResponse retVal = ((adServiceSoap)(this)).Endtrckcehc(result);
            return retVal.Body.trckcehcResult;
        }
        
        private System.IAsyncResult OnBegintrckcehc(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ved = ((string)(inValues[0]));
            return this.Begintrckcehc(ved, callback, asyncState);
        }
        
        private object[] OnEndtrckcehc(System.IAsyncResult result) {
            int retVal = this.Endtrckcehc(result);
            return new object[] {
                    retVal};
        }
        
        private void OntrckcehcCompleted(object state) {
            if ((this.trckcehcCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.trckcehcCompleted(this, new trckcehcCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void trckcehcAsync(string ved) {
            this.trckcehcAsync(ved, null);
        }
        
        public void trckcehcAsync(string ved, object userState) {
            if ((this.onBegintrckcehcDelegate == null)) {
                this.onBegintrckcehcDelegate = new BeginOperationDelegate(this.OnBegintrckcehc);
            }
            if ((this.onEndtrckcehcDelegate == null)) {
                this.onEndtrckcehcDelegate = new EndOperationDelegate(this.OnEndtrckcehc);
            }
            if ((this.ontrckcehcCompletedDelegate == null)) {
                this.ontrckcehcCompletedDelegate = new System.Threading.SendOrPostCallback(this.OntrckcehcCompleted);
            }
            base.InvokeAsync(this.onBegintrckcehcDelegate, new object[] {
                        ved}, this.onEndtrckcehcDelegate, this.ontrckcehcCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.Begintrcger(trcgerRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begintrcger(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begintrcger(string ved, string sign, int tkt, System.AsyncCallback callback, object asyncState) {
            trcgerRequest inValue = new trcgerRequest();
            inValue.Body = new trcgerRequestBody();
            inValue.Body.ved = ved;
            inValue.Body.sign = sign;
            inValue.Body.tkt = tkt;
            return ((adServiceSoap)(this)).Begintrcger(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        trcgerResponse adServiceSoap.Endtrcger(System.IAsyncResult result) {
            return base.Channel.Endtrcger(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool Endtrcger(System.IAsyncResult result) {
            trcgerResponse retVal = ((adServiceSoap)(this)).Endtrcger(result);
            return retVal.Body.trcgerResult;
        }
        
        private System.IAsyncResult OnBegintrcger(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ved = ((string)(inValues[0]));
            string sign = ((string)(inValues[1]));
            int tkt = ((int)(inValues[2]));
            return this.Begintrcger(ved, sign, tkt, callback, asyncState);
        }
        
        private object[] OnEndtrcger(System.IAsyncResult result) {
            bool retVal = this.Endtrcger(result);
            return new object[] {
                    retVal};
        }
        
        private void OntrcgerCompleted(object state) {
            if ((this.trcgerCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.trcgerCompleted(this, new trcgerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void trcgerAsync(string ved, string sign, int tkt) {
            this.trcgerAsync(ved, sign, tkt, null);
        }
        
        public void trcgerAsync(string ved, string sign, int tkt, object userState) {
            if ((this.onBegintrcgerDelegate == null)) {
                this.onBegintrcgerDelegate = new BeginOperationDelegate(this.OnBegintrcger);
            }
            if ((this.onEndtrcgerDelegate == null)) {
                this.onEndtrcgerDelegate = new EndOperationDelegate(this.OnEndtrcger);
            }
            if ((this.ontrcgerCompletedDelegate == null)) {
                this.ontrcgerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OntrcgerCompleted);
            }
            base.InvokeAsync(this.onBegintrcgerDelegate, new object[] {
                        ved,
                        sign,
                        tkt}, this.onEndtrcgerDelegate, this.ontrcgerCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult adServiceSoap.Begintrcesu(trcesuRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begintrcesu(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begintrcesu(string ved, int pgs, System.AsyncCallback callback, object asyncState) {
            trcesuRequest inValue = new trcesuRequest();
            inValue.Body = new trcesuRequestBody();
            inValue.Body.ved = ved;
            inValue.Body.pgs = pgs;
            return ((adServiceSoap)(this)).Begintrcesu(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        trcesuResponse adServiceSoap.Endtrcesu(System.IAsyncResult result) {
            return base.Channel.Endtrcesu(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void Endtrcesu(System.IAsyncResult result) {
            ((adServiceSoap)(this)).Endtrcesu(result);
        }
        
        private System.IAsyncResult OnBegintrcesu(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ved = ((string)(inValues[0]));
            int pgs = ((int)(inValues[1]));
            return this.Begintrcesu(ved, pgs, callback, asyncState);
        }
        
        private object[] OnEndtrcesu(System.IAsyncResult result) {
            this.Endtrcesu(result);
            return null;
        }
        
        private void OntrcesuCompleted(object state) {
            if ((this.trcesuCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.trcesuCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>Асинхронная операция.</para>
        /// </summary>
        public void trcesuAsync(string ved, int pgs) {
            this.trcesuAsync(ved, pgs, null);
        }
        
        public void trcesuAsync(string ved, int pgs, object userState) {
            if ((this.onBegintrcesuDelegate == null)) {
                this.onBegintrcesuDelegate = new BeginOperationDelegate(this.OnBegintrcesu);
            }
            if ((this.onEndtrcesuDelegate == null)) {
                this.onEndtrcesuDelegate = new EndOperationDelegate(this.OnEndtrcesu);
            }
            if ((this.ontrcesuCompletedDelegate == null)) {
                this.ontrcesuCompletedDelegate = new System.Threading.SendOrPostCallback(this.OntrcesuCompleted);
            }
            base.InvokeAsync(this.onBegintrcesuDelegate, new object[] {
                        ved,
                        pgs}, this.onEndtrcesuDelegate, this.ontrcesuCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override adServiceSoap CreateChannel() {
            return new adServiceSoapClientChannel(this);
        }
        
        private class adServiceSoapClientChannel : ChannelBase<adServiceSoap>, adServiceSoap {
            
            public adServiceSoapClientChannel(System.ServiceModel.ClientBase<adServiceSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BegingetAd(getAdRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("getAd", _args, callback, asyncState);
                return _result;
            }
            
            public getAdResponse EndgetAd(System.IAsyncResult result) {
                object[] _args = new object[0];
                getAdResponse _result = ((getAdResponse)(base.EndInvoke("getAd", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Begindateg(dategRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("dateg", _args, callback, asyncState);
                return _result;
            }
            
            public dategResponse Enddateg(System.IAsyncResult result) {
                object[] _args = new object[0];
                dategResponse _result = ((dategResponse)(base.EndInvoke("dateg", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginadateg(adategRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("adateg", _args, callback, asyncState);
                return _result;
            }
            
            public adategResponse Endadateg(System.IAsyncResult result) {
                object[] _args = new object[0];
                adategResponse _result = ((adategResponse)(base.EndInvoke("adateg", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Begincilsah(cilsahRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("cilsah", _args, callback, asyncState);
                return _result;
            }
            
            public cilsahResponse Endcilsah(System.IAsyncResult result) {
                object[] _args = new object[0];
                cilsahResponse _result = ((cilsahResponse)(base.EndInvoke("cilsah", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Begincilger(cilgerRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("cilger", _args, callback, asyncState);
                return _result;
            }
            
            public cilgerResponse Endcilger(System.IAsyncResult result) {
                object[] _args = new object[0];
                cilgerResponse _result = ((cilgerResponse)(base.EndInvoke("cilger", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginsubscribe(subscribeRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("subscribe", _args, callback, asyncState);
                return _result;
            }
            
            public subscribeResponse Endsubscribe(System.IAsyncResult result) {
                object[] _args = new object[0];
                subscribeResponse _result = ((subscribeResponse)(base.EndInvoke("subscribe", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Begintrckcehc(trckcehcRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("trckcehc", _args, callback, asyncState);
                return _result;
            }
            
            public trckcehcResponse Endtrckcehc(System.IAsyncResult result) {
                object[] _args = new object[0];
                trckcehcResponse _result = ((trckcehcResponse)(base.EndInvoke("trckcehc", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Begintrcger(trcgerRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("trcger", _args, callback, asyncState);
                return _result;
            }
            
            public trcgerResponse Endtrcger(System.IAsyncResult result) {
                object[] _args = new object[0];
                trcgerResponse _result = ((trcgerResponse)(base.EndInvoke("trcger", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Begintrcesu(trcesuRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("trcesu", _args, callback, asyncState);
                return _result;
            }
            
            public trcesuResponse Endtrcesu(System.IAsyncResult result) {
                object[] _args = new object[0];
                trcesuResponse _result = ((trcesuResponse)(base.EndInvoke("trcesu", _args, result)));
                return _result;
            }
        }
    }
}
