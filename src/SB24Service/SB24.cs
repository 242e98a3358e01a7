#pragma warning disable 1591

namespace BankSamanPlugin.SB24Service {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void reverseTransResultCompletedEventHandler(object sender, reverseTransResultCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void reverseTransactionCompletedEventHandler(object sender, reverseTransactionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void verifyTransaction2CompletedEventHandler(object sender, verifyTransaction2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void verifyTransaction3CompletedEventHandler(object sender, verifyTransaction3CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void verifyTransaction4CompletedEventHandler(object sender, verifyTransaction4CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void verifyTransactionCompletedEventHandler(object sender, verifyTransactionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void viewTransactionCompletedEventHandler(object sender, viewTransactionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReferencePaymentBinding", Namespace="urn:Foo")]
    public partial class ReferencePayment : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ReferencePayment() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["SB24Service.ReferencePayment"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "https://acquirer.sb24.com/ref-payment/ws/ReferencePayment";
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:Foo", ResponseNamespace="urn:Foo")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public double verifyTransaction(string String_1, string String_2) {
            object[] results = this.Invoke("verifyTransaction", new object[] {
                        String_1,
                        String_2});
            return ((double)(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public partial class reverseTransResultCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal reverseTransResultCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public partial class reverseTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal reverseTransactionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public partial class verifyTransaction2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal verifyTransaction2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public partial class verifyTransaction3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal verifyTransaction3CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public partial class verifyTransaction4CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal verifyTransaction4CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public partial class verifyTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal verifyTransactionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public partial class viewTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal viewTransactionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
