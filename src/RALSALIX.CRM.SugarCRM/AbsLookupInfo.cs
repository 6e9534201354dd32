/*
 * Base class for the SugarCRM module lookups. A subclass supplies the query text and the column
 * list, which callers read through Query and Columns, and turns each returned record into an
 * ExtendedContact in ProcessRecord. The base holds the searched number and the exact-or-loose
 * mode, both fixed at construction. It also offers the helpers that subclasses use while building
 * queries and reading records. ProcessRecord implementations read values from the record's
 * name/value array with getFieldValue or getFieldValues, then ask match whether a stored phone
 * fits the searched number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
    public abstract class AbsLookupInfo
    {
        private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");

        private int resultIndex;

        /// <summary>
        /// Number being searched for; it is empty when the lookup is by record id, and then match
        /// accepts any telephone.
        /// </summary>
        private string contactNumber;

        /// <summary>
        /// True means match uses plain string equality; false enables the skype: comparison and the
        /// trailing-digit comparison.
        /// </summary>
        private bool exactMatch;

        private string moduleName;

        /// <summary>
        /// Used for lookups by record id: resultIndex is -1, there is no number and the mode is
        /// exact, so every telephone passes match.
        /// </summary>
        public AbsLookupInfo( string moduleName )
        {
            this.resultIndex = -1;
            this.contactNumber = string.Empty;
            this.exactMatch = true;
            this.moduleName = moduleName;
        }

        public AbsLookupInfo( int resultIndex, string contactNumber, bool exactMatch, string moduleName )
        {
            this.resultIndex = resultIndex;
            this.contactNumber = contactNumber;
            this.exactMatch = exactMatch;
            this.moduleName = moduleName;
        }

        public int ResultIndex
        {
            get
            {
                return resultIndex;
            }
        }

        public string ModuleName
        {
            get
            {
                return moduleName;
            }
        }
        public string Query
        {
            get
            {
                return getQuery();
            }
        }

        public string[] Columns
        {
            get
            {
                return getColumns();
            }
        }

        protected abstract string getQuery();

        protected abstract string[] getColumns();

        public abstract ExtendedContact ProcessRecord( RALSALIX.CRM.SugarCRM.entry_value record );

        #region Utility methods
        private string stripNonDigits( string input )
        {
            StringBuilder result = new StringBuilder();

            foreach ( char c in input )
            {
                if ( char.IsDigit( c ) || ( c == '+' ) || ( c == '#' ) || ( c == '*' ) )
                {
                    result.Append( c );
                }
            }

            return result.ToString();
        }

        private bool telephoneMatches( string telephone )
        {
            // The setting is read on each call and Convert.ToInt32 throws on a non-numeric value.
            // Values below 5 are raised to 5; the default compares up to 7 characters.
            int maxCompareLength = Convert.ToInt32( configurationManager.GetValue( "SugarCRM Plug-in", "MaxCompareLength", "7" ) );

            if ( maxCompareLength < 5 )
            {
                maxCompareLength = 5;
            }

            if ( !string.IsNullOrEmpty( telephone ) )
            {
                // Example with the limit at 7: a searched number of 7 characters or fewer needs
                // equality, so "4567" matches only "4567". A longer searched number must end with
                // the last 7 stored characters. For "0123456789" against stored "(012) 345-6789",
                // stripped to "0123456789", the test is EndsWith("3456789"), which matches. A
                // stored "789" is used whole and matches too.
                if ( contactNumber.Length <= maxCompareLength )
                {
                    return ( contactNumber == telephone );
                }
                else
                {
                    return ( contactNumber.EndsWith( telephone.Length > maxCompareLength ? telephone.Substring( telephone.Length - maxCompareLength ) : telephone ) );
                }
            }

            return false;
        }

        protected bool match( string telephone )
        {
            // An empty searched number accepts every telephone, even an empty one, so
            // ProcessRecord then takes the first value it tries.
            if ( string.IsNullOrEmpty( contactNumber ) )
            {
                return true;
            }

            if ( string.IsNullOrEmpty( telephone ) )
            {
                return false;
            }

            if ( !exactMatch )
            {
                // Loose mode accepts a stored value equal to "skype:" plus the searched number in
                // any letter case. It also accepts a suffix match on the stored value with
                // everything except digits, +, # and * removed.
                return telephone.Equals( "skype:" + contactNumber, StringComparison.InvariantCultureIgnoreCase ) || this.telephoneMatches( this.stripNonDigits( telephone ) );
            }

            return ( contactNumber == telephone );
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal in the query text;
        /// null is returned as null.
        /// </summary>
        protected string escapeQueryValue( string value )
        {
            if ( value == null )
            {
                return value;
            }

            return value.Replace( "'", "''" );
        }

        /// <summary>
        /// Joins the non-empty parts with newlines in the order street, city, state, postal code,
        /// country. For example, street "1 Main" and postal code "AB1" with the other parts empty
        /// give "1 Main", a newline, then "AB1". If every part is empty the result is an empty
        /// string.
        /// </summary>
        protected string getAddressText( string street, string city, string state, string postalCode, string country )
        {
            StringBuilder address = new StringBuilder();

            if ( !string.IsNullOrEmpty( street ) )
            {
                address.Append( ( address.Length == 0 ? street : "\n" + street ) );
            }

            if ( !string.IsNullOrEmpty( city ) )
            {
                address.Append( ( address.Length == 0 ? city : "\n" + city ) );
            }

            if ( !string.IsNullOrEmpty( state ) )
            {
                address.Append( ( address.Length == 0 ? state : "\n" + state ) );
            }

            if ( !string.IsNullOrEmpty( postalCode ) )
            {
                address.Append( ( address.Length == 0 ? postalCode : "\n" + postalCode ) );
            }

            if ( !string.IsNullOrEmpty( country ) )
            {
                address.Append( ( address.Length == 0 ? country : "\n" + country ) );
            }

            return address.ToString();
        }

        /// <summary>
        /// Scans in order and returns the first entry with this name. A missing name and a null or
        /// empty value both give an empty string, so callers never get null. fieldArray must not be
        /// null.
        /// </summary>
        protected string getFieldValue( RALSALIX.CRM.SugarCRM.name_value[] fieldArray, string fieldName )
        {
            for ( int i = 0; i < fieldArray.Length; i++ )
            {
                if ( fieldArray[ i ].name == fieldName )
                {
                    if ( !string.IsNullOrEmpty( fieldArray[ i ].value ) )
                    {
                        return fieldArray[ i ].value;
                    }

                    return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Collects the non-empty values of the entries whose name is in fieldNames. The result
        /// follows the record's order, not the order of fieldNames, and a name repeated in
        /// fieldArray contributes once per occurrence.
        /// </summary>
        protected string[] getFieldValues( RALSALIX.CRM.SugarCRM.name_value[] fieldArray, string[] fieldNames )
        {
            List<string> searchedFields = new List<string>( fieldNames );
            List<string> fieldValues = new List<string>();

            for ( int i = 0; i < fieldArray.Length; i++ )
            {
                if ( searchedFields.Contains( fieldArray[ i ].name ) )
                {
                    if ( !string.IsNullOrEmpty( fieldArray[ i ].value ) )
                    {
                        fieldValues.Add( fieldArray[ i ].value );
                    }
                }
            }

            return fieldValues.ToArray();
        }
        #endregion
    }
}
