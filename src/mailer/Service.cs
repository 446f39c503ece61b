namespace handScan.mailer {
    using System.Diagnostics;
    using System.ServiceModel;
    using System;
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="mailer.wserverSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface wserverSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/sendMail", ReplyAction="*")]
        System.IAsyncResult BeginsendMail(handScan.mailer.sendMailRequest request, System.AsyncCallback callback, object asyncState);
        
        handScan.mailer.sendMailResponse EndsendMail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/mailsend", ReplyAction="*")]
        System.IAsyncResult Beginmailsend(handScan.mailer.mailsendRequest request, System.AsyncCallback callback, object asyncState);
        
        handScan.mailer.mailsendResponse Endmailsend(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/pdfdwn", ReplyAction="*")]
        System.IAsyncResult Beginpdfdwn(handScan.mailer.pdfdwnRequest request, System.AsyncCallback callback, object asyncState);
        
        handScan.mailer.pdfdwnResponse Endpdfdwn(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/getStatus", ReplyAction="*")]
        System.IAsyncResult BegingetStatus(System.AsyncCallback callback, object asyncState);
        
        bool EndgetStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/getPrice", ReplyAction="*")]
        System.IAsyncResult BegingetPrice(handScan.mailer.getPriceRequest request, System.AsyncCallback callback, object asyncState);
        
        handScan.mailer.getPriceResponse EndgetPrice(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class sendMailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Name="sendMail", Order=0)]
        public handScan.mailer.sendMailRequestBody Body;
        
        public sendMailRequest() {
        }
        
        public sendMailRequest(handScan.mailer.sendMailRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public sealed class sendMailRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string from;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string to;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string subj;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string msg;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string filename;
        
        public sendMailRequestBody() {
        }
        
        public sendMailRequestBody(string from, string to, string subj, string msg, byte[] data, string filename) {
            this.from = from;
            this.to = to;
            this.subj = subj;
            this.msg = msg;
            this.data = data;
            this.filename = filename;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class sendMailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Name="sendMailResponse", Order=0)]
        public handScan.mailer.sendMailResponseBody Body;
        
        public sendMailResponse() {
        }
        
        public sendMailResponse(handScan.mailer.sendMailResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public sealed class sendMailResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool sendMailResult;
        
        public sendMailResponseBody() {
        }
        
        public sendMailResponseBody(bool sendMailResult) {
            this.sendMailResult = sendMailResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class mailsendRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Name="mailsend", Order=0)]
        public handScan.mailer.mailsendRequestBody Body;
        
        public mailsendRequest() {
        }
        
        public mailsendRequest(handScan.mailer.mailsendRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public sealed class mailsendRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string from;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string to;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string cc;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string subj;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string msg;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string filename;
        
        public mailsendRequestBody() {
        }
        
        public mailsendRequestBody(string from, string to, string cc, string subj, string msg, byte[] data, string filename) {
            this.from = from;
            this.to = to;
            this.cc = cc;
            this.subj = subj;
            this.msg = msg;
            this.data = data;
            this.filename = filename;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class mailsendResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Name="mailsendResponse", Order=0)]
        public handScan.mailer.mailsendResponseBody Body;
        
        public mailsendResponse() {
        }
        
        public mailsendResponse(handScan.mailer.mailsendResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public sealed class mailsendResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool mailsendResult;
        
        public mailsendResponseBody() {
        }
        
        public mailsendResponseBody(bool mailsendResult) {
            this.mailsendResult = mailsendResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class pdfdwnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Name="pdfdwn", Order=0)]
        public handScan.mailer.pdfdwnRequestBody Body;
        
        public pdfdwnRequest() {
        }
        
        public pdfdwnRequest(handScan.mailer.pdfdwnRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public sealed class pdfdwnRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] rawdata;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string filename;
        
        public pdfdwnRequestBody() {
        }
        
        public pdfdwnRequestBody(byte[] rawdata, string filename) {
            this.rawdata = rawdata;
            this.filename = filename;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class pdfdwnResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Name="pdfdwnResponse", Order=0)]
        public handScan.mailer.pdfdwnResponseBody Body;
        
        public pdfdwnResponse() {
        }
        
        public pdfdwnResponse(handScan.mailer.pdfdwnResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public sealed class pdfdwnResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string pdfdwnResult;
        
        public pdfdwnResponseBody() {
        }
        
        public pdfdwnResponseBody(string pdfdwnResult) {
            this.pdfdwnResult = pdfdwnResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class getPriceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Name="getPrice", Order=0)]
        public handScan.mailer.getPriceRequestBody Body;
        
        public getPriceRequest() {
        }
        
        public getPriceRequest(handScan.mailer.getPriceRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public sealed class getPriceRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool PP;
        
        public getPriceRequestBody() {
        }
        
        public getPriceRequestBody(bool PP) {
            this.PP = PP;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class getPriceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Name="getPriceResponse", Order=0)]
        public handScan.mailer.getPriceResponseBody Body;
        
        public getPriceResponse() {
        }
        
        public getPriceResponse(handScan.mailer.getPriceResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public sealed class getPriceResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string getPriceResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool PP;
        
        public getPriceResponseBody() {
        }
        
        public getPriceResponseBody(string getPriceResult, bool PP) {
            this.getPriceResult = getPriceResult;
            this.PP = PP;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public sealed class sendMailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public sendMailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public sealed class mailsendCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public mailsendCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public sealed class pdfdwnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public pdfdwnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public sealed class getStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public getStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public sealed class getPriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public getPriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public bool PP {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public sealed class wserverSoapClient : System.ServiceModel.ClientBase<handScan.mailer.wserverSoap>, handScan.mailer.wserverSoap {
        
        private BeginOperationDelegate onBeginsendMailDelegate;
        
        private EndOperationDelegate onEndsendMailDelegate;
        
        private System.Threading.SendOrPostCallback onsendMailCompletedDelegate;
        
        private BeginOperationDelegate onBeginmailsendDelegate;
        
        private EndOperationDelegate onEndmailsendDelegate;
        
        private System.Threading.SendOrPostCallback onmailsendCompletedDelegate;
        
        private BeginOperationDelegate onBeginpdfdwnDelegate;
        
        private EndOperationDelegate onEndpdfdwnDelegate;
        
        private System.Threading.SendOrPostCallback onpdfdwnCompletedDelegate;
        
        private BeginOperationDelegate onBegingetStatusDelegate;
        
        private EndOperationDelegate onEndgetStatusDelegate;
        
        private System.Threading.SendOrPostCallback ongetStatusCompletedDelegate;
        
        private BeginOperationDelegate onBegingetPriceDelegate;
        
        private EndOperationDelegate onEndgetPriceDelegate;
        
        private System.Threading.SendOrPostCallback ongetPriceCompletedDelegate;
        
        private BeginOperationDelegate onOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public wserverSoapClient() : 
                this(handScan.ws.appSoapClient.ConfiguredBinding(), handScan.ws.appSoapClient.ConfiguredAddress("mailer.wserverSoap")) {
        }
        
        public wserverSoapClient(string endpointConfigurationName) : 
                this(handScan.ws.appSoapClient.ConfiguredBinding(), handScan.ws.appSoapClient.ConfiguredAddress(endpointConfigurationName)) {
        }
        
        public wserverSoapClient(string endpointConfigurationName, string remoteAddress) : 
                this(handScan.ws.appSoapClient.ConfiguredBinding(), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public wserverSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                this(handScan.ws.appSoapClient.ConfiguredBinding(), remoteAddress) {
        }
        
        public wserverSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<sendMailCompletedEventArgs> sendMailCompleted;
        
        public event System.EventHandler<mailsendCompletedEventArgs> mailsendCompleted;
        
        public event System.EventHandler<pdfdwnCompletedEventArgs> pdfdwnCompleted;
        
        public event System.EventHandler<getStatusCompletedEventArgs> getStatusCompleted;
        
        public event System.EventHandler<getPriceCompletedEventArgs> getPriceCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult handScan.mailer.wserverSoap.BeginsendMail(handScan.mailer.sendMailRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginsendMail(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginsendMail(string from, string to, string subj, string msg, byte[] data, string filename, System.AsyncCallback callback, object asyncState) {
            handScan.mailer.sendMailRequest inValue = new handScan.mailer.sendMailRequest();
            inValue.Body = new handScan.mailer.sendMailRequestBody();
            inValue.Body.from = from;
            inValue.Body.to = to;
            inValue.Body.subj = subj;
            inValue.Body.msg = msg;
            inValue.Body.data = data;
            inValue.Body.filename = filename;
            return ((handScan.mailer.wserverSoap)(this)).BeginsendMail(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        handScan.mailer.sendMailResponse handScan.mailer.wserverSoap.EndsendMail(System.IAsyncResult result) {
            return base.Channel.EndsendMail(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool EndsendMail(System.IAsyncResult result) {
            handScan.mailer.sendMailResponse retVal = ((handScan.mailer.wserverSoap)(this)).EndsendMail(result);
            return retVal.Body.sendMailResult;
        }
        
        private System.IAsyncResult OnBeginsendMail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string from = ((string)(inValues[0]));
            string to = ((string)(inValues[1]));
            string subj = ((string)(inValues[2]));
            string msg = ((string)(inValues[3]));
            byte[] data = ((byte[])(inValues[4]));
            string filename = ((string)(inValues[5]));
            return this.BeginsendMail(from, to, subj, msg, data, filename, callback, asyncState);
        }
        
        private object[] OnEndsendMail(System.IAsyncResult result) {
            bool retVal = this.EndsendMail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnsendMailCompleted(object state) {
            if ((this.sendMailCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.sendMailCompleted(this, new sendMailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void sendMailAsync(string from, string to, string subj, string msg, byte[] data, string filename) {
            this.sendMailAsync(from, to, subj, msg, data, filename, null);
        }
        
        public void sendMailAsync(string from, string to, string subj, string msg, byte[] data, string filename, object userState) {
            if ((this.onBeginsendMailDelegate == null)) {
                this.onBeginsendMailDelegate = new BeginOperationDelegate(this.OnBeginsendMail);
            }
            if ((this.onEndsendMailDelegate == null)) {
                this.onEndsendMailDelegate = new EndOperationDelegate(this.OnEndsendMail);
            }
            if ((this.onsendMailCompletedDelegate == null)) {
                this.onsendMailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnsendMailCompleted);
            }
            base.InvokeAsync(this.onBeginsendMailDelegate, new object[] {
                        from,
                        to,
                        subj,
                        msg,
                        data,
                        filename}, this.onEndsendMailDelegate, this.onsendMailCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult handScan.mailer.wserverSoap.Beginmailsend(handScan.mailer.mailsendRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginmailsend(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginmailsend(string from, string to, string cc, string subj, string msg, byte[] data, string filename, System.AsyncCallback callback, object asyncState) {
            handScan.mailer.mailsendRequest inValue = new handScan.mailer.mailsendRequest();
            inValue.Body = new handScan.mailer.mailsendRequestBody();
            inValue.Body.from = from;
            inValue.Body.to = to;
            inValue.Body.cc = cc;
            inValue.Body.subj = subj;
            inValue.Body.msg = msg;
            inValue.Body.data = data;
            inValue.Body.filename = filename;
            return ((handScan.mailer.wserverSoap)(this)).Beginmailsend(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        handScan.mailer.mailsendResponse handScan.mailer.wserverSoap.Endmailsend(System.IAsyncResult result) {
            return base.Channel.Endmailsend(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool Endmailsend(System.IAsyncResult result) {
            handScan.mailer.mailsendResponse retVal = ((handScan.mailer.wserverSoap)(this)).Endmailsend(result);
            return retVal.Body.mailsendResult;
        }
        
        private System.IAsyncResult OnBeginmailsend(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string from = ((string)(inValues[0]));
            string to = ((string)(inValues[1]));
            string cc = ((string)(inValues[2]));
            string subj = ((string)(inValues[3]));
            string msg = ((string)(inValues[4]));
            byte[] data = ((byte[])(inValues[5]));
            string filename = ((string)(inValues[6]));
            return this.Beginmailsend(from, to, cc, subj, msg, data, filename, callback, asyncState);
        }
        
        private object[] OnEndmailsend(System.IAsyncResult result) {
            bool retVal = this.Endmailsend(result);
            return new object[] {
                    retVal};
        }
        
        private void OnmailsendCompleted(object state) {
            if ((this.mailsendCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.mailsendCompleted(this, new mailsendCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void mailsendAsync(string from, string to, string cc, string subj, string msg, byte[] data, string filename) {
            this.mailsendAsync(from, to, cc, subj, msg, data, filename, null);
        }
        
        public void mailsendAsync(string from, string to, string cc, string subj, string msg, byte[] data, string filename, object userState) {
            if ((this.onBeginmailsendDelegate == null)) {
                this.onBeginmailsendDelegate = new BeginOperationDelegate(this.OnBeginmailsend);
            }
            if ((this.onEndmailsendDelegate == null)) {
                this.onEndmailsendDelegate = new EndOperationDelegate(this.OnEndmailsend);
            }
            if ((this.onmailsendCompletedDelegate == null)) {
                this.onmailsendCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnmailsendCompleted);
            }
            base.InvokeAsync(this.onBeginmailsendDelegate, new object[] {
                        from,
                        to,
                        cc,
                        subj,
                        msg,
                        data,
                        filename}, this.onEndmailsendDelegate, this.onmailsendCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult handScan.mailer.wserverSoap.Beginpdfdwn(handScan.mailer.pdfdwnRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginpdfdwn(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginpdfdwn(byte[] rawdata, string filename, System.AsyncCallback callback, object asyncState) {
            handScan.mailer.pdfdwnRequest inValue = new handScan.mailer.pdfdwnRequest();
            inValue.Body = new handScan.mailer.pdfdwnRequestBody();
            inValue.Body.rawdata = rawdata;
            inValue.Body.filename = filename;
            return ((handScan.mailer.wserverSoap)(this)).Beginpdfdwn(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        handScan.mailer.pdfdwnResponse handScan.mailer.wserverSoap.Endpdfdwn(System.IAsyncResult result) {
            return base.Channel.Endpdfdwn(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string Endpdfdwn(System.IAsyncResult result) {
            handScan.mailer.pdfdwnResponse retVal = ((handScan.mailer.wserverSoap)(this)).Endpdfdwn(result);
            return retVal.Body.pdfdwnResult;
        }
        
        private System.IAsyncResult OnBeginpdfdwn(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] rawdata = ((byte[])(inValues[0]));
            string filename = ((string)(inValues[1]));
            return this.Beginpdfdwn(rawdata, filename, callback, asyncState);
        }
        
        private object[] OnEndpdfdwn(System.IAsyncResult result) {
            string retVal = this.Endpdfdwn(result);
            return new object[] {
                    retVal};
        }
        
        private void OnpdfdwnCompleted(object state) {
            if ((this.pdfdwnCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.pdfdwnCompleted(this, new pdfdwnCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void pdfdwnAsync(byte[] rawdata, string filename) {
            this.pdfdwnAsync(rawdata, filename, null);
        }
        
        public void pdfdwnAsync(byte[] rawdata, string filename, object userState) {
            if ((this.onBeginpdfdwnDelegate == null)) {
                this.onBeginpdfdwnDelegate = new BeginOperationDelegate(this.OnBeginpdfdwn);
            }
            if ((this.onEndpdfdwnDelegate == null)) {
                this.onEndpdfdwnDelegate = new EndOperationDelegate(this.OnEndpdfdwn);
            }
            if ((this.onpdfdwnCompletedDelegate == null)) {
                this.onpdfdwnCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnpdfdwnCompleted);
            }
            base.InvokeAsync(this.onBeginpdfdwnDelegate, new object[] {
                        rawdata,
                        filename}, this.onEndpdfdwnDelegate, this.onpdfdwnCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult handScan.mailer.wserverSoap.BegingetStatus(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetStatus(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool handScan.mailer.wserverSoap.EndgetStatus(System.IAsyncResult result) {
            return base.Channel.EndgetStatus(result);
        }
        
        private System.IAsyncResult OnBegingetStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((handScan.mailer.wserverSoap)(this)).BegingetStatus(callback, asyncState);
        }
        
        private object[] OnEndgetStatus(System.IAsyncResult result) {
            bool retVal = ((handScan.mailer.wserverSoap)(this)).EndgetStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetStatusCompleted(object state) {
            if ((this.getStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getStatusCompleted(this, new getStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getStatusAsync() {
            this.getStatusAsync(null);
        }
        
        public void getStatusAsync(object userState) {
            if ((this.onBegingetStatusDelegate == null)) {
                this.onBegingetStatusDelegate = new BeginOperationDelegate(this.OnBegingetStatus);
            }
            if ((this.onEndgetStatusDelegate == null)) {
                this.onEndgetStatusDelegate = new EndOperationDelegate(this.OnEndgetStatus);
            }
            if ((this.ongetStatusCompletedDelegate == null)) {
                this.ongetStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetStatusCompleted);
            }
            base.InvokeAsync(this.onBegingetStatusDelegate, null, this.onEndgetStatusDelegate, this.ongetStatusCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult handScan.mailer.wserverSoap.BegingetPrice(handScan.mailer.getPriceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetPrice(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BegingetPrice(bool PP, System.AsyncCallback callback, object asyncState) {
            handScan.mailer.getPriceRequest inValue = new handScan.mailer.getPriceRequest();
            inValue.Body = new handScan.mailer.getPriceRequestBody();
            inValue.Body.PP = PP;
            return ((handScan.mailer.wserverSoap)(this)).BegingetPrice(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        handScan.mailer.getPriceResponse handScan.mailer.wserverSoap.EndgetPrice(System.IAsyncResult result) {
            return base.Channel.EndgetPrice(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndgetPrice(System.IAsyncResult result, out bool PP) {
            handScan.mailer.getPriceResponse retVal = ((handScan.mailer.wserverSoap)(this)).EndgetPrice(result);
            PP = retVal.Body.PP;
            return retVal.Body.getPriceResult;
        }
        
        private System.IAsyncResult OnBegingetPrice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            bool PP = ((bool)(inValues[0]));
            return this.BegingetPrice(PP, callback, asyncState);
        }
        
        private object[] OnEndgetPrice(System.IAsyncResult result) {
            bool PP;
            string retVal = this.EndgetPrice(result, out PP);
            return new object[] {
                    PP,
                    retVal};
        }
        
        private void OngetPriceCompleted(object state) {
            if ((this.getPriceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getPriceCompleted(this, new getPriceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getPriceAsync(bool PP) {
            this.getPriceAsync(PP, null);
        }
        
        public void getPriceAsync(bool PP, object userState) {
            if ((this.onBegingetPriceDelegate == null)) {
                this.onBegingetPriceDelegate = new BeginOperationDelegate(this.OnBegingetPrice);
            }
            if ((this.onEndgetPriceDelegate == null)) {
                this.onEndgetPriceDelegate = new EndOperationDelegate(this.OnEndgetPrice);
            }
            if ((this.ongetPriceCompletedDelegate == null)) {
                this.ongetPriceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetPriceCompleted);
            }
            base.InvokeAsync(this.onBegingetPriceDelegate, new object[] {
                        PP}, this.onEndgetPriceDelegate, this.ongetPriceCompletedDelegate, userState);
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
            if ((this.onOpenDelegate == null)) {
                this.onOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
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
            if ((this.onCloseDelegate == null)) {
                this.onCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override handScan.mailer.wserverSoap CreateChannel() {
            return new wserverSoapClientChannel(this);
        }
        
        private sealed class wserverSoapClientChannel : ChannelBase<handScan.mailer.wserverSoap>, handScan.mailer.wserverSoap {
            
            public wserverSoapClientChannel(System.ServiceModel.ClientBase<handScan.mailer.wserverSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginsendMail(handScan.mailer.sendMailRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("sendMail", _args, callback, asyncState);
                return _result;
            }
            
            public handScan.mailer.sendMailResponse EndsendMail(System.IAsyncResult result) {
                object[] _args = new object[0];
                handScan.mailer.sendMailResponse _result = ((handScan.mailer.sendMailResponse)(base.EndInvoke("sendMail", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginmailsend(handScan.mailer.mailsendRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("mailsend", _args, callback, asyncState);
                return _result;
            }
            
            public handScan.mailer.mailsendResponse Endmailsend(System.IAsyncResult result) {
                object[] _args = new object[0];
                handScan.mailer.mailsendResponse _result = ((handScan.mailer.mailsendResponse)(base.EndInvoke("mailsend", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginpdfdwn(handScan.mailer.pdfdwnRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("pdfdwn", _args, callback, asyncState);
                return _result;
            }
            
            public handScan.mailer.pdfdwnResponse Endpdfdwn(System.IAsyncResult result) {
                object[] _args = new object[0];
                handScan.mailer.pdfdwnResponse _result = ((handScan.mailer.pdfdwnResponse)(base.EndInvoke("pdfdwn", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BegingetStatus(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("getStatus", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndgetStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("getStatus", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BegingetPrice(handScan.mailer.getPriceRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("getPrice", _args, callback, asyncState);
                return _result;
            }
            
            public handScan.mailer.getPriceResponse EndgetPrice(System.IAsyncResult result) {
                object[] _args = new object[0];
                handScan.mailer.getPriceResponse _result = ((handScan.mailer.getPriceResponse)(base.EndInvoke("getPrice", _args, result)));
                return _result;
            }
        }
    }
}
