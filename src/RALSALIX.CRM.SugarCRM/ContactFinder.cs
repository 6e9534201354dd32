using System;
using System.Collections.Generic;
using System.Linq;

using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
    /// <summary>
    /// Finds a caller in the SugarCRM contacts, leads and accounts, in the configured lookup order,
    /// through the SOAP list call.
    /// </summary>
    class ContactFinder
    {
        private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");
        private RALSALIX.CRM.SugarCRM.sugarsoap soap;
        private string sessionId;

        public ContactFinder( RALSALIX.CRM.SugarCRM.sugarsoap soap, string sessionId )
        {
            this.soap = soap;
            this.sessionId = sessionId;
        }

        /// <summary>
        /// The modules' positions in the lookup order; -1 is not searched.
        /// </summary>
        private int getLookupOrder( string key, string defaultValue )
        {
            return Convert.ToInt32( configurationManager.GetValue( "SugarCRM Plug-in", key, defaultValue ) );
        }

        /// <summary>
        /// Runs each lookup's query in its module, by ResultIndex, and returns the first record that
        /// ProcessRecord accepts.
        /// </summary>
        private ExtendedContact lookup( List<AbsLookupInfo> lookupInfos )
        {
            foreach ( AbsLookupInfo lookupInfo in lookupInfos.OrderBy( info => info.ResultIndex ) )
            {
                RALSALIX.CRM.SugarCRM.get_entry_list_result result = soap.get_entry_list( sessionId, lookupInfo.ModuleName, lookupInfo.Query, string.Empty, 0, lookupInfo.Columns, 100, 0 );

                if ( result.error != null && Convert.ToInt32( result.error.number ) != 0 )
                {
                    throw new ApplicationException( result.error.description );
                }

                foreach ( RALSALIX.CRM.SugarCRM.entry_value record in result.entry_list ?? new RALSALIX.CRM.SugarCRM.entry_value[ 0 ] )
                {
                    ExtendedContact extendedContact = lookupInfo.ProcessRecord( record );
                    if ( extendedContact != null )
                    {
                        return extendedContact;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// One lookup for each module in the lookup order, made by create from the module's
        /// position.
        /// </summary>
        private List<AbsLookupInfo> getLookupInfos( Func<int, AbsLookupInfo> createContact, Func<int, AbsLookupInfo> createLead, Func<int, AbsLookupInfo> createAccount )
        {
            List<AbsLookupInfo> lookupInfos = new List<AbsLookupInfo>();
            int lookupContactsOrder = getLookupOrder( "LookupContactsOrder", "0" );
            int lookupLeadsOrder = getLookupOrder( "LookupLeadsOrder", "1" );
            int lookupAccountsOrder = getLookupOrder( "LookupAccountsOrder", "-1" );

            if ( lookupContactsOrder >= 0 )
            {
                lookupInfos.Add( createContact( lookupContactsOrder ) );
            }

            if ( lookupLeadsOrder >= 0 )
            {
                lookupInfos.Add( createLead( lookupLeadsOrder ) );
            }

            if ( lookupAccountsOrder >= 0 )
            {
                lookupInfos.Add( createAccount( lookupAccountsOrder ) );
            }

            return lookupInfos;
        }

        /// <summary>
        /// The exact lookup: a phone field equal to contactNumber.
        /// </summary>
        public ExtendedContact GetContactInformation( string contactNumber )
        {
            return lookup( getLookupInfos( index => new ContactLookupInfo( index, contactNumber ),
                                           index => new LeadLookupInfo( index, contactNumber ),
                                           index => new AccountLookupInfo( index, contactNumber ) ) );
        }

        /// <summary>
        /// The loose lookup. The like criteria is the number's last MaxCompareLength digits cut in
        /// groups of groupLength from the right and joined by '%': with 4, "5551234567" gives
        /// "123%4567", which finds "555-123-4567".
        /// </summary>
        public ExtendedContact GetContactInformation( string contactNumber, int groupLength )
        {
            int maxCompareLength = Convert.ToInt32( configurationManager.GetValue( "SugarCRM Plug-in", "MaxCompareLength", "7" ) );

            if ( maxCompareLength < 5 )
            {
                maxCompareLength = 5;
            }

            string digits = new string( contactNumber.Where( c => char.IsDigit( c ) ).ToArray() );
            string comparablePart = digits.Length > maxCompareLength ? digits.Substring( digits.Length - maxCompareLength ) : digits;

            List<string> groups = new List<string>();
            for ( int end = comparablePart.Length; end > 0; end -= groupLength )
            {
                int start = Math.Max( 0, end - groupLength );
                groups.Insert( 0, comparablePart.Substring( start, end - start ) );
            }

            string like = string.Join( "%", groups.ToArray() );
            return lookup( getLookupInfos( index => new ContactLookupInfo( like, index, contactNumber ),
                                           index => new LeadLookupInfo( like, index, contactNumber ),
                                           index => new AccountLookupInfo( like, index, contactNumber ) ) );
        }

        public ExtendedContact GetContactInformationByContactId( string phoneType, string contactId )
        {
            return lookup( new List<AbsLookupInfo> { new ContactLookupInfo( phoneType, contactId ) } );
        }

        public ExtendedContact GetContactInformationByLeadId( string phoneType, string leadId )
        {
            return lookup( new List<AbsLookupInfo> { new LeadLookupInfo( phoneType, leadId ) } );
        }

        public ExtendedContact GetContactInformationByAccountId( string phoneType, string accountId )
        {
            return lookup( new List<AbsLookupInfo> { new AccountLookupInfo( phoneType, accountId ) } );
        }
    }
}
