/*
 * Builds the SQL text that a synchronization profile runs against its table. The constructor
 * gathers the column list once, with the primary key, an optional temp key, then mapped standard
 * and user fields, without duplicates. From that list it precomputes the SELECT, the temp-row
 * INSERT and the converted user-defined INSERT, UPDATE and DELETE commands, and the list's order
 * fixes each column's parameter number. Placeholders follow the profile's DbProvider: the OleDb
 * variants get @ plus prefix plus index, ODBC gets a colon, and others a bare ?, which is why the
 * user-defined parameter lists are sorted by text position. A static helper splits a script into
 * commands at GO separators.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Data
{
    class BaseSqlCommandTextBuilder
    {
        /// <summary>
        /// Name the user writes after @ in custom UPDATE or DELETE text to stand for the
        /// primary-key value.
        /// </summary>
        public const string PkUserdefinedParameterName = "PK";        

        private const string atToken = "@";
        private const string atTempToken = "|at-Token|";
        private const string atSubstiute = "\\@";

        /// <summary>
        /// Column order from getFieldNames; each name's index here is its parameter number, so the
        /// list must be filled before any parameter name is built.
        /// </summary>
        private List<string> fieldNames;

        private string selectCmdForTableText = string.Empty;        

        private readonly Profile profile;
        private readonly DataTable schemaTable;

        private string insertTempCmdText = string.Empty;

        private readonly string pkParameterSuffix
           = Properties.Settings.Default.PkParameterSuffix;

        private readonly string parameterPrefix
            = Properties.Settings.Default.ParameterPrefix;

        public BaseSqlCommandTextBuilder(Profile profile, DataTable schemaTable)
        {
            this.profile = profile;
            this.schemaTable = schemaTable;

            initTextsAndFieldNames();
        }

        /// <summary>
        /// Splits a script at case-insensitive GO separators that follow whitespace (or the start)
        /// and are followed by whitespace or the end; GO itself is not kept and blank pieces are
        /// dropped. Text shorter than two characters gives an empty array. Example: "A\nGO\nB"
        /// emits "A\n" at i = 2, then at i = 4 the final "\nB" is appended and flushed, giving
        /// ["A\n", "\nB"].
        /// </summary>
        static public string[] GetSqlCommandsFromBatch(string sqlBatchCommandText)
        {
            bool literalStarted = false;
            bool startNewCommand = true;

            string commad = string.Empty;
            List<string> result = new List<string>();

            for (int i = 0; i < sqlBatchCommandText.Length - 1; i++)
            {
                if (i < sqlBatchCommandText.Length - 1)
                {
                    // An N' opens a literal; while it is open GO is not tested, until a quote
                    // followed by CRLF closes it below.
                    if (sqlBatchCommandText.Substring(i, 2) == "N'")
                    {
                        literalStarted = true;
                        i++;
                    }
                }
                if (!literalStarted)
                {
                    bool isBatchSeparator = false;
                    if (string.Compare(sqlBatchCommandText.Substring(i, 2), "GO", true) == 0)
                    {
                        if (startNewCommand)
                        {
                            if (i == sqlBatchCommandText.Length - 2 || Char.IsWhiteSpace(sqlBatchCommandText, i + 2))
                            {
                                isBatchSeparator = true;
                                if (!string.IsNullOrEmpty(commad.Trim()))
                                {
                                    result.Add(commad);
                                    commad = string.Empty;
                                }
                                // Skips the O so the next pass starts just after the separator.
                                i++;
                            }
                        }

                    }
                    if (!isBatchSeparator)
                    {
                        commad += sqlBatchCommandText.Substring(i, 1);
                        // The loop stops one short of the end, so on the second-to-last pass the
                        // final character is added as well.
                        if (i == sqlBatchCommandText.Length - 2)
                        {
                            commad += sqlBatchCommandText.Substring(i + 1, 1);
                        }
                    }
                }
                // Flushes the last command once the final character pair has been handled.
                if (i == sqlBatchCommandText.Length - 2)
                {
                    if (!string.IsNullOrEmpty(commad.Trim()))
                    {
                        result.Add(commad);
                    }
                }

                // A quote followed by CRLF ends the literal and counts as a line start; i++ moves
                // onto the CR.
                if (i + 3 <= sqlBatchCommandText.Length && sqlBatchCommandText.Substring(i, 3) == "'\r\n")
                {
                    literalStarted = false;
                    startNewCommand = true;
                    i++;
                }
                // A whitespace character allows a following GO to count as a separator; any other
                // character blocks it, so "xGO" is never split.
                if (Char.IsWhiteSpace(sqlBatchCommandText, i))
                {
                    startNewCommand = true;
                }
                else
                {
                    startNewCommand = false;
                }
                    
            }
            return result.ToArray();
        }

        // Could also be a @PK var
        public static string PkUserdefinedParameterNameWithPrefixToken
        {
            get { return atToken + PkUserdefinedParameterName; }
        }

        #region delivered properties

        /// <summary>
        /// Keyed by the character position where each field's quoted name was found in the user
        /// INSERT text, so iteration yields fields in their order in the command; null when the
        /// profile has no user-defined commands.
        /// </summary>
        public SortedDictionary<int, string> UserdefinedInsertParameterList { get; private set; }

        public SortedDictionary<int, string> UserdefinedUpdateParameterList { get; private set; }

        public string UserdefinedUpdateCommand { get; private set; }

        public string UserdefinedInsertCommand { get; private set; }

        public string UserdefinedDeleteCommand { get; private set; }

        public string UserdefinedSelectCommandWithPkParameter { get; private set; }

        #endregion delivered properties

        #region convert sqlCommands
        private string convertUserdefinedInsertSqlCommand()
        {
            if (profile.UserdefinedSqlCommands.InsertCommand == null)
            {
                return null;
            }

            string text = profile.UserdefinedSqlCommands.InsertCommand.Replace(atSubstiute, atTempToken);

            text = profile.Table.SqlTextSubstitutions.GetSubstitutedText(text);

            string result = text;

            UserdefinedInsertParameterList = new SortedDictionary<int, string>();

            // 'fieldName' (with quotes) causes trouble
            // it could be contained in another 'fieldName' (with quotes)
            // Replace this 'fieldName' as first
            List<string> dataBaseFieldNames = fieldNames.OrderByDescending(x => x.Length).ToList();
            foreach (string fieldName in dataBaseFieldNames)
            {
                string key = string.Format("'{0}'", fieldName);
                // If that position is already a key, the search moves on to the next occurrence; a
                // clash at position 0 drops the field instead.
                int position = text.IndexOf(key);

                while (UserdefinedInsertParameterList.ContainsKey(position))
                {
                    if (position > 0)
                    {
                        position = text.IndexOf(key, position + 1);
                    }
                    else
                    {
                        position = -1;
                    }
                }

                if (position >= 0)
                {
                    // Replaces every occurrence in the result, although only one position is
                    // recorded for the field.
                    result = result.Replace(key, GetPositionsParameterName(fieldName));
                    UserdefinedInsertParameterList.Add(position, fieldName);
                }
            }

            result = result.Replace(atTempToken, atToken);
            return result;
        }

        private string convertUserdefinedDeleteSqlCommand()
        {
            if (profile.UserdefinedSqlCommands.DeleteCommand == null)
            {
                return null;
            }

            string text = profile.UserdefinedSqlCommands.DeleteCommand.Replace(atSubstiute, atTempToken);
            
            text = profile.Table.SqlTextSubstitutions.GetSubstitutedText(text);
            
            string result = text.Replace(PkUserdefinedParameterNameWithPrefixToken, PkPositionParameterName);
            
            result = result.Replace(atTempToken, atToken);
            return result;
        }

        private string convertUserdefinedUpdateSqlCommand()
        {
            if (profile.UserdefinedSqlCommands.UpdateCommand == null)
            {
                return null;
            }

            string text = profile.UserdefinedSqlCommands.UpdateCommand.Replace(atSubstiute, atTempToken);
            
            text = profile.Table.SqlTextSubstitutions.GetSubstitutedText(text);

            string result = text;

            UserdefinedUpdateParameterList = new SortedDictionary<int, string>();

            if (text.IndexOf(PkUserdefinedParameterNameWithPrefixToken) >= 0)
            {
                result = result.Replace(PkUserdefinedParameterNameWithPrefixToken, PkPositionParameterName);
                UserdefinedUpdateParameterList.Add(text.IndexOf(PkUserdefinedParameterNameWithPrefixToken), PkUserdefinedParameterName);
            }

            List<string> dataBaseFieldNames = fieldNames.OrderByDescending(x => x.Length).ToList();

            foreach (string fieldName in dataBaseFieldNames)
            {
                string key = string.Format("'{0}'", fieldName);

                int position = text.IndexOf(key);
                while (UserdefinedUpdateParameterList.ContainsKey(position))
                {
                    if (position > 0)
                    {
                        position = text.IndexOf(key, position + 1);
                    }
                    else
                    {
                        position = -1;
                    }
                }

                if (position >= 0)
                {
                    result = result.Replace(key, GetPositionsParameterName(fieldName));
                    UserdefinedUpdateParameterList.Add(position, fieldName);
                }

            }

            result = result.Replace(atTempToken, atToken);
            return result;
        }
        #endregion convert sqlCommands

        public string GetFullTableNameWithQuotes()
        {
            return GetFullTableNameWithQuotes(profile);
        }

        /// <summary>
        /// Quotes the table and optional schema with the connection's actual quote characters. With
        /// [ and ], schema dbo and table Contacts it returns [dbo].[Contacts]; without a schema it
        /// returns just [Contacts].
        /// </summary>
        public static string GetFullTableNameWithQuotes(Profile profile)
        {
            string fullTableName;
            if (string.IsNullOrEmpty(profile.Table.Schema))
            {
                fullTableName = string.Format("{0}{2}{1}",
                    profile.DbConnection.ActualQuotePrefix,
                    profile.DbConnection.ActualQuoteSuffix,
                    profile.Table.Name);
            }
            else
            {
                fullTableName = string.Format("{0}{3}{1}.{0}{2}{1}",
                    profile.DbConnection.ActualQuotePrefix,
                    profile.DbConnection.ActualQuoteSuffix,
                    profile.Table.Name,
                    profile.Table.Schema);
            }
            return fullTableName;
        }

        public string GetPositionsParameterName(string name)
        {
            string result;
            switch (profile.DbConnection.DbProvider)
            {
                case DbProvider.OleDbClient:
                case DbProvider.OleDbMaxForAccess:
                case DbProvider.OleDbXbaseDbf:
                case DbProvider.OleDbFoxproDbf:
                    result = atToken + parameterPrefix + fieldNames.IndexOf(name);
                    break;

                case DbProvider.OdbcClient:
                    result = ":" + parameterPrefix + fieldNames.IndexOf(name);
                    break;

                default:
                    result = "?";
                    break;
            }
            return result;
        }

        /// <summary>
        /// DataTable.Clone copies the column structure and constraints but no rows.
        /// </summary>
        public DataTable GetNewSchemaTable()
        {
            return schemaTable.Clone();
        }

        /// <summary>
        /// Unlike GetPositionsParameterName, only OleDb providers get the @. Every other provider
        /// gets prefix and index with no marker, e.g. p2, and never a bare ?.
        /// </summary>
        public string GetParameterName(string name)
        {
            switch (profile.DbConnection.DbProvider)
            {
                case DbProvider.OleDbClient:
                case DbProvider.OleDbMaxForAccess:
                case DbProvider.OleDbXbaseDbf:
                case DbProvider.OleDbFoxproDbf:
                    return atToken + parameterPrefix + fieldNames.IndexOf(name);

                default:
                    return parameterPrefix + fieldNames.IndexOf(name);
            }
        }

        /// <summary>
        /// Named form of the key parameter: prefix plus the configured PK suffix, with @ only for
        /// OleDb providers; unlike PkPositionParameterName it never becomes ? or gets a colon.
        /// </summary>
        public string PkParameterName
        {
            get
            {
                string result;
                switch (profile.DbConnection.DbProvider)
                {
                    case DbProvider.OleDbClient:
                    case DbProvider.OleDbMaxForAccess:
                    case DbProvider.OleDbXbaseDbf:
                    case DbProvider.OleDbFoxproDbf:
                        result = atToken + parameterPrefix + pkParameterSuffix;
                        break;

                    default:
                        result = parameterPrefix + pkParameterSuffix;
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Placeholder for the primary-key value in command text, following the same provider rules
        /// as GetPositionsParameterName but with the PK suffix instead of an index.
        /// </summary>
        public string PkPositionParameterName
        {
            get
            {
                string result;
                switch (profile.DbConnection.DbProvider)
                {
                    case DbProvider.OleDbClient:
                    case DbProvider.OleDbMaxForAccess:
                    case DbProvider.OleDbXbaseDbf:
                    case DbProvider.OleDbFoxproDbf:
                        result = atToken + parameterPrefix + pkParameterSuffix;
                        break;

                    case DbProvider.OdbcClient:
                        result = ":" + parameterPrefix + pkParameterSuffix;
                        break;

                    default:
                        result = "?";
                        break;
                }
                return result;
            }
        }

        public string SelectCmdForTableText
        {
            get { return selectCmdForTableText; }
        }

        /// <summary>
        /// Builds a filter on the unquoted primary-key column name; single quotes in the value
        /// become backslash-quote. A null value throws NullReferenceException.
        /// </summary>
        public string PkFilter(string value)
        {
            string result = string.Format("{0} = '{1}'", 
                profile.PkProperties.PrimaryKeyField.Name, 
                value.Replace("'", @"\'"));

            return result;
        }

        /// <summary>
        /// Appends to the base SELECT a WHERE clause comparing the quoted primary-key column with
        /// its positional parameter.
        /// </summary>
        public string SelectCmdTextWithPkPara
        {
            get
            {
                string result = string.Format("{0}\r\nWHERE {3}{1}{4} = {2}",
                    selectCmdForTableText,
                    profile.PkProperties.PrimaryKeyField.Name,
                    PkPositionParameterName,
                    profile.DbConnection.ActualQuotePrefix,
                    profile.DbConnection.ActualQuoteSuffix);

                return result;
            }
        }

        public string DeleteCmdText
        {
            get
            {
                string deleteCmd = string.Format("DELETE FROM {0}\r\nWHERE {3}{1}{4} = {2}",
                    GetFullTableNameWithQuotes(),
                    profile.PkProperties.PrimaryKeyField.Name,
                    PkPositionParameterName,
                    profile.DbConnection.ActualQuotePrefix,
                    profile.DbConnection.ActualQuoteSuffix);

                return deleteCmd;
            }
        }

        /// <summary>
        /// Removes placeholder rows, recognised by the TempMark setting stored in the temp key
        /// column.
        /// </summary>
        public string DeleteTempCmdText
        {
            get
            {
                string deleteCmd = string.Format("DELETE FROM {0}\r\nWHERE {3}{1}{4} = '{2}'",
                    GetFullTableNameWithQuotes(),
                    profile.PkProperties.TempKeyField.Name,
                    Properties.Settings.Default.TempMark,
                    profile.DbConnection.ActualQuotePrefix,
                    profile.DbConnection.ActualQuoteSuffix);

                return deleteCmd;
            }
        }

        /// <summary>
        /// Finds the rows written by InsertTempCmdText, by the TempMark literal in the temp key
        /// column.
        /// </summary>
        public string SelectTempCmdText
        {
            get
            {
                string result = string.Format("{0}\r\nWHERE {3}{1}{4} = '{2}'",
                    selectCmdForTableText,
                    profile.PkProperties.TempKeyField.Name,
                    Properties.Settings.Default.TempMark,
                    profile.DbConnection.ActualQuotePrefix,
                    profile.DbConnection.ActualQuoteSuffix);

                return result;
            }
        }

        public string InsertTempCmdText
        {
            get { return insertTempCmdText; }
        }

        /// <summary>
        /// Lists each column from getFieldNames on its own quoted line, then FROM the full table
        /// name. The primary key is always in the list, so the removed last character is always the
        /// trailing comma. E.g. Id and Name with [ ] give SELECT [Id], [Name] FROM [Contacts]
        /// spread over lines.
        /// </summary>
        public static string GetSelectmdForTableText(Profile profile)
        {
            List<string> fieldNameList = getFieldNames(profile);

            var sb = new StringBuilder("SELECT");

            foreach (string fieldName in fieldNameList)
            {
                sb.Append(string.Format("\r\n  {1}{0}{2},",
                    fieldName,
                    profile.DbConnection.ActualQuotePrefix,
                    profile.DbConnection.ActualQuoteSuffix));
            }

            sb.Remove(sb.Length - 1, 1);
            string fullTableName = GetFullTableNameWithQuotes(profile);
            StringBuilder stringBuilder = sb.Append(string.Format("\r\nFROM {0}", 
                fullTableName));

            return sb.ToString();
        }

        /// <summary>
        /// The order is fixed: the primary key first, and the temp key only when the key is an auto
        /// value and a temp key exists. Then come standard and user relations that have a database
        /// field. Names already present are skipped, so each column appears once and keeps its
        /// first index.
        /// </summary>
        private static List<string> getFieldNames(Profile profile)
        {
            var fieldNameList = new List<string>();

            fieldNameList.Add(profile.PkProperties.PrimaryKeyField.Name);
            if (profile.PkProperties.PkIsAutoValue)
            {
                if (profile.PkProperties.HasTempKeyField())
                {
                    fieldNameList.Add(profile.PkProperties.TempKeyField.Name);
                }
            }

            foreach (StdFieldRelation binding in profile.StdFieldRelations.AssignedFullList)
            {
                if (binding.HasDbField())
                {
                    if (!fieldNameList.Contains(binding.DbField.Name))
                    {
                        fieldNameList.Add(binding.DbField.Name);
                    }
                }
            }
            // userdefinied
            foreach (UserFieldRelation binding in profile.UserFieldRelations.AssignedList)
            {
                if (binding.HasDbField())
                {
                    if (!fieldNameList.Contains(binding.DbField.Name))
                    {
                        fieldNameList.Add(binding.DbField.Name);
                    }
                }
            }

            return fieldNameList;
        }

        /// <summary>
        /// fieldNames must be set first, because the conversions and every parameter name look up
        /// indexes in it. Without user-defined commands, the three commands and both parameter
        /// lists stay null.
        /// </summary>
        private void initTextsAndFieldNames()
        {
            fieldNames = getFieldNames(profile);

            selectCmdForTableText = GetSelectmdForTableText(profile);

            if (profile.UserdefinedSqlCommands != null)
            {
                UserdefinedDeleteCommand = convertUserdefinedDeleteSqlCommand();
                UserdefinedUpdateCommand = convertUserdefinedUpdateSqlCommand();
                UserdefinedInsertCommand = convertUserdefinedInsertSqlCommand();
            }

            insertTempCmdText = getInsertTempCmdText();
        }

        /// <summary>
        /// Builds an INSERT for a placeholder row. The temp key column gets the TempMark literal,
        /// and each column that must have a value gets a not-null value text from DataConverter.
        /// That covers the primary key when SetDummyAutoValue is set, plus each mapped column that
        /// is non-nullable, has no default and is not read-only, apart from the temp and primary
        /// key columns. Names and values are added in pairs, so both lists line up.
        /// </summary>
        private string getInsertTempCmdText()
        {
            var nameList = new List<string>();
            var valueList = new List<string>();

            var fieldNameBuilder = new StringBuilder();
            var valuesBuilder = new StringBuilder();

            // initial values for not nullable acc. schemaTable
            if (profile.PkProperties.SetDummyAutoValue)
            {
                nameList.Add(profile.PkProperties.PrimaryKeyField.Name);
                valueList.Add(DataConverter.GetNotNullValueText(schemaTable.Columns[profile.PkProperties.PrimaryKeyField.Name].DataType.FullName));
            }

            string tempName;
            if (profile.PkProperties.TempKeyField != null)
            {
                tempName = profile.PkProperties.TempKeyField.Name;
            }
            else
            {
                tempName = string.Empty;
            }

            foreach (StdFieldRelation binding in profile.StdFieldRelations.AssignedFullList)
            {
                if (binding.HasDbField())
                {
                    // The Columns indexer returns null for an unknown name, so mapped fields
                    // missing from the schema are skipped.
                    DataColumn dataColumn = schemaTable.Columns[binding.DbField.Name];

                    if (dataColumn != null)
                    {
                        if (!dataColumn.AllowDBNull && dataColumn.DefaultValue == DBNull.Value)
                        {
                            if (!nameList.Contains(binding.DbField.Name))
                            {
                                if (tempName != binding.DbField.Name)
                                {
                                    if (profile.PkProperties.PrimaryKeyField.Name != binding.DbField.Name)
                                    {
                                        if (!dataColumn.ReadOnly)
                                        {
                                            nameList.Add(binding.DbField.Name);
                                            valueList.Add(DataConverter.GetNotNullValueText(dataColumn.DataType.FullName));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (UserFieldRelation binding in profile.UserFieldRelations.AssignedList)
            {
                if (binding.HasDbField())
                {
                    DataColumn dataColumn = schemaTable.Columns[binding.DbField.Name];

                    if (dataColumn != null)
                    {
                        if (!dataColumn.AllowDBNull && dataColumn.DefaultValue == DBNull.Value)
                        {
                            if (!nameList.Contains(binding.DbField.Name))
                            {
                                if (tempName != binding.DbField.Name)
                                {
                                    if (profile.PkProperties.PrimaryKeyField.Name != binding.DbField.Name)
                                    {
                                        if (!dataColumn.ReadOnly)
                                        {
                                            nameList.Add(binding.DbField.Name);
                                            valueList.Add(DataConverter.GetNotNullValueText(dataColumn.DataType.FullName));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The temp key column comes first, matching the TempMark value that opens the VALUES
            // list.
            fieldNameBuilder.Append(profile.DbConnection.ActualQuotePrefix + tempName + profile.DbConnection.ActualQuoteSuffix);
                foreach (string name in nameList)
                {
                    fieldNameBuilder.Append(string.Format(",{0}{1}{2}",
                profile.DbConnection.ActualQuotePrefix,
                name,
                profile.DbConnection.ActualQuoteSuffix));
                }

                valuesBuilder.Append(string.Format("'{0}'", Properties.Settings.Default.TempMark));
                foreach (string name in valueList)
                {
                    valuesBuilder.Append(string.Format(",{0}", name));
                }

                // Example: temp key Tmp and one required column Age give INSERT INTO [T] (
                // [Tmp],[Age] ) VALUES( 'TempMark value',value text for Age ) over three lines.
                return string.Format("INSERT INTO {0}\r\n(  {1}  )\r\nVALUES( {2} )", 
                    GetFullTableNameWithQuotes(), 
                    fieldNameBuilder, 
                    valuesBuilder);
        }

    }
}
