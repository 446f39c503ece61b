namespace handScan.ws {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="ws.appSoap")]
    public interface appSoap {

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/aget", ReplyAction="*")]
        System.IAsyncResult Beginaget(agetRequest request, System.AsyncCallback callback, object asyncState);

        agetResponse Endaget(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/adget", ReplyAction="*")]
        System.IAsyncResult Beginadget(adgetRequest request, System.AsyncCallback callback, object asyncState);

        adgetResponse Endadget(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/cilsah", ReplyAction="*")]
        System.IAsyncResult Begincilsah(cilsahRequest request, System.AsyncCallback callback, object asyncState);

        cilsahResponse Endcilsah(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/cilger", ReplyAction="*")]
        System.IAsyncResult Begincilger(cilgerRequest request, System.AsyncCallback callback, object asyncState);

        cilgerResponse Endcilger(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/survey", ReplyAction="*")]
        System.IAsyncResult Beginsurvey(surveyRequest request, System.AsyncCallback callback, object asyncState);

        surveyResponse Endsurvey(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/getother", ReplyAction="*")]
        System.IAsyncResult Begingetother(getotherRequest request, System.AsyncCallback callback, object asyncState);

        getotherResponse Endgetother(System.IAsyncResult result);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class agetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public agetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }

        public string uri {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }

        public bool PP {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }

        public string sale {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }

        public string ppID {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class adgetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public adgetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[4]));
            }
        }

        public string uri {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }

        public bool PP {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }

        public string sale {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }

        public string ppID {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class cilsahCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public cilsahCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class cilgerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public cilgerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class getotherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public getotherCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ArrayOfString Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfString)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class appSoapClient : System.ServiceModel.ClientBase<appSoap>, appSoap {
        private BeginOperationDelegate onBegingetOperationDelegate;

        private EndOperationDelegate onEndgetOperationDelegate;

        private System.Threading.SendOrPostCallback onagetCompletedDelegate;

        private BeginOperationDelegate onBegingetadvertOperationDelegate;

        private EndOperationDelegate onEndgetadvertOperationDelegate;

        private System.Threading.SendOrPostCallback onadgetCompletedDelegate;

        private BeginOperationDelegate onBegincheckit3syncOperationDelegate;

        private EndOperationDelegate onEndcheckit3syncOperationDelegate;

        private System.Threading.SendOrPostCallback oncilsahCompletedDelegate;

        private BeginOperationDelegate onBegingetserialOperationDelegate;

        private EndOperationDelegate onEndgetserialOperationDelegate;

        private System.Threading.SendOrPostCallback oncilgerCompletedDelegate;

        private BeginOperationDelegate onBeginsurveyOperationDelegate;

        private EndOperationDelegate onEndsurveyOperationDelegate;

        private System.Threading.SendOrPostCallback onsurveyCompletedDelegate;

        private BeginOperationDelegate onBegingetotherOperationDelegate;

        private EndOperationDelegate onEndgetotherOperationDelegate;

        private System.Threading.SendOrPostCallback ongetotherCompletedDelegate;

        private BeginOperationDelegate onBeginOpenOperationDelegate;

        private EndOperationDelegate onEndOpenOperationDelegate;

        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        private BeginOperationDelegate onBeginCloseOperationDelegate;

        private EndOperationDelegate onEndCloseOperationDelegate;

        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public appSoapClient() : 
                this(appSoapClient.ConfiguredBinding(), appSoapClient.ConfiguredAddress("ws.appSoap")) {
            ((System.ServiceModel.ICommunicationObject)(this)).Open();
        }

        // .NET's WCF reads no config file: endpoints (by contract or name) come from ServiceReferences.ClientConfig, embedded in the app.
        internal static System.ServiceModel.BasicHttpBinding ConfiguredBinding() {
            return new System.ServiceModel.BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max };
        }

        internal static System.ServiceModel.EndpointAddress ConfiguredAddress(string contractOrName) {
            using (System.IO.Stream config = typeof(appSoapClient).Assembly.GetManifestResourceStream("ServiceReferences.ClientConfig")) {
                return new System.ServiceModel.EndpointAddress(System.Linq.Enumerable.First(System.Xml.Linq.XDocument.Load(config).Descendants("endpoint"), e => (string)e.Attribute("contract") == contractOrName || (string)e.Attribute("name") == contractOrName).Attribute("address").Value);
            }
        }

        public appSoapClient(string endpointConfigurationName) : 
                this(appSoapClient.ConfiguredBinding(), appSoapClient.ConfiguredAddress(endpointConfigurationName)) {
        }

        public appSoapClient(string endpointConfigurationName, string remoteAddress) : 
                this(appSoapClient.ConfiguredBinding(), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }

        public appSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                this(appSoapClient.ConfiguredBinding(), remoteAddress) {
        }

        public appSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager =
                    this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager =
                    this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }

        public event System.EventHandler<agetCompletedEventArgs> agetCompleted;

        public event System.EventHandler<adgetCompletedEventArgs> adgetCompleted;

        public event System.EventHandler<cilsahCompletedEventArgs> cilsahCompleted;

        public event System.EventHandler<cilgerCompletedEventArgs> cilgerCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> surveyCompleted;

        public event System.EventHandler<getotherCompletedEventArgs> getotherCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult appSoap.Beginaget(agetRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginaget(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginaget(int cId, string ver, System.AsyncCallback callback, object asyncState) {
            agetRequest inValue = new agetRequest();
            inValue.Body = new agetRequestBody();
            inValue.Body.cId = cId;
            inValue.Body.ver = ver;
            return ((appSoap)(this)).Beginaget(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        agetResponse appSoap.Endaget(System.IAsyncResult result) {
            return base.Channel.Endaget(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string Endaget(System.IAsyncResult result, out string uri, out bool PP, out string sale, out string ppID) {
            agetResponse retVal = ((appSoap)(this)).Endaget(result);
            uri = retVal.Body.uri;
            PP = retVal.Body.PP;
            sale = retVal.Body.sale;
            ppID = retVal.Body.ppID;
            return retVal.Body.agetResult;
        }

        private System.IAsyncResult OnBegingetAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int cId = ((int)(inValues[0]));
            string ver = ((string)(inValues[1]));
            return this.Beginaget(cId, ver, callback, asyncState);
        }

        private object[] OnEndgetAccount(System.IAsyncResult result) {
            string uri;
            bool PP;
            string sale;
            string ppID;
            string agetResult = this.Endaget(result, out uri, out PP, out sale, out ppID);
            return new object[] {
                    uri,
                    PP,
                    sale,
                    ppID,
                    agetResult};
        }

        private void OnagetCompleted(object state) {
            if ((this.agetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.agetCompleted(this, new agetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void agetAsync(int cId, string ver) {
            this.agetAsync(cId, ver, null);
        }

        public void agetAsync(int cId, string ver, object userState) {
            if ((this.onBegingetOperationDelegate == null)) {
                this.onBegingetOperationDelegate = new BeginOperationDelegate(this.OnBegingetAccount);
            }
            if ((this.onEndgetOperationDelegate == null)) {
                this.onEndgetOperationDelegate = new EndOperationDelegate(this.OnEndgetAccount);
            }
            if ((this.onagetCompletedDelegate == null)) {
                this.onagetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnagetCompleted);
            }
            base.InvokeAsync(this.onBegingetOperationDelegate, new object[] {
                        cId,
                        ver}, this.onEndgetOperationDelegate, this.onagetCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult appSoap.Beginadget(adgetRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginadget(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginadget(int cId, int size, string ver, System.AsyncCallback callback, object asyncState) {
            adgetRequest inValue = new adgetRequest();
            inValue.Body = new adgetRequestBody();
            inValue.Body.cId = cId;
            inValue.Body.size = size;
            inValue.Body.ver = ver;
            return ((appSoap)(this)).Beginadget(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        adgetResponse appSoap.Endadget(System.IAsyncResult result) {
            return base.Channel.Endadget(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] Endadget(System.IAsyncResult result, out string uri, out bool PP, out string sale, out string ppID) {
            adgetResponse retVal = ((appSoap)(this)).Endadget(result);
            uri = retVal.Body.uri;
            PP = retVal.Body.PP;
            sale = retVal.Body.sale;
            ppID = retVal.Body.ppID;
            return retVal.Body.adgetResult;
        }

        private System.IAsyncResult OnBegingetadvert(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int cId = ((int)(inValues[0]));
            int size = ((int)(inValues[1]));
            string ver = ((string)(inValues[2]));
            return this.Beginadget(cId, size, ver, callback, asyncState);
        }

        private object[] OnEndgetadvert(System.IAsyncResult result) {
            string uri;
            bool PP;
            string sale;
            string ppID;
            byte[] adgetResult = this.Endadget(result, out uri, out PP, out sale, out ppID);
            return new object[] {
                    uri,
                    PP,
                    sale,
                    ppID,
                    adgetResult};
        }

        private void OnadgetCompleted(object state) {
            if ((this.adgetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.adgetCompleted(this, new adgetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void adgetAsync(int cId, int size, string ver) {
            this.adgetAsync(cId, size, ver, null);
        }

        public void adgetAsync(int cId, int size, string ver, object userState) {
            if ((this.onBegingetadvertOperationDelegate == null)) {
                this.onBegingetadvertOperationDelegate = new BeginOperationDelegate(this.OnBegingetadvert);
            }
            if ((this.onEndgetadvertOperationDelegate == null)) {
                this.onEndgetadvertOperationDelegate = new EndOperationDelegate(this.OnEndgetadvert);
            }
            if ((this.onadgetCompletedDelegate == null)) {
                this.onadgetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnadgetCompleted);
            }
            base.InvokeAsync(this.onBegingetadvertOperationDelegate, new object[] {
                        cId,
                        size,
                        ver}, this.onEndgetadvertOperationDelegate, this.onadgetCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult appSoap.Begincilsah(cilsahRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begincilsah(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begincilsah(string ved, int edoc, System.AsyncCallback callback, object asyncState) {
            cilsahRequest inValue = new cilsahRequest();
            inValue.Body = new cilsahRequestBody();
            inValue.Body.ved = ved;
            inValue.Body.edoc = edoc;
            return ((appSoap)(this)).Begincilsah(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cilsahResponse appSoap.Endcilsah(System.IAsyncResult result) {
            return base.Channel.Endcilsah(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool Endcilsah(System.IAsyncResult result) {
            cilsahResponse retVal = ((appSoap)(this)).Endcilsah(result);
            return retVal.Body.cilsahResult;
        }

        private System.IAsyncResult Oncheckit3sync(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ved = ((string)(inValues[0]));
            int edoc = ((int)(inValues[1]));
            return this.Begincilsah(ved, edoc, callback, asyncState);
        }

        private object[] Endcheckit3sync(System.IAsyncResult result) {
            bool cilsahResult = this.Endcilsah(result);
            return new object[] {
                    cilsahResult};
        }

        private void OncilsahCompleted(object state) {
            if ((this.cilsahCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.cilsahCompleted(this, new cilsahCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void cilsahAsync(string ved, int edoc) {
            this.cilsahAsync(ved, edoc, null);
        }

        public void cilsahAsync(string ved, int edoc, object userState) {
            if ((this.onBegincheckit3syncOperationDelegate == null)) {
                this.onBegincheckit3syncOperationDelegate = new BeginOperationDelegate(this.Oncheckit3sync);
            }
            if ((this.onEndcheckit3syncOperationDelegate == null)) {
                this.onEndcheckit3syncOperationDelegate = new EndOperationDelegate(this.Endcheckit3sync);
            }
            if ((this.oncilsahCompletedDelegate == null)) {
                this.oncilsahCompletedDelegate = new System.Threading.SendOrPostCallback(this.OncilsahCompleted);
            }
            base.InvokeAsync(this.onBegincheckit3syncOperationDelegate, new object[] {
                        ved,
                        edoc}, this.onEndcheckit3syncOperationDelegate, this.oncilsahCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult appSoap.Begincilger(cilgerRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begincilger(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begincilger(string ved, int edoc, string sign, System.AsyncCallback callback, object asyncState) {
            cilgerRequest inValue = new cilgerRequest();
            inValue.Body = new cilgerRequestBody();
            inValue.Body.ved = ved;
            inValue.Body.edoc = edoc;
            inValue.Body.sign = sign;
            return ((appSoap)(this)).Begincilger(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cilgerResponse appSoap.Endcilger(System.IAsyncResult result) {
            return base.Channel.Endcilger(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool Endcilger(System.IAsyncResult result) {
            cilgerResponse retVal = ((appSoap)(this)).Endcilger(result);
            return retVal.Body.cilgerResult;
        }

        private System.IAsyncResult OnBegingetserial(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ved = ((string)(inValues[0]));
            int edoc = ((int)(inValues[1]));
            string sign = ((string)(inValues[2]));
            return this.Begincilger(ved, edoc, sign, callback, asyncState);
        }

        private object[] OnEndgetserial(System.IAsyncResult result) {
            bool cilgerResult = this.Endcilger(result);
            return new object[] {
                    cilgerResult};
        }

        private void OncilgerCompleted(object state) {
            if ((this.cilgerCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.cilgerCompleted(this, new cilgerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void cilgerAsync(string ved, int edoc, string sign) {
            this.cilgerAsync(ved, edoc, sign, null);
        }

        public void cilgerAsync(string ved, int edoc, string sign, object userState) {
            if ((this.onBegingetserialOperationDelegate == null)) {
                this.onBegingetserialOperationDelegate = new BeginOperationDelegate(this.OnBegingetserial);
            }
            if ((this.onEndgetserialOperationDelegate == null)) {
                this.onEndgetserialOperationDelegate = new EndOperationDelegate(this.OnEndgetserial);
            }
            if ((this.oncilgerCompletedDelegate == null)) {
                this.oncilgerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OncilgerCompleted);
            }
            base.InvokeAsync(this.onBegingetserialOperationDelegate, new object[] {
                        ved,
                        edoc,
                        sign}, this.onEndgetserialOperationDelegate, this.oncilgerCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult appSoap.Beginsurvey(surveyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginsurvey(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Beginsurvey(int app, string op, System.AsyncCallback callback, object asyncState) {
            surveyRequest inValue = new surveyRequest();
            inValue.Body = new surveyRequestBody();
            inValue.Body.app = app;
            inValue.Body.op = op;
            return ((appSoap)(this)).Beginsurvey(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        surveyResponse appSoap.Endsurvey(System.IAsyncResult result) {
            return base.Channel.Endsurvey(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void Endsurvey(System.IAsyncResult result) {
            ((appSoap)(this)).Endsurvey(result);
        }

        private System.IAsyncResult OnBeginsurvey(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int app = ((int)(inValues[0]));
            string op = ((string)(inValues[1]));
            return this.Beginsurvey(app, op, callback, asyncState);
        }

        private object[] OnEndsurvey(System.IAsyncResult result) {
            this.Endsurvey(result);
            return null;
        }

        private void OnsurveyCompleted(object state) {
            if ((this.surveyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.surveyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void surveyAsync(int app, string op) {
            this.surveyAsync(app, op, null);
        }

        public void surveyAsync(int app, string op, object userState) {
            if ((this.onBeginsurveyOperationDelegate == null)) {
                this.onBeginsurveyOperationDelegate = new BeginOperationDelegate(this.OnBeginsurvey);
            }
            if ((this.onEndsurveyOperationDelegate == null)) {
                this.onEndsurveyOperationDelegate = new EndOperationDelegate(this.OnEndsurvey);
            }
            if ((this.onsurveyCompletedDelegate == null)) {
                this.onsurveyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnsurveyCompleted);
            }
            base.InvokeAsync(this.onBeginsurveyOperationDelegate, new object[] {
                        app,
                        op}, this.onEndsurveyOperationDelegate, this.onsurveyCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult appSoap.Begingetother(getotherRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begingetother(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult Begingetother(int app, bool free, System.AsyncCallback callback, object asyncState) {
            getotherRequest inValue = new getotherRequest();
            inValue.Body = new getotherRequestBody();
            inValue.Body.app = app;
            inValue.Body.free = free;
            return ((appSoap)(this)).Begingetother(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getotherResponse appSoap.Endgetother(System.IAsyncResult result) {
            return base.Channel.Endgetother(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfString Endgetother(System.IAsyncResult result) {
            getotherResponse retVal = ((appSoap)(this)).Endgetother(result);
            return retVal.Body.getotherResult;
        }

        private System.IAsyncResult OnBegingetother(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int app = ((int)(inValues[0]));
            bool free = ((bool)(inValues[1]));
            return this.Begingetother(app, free, callback, asyncState);
        }

        private object[] OnEndgetother(System.IAsyncResult result) {
            ArrayOfString getotherResult = this.Endgetother(result);
            return new object[] {
                    getotherResult};
        }

        private void OngetotherCompleted(object state) {
            if ((this.getotherCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getotherCompleted(this, new getotherCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void getotherAsync(int app, bool free) {
            this.getotherAsync(app, free, null);
        }

        public void getotherAsync(int app, bool free, object userState) {
            if ((this.onBegingetotherOperationDelegate == null)) {
                this.onBegingetotherOperationDelegate = new BeginOperationDelegate(this.OnBegingetother);
            }
            if ((this.onEndgetotherOperationDelegate == null)) {
                this.onEndgetotherOperationDelegate = new EndOperationDelegate(this.OnEndgetother);
            }
            if ((this.ongetotherCompletedDelegate == null)) {
                this.ongetotherCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetotherCompleted);
            }
            base.InvokeAsync(this.onBegingetotherOperationDelegate, new object[] {
                        app,
                        free}, this.onEndgetotherOperationDelegate, this.ongetotherCompletedDelegate, userState);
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
            if ((this.onBeginOpenOperationDelegate == null)) {
                this.onBeginOpenOperationDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenOperationDelegate == null)) {
                this.onEndOpenOperationDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenOperationDelegate, null, this.onEndOpenOperationDelegate, this.onOpenCompletedDelegate, userState);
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
            if ((this.onBeginCloseOperationDelegate == null)) {
                this.onBeginCloseOperationDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseOperationDelegate == null)) {
                this.onEndCloseOperationDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseOperationDelegate, null, this.onEndCloseOperationDelegate, this.onCloseCompletedDelegate, userState);
        }

        protected override appSoap CreateChannel() {
            return new appSoapClientChannel(this);
        }

        private sealed class appSoapClientChannel : ChannelBase<appSoap>, appSoap {

            public appSoapClientChannel(System.ServiceModel.ClientBase<appSoap> client) : 
                    base(client) {
            }

            public System.IAsyncResult Beginaget(agetRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("aget", _args, callback, asyncState);
                return _result;
            }

            public agetResponse Endaget(System.IAsyncResult result) {
                object[] _args = new object[0];
                agetResponse _result = ((agetResponse)(base.EndInvoke("aget", _args, result)));
                return _result;
            }

            public System.IAsyncResult Beginadget(adgetRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("adget", _args, callback, asyncState);
                return _result;
            }

            public adgetResponse Endadget(System.IAsyncResult result) {
                object[] _args = new object[0];
                adgetResponse _result = ((adgetResponse)(base.EndInvoke("adget", _args, result)));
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

            public System.IAsyncResult Beginsurvey(surveyRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("survey", _args, callback, asyncState);
                return _result;
            }

            public surveyResponse Endsurvey(System.IAsyncResult result) {
                object[] _args = new object[0];
                surveyResponse _result = ((surveyResponse)(base.EndInvoke("survey", _args, result)));
                return _result;
            }

            public System.IAsyncResult Begingetother(getotherRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("getother", _args, callback, asyncState);
                return _result;
            }

            public getotherResponse Endgetother(System.IAsyncResult result) {
                object[] _args = new object[0];
                getotherResponse _result = ((getotherResponse)(base.EndInvoke("getother", _args, result)));
                return _result;
            }
        }
    }
}
