/*
 * Builds the query text for one search of the accounts module and turns each returned record into
 * a contact. The constructor chooses the query: by record ID with a single phone field to report,
 * exact equality on any of three phone fields, or a loose suffix LIKE with an exact skype: form.
 * The finder sends getQuery and getColumns in its list call and hands each record to
 * ProcessRecord. ProcessRecord returns the first accepted phone as a contact that carries the
 * account's name as its company, or null.
 */
using System.Collections.Generic;
using System.Linq;

using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
    /// <summary>
    /// Account module lookup, over the account's office, alternate and fax phones. The account's
    /// name is reported as the company.
    /// </summary>
    public class AccountLookupInfo : AbsLookupInfo
    {
        /// <summary>
        /// Passed to the base class as the module named in the list call.
        /// </summary>
        private const string moduleName = "Accounts";
        /// <summary>
        /// Empty for phone searches; for an ID lookup it names the single field whose value is
        /// reported.
        /// </summary>
        private string phoneType;
        private string query;

        /// <summary>
        /// This order is also the order ProcessRecord tries the fields, so when office and fax both
        /// match, the office number is reported.
        /// </summary>
        private string[] getTelephoneFieldNames()
        {
            return new string[] { "phone_office", "phone_alternate", "phone_fax" };
        }

        /// <summary>
        /// The office and fax phones report Business, the alternate phone Other. telephone must be
        /// the raw record value.
        /// </summary>
        private PhoneTypes getPhoneType( string telephone, RALSALIX.CRM.SugarCRM.name_value[] fieldArray )
        {
            // Compares raw values, so a number stored in both office and alternate reports
            // Business.
            if ( ( telephone == this.getFieldValue( fieldArray, "phone_office" ) ) ||
                    ( telephone == this.getFieldValue( fieldArray, "phone_fax" ) ) )
            {
                return PhoneTypes.Business;
            }

            return PhoneTypes.Other;
        }

        protected override string getQuery()
        {
            return query;
        }

        protected override string[] getColumns()
        {
            // Lists every field ProcessRecord reads: the ID, the name, the email, five billing
            // address parts and the three phones.
            return new string[] {"id",
                                 "name",
                                 "email1",
                                 "billing_address_street",
                                 "billing_address_city",
                                 "billing_address_state",
                                 "billing_address_postalcode",
                                 "billing_address_country",
                                 "phone_office",
                                 "phone_alternate",
                                 "phone_fax"};
        }

        #region Implementation of the public interface
        /// <summary>
        /// Lookup by id. phoneType names the one phone field to report.
        /// </summary>
        public AccountLookupInfo( string phoneType, string accountId )
            : base( AccountLookupInfo.moduleName )
        {
            this.phoneType = phoneType;
            // Quoted after escaping; ID abc gives accounts.id = 'abc'.
            query = "accounts.id = '" + this.escapeQueryValue( accountId ) + "'";
        }

        /// <summary>
        /// Exact equality on any phone field.
        /// </summary>
        public AccountLookupInfo( int resultIndex, string contactNumber )
            : base( resultIndex, contactNumber, true, AccountLookupInfo.moduleName )
        {
            this.phoneType = string.Empty;
            // For 5551234 this gives accounts.phone_office='5551234' OR
            // accounts.phone_alternate='5551234' OR accounts.phone_fax='5551234'; true asks the
            // base for exact matching.
            query = string.Join( " OR ", this.getTelephoneFieldNames().Select( telephoneFieldName => string.Format( "accounts.{0}='{1}'", telephoneFieldName, this.escapeQueryValue( contactNumber ) ) ).ToArray() );
        }

        /// <summary>
        /// A suffix LIKE on likeCriteria plus an exact "skype:" form per field.
        /// </summary>
        public AccountLookupInfo( string likeCriteria, int resultIndex, string contactNumber )
            : base( resultIndex, contactNumber, false, AccountLookupInfo.moduleName )
        {
            this.phoneType = string.Empty;

            List<string> telephoneRequests = new List<string>();

            foreach ( string telephoneFieldName in this.getTelephoneFieldNames() )
            {
                // The finder's criteria, e.g. 123%4567, gives accounts.phone_office like
                // '%123%4567', which finds values ending in those digit groups with anything
                // between them.
                telephoneRequests.Add( string.Format( "accounts.{0} like '%{1}'", telephoneFieldName, this.escapeQueryValue( likeCriteria ) ) );
                // Uses the whole number as given, not the criteria, e.g.
                // accounts.phone_fax='skype:5551234567'.
                telephoneRequests.Add( string.Format( "accounts.{0}='skype:{1}'", telephoneFieldName, this.escapeQueryValue( contactNumber ) ) );
            }

            // Six clauses in all, two per phone field, joined by OR.
            query = string.Join( " OR ", telephoneRequests.ToArray() );
        }

        public override ExtendedContact ProcessRecord( RALSALIX.CRM.SugarCRM.entry_value record )
        {
            // A null record or one without fields gives null, like a record with no matching
            // phone.
            if ( record != null && record.name_value_list != null )
            {
                RALSALIX.CRM.SugarCRM.name_value[] fieldArray = record.name_value_list;
                // An ID lookup checks only its named field; a phone search checks all three, in
                // field order.
                string[] telephoneNumbers = string.IsNullOrEmpty( this.phoneType ) ? this.getFieldValues( fieldArray, this.getTelephoneFieldNames() ) : new string[] { this.getFieldValue( fieldArray, this.phoneType ) };

                foreach ( string telephone in telephoneNumbers )
                {
                    if ( this.match( telephone ) )
                    {
                        // Only the billing address is used: street, city, state, postal code and
                        // country.
                        string address = this.getAddressText( this.getFieldValue( fieldArray, "billing_address_street" ), this.getFieldValue( fieldArray, "billing_address_city" ), this.getFieldValue( fieldArray, "billing_address_state" ), this.getFieldValue( fieldArray, "billing_address_postalcode" ), this.getFieldValue( fieldArray, "billing_address_country" ) );

                        // First name, last name and title stay empty; the record's ID and the
                        // Account type let the caller find the record again.
                        return new ExtendedContact( new Contact( string.Empty, string.Empty, this.getFieldValue( fieldArray, "name" ), string.Empty, this.getFieldValue( fieldArray, "email1" ), address, new Phone( telephone, this.getPhoneType( telephone, fieldArray ) ), string.Empty ),
                                                    record.id,
                                                    ContactTypes.Account );
                    }
                }
            }

            // Null sends the finder on to the next record or the next module.
            return null;
        }
        #endregion
    }
}
