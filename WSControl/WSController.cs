/*
 * Fetches tabular data sets from a remote SOAP service over HTTP and wraps those calls for the
 * client. MainWebService is the SOAP client. Each operation has a blocking method and a Begin/End
 * pair, and every one of them hands the operation name and an ordered argument array to the base
 * protocol class, then casts the first returned object to a DataSet. WSController owns one
 * MainWebService and one Czech culture object, turns DateTime arguments into dd.MM.yyyy text and
 * forwards to the matching proxy method. For an asynchronous call, the IAsyncResult returned by a
 * Begin method must be passed to the End method of the same operation to collect the data or its
 * exception.
 */
namespace WSControl.cz.obrovia_cr.www {
    [System.Web.Services.WebServiceBindingAttribute(Name="MainWebServiceSoap", Namespace="http://OBROVIA/WEBSERVICES")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MainWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        
        public MainWebService() {
            // The address is read from the application settings under this key. When the key is
            // absent, the built-in default address below is used, so a deployment can change the
            // endpoint through configuration alone.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["WSController.cz.obrovia-cr.www.MainWebService"];
            if ((urlSetting != null)) {
                // Concatenating with an empty string yields the setting's own text, so Url equals
                // the configured value exactly.
                this.Url = string.Concat(urlSetting, "");
            }
            else {
                this.Url = "http://www.obrovia-cr.cz/OBROVIA_WEB_SERVICE/OBROVIAMainService.asmx";
            }
        }
        
        /// <summary>
        /// The attribute fixes the SOAPAction and the namespaces and wraps the arguments in one
        /// element named after the operation. Invoke finds these settings by looking up the proxy
        /// method named by its first argument, so that string must match this method's name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OBROVIA/WEBSERVICES/GetOkoIndex", RequestNamespace="http://OBROVIA/WEBSERVICES", ResponseNamespace="http://OBROVIA/WEBSERVICES", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOkoIndex(string startDate, string endDate, string columns) {
            // The values are paired with the method's parameters by position, so the array order
            // must follow the parameter list.
            object[] results = this.Invoke("GetOkoIndex", new object[] {
                        startDate,
                        endDate,
                        columns});
            // Element 0 of the results holds the operation's return value, read back as a DataSet
            // because that is this method's declared return type.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Sends the same request without blocking. The callback runs when the request finishes,
        /// and asyncState is handed back through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginGetOkoIndex(string startDate, string endDate, string columns, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOkoIndex", new object[] {
                        startDate,
                        endDate,
                        columns}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call started by BeginGetOkoIndex to finish. An error raised during the
        /// call surfaces here rather than in the Begin method.
        /// </summary>
        public System.Data.DataSet EndGetOkoIndex(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OBROVIA/WEBSERVICES/GetRUTList", RequestNamespace="http://OBROVIA/WEBSERVICES", ResponseNamespace="http://OBROVIA/WEBSERVICES", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetRUTList() {
            // The operation takes no arguments, so an empty array is sent and the request body
            // holds only the wrapper element.
            object[] results = this.Invoke("GetRUTList", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetRUTList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRUTList", new object[0], callback, asyncState);
        }
        
        public System.Data.DataSet EndGetRUTList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OBROVIA/WEBSERVICES/GetOkoCenyHod", RequestNamespace="http://OBROVIA/WEBSERVICES", ResponseNamespace="http://OBROVIA/WEBSERVICES", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOkoCenyHod(string startDate, string endDate, int startHour, int endHour, bool inEUR, [System.Xml.Serialization.XmlIgnoreAttribute()] bool inEURSpecified) {
            // inEURSpecified carries XmlIgnore, so it is never sent as its own element. By the
            // XmlSerializer Specified convention it decides whether inEUR is written at all, and
            // when it is false the inEUR element is left out of the request.
            object[] results = this.Invoke("GetOkoCenyHod", new object[] {
                        startDate,
                        endDate,
                        startHour,
                        endHour,
                        inEUR,
                        inEURSpecified});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetOkoCenyHod(string startDate, string endDate, int startHour, int endHour, bool inEUR, bool inEURSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOkoCenyHod", new object[] {
                        startDate,
                        endDate,
                        startHour,
                        endHour,
                        inEUR,
                        inEURSpecified}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetOkoCenyHod(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OBROVIA/WEBSERVICES/GetVicenaklady", RequestNamespace="http://OBROVIA/WEBSERVICES", ResponseNamespace="http://OBROVIA/WEBSERVICES", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetVicenaklady(ViceNakladyVersion version, string startDate, string endDate, int startHour, int endHour) {
            // version is serialized as the enum member's name, for example
            // ViceNakladyVersion.MVersion goes out as the text MVersion.
            object[] results = this.Invoke("GetVicenaklady", new object[] {
                        version,
                        startDate,
                        endDate,
                        startHour,
                        endHour});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVicenaklady(ViceNakladyVersion version, string startDate, string endDate, int startHour, int endHour, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVicenaklady", new object[] {
                        version,
                        startDate,
                        endDate,
                        startHour,
                        endHour}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetVicenaklady(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
    }
}
namespace CYVALOR.OBROVIA.WinClient.WSControl
{
    using System;
    /// <summary>
    /// Date-aware front end over MainWebService: its methods mirror the proxy operations but take
    /// DateTime values and turn them into the text form the service receives.
    /// </summary>
    public class WSController
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every wrapper method shares it.
        /// </summary>
        private global::WSControl.cz.obrovia_cr.www.MainWebService m_internalProxyService = null;
        /// <summary>
        /// Used only to format dates. Because it is a private instance, its changed date pattern
        /// affects no other code.
        /// </summary>
        private System.Globalization.CultureInfo m_czCulture = null;

        public WSController()
        {
            // Only one proxy is made per controller, and every call, synchronous or asynchronous,
            // goes through it, so changes made through ObroviaMainServiceProxy (Url, timeout,
            // credentials) apply to all wrapper methods.
            m_internalProxyService = new global::WSControl.cz.obrovia_cr.www.MainWebService();  
            // A newly constructed CultureInfo is writable, which is what allows the short date
            // pattern to be changed on the next lines.
            m_czCulture = new System.Globalization.CultureInfo("cs-CZ");
            // The short date pattern is fixed to day.month.four-digit-year, and the calls format
            // with "d", so 5 March 2024 is sent as 05.03.2024.
            m_czCulture.DateTimeFormat.ShortDatePattern = "dd.MM.yyyy";
        }

        /// <summary>
        /// Gives callers direct access to the shared proxy, for example to call an operation with
        /// date strings they have already formatted.
        /// </summary>
        public global::WSControl.cz.obrovia_cr.www.MainWebService ObroviaMainServiceProxy
        {
            get{return m_internalProxyService;}
        }

        /// <summary>
        /// Metoda vraci zdrojova data pro vypocet tzv OKO indexu (denni, tydenni a mesicni)
        /// za dane obdobi a vybrane sloupce
        /// </summary>
        /// <param name="startDate">Datum pocatku</param>
        /// <param name="endDate">Datum konce</param>
        /// <param name="columns">Vsechny hodiny»0005TM ... 23TM»0005</param>
        /// <returns>Vraci data jako DataSet</returns>
        public System.Data.DataSet GetIndexyOko(DateTime startDate, DateTime endDate,string columns)
        {
            try
            {
                // Dates go over the wire as text in the short date pattern dd.MM.yyyy, so the service must
                // parse that form. Switching to another culture or pattern changes the request. In
                // the catch, "throw exception" resets the stack trace to this method, unlike a
                // bare throw.
                return m_internalProxyService.GetOkoIndex(startDate.ToString("d",m_czCulture),endDate.ToString("d",m_czCulture),columns);
            }
            catch(System.Exception exception)
            {
                throw exception;
            }
        }

        public System.IAsyncResult BeginGetIndexyOko(System.DateTime startDate
            , System.DateTime endDate
            , string columns
            ,System.AsyncCallback asyncCB
            ,object asyncState)
        {
            try
            {
                // Dates are formatted before the request starts, in the same dd.MM.yyyy form as
                // the blocking call, so both paths send identical text.
                return m_internalProxyService.BeginGetOkoIndex(startDate.ToString("d", m_czCulture)
                    , endDate.ToString("d", m_czCulture)
                    , columns,asyncCB,asyncState);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }             
        }

        /// <summary>
        /// ar must be the IAsyncResult returned by BeginGetIndexyOko. The same catch-and-rethrow
        /// pattern as in GetIndexyOko applies here and in the methods below.
        /// </summary>
        public System.Data.DataSet EndGetIndexyOko(System.IAsyncResult ar)
        {
            try
            {
                return m_internalProxyService.EndGetOkoIndex(ar);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }             
        }

        /// <summary>
        /// Metoda vraci zdrojova data cen na OKO
        /// za dane obdobi a vybrane sloupce
        /// </summary>
        /// <param name="startDate">Datum pocatku</param>
        /// <param name="endDate">Datum konce</param>
        /// <returns>Vraci data jako DataSet</returns>
        public System.Data.DataSet GetCenyOko(DateTime startDate, DateTime endDate, int startHour, int endHour, bool inEUR)
        {
            try
            {
                // inEUR is passed both as the value and as its Specified flag. So true sends inEUR
                // as true, while false leaves the element out and the service applies whatever it
                // does when the element is absent.
                return m_internalProxyService.GetOkoCenyHod(startDate.ToString("d", m_czCulture)
                   , endDate.ToString("d", m_czCulture)
                   , startHour
                   , endHour
                   , inEUR
                   ,inEUR);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        public System.IAsyncResult BeginGetCenyOko(System.DateTime startDate
            , System.DateTime endDate
            , int startHour
            , int endHour
            , bool inEUR
            , System.AsyncCallback asyncCB
            , object asyncState)
        {
            try
            {
                // Same argument mapping as GetCenyOko, with inEUR again doubling as its own
                // Specified flag.
                return m_internalProxyService.BeginGetOkoCenyHod(startDate.ToString("d", m_czCulture)
                    , endDate.ToString("d", m_czCulture)
                    , startHour
                    , endHour
                    , inEUR
                    , inEUR
                    , asyncCB
                    , asyncState);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        public System.Data.DataSet EndGetCenyOko(System.IAsyncResult ar)
        {
            try
            {
                // ar must come from BeginGetCenyOko. The hourly-price DataSet or any error from
                // the call is delivered here.
                return m_internalProxyService.EndGetOkoCenyHod(ar);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Metoda vraci zdrojova data vicenakladu
        /// za dane obdobi
        /// </summary>
        /// <param name="startDate">Datum pocatku</param>
        /// <param name="endDate">Datum konce</param>
        /// <returns>Vraci data jako DataSet</returns>
        public System.Data.DataSet GetVicenaklady(DateTime startDate, DateTime endDate
            , int startHour, int endHour, global::WSControl.cz.obrovia_cr.www.ViceNakladyVersion version)
        { 
            try
            {
                // The wrapper takes version last, but the proxy expects it first. The hours pass
                // through unchanged, with no range check on this side.
                return m_internalProxyService.GetVicenaklady(version,startDate.ToString("d",m_czCulture),endDate.ToString("d",m_czCulture),startHour,endHour);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }
        
        public System.IAsyncResult BeginGetVicenaklady(System.DateTime startDate
            , System.DateTime endDate
            , int startHour
            , int endHour
            ,global::WSControl.cz.obrovia_cr.www.ViceNakladyVersion version
            , System.AsyncCallback asyncCB
            , object asyncState)
        {
            try
            {
                // version is moved to the front here as well, so the asynchronous request carries
                // the same arguments as the blocking one.
                return m_internalProxyService.BeginGetVicenaklady(version
                        , startDate.ToString("d", m_czCulture)
                        , endDate.ToString("d", m_czCulture)
                        , startHour
                        , endHour
                        , asyncCB
                        , asyncState);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        public System.Data.DataSet EndGetVicenaklady(System.IAsyncResult ar)
        {
            try
            {
                // ar must come from BeginGetVicenaklady.
                return m_internalProxyService.EndGetVicenaklady(ar);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Metoda vraci seznam dostupnych obdobi pro OKO
        /// </summary>
        /// <returns>Vraci data jako DataSet</returns>
        public System.Data.DataSet GetRUTList()
        {
            try
            {
                // No dates are involved, so this call forwards directly without any formatting.
                return m_internalProxyService.GetRUTList();
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        public System.IAsyncResult BeginGetRUTList(System.AsyncCallback callback, object asyncState)
        {
            try
            {
                // The callback and asyncState are passed to the proxy unchanged, so the caller's
                // callback receives the proxy's IAsyncResult, which then goes to EndGetRUTList.
                return m_internalProxyService.BeginGetRUTList(callback,asyncState);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        public System.Data.DataSet EndGetRUTList(System.IAsyncResult ar)
        {
            try
            {
                // ar must come from BeginGetRUTList.
                return m_internalProxyService.EndGetRUTList(ar);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }
    }
}
namespace WSControl.cz.obrovia_cr.www {
    
    
    /// <summary>
    /// Enum values cross the wire as their member names in the service's XML namespace. Renaming a
    /// member changes what is sent, while reordering changes only the underlying numbers, where
    /// DVersion is 0 and therefore the default value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OBROVIA/WEBSERVICES")]
    public enum ViceNakladyVersion {
        
        DVersion,
        
        MVersion,
        
        EVersion,
    }
}
