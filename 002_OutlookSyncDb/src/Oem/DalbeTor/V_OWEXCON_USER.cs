/*
 * Maps rows of the SQL view SYSADM.V_OWEXCON_USER to objects through LINQ to SQL attributes. The
 * import form reads all rows into an array and binds them to its checked user list. OWUSER
 * supplies each profile's name and its placeholder substitution. The five nullable int columns
 * each select the sync direction of one profile template.
 */
using System;
using System.Data.Linq;

namespace OutlookSyncDb.Oem.DalbeTor
{
    /// <summary>
    /// The Table and Column attributes tell LINQ to SQL which view and columns to read and which
    /// private field stores each value.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "SYSADM.V_OWEXCON_USER")]
    public class V_OWEXCON_USER
    {
        private string _NAME;
        private string _VORNAME;
        private string _OWUSER;
        private System.Nullable<int> _TERMINE;
        private System.Nullable<int> _KONTAKTE;
        private System.Nullable<int> _EMAILS;
        private System.Nullable<int> _AUFGABEN;
        private System.Nullable<int> _NOTIZEN;

        public V_OWEXCON_USER()
        {
        }

        /// <summary>
        /// NOT NULL with CanBeNull = false marks NAME as always present in the view, unlike
        /// VORNAME.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NAME", DbType = "VarChar(40) NOT NULL", CanBeNull = false)]
        public string NAME
        {
            get
            {
                return this._NAME;
            }
            set
            {
                // The setters only store a value that differs from the current one, and they raise
                // no change notification.
                if ((this._NAME != value))
                {
                    this._NAME = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_VORNAME", DbType = "VarChar(40)")]
        public string VORNAME
        {
            get
            {
                return this._VORNAME;
            }
            set
            {
                if ((this._VORNAME != value))
                {
                    this._VORNAME = value;
                }
            }
        }

        /// <summary>
        /// OWUSER holds the value that replaces "OWUser" in a profile's SQL text and that starts
        /// the profile name.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OWUSER", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
        public string OWUSER
        {
            get
            {
                return this._OWUSER;
            }
            set
            {
                if ((this._OWUSER != value))
                {
                    this._OWUSER = value;
                }
            }
        }

        /// <summary>
        /// TERMINE, KONTAKTE, EMAILS, AUFGABEN and NOTIZEN are null when the view has no value; the
        /// form treats null like any value other than 10.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TERMINE", DbType = "Int")]
        public System.Nullable<int> TERMINE
        {
            get
            {
                return this._TERMINE;
            }
            set
            {
                if ((this._TERMINE != value))
                {
                    this._TERMINE = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_KONTAKTE", DbType = "Int")]
        public System.Nullable<int> KONTAKTE
        {
            get
            {
                return this._KONTAKTE;
            }
            set
            {
                if ((this._KONTAKTE != value))
                {
                    this._KONTAKTE = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EMAILS", DbType = "Int")]
        public System.Nullable<int> EMAILS
        {
            get
            {
                return this._EMAILS;
            }
            set
            {
                if ((this._EMAILS != value))
                {
                    this._EMAILS = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AUFGABEN", DbType = "Int")]
        public System.Nullable<int> AUFGABEN
        {
            get
            {
                return this._AUFGABEN;
            }
            set
            {
                if ((this._AUFGABEN != value))
                {
                    this._AUFGABEN = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NOTIZEN", DbType = "Int")]
        public System.Nullable<int> NOTIZEN
        {
            get
            {
                return this._NOTIZEN;
            }
            set
            {
                if ((this._NOTIZEN != value))
                {
                    this._NOTIZEN = value;
                }
            }
        }

        /// <summary>
        /// Builds the user's display text: NAME "N", VORNAME "V" and OWUSER "U1" give "N, V (U1)",
        /// and a null VORNAME gives "N,  (U1)".
        /// </summary>
        public override string ToString()
        {
            return $"{NAME}, {VORNAME} ({OWUSER})";
        }
    }
}
