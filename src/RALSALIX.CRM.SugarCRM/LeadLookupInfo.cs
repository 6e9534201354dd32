/*
 * Looks up SugarCRM Leads records by id, by exact phone number or by a trailing-digits pattern,
 * and turns a matching record into an ExtendedContact of type Lead. It follows the same steps as
 * the contact lookup but uses fixed column names with no settings-based mapping. As a result,
 * getColumns and ProcessRecord name the same columns directly. Each constructor fixes the query
 * text once, and the base class decides which stored phone fits the searched number.
 */
using System.Collections.Generic;
using System.Linq;

using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
    public class LeadLookupInfo : AbsLookupInfo
    {
        private const string moduleName = "Leads";
        /// <summary>
        /// Column read for an id lookup; when it is empty, all six phone columns are scanned.
        /// </summary>
        private string phoneType;
        private string query;

        /// <summary>
        /// Sets the order of the OR clauses in the number queries; a change here also changes which
        /// columns ProcessRecord scans when phoneType is empty.
        /// </summary>
        private string[] getTelephoneFieldNames()
        {
            return new string[] { "phone_home", "phone_mobile", "phone_work", "phone_other", "phone_fax", "assistant_phone" };
        }

        /// <summary>
        /// Work, fax and assistant numbers map to Business and take priority over home and mobile;
        /// everything else, phone_other included, is Other. Each test is exact string equality
        /// against the stored value.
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

        protected override string[] getColumns()
        {
            return new string[] {"id", 
                                 "first_name",
                                 "last_name",
                                 "account_name",
                                 "title",
                                 "email1",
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
                                 "assistant_phone"};
        }

        #region Implementation of the public interface
        /// <summary>
        /// Id lookup: no number is passed to the base, so match accepts the phoneType column's
        /// value even when it is empty. The query selects the lead with this id.
        /// </summary>
        public LeadLookupInfo( string phoneType, string leadId )
            : base( LeadLookupInfo.moduleName )
        {
            this.phoneType = phoneType;
            query = "leads.id = '" + this.escapeQueryValue( leadId ) + "'";
        }

        /// <summary>
        /// Exact lookup: one equality clause per phone column, six in all, joined with OR.
        /// </summary>
        public LeadLookupInfo( int resultIndex, string contactNumber )
            : base( resultIndex, contactNumber, true, LeadLookupInfo.moduleName )
        {
            this.phoneType = string.Empty;

            List<string> telephoneRequests = new List<string>();

            foreach ( string telephoneFieldName in this.getTelephoneFieldNames() )
            {
                telephoneRequests.Add( string.Format( "leads.{0}='{1}'", telephoneFieldName, this.escapeQueryValue( contactNumber ) ) );
            }

            query = string.Join( " OR ", telephoneRequests.ToArray() );
        }

        /// <summary>
        /// Loose lookup: each phone column gets a LIKE '%likeCriteria' suffix clause and an
        /// equality with skype: plus the full number, all joined with OR. match then filters the
        /// values the server returns.
        /// </summary>
        public LeadLookupInfo( string likeCriteria, int resultIndex, string contactNumber )
            : base( resultIndex, contactNumber, false, LeadLookupInfo.moduleName )
        {
            this.phoneType = string.Empty;

            List<string> telephoneRequests = new List<string>();

            foreach ( string telephoneFieldName in this.getTelephoneFieldNames() )
            {
                telephoneRequests.Add( string.Format( "leads.{0} like '%{1}'", telephoneFieldName, this.escapeQueryValue( likeCriteria ) ) );
                telephoneRequests.Add( string.Format( "leads.{0}='skype:{1}'", telephoneFieldName, this.escapeQueryValue( contactNumber ) ) );
            }

            query = string.Join( " OR ", telephoneRequests.ToArray() );
        }

        /// <summary>
        /// Returns a Lead for the first telephone that passes match; returns null when the record
        /// or its field list is null or no telephone passes.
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
                            string firstName = this.getFieldValue( fieldArray, "first_name" );
                            string lastName = this.getFieldValue( fieldArray, "last_name" );
                            string company = this.getFieldValue( fieldArray, "account_name" );
                            string jobTitle = this.getFieldValue( fieldArray, "title" );
                            string email = this.getFieldValue( fieldArray, "email1" );
                            // The address is always built from the five primary address parts, and
                            // empty parts are skipped.
                            string address = this.getAddressText( this.getFieldValue( fieldArray, "primary_address_street" ), this.getFieldValue( fieldArray, "primary_address_city" ), this.getFieldValue( fieldArray, "primary_address_state" ), this.getFieldValue( fieldArray, "primary_address_postalcode" ), this.getFieldValue( fieldArray, "primary_address_country" ) );

                            return new ExtendedContact( new Contact( firstName, lastName, company, jobTitle, email, address, new Phone( telephone, this.getPhoneType( telephone, fieldArray ) ), string.Empty ),
                                                        record.id,
                                                        ContactTypes.Lead );
                        }
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
