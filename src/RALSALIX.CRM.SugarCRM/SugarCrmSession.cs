/*
 * Holds one SOAP session with a SugarCRM server and provides the operations the plug-in needs:
 * login and logout, lookups that return a Contact, opening records or call logs in a browser, and
 * creating contacts. Login must come first. It stores the login result, whose id every later call
 * passes to the server or to ContactFinder. The test, lookup, display and create methods throw a
 * NotLoggedIn error while that result is null, and StoreCallInformation does the same whenever it
 * acts. Browser links are made by turning the SOAP endpoint back into index.php, appending module
 * and action parameters and passing the result to launchUrl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services.Protocols;

using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
    class SugarCrmSession
    {
        private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");
        private RALSALIX.CRM.SugarCRM.sugarsoap soap;
        /// <summary>
        /// Set by a successful Login and cleared by Logout or by a failed Login; its id is the
        /// session id for all server calls.
        /// </summary>
        private RALSALIX.CRM.SugarCRM.set_entry_result loginResult;
        /// <summary>
        /// True only between a successful Login and the next Logout.
        /// </summary>
        private bool isActive;

        /// <summary>
        /// "{0,2:x2}" writes each byte as two lowercase hex digits, so byte 10 becomes "0a" and a
        /// 16-byte MD5 hash becomes 32 characters.
        /// </summary>
        private string convertToHexadecimal( byte[] data )
        {
            StringBuilder result = new StringBuilder();

            for ( int i = 0; i < data.Length; i++ )
            {
                result.AppendFormat( "{0,2:x2}", data[ i ] );
            }

            return result.ToString();
        }

        /// <summary>
        /// Hashes the bytes of text in the system default encoding, so the digest of a non-ASCII
        /// password depends on that code page.
        /// </summary>
        private string computeMd5( string text )
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            byte[] clearText = System.Text.Encoding.Default.GetBytes( text );

            byte[] encodedText = md5.ComputeHash( clearText );
            md5.Dispose();

            return convertToHexadecimal( encodedText );
        }

        /// <summary>
        /// With "T", the default, the URL goes to the shell. Any other value runs the CustomBrowser
        /// program with the URL as its argument and throws when that setting is empty.
        /// </summary>
        private void launchUrl( string url )
        {
            if ( configurationManager.GetValue( "SugarCRM Plug-in", "UseDefaultBrowser", "T" ) == "T" )
            {
                System.Diagnostics.Process.Start( url );
            }
            else
            {
                string customBrowser = configurationManager.GetValue( "SugarCRM Plug-in", "CustomBrowser", "" );
                if ( string.IsNullOrEmpty( customBrowser ) )
                {
                    throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.CustomBrowserIsEmpty" ) );
                }

                System.Diagnostics.Process.Start( customBrowser, url );
            }
        }

        private RALSALIX.CRM.SugarCRM.name_value createNameValue( string name, string value )
        {
            RALSALIX.CRM.SugarCRM.name_value result = new RALSALIX.CRM.SugarCRM.name_value();
            result.name = name;
            result.value = value;
            return result;
        }

        /// <summary>
        /// Uses the same settings mapping as the contact lookup, so created contacts are written to
        /// the columns that lookups read.
        /// </summary>
        private string getFieldName( string fieldMappingConfigName, string defaultValue, string fieldMappingCustomFieldName )
        {
            string fieldName = configurationManager.GetValue( "SugarCRM Plug-in", fieldMappingConfigName, defaultValue );

            if ( fieldName == "custom field" )
            {
                return configurationManager.GetValue( "SugarCRM Plug-in", fieldMappingCustomFieldName, "" );
            }

            return fieldName;
        }

        public SugarCrmSession()
        {
            this.soap = new RALSALIX.CRM.SugarCRM.sugarsoap();
            // The setting is in seconds and the client timeout is in milliseconds, so the default
            // 20 gives 20000. A non-numeric value throws here.
            this.soap.Timeout = 1000 * Convert.ToInt32( configurationManager.GetValue( "SugarCRM Plug-in", "ConnectionTimeout", "20" ) );
        }

        public bool IsActive
        {
            get
            {
                return isActive;
            }
        }

        public void Login( string server, int port, string userName, string password )
        {
            // The endpoint is the SugarCrmUrl setting with index.php replaced by soap.php; the
            // link builders reverse this replacement.
            soap.Url = configurationManager.GetValue( "SugarCRM Plug-in", "SugarCrmUrl", "" ).Replace( "index.php", "soap.php" );

            RALSALIX.CRM.SugarCRM.user_auth authInfo = new RALSALIX.CRM.SugarCRM.user_auth();
            authInfo.user_name = userName;
            // The password is sent as an MD5 hex digest unless SendPassworkInPlainText is exactly
            // "True".
            authInfo.password = ( configurationManager.GetValue( "SugarCRM Plug-in", "SendPassworkInPlainText", "False" ) == "True" ) ? password : computeMd5( password );

            // If this call throws, loginResult and isActive keep their previous values.
            loginResult = soap.login( authInfo, "3CX SugarCRM plug-in" );

            RALSALIX.CRM.SugarCRM.error_value errorValue = loginResult.error;
            if ( errorValue != null )
            {
                // An error number of 0, or no error object at all, counts as success; the number
                // must parse as an integer.
                if ( Convert.ToInt32( errorValue.number ) != 0 )
                {
                    // A failed login holds no session, so later calls throw NotLoggedIn.
                    loginResult = null;
                    throw new ApplicationException( errorValue.description );
                }
            }

            isActive = true;
        }

        /// <summary>
        /// Does nothing when not logged in. Otherwise it ends the server session and resets both
        /// fields; if the server call throws, the state is kept.
        /// </summary>
        public void Logout()
        {
            if ( loginResult != null )
            {
                soap.logout( loginResult.id );
                loginResult = null;
                isActive = false;
            }
        }

        /// <summary>
        /// Success is only the absence of an exception; any fault from the server call reaches the
        /// caller.
        /// </summary>
        public void ConnectivityTest()
        {
            if ( loginResult == null )
            {
                throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.NotLoggedIn" ) );
            }

            soap.get_user_id( loginResult.id );
        }

        /// <summary>
        /// Exact mode makes one lookup. Loose mode calls ContactFinder with argument 4 and, if that
        /// finds nothing, again with 2. Only the Contact is returned; the record id and type are
        /// used only for the optional call log.
        /// </summary>
        public Contact GetContactInformation( string contactNumber, bool exactMatch )
        {
            if ( loginResult == null )
            {
                throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.NotLoggedIn" ) );
            }

            ContactFinder contactFinder = new ContactFinder( soap, loginResult.id );

            ExtendedContact extendedContact = null;

            if ( exactMatch )
            {
                extendedContact = contactFinder.GetContactInformation( contactNumber );
            }
            else
            {
                extendedContact = contactFinder.GetContactInformation( contactNumber, 4 );
                if ( extendedContact == null )
                {
                    extendedContact = contactFinder.GetContactInformation( contactNumber, 2 );
                }
            }

            if ( extendedContact != null )
            {
                if ( configurationManager.GetValue( "SugarCRM Plug-in", "OpenCallLogOnCallStart", "F" ) == "T" )
                {
                    // The state is NotAnswered, so openCallLog uses the fixed 15 minutes
                    // and never subtracts from DateTime.MaxValue.
                    this.openCallLog( extendedContact, CallTypes.Inbound, CallStates.NotAnswered, DateTime.Now, DateTime.MaxValue );
                }
                return extendedContact.Contact;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The three id lookups share this shape: check the session, delegate to ContactFinder,
        /// then unwrap the Contact or return null when nothing is found.
        /// </summary>
        public Contact GetContactInformationByLeadId( string phoneType, string leadId )
        {
            if ( loginResult == null )
            {
                throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.NotLoggedIn" ) );
            }

            ContactFinder contactFinder = new ContactFinder( soap, loginResult.id );
            ExtendedContact extendedContact = contactFinder.GetContactInformationByLeadId( phoneType, leadId );

            if ( extendedContact == null )
            {
                return null;
            }

            return extendedContact.Contact;
        }

        public Contact GetContactInformationByContactId( string phoneType, string contactId )
        {
            if ( loginResult == null )
            {
                throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.NotLoggedIn" ) );
            }

            ContactFinder contactFinder = new ContactFinder( soap, loginResult.id );
            ExtendedContact extendedContact = contactFinder.GetContactInformationByContactId( phoneType, contactId );

            if ( extendedContact == null )
            {
                return null;
            }

            return extendedContact.Contact;
        }

        public Contact GetContactInformationByAccountId( string phoneType, string accountId )
        {
            if ( loginResult == null )
            {
                throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.NotLoggedIn" ) );
            }

            ContactFinder contactFinder = new ContactFinder( soap, loginResult.id );
            ExtendedContact extendedContact = contactFinder.GetContactInformationByAccountId( phoneType, accountId );

            if ( extendedContact == null )
            {
                return null;
            }

            return extendedContact.Contact;
        }

        /// <summary>
        /// Builds the link to the call edit view with the direction, the start time in local time
        /// as DD-MM-YYYY%20HH:MM, a duration and the parent record.
        /// </summary>
        private void openCallLog( ExtendedContact extendedContact, CallTypes callType, CallStates callState, DateTime startDt, DateTime endDt )
        {
            string url = soap.Url.Replace( "soap.php", "index.php" ) + "?module=Calls&action=EditView&return_module=Calls&return_action=DetailView";

            url += ( callType == CallTypes.Inbound ) ? "&direction=Inbound" : "&direction=Outbound";
            url += string.Format( "&date_start={0:D2}-{1:D2}-{2:D4}%20{3:D2}:{4:D2}", startDt.Day, startDt.Month, startDt.Year, startDt.Hour, startDt.Minute );

            if ( callState == CallStates.Answered )
            {
                // Only answered calls use the real length. Hours come from TimeSpan.Hours, so
                // whole days are dropped. Minutes become 45 at 45 or more, 30 at 30 to 44, and 15
                // otherwise. Example: 1 h 38 min gives 1 hour and 30 minutes; 7 min gives 0 and
                // 15.
                TimeSpan duration = endDt - startDt;
                url += string.Format( "&duration_hours={0}&duration_minutes={1}", duration.Hours, duration.Minutes >= 45 ? 45 : ( duration.Minutes >= 30 ? 30 : 15 ) );
            }
            else
            {
                url += "&duration_hours=0&duration_minutes=15";
            }

            // The parent name is the first and last name joined by a space and URL-encoded; a
            // contact type other than these three adds no parent.
            switch ( extendedContact.ContactType )
            {
                case ContactTypes.Account:
                    url += string.Format( "&parent_type=Accounts&parent_name={0}&parent_id={1}", HttpUtility.UrlEncode( extendedContact.Contact.FirstName + " " + extendedContact.Contact.LastName ), extendedContact.Id );
                    break;
                case ContactTypes.Contact:
                    url += string.Format( "&parent_type=Contacts&parent_name={0}&parent_id={1}", HttpUtility.UrlEncode( extendedContact.Contact.FirstName + " " + extendedContact.Contact.LastName ), extendedContact.Id );
                    break;
                case ContactTypes.Lead:
                    url += string.Format( "&parent_type=Leads&parent_name={0}&parent_id={1}", HttpUtility.UrlEncode( extendedContact.Contact.FirstName + " " + extendedContact.Contact.LastName ), extendedContact.Id );
                    break;
            }

            this.launchUrl( url );
        }

        /// <summary>
        /// Finds the record again by the contact's phone number and throws ContactNotFound when
        /// nothing matches. The link opens that record's detail view in its module.
        /// </summary>
        public void ShowContactRecord( Contact contact )
        {
            if ( loginResult == null )
            {
                throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.NotLoggedIn" ) );
            }

            ContactFinder contactFinder = new ContactFinder( soap, loginResult.id );
            ExtendedContact extendedContact = contactFinder.GetContactInformation( contact.Phone.Number );
            if ( extendedContact == null )
            {
                throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.ContactNotFound" ) );
            }

            string url = soap.Url.Replace( "soap.php", "index.php" );
            switch ( extendedContact.ContactType )
            {
                case ContactTypes.Account:
                    url += string.Format( "?module=Accounts&offset=1&return_module=Accounts&action=DetailView&record={0}", extendedContact.Id );
                    break;
                case ContactTypes.Contact:
                    url += string.Format( "?module=Contacts&offset=1&return_module=Contacts&action=DetailView&record={0}", extendedContact.Id );
                    break;
                case ContactTypes.Lead:
                    url += string.Format( "?module=Leads&offset=1&return_module=Leads&action=DetailView&record={0}", extendedContact.Id );
                    break;
            }

            this.launchUrl( url );
        }

        /// <summary>
        /// Each mapped field is sent even when its value is empty. The phone goes to one column
        /// chosen by its type, and Other or any unlisted type goes to phone_other.
        /// </summary>
        public void CreateContactRecord( Contact contact )
        {
            if ( loginResult == null )
            {
                throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.NotLoggedIn" ) );
            }

            List<RALSALIX.CRM.SugarCRM.name_value> contactFields = new List<RALSALIX.CRM.SugarCRM.name_value>();

            contactFields.Add( this.createNameValue( this.getFieldName( "FieldMappingFirstName", "first_name", "FieldMappingCustomFirstName" ), contact.FirstName ) );
            contactFields.Add( this.createNameValue( this.getFieldName( "FieldMappingLastName", "last_name", "FieldMappingCustomLastName" ), contact.LastName ) );
            contactFields.Add( this.createNameValue( this.getFieldName( "FieldMappingCompany", "account_name", "FieldMappingCustomCompany" ), contact.Company ) );
            contactFields.Add( this.createNameValue( this.getFieldName( "FieldMappingJobTitle", "title", "FieldMappingCustomJobTitle" ), contact.JobTitle ) );
            contactFields.Add( this.createNameValue( this.getFieldName( "FieldMappingEMail", "email1", "FieldMappingCustomEMail" ), contact.Email ) );
            contactFields.Add( this.createNameValue( this.getFieldName( "FieldMappingAddress", "primary_address_street", "FieldMappingCustomAddress" ), contact.Address ) );

            switch ( contact.Phone.Type )
            {
                case PhoneTypes.Business:
                    contactFields.Add( this.createNameValue( "phone_work", contact.Phone.Number ) );
                    break;
                case PhoneTypes.Home:
                    contactFields.Add( this.createNameValue( "phone_home", contact.Phone.Number ) );
                    break;
                case PhoneTypes.Mobile:
                    contactFields.Add( this.createNameValue( "phone_mobile", contact.Phone.Number ) );
                    break;
                default:
                    contactFields.Add( this.createNameValue( "phone_other", contact.Phone.Number ) );
                    break;
            }


            // result.id holds the new record's id, which the edit link below uses.
            RALSALIX.CRM.SugarCRM.set_entry_result result = soap.set_entry( loginResult.id, "Contacts", contactFields.ToArray() );

            RALSALIX.CRM.SugarCRM.error_value errorValue = result.error;
            if ( errorValue != null )
            {
                if ( Convert.ToInt32( errorValue.number ) != 0 )
                {
                    throw new ApplicationException( errorValue.description );
                }
            }

            // With the default "T" the new contact opens in its edit view.
            if ( configurationManager.GetValue( "SugarCRM Plug-in", "OpenCreatedContact", "T" ) == "T" )
            {
                string url = soap.Url.Replace( "soap.php", "index.php" ) + "?module=Contacts&action=EditView&return_module=Contacts&return_action=index&record=" + result.id;
                this.launchUrl( url );
            }
        }

        /// <summary>
        /// Acts only when OpenCallLogOnCallStart is "F", the default. With "T" the log was already
        /// opened during GetContactInformation, and any other value opens no log at either point.
        /// </summary>
        public void StoreCallInformation( CallInformation callInformation )
        {
            if ( configurationManager.GetValue( "SugarCRM Plug-in", "OpenCallLogOnCallStart", "F" ) == "F" )
            {
                if ( loginResult == null )
                {
                    throw new ApplicationException( LocalizedResourceManager.GetString( "SugarCRM Plugin", "SugarCrmSession.Error.NotLoggedIn" ) );
                }

                ContactFinder contactFinder = new ContactFinder( soap, loginResult.id );
                ExtendedContact extendedContact = contactFinder.GetContactInformation( callInformation.Contact.Phone.Number );
                if ( extendedContact == null )
                {
                    // A number that cannot be found is only written to SugarCRM.log, and the
                    // method returns without throwing.
                    LogHelper.Log( @"SugarCRM.log", "Error storing call information: contact with phone number '" + callInformation.Contact.Phone.Number + "' could not be found." );
                    return;
                }

                this.openCallLog( extendedContact, callInformation.CallType, callInformation.CallState, callInformation.Start, callInformation.End );
            }
        }
    }
}
