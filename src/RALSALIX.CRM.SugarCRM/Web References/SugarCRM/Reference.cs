/*
 * Typed SOAP proxy and the message classes it exchanges. Each sugarsoap method packs its arguments
 * into an object array in declaration order, passes it with the operation name to
 * SoapHttpClientProtocol.Invoke and casts the first returned element to its result type. login is
 * the only call without a session string; logout, get_user_id, get_entry_list and set_entry each
 * take one as their first argument. The message classes are plain public fields that XmlSerializer
 * writes and reads as SOAP-encoded elements, with records carried as arrays of name_value pairs.
 */
namespace RALSALIX.CRM.SugarCRM {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Client of SugarCRM's SOAP interface (soap.php): RPC style, encoded, with only the calls the
    /// plug-in makes.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="sugarsoapBinding", Namespace="http://www.sugarcrm.com/sugarcrm")]
    public partial class sugarsoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.sugarcrm.com/sugarcrm/login", RequestNamespace="http://www.sugarcrm.com/sugarcrm", ResponseNamespace="http://www.sugarcrm.com/sugarcrm")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public set_entry_result login(user_auth user_auth, string application_name) {
            // Invoke finds this method's metadata by the name "login", so the string must match
            // the method name and the array must follow the parameter order; a SOAP fault from the
            // server surfaces as a SoapException thrown here.
            object[] results = this.Invoke("login", new object[] {
                        user_auth,
                        application_name});
            // Element 0 holds the return value, named "return" by the attribute above; any
            // mismatch between the response and set_entry_result fails in deserialization before
            // this cast.
            return ((set_entry_result)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.sugarcrm.com/sugarcrm/logout", RequestNamespace="http://www.sugarcrm.com/sugarcrm", ResponseNamespace="http://www.sugarcrm.com/sugarcrm")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public error_value logout(string session) {
            object[] results = this.Invoke("logout", new object[] {
                        session});
            return ((error_value)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.sugarcrm.com/sugarcrm/get_user_id", RequestNamespace="http://www.sugarcrm.com/sugarcrm", ResponseNamespace="http://www.sugarcrm.com/sugarcrm")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string get_user_id(string session) {
            object[] results = this.Invoke("get_user_id", new object[] {
                        session});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The attribute's action and namespaces must stay identical to the server's definitions,
        /// or the request is not matched to the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.sugarcrm.com/sugarcrm/get_entry_list", RequestNamespace="http://www.sugarcrm.com/sugarcrm", ResponseNamespace="http://www.sugarcrm.com/sugarcrm")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public get_entry_list_result get_entry_list(string session, string module_name, string query, string order_by, int offset, string[] select_fields, int max_results, int deleted) {
            // The three int arguments are sent as SOAP integers in their positional slots, so
            // reordering the parameters changes what the server receives.
            object[] results = this.Invoke("get_entry_list", new object[] {
                        session,
                        module_name,
                        query,
                        order_by,
                        offset,
                        select_fields,
                        max_results,
                        deleted});
            return ((get_entry_list_result)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.sugarcrm.com/sugarcrm/set_entry", RequestNamespace="http://www.sugarcrm.com/sugarcrm", ResponseNamespace="http://www.sugarcrm.com/sugarcrm")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public set_entry_result set_entry(string session, string module_name, name_value[] name_value_list) {
            // Fields are sent as name_value pairs rather than as a typed record, so any field name
            // the server accepts can be passed without changing this class.
            object[] results = this.Invoke("set_entry", new object[] {
                        session,
                        module_name,
                        name_value_list});
            return ((set_entry_result)(results[0]));
        }
    }
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.sugarcrm.com/sugarcrm")]
    public partial class user_auth {
        public string user_name;
        public string password;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.sugarcrm.com/sugarcrm")]
    public partial class error_value {
        public string number;
        public string description;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.sugarcrm.com/sugarcrm")]
    public partial class set_entry_result {
        public string id;
        /// <summary>
        /// Each result carries both its payload and an error_value, so a reply can describe a
        /// failure without a SOAP fault being thrown.
        /// </summary>
        public error_value error;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.sugarcrm.com/sugarcrm")]
    public partial class name_value {
        public string name;
        public string value;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.sugarcrm.com/sugarcrm")]
    public partial class entry_value {
        public string id;
        /// <summary>
        /// One record's fields, as the same name and value pairs that set_entry sends.
        /// </summary>
        public name_value[] name_value_list;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.sugarcrm.com/sugarcrm")]
    public partial class get_entry_list_result {
        public entry_value[] entry_list;
        public error_value error;
    }
}
