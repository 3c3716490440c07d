/*
 * Defines two SOAP client classes for the same WhereIs binding, and the data types they exchange.
 * WhereIsWse derives from the WSE client protocol, which gives callers a RequestSoapContext for
 * tokens and signatures; its GetAllRecords takes a format and a previous version and returns a
 * string. WhereIs is a plain HTTP SOAP client whose GetAllRecords takes no arguments and returns
 * GeoLocation records. Each operation packs its arguments into an object array in parameter order,
 * passes the operation name to Invoke or BeginInvoke, and casts the first result element to the
 * return type. Operations marked SoapHeader send the DBVersionHeaderValue field as a header.
 */
#pragma warning disable 1591

namespace Jalbevo.GeoBlock.Service {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WhereIsSoap", Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    public class WhereIsWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        /// <remarks/>
        public DBVersionHeader DBVersionHeaderValue;
        
        /// <remarks/>
        public WhereIsWse() {
            // The constructor sets a default endpoint. The updater replaces Url from its own
            // settings before calling, so this value matters only when nothing else is assigned.
            this.Url = "http://localhost/WhereIs/WhereIs.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/LookupFlag", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public string LookupFlag(FlagSize size, string countryCode) {
            // Invoke matches the array to the method's parameters by position, so the order here
            // must follow the signature: size first, then the country code. With the Bare
            // parameter style, each argument becomes its own element in the SOAP body instead of
            // being wrapped in an operation element.
            object[] results = this.Invoke("LookupFlag", new object[] {
                        size,
                        countryCode});
            // Invoke returns the return value first, followed by any out parameters; with none
            // declared, index 0 is the only entry.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupFlag(FlagSize size, string countryCode, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke returns at once. The callback runs when the reply arrives and must pass
            // the same IAsyncResult to EndLookupFlag to get the string.
            return this.BeginInvoke("LookupFlag", new object[] {
                        size,
                        countryCode}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLookupFlag(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call to finish, rethrows any fault it raised, and returns a
            // result array shaped like the one from Invoke.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/LookupCountry", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBVersionHeaderValue")]
        public string LookupCountry(string ip) {
            // Because of the SoapHeader attribute above, the current DBVersionHeaderValue, with
            // its verid, is written into this request's headers. Assign it before the call so the
            // service receives the intended version.
            object[] results = this.Invoke("LookupCountry", new object[] {
                        ip});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupCountry(string ip, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke resolves the operation by the name LookupCountry, so the asynchronous
            // form carries the same header as the synchronous one.
            return this.BeginInvoke("LookupCountry", new object[] {
                        ip}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLookupCountry(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/LookupCountries", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBVersionHeaderValue")]
        public string[] LookupCountries(string[] ips) {
            // The whole IP array travels as one argument, so all addresses go to the service in a
            // single request rather than one call per address.
            object[] results = this.Invoke("LookupCountries", new object[] {
                        ips});
            // The reply is deserialized as a string array and returned unchanged; the code does no
            // further checks on it.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupCountries(string[] ips, System.AsyncCallback callback, object asyncState) {
            // The array reference is captured in the argument list now and serialized when the
            // request is sent.
            return this.BeginInvoke("LookupCountries", new object[] {
                        ips}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndLookupCountries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBVersionHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/LookupFullInfo", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public FullInfo LookupFullInfo(string ip) {
            // FullInfo is filled from the reply's elements by name. Any field missing from the
            // reply keeps its default: 0 for the numeric fields and null for the strings.
            object[] results = this.Invoke("LookupFullInfo", new object[] {
                        ip});
            return ((FullInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupFullInfo(string ip, System.AsyncCallback callback, object asyncState) {
            // Uses the same header mapping as LookupFullInfo, because the operation is looked up
            // by name.
            return this.BeginInvoke("LookupFullInfo", new object[] {
                        ip}, callback, asyncState);
        }
        
        /// <remarks/>
        public FullInfo EndLookupFullInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FullInfo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/GetAvailableDBVersions", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public DBVersion[] GetAvailableDBVersions() {
            // An empty argument array matches the parameterless signature. The return attribute
            // declares the items of the DBVersion array non-nullable; each item holds an id, a
            // date, info text and an md5hash string.
            object[] results = this.Invoke("GetAvailableDBVersions", new object[0]);
            return ((DBVersion[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAvailableDBVersions(System.AsyncCallback callback, object asyncState) {
            // No arguments are captured; only the callback and state are passed through to
            // BeginInvoke.
            return this.BeginInvoke("GetAvailableDBVersions", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public DBVersion[] EndGetAvailableDBVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DBVersion[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/GetAllCountryNameList", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public Country[] GetAllCountryNameList() {
            // Country codes, including Number, are all strings, so they are kept as the text the
            // service sends, without numeric conversion.
            object[] results = this.Invoke("GetAllCountryNameList", new object[0]);
            return ((Country[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllCountryNameList(System.AsyncCallback callback, object asyncState) {
            // This operation has no SoapHeader attribute, so no DBVersionHeader is sent with it,
            // in either the synchronous or the asynchronous form.
            return this.BeginInvoke("GetAllCountryNameList", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public Country[] EndGetAllCountryNameList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Country[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBVersionHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/GetAllRecords", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public string GetAllRecords(DatabaseFormat format, int previousVersion) {
            // In WhereIsWse this operation returns a string, which the updater uses as a download
            // URL after calling with Binary and 0. The DatabaseFormat value is serialized by its
            // member name, Binary or TabSeparated. The header field is sent as well.
            object[] results = this.Invoke("GetAllRecords", new object[] {
                        format,
                        previousVersion});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllRecords(DatabaseFormat format, int previousVersion, System.AsyncCallback callback, object asyncState) {
            // Argument order here must match the synchronous form: format, then previousVersion.
            return this.BeginInvoke("GetAllRecords", new object[] {
                        format,
                        previousVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetAllRecords(System.IAsyncResult asyncResult) {
            // The result is cast to string, matching the synchronous signature of this class's
            // GetAllRecords.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WhereIsSoap", Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    public class WhereIs : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public DBVersionHeader DBVersionHeaderValue;
        
        /// <remarks/>
        public WhereIs() {
            // WhereIs differs from WhereIsWse only in its base class and in GetAllRecords. It has
            // no RequestSoapContext, so the updater's token and signature setup needs the WSE
            // class instead.
            this.Url = "http://localhost/WhereIs/WhereIs.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/LookupFlag", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public string LookupFlag(FlagSize size, string countryCode) {
            // Same request shape as WhereIsWse.LookupFlag: size, then country code, as bare body
            // elements.
            object[] results = this.Invoke("LookupFlag", new object[] {
                        size,
                        countryCode});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupFlag(FlagSize size, string countryCode, System.AsyncCallback callback, object asyncState) {
            // The FlagSize value is serialized by its member name, Small_18x12 or Large_25x15.
            return this.BeginInvoke("LookupFlag", new object[] {
                        size,
                        countryCode}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLookupFlag(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/LookupCountry", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBVersionHeaderValue")]
        public string LookupCountry(string ip) {
            // The DBVersionHeaderValue field of this instance is sent as a header. It is separate
            // from the field of the same name on any WhereIsWse instance.
            object[] results = this.Invoke("LookupCountry", new object[] {
                        ip});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupCountry(string ip, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LookupCountry", new object[] {
                        ip}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLookupCountry(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/LookupCountries", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBVersionHeaderValue")]
        public string[] LookupCountries(string[] ips) {
            // As in LookupCountry, the header field is sent with the request, and the IPs go
            // together in one call.
            object[] results = this.Invoke("LookupCountries", new object[] {
                        ips});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupCountries(string[] ips, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LookupCountries", new object[] {
                        ips}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndLookupCountries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/LookupFullInfo", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBVersionHeaderValue")]
        public FullInfo LookupFullInfo(string ip) {
            // The attributes appear in a different order from WhereIsWse, but the effect is the
            // same: the header is sent and FullInfo is read by element name.
            object[] results = this.Invoke("LookupFullInfo", new object[] {
                        ip});
            return ((FullInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupFullInfo(string ip, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LookupFullInfo", new object[] {
                        ip}, callback, asyncState);
        }
        
        /// <remarks/>
        public FullInfo EndLookupFullInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FullInfo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/GetAvailableDBVersions", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public DBVersion[] GetAvailableDBVersions() {
            // Returns the same DBVersion array as the WSE client, with items declared
            // non-nullable.
            object[] results = this.Invoke("GetAvailableDBVersions", new object[0]);
            return ((DBVersion[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAvailableDBVersions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAvailableDBVersions", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public DBVersion[] EndGetAvailableDBVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DBVersion[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/GetAllCountryNameList", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public Country[] GetAllCountryNameList() {
            // Unlike the lookup operations, this call sends no version header.
            object[] results = this.Invoke("GetAllCountryNameList", new object[0]);
            return ((Country[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllCountryNameList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllCountryNameList", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public Country[] EndGetAllCountryNameList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Country[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBVersionHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tometasoftware.com/webservices/WhereIs/1.0/GetAllRecords", RequestNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", ResponseNamespace="http://tometasoftware.com/webservices/WhereIs/1.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public GeoLocation[] GetAllRecords() {
            // This overload takes no arguments and returns the records as GeoLocation objects
            // carried in the reply itself, not a location to download. Each record has StartIP,
            // EndIP and Country as strings. The header attribute still sends DBVersionHeaderValue.
            object[] results = this.Invoke("GetAllRecords", new object[0]);
            return ((GeoLocation[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllRecords(System.AsyncCallback callback, object asyncState) {
            // Because the operation name matches the overload above, the asynchronous call reads
            // its reply as GeoLocation items.
            return this.BeginInvoke("GetAllRecords", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public GeoLocation[] EndGetAllRecords(System.IAsyncResult asyncResult) {
            // The cast to GeoLocation[] matches this class's GetAllRecords. The WSE class casts
            // the same operation name to string, because each class declares its own signature.
            object[] results = this.EndInvoke(asyncResult);
            return ((GeoLocation[])(results[0]));
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tometasoftware.com/webservices/WhereIs/1.0", IsNullable=false)]
    public class DBVersionHeader : System.Web.Services.Protocols.SoapHeader {

        /// <remarks/>
        public int verid;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    public class GeoLocation {
        
        /// <remarks/>
        public string StartIP;
        
        /// <remarks/>
        public string EndIP;
        
        /// <remarks/>
        public string Country;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    public class Country {
        
        /// <remarks/>
        public string Code;
        
        /// <remarks/>
        public string Code3;
        
        /// <remarks/>
        public string Number;
        
        /// <remarks/>
        public string Name;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    public class DBVersion {
        
        /// <remarks/>
        public int id;
        
        /// <remarks/>
        public System.DateTime downloadDate;
        
        /// <remarks/>
        public string info;
        
        /// <remarks/>
        public string md5hash;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    public class FullInfo {
        
        /// <remarks/>
        public string countryCode;
        
        /// <remarks/>
        public string countryCode3;
        
        /// <remarks/>
        public string countryName;
        
        /// <remarks/>
        public string regionCode;
        
        /// <remarks/>
        public string regionName;
        
        /// <remarks/>
        public string city;
        
        /// <remarks/>
        public string postalCode;
        
        /// <remarks/>
        public double latitude;
        
        /// <remarks/>
        public double longitude;
        
        /// <remarks/>
        public int dmaCode;
        
        /// <remarks/>
        public int areaCode;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    public enum DatabaseFormat {
        
        /// <remarks/>
        Binary,
        
        /// <remarks/>
        TabSeparated,
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tometasoftware.com/webservices/WhereIs/1.0")]
    public enum FlagSize {
        
        /// <remarks/>
        Small_18x12,
        
        /// <remarks/>
        Large_25x15,
    }
}

#pragma warning restore 1591
