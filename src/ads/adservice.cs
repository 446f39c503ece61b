namespace handScan.ads {
    using System.ServiceModel;
    

    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ads.adServiceSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface adServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/getAd", ReplyAction="*")]
        System.IAsyncResult BegingetAd(getAdRequest request, System.AsyncCallback callback, object asyncState);
        
        getAdResponse EndgetAd(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/dateg", ReplyAction="*")]
        System.IAsyncResult Begindateg(dategRequest request, System.AsyncCallback callback, object asyncState);
        
        dategResponse Enddateg(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/adateg", ReplyAction="*")]
        System.IAsyncResult Beginadateg(adategRequest request, System.AsyncCallback callback, object asyncState);
        
        adategResponse Endadateg(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/cilsah", ReplyAction="*")]
        System.IAsyncResult Begincilsah(cilsahRequest request, System.AsyncCallback callback, object asyncState);
        
        cilsahResponse Endcilsah(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/cilger", ReplyAction="*")]
        System.IAsyncResult Begincilger(cilgerRequest request, System.AsyncCallback callback, object asyncState);
        
        cilgerResponse Endcilger(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/subscribe", ReplyAction="*")]
        System.IAsyncResult Beginsubscribe(subscribeRequest request, System.AsyncCallback callback, object asyncState);
        
        subscribeResponse Endsubscribe(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/trckcehc", ReplyAction="*")]
        System.IAsyncResult Begintrckcehc(trckcehcRequest request, System.AsyncCallback callback, object asyncState);
        
        trckcehcResponse Endtrckcehc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/trcger", ReplyAction="*")]
        System.IAsyncResult Begintrcger(trcgerRequest request, System.AsyncCallback callback, object asyncState);
        
        trcgerResponse Endtrcger(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/trcesu", ReplyAction="*")]
        System.IAsyncResult Begintrcesu(trcesuRequest request, System.AsyncCallback callback, object asyncState);
        
        trcesuResponse Endtrcesu(System.IAsyncResult result);
    }
}
