/*
 * Looks up SugarCRM Contacts records by record id, by exact phone number or by a trailing-digits
 * pattern, and turns a matching record into an ExtendedContact of type Contact. Each constructor
 * builds the query once. The name, company, title, email and address columns come from the plug-in
 * settings, where the value "custom field" points to a second setting that names the real column.
 * getColumns requests the id, every address part and six phone columns plus those mapped columns,
 * and ProcessRecord reads the same mapped names back, so the two must stay in step. Deciding
 * whether a phone fits is left to the base class's match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
    public class ContactLookupInfo : AbsLookupInfo
    {
        private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");
        private const string moduleName = "Contacts";

        /// <summary>
        /// Resolved from the settings in every constructor before any other use; a "custom field"
        /// mapping with no column name configured resolves to an empty string.
        /// </summary>
        private string firstNameColumnName;
        private string lastNameColumnName;
        private string accountNameColumnName;
        private string titleColumnName;
        private string emailColumnName;
        private string addressColumnName;
        /// <summary>
        /// Name of the single phone column that ProcessRecord reads; when it is empty, all six
        /// phone columns are scanned.
        /// </summary>
        private string phoneType;

        private string query;

        /// <summary>
        /// Example: with FieldMappingJobTitle unset the result is "title". With it set to "custom
        /// field" and FieldMappingCustomJobTitle set to "title_c", the result is "title_c".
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

        private void initializeColumnNames()
        {
            this.firstNameColumnName = this.getFieldName( "FieldMappingFirstName", "first_name", "FieldMappingCustomFirstName" );
            this.lastNameColumnName = this.getFieldName( "FieldMappingLastName", "last_name", "FieldMappingCustomLastName" );
            this.accountNameColumnName = this.getFieldName( "FieldMappingCompany", "account_name", "FieldMappingCustomCompany" );
            this.titleColumnName = this.getFieldName( "FieldMappingJobTitle", "title", "FieldMappingCustomJobTitle" );
            this.emailColumnName = this.getFieldName( "FieldMappingEMail", "email1", "FieldMappingCustomEMail" );
            this.addressColumnName = this.getFieldName( "FieldMappingAddress", "primary_address_street", "FieldMappingCustomAddress" );
        }

        /// <summary>
        /// This list sets the order of the OR clauses in the number queries; ProcessRecord's scan
        /// follows the record's own field order instead.
        /// </summary>
        private string[] getTelephoneFieldNames()
        {
            return new string[] { "phone_home", "phone_mobile", "phone_work", "phone_other", "phone_fax", "assistant_phone" };
        }

        /// <summary>
        /// Compares exact strings in priority order. Work, fax and assistant give Business before
        /// home and mobile are checked, so a number stored as both work and mobile is Business.
        /// phone_other, or no equal field, gives Other. An empty telephone equals an absent or
        /// empty phone_work and therefore gives Business.
        /// </summary>
        private PhoneTypes getPhoneType( string telephone, RALSALIX.CRM.SugarCRM.name_value[] fieldArray )
        {
            if ( ( telephone == this.getFieldValue( fieldArray, "phone_work" ) ) ||
                    ( telephone == this.getFieldValue( fieldArray, "phone_fax" ) ) ||
                     ( telephone == this.getFieldValue( fieldArray, "assistant_phone" ) ) )
            {
                return PhoneTypes.Business;
            }

            if ( telephone == this.getFieldValue( fieldArray, "phone_home" ) )
            {
                return PhoneTypes.Home;
            }

            if ( telephone == this.getFieldValue( fieldArray, "phone_mobile" ) )
            {
                return PhoneTypes.Mobile;
            }

            return PhoneTypes.Other;
        }

        protected override string getQuery()
        {
            return query;
        }

        /// <summary>
        /// Fixed columns come first, and a mapped column already in the list, such as the default
        /// primary_address_street, is not added again. With all defaults the result holds 17 names.
        /// </summary>
        protected override string[] getColumns()
        {
            List<string> columns = new List<string>();
            columns.AddRange( new string[] {"id", 
                                            "primary_address_street",
                                            "primary_address_city",
                                            "primary_address_state",
                                            "primary_address_postalcode",
                                            "primary_address_country",
                                            "phone_home",
                                            "phone_mobile",
                                            "phone_work",
                                            "phone_other",
                                            "phone_fax",
                                            "assistant_phone"} );

            if ( !columns.Contains( this.firstNameColumnName ) )
            {
                columns.Add( this.firstNameColumnName );
            }

            if ( !columns.Contains( this.lastNameColumnName ) )
            {
                columns.Add( this.lastNameColumnName );
            }

            if ( !columns.Contains( this.accountNameColumnName ) )
            {
                columns.Add( this.accountNameColumnName );
            }

            if ( !columns.Contains( this.titleColumnName ) )
            {
                columns.Add( this.titleColumnName );
            }

            if ( !columns.Contains( this.emailColumnName ) )
            {
                columns.Add( this.emailColumnName );
            }

            if ( !columns.Contains( this.addressColumnName ) )
            {
                columns.Add( this.addressColumnName );
            }

            return columns.ToArray();
        }

        #region Implementation of the public interface
        /// <summary>
        /// Id lookup: the base gets no number, so match accepts whatever the phoneType column
        /// holds, even an empty value. The query selects the record with this id.
        /// </summary>
        public ContactLookupInfo( string phoneType, string contactId )
            : base( ContactLookupInfo.moduleName )
        {
            this.initializeColumnNames();

            this.phoneType = phoneType;
            query = "contacts.id = '" + this.escapeQueryValue( contactId ) + "'";
        }

        /// <summary>
        /// Exact number lookup: six equality clauses joined by OR, such as
        /// contacts.phone_home='555' OR contacts.phone_mobile='555' and so on through
        /// assistant_phone.
        /// </summary>
        public ContactLookupInfo( int resultIndex, string contactNumber )
            : base( resultIndex, contactNumber, true, ContactLookupInfo.moduleName )
        {
            this.initializeColumnNames();

            this.phoneType = string.Empty;

            List<string> telephoneRequests = new List<string>();

            foreach ( string telephoneFieldName in this.getTelephoneFieldNames() )
            {
                telephoneRequests.Add( string.Format( "contacts.{0}='{1}'", telephoneFieldName, this.escapeQueryValue( contactNumber ) ) );
            }

            query = string.Join( " OR ", telephoneRequests.ToArray() );
        }

        /// <summary>
        /// Loose lookup: each phone column gets two clauses, 12 in all. One is a LIKE with a
        /// leading %, matching values that end in likeCriteria; the other is an equality with
        /// skype: plus the full number. The base's loose match then rechecks each value the server
        /// returns.
        /// </summary>
        public ContactLookupInfo( string likeCriteria, int resultIndex, string contactNumber )
            : base( resultIndex, contactNumber, false, ContactLookupInfo.moduleName )
        {
            this.initializeColumnNames();

            this.phoneType = string.Empty;

            List<string> telephoneRequests = new List<string>();

            foreach ( string telephoneFieldName in this.getTelephoneFieldNames() )
            {
                telephoneRequests.Add( string.Format( "contacts.{0} like '%{1}'", telephoneFieldName, this.escapeQueryValue( likeCriteria ) ) );
                telephoneRequests.Add( string.Format( "contacts.{0}='skype:{1}'", telephoneFieldName, this.escapeQueryValue( contactNumber ) ) );
            }

            query = string.Join( " OR ", telephoneRequests.ToArray() );
        }

        /// <summary>
        /// Returns the contact built from the first telephone that passes match. It returns null
        /// for a null record, a null field list or no match. The Phone carries that telephone as
        /// stored, not the searched number.
        /// </summary>
        public override ExtendedContact ProcessRecord( RALSALIX.CRM.SugarCRM.entry_value record )
        {
            if ( record != null )
            {
                RALSALIX.CRM.SugarCRM.name_value[] fieldArray = record.name_value_list;

                if ( fieldArray != null )
                {
                    string[] telephoneNumbers = string.IsNullOrEmpty( this.phoneType ) ? this.getFieldValues( fieldArray, this.getTelephoneFieldNames() ) : new string[] { this.getFieldValue( fieldArray, this.phoneType ) };

                    foreach ( string telephone in telephoneNumbers )
                    {
                        if ( this.match( telephone ) )
                        {
                            string firstName = this.getFieldValue( fieldArray, firstNameColumnName );
                            string lastName = this.getFieldValue( fieldArray, lastNameColumnName );
                            string company = this.getFieldValue( fieldArray, accountNameColumnName );
                            string jobTitle = this.getFieldValue( fieldArray, titleColumnName );
                            string email = this.getFieldValue( fieldArray, emailColumnName );
                            // Only when the address maps to the default street column is the
                            // address built from all five parts; any other mapping is read as a
                            // single field.
                            string address = addressColumnName == "primary_address_street" ? this.getAddressText( this.getFieldValue( fieldArray, "primary_address_street" ), this.getFieldValue( fieldArray, "primary_address_city" ), this.getFieldValue( fieldArray, "primary_address_state" ), this.getFieldValue( fieldArray, "primary_address_postalcode" ), this.getFieldValue( fieldArray, "primary_address_country" ) ) : getFieldValue( fieldArray, addressColumnName );

                            // record.id becomes the ExtendedContact id, which the session uses to
                            // build the record links and the call-log links.
                            return new ExtendedContact( new Contact( firstName, lastName, company, jobTitle, email, address, new Phone( telephone, this.getPhoneType( telephone, fieldArray ) ), string.Empty ),
                                                        record.id,
                                                        ContactTypes.Contact );
                        }
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
