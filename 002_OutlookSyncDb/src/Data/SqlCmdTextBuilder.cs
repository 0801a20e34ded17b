/*
 * Builds the SQL texts that one sync profile needs against its table, using the profile's quote
 * characters and database provider. The constructor fixes the ordered field list and the main
 * SELECT and converts any user-defined insert, update and delete commands from @Field@
 * placeholders into provider parameter names. For profiles that write to the database without
 * user-defined commands, it also builds a temp-row INSERT. A field's parameter name is the
 * configured prefix plus its index in the field list, and the position maps record where each
 * placeholder stood, so parameters can be bound in the order they appear in the text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Data
{
    class SqlCmdTextBuilder
    {
        public const string PkName = "PK"; 
        public const string PlaceHolderQuotes = "@";
        
        /// <summary>
        /// Read once from application settings when the type initialises and shared by all
        /// instances.
        /// </summary>
        private static string pkParameterSuffix = Settings.Default.PkParameterSuffix;
        private static string parameterPrefix = Settings.Default.ParameterPrefix;
        /// <summary>
        /// The key-first list of mapped column names; a field's index here becomes the number in
        /// its parameter name.
        /// </summary>
        private List<string> fieldNames;

        private readonly Profile profile;
        private readonly DataTable schemaTable;

        /// <summary>
        /// Both texts are computed once in the constructor; the insert text stays empty when it is
        /// not built.
        /// </summary>
        private string selectCmdForTableText = string.Empty;
        private string insertTempCmdText = string.Empty;

        public SqlCmdTextBuilder(Profile profile,DataTable schemaTable)
        {
            this.profile = profile;
            this.schemaTable = schemaTable;
            
            initTextsAndFieldNames();
        }

        private void initTextsAndFieldNames()
        {

            // The field list is built first because the command conversions below look up
            // parameter numbers in it.
            fieldNames = getFieldNames(profile);
            
            selectCmdForTableText = GetSelectCmdMainTable(profile);

            if (profile.UserdefinedSqlCommands != null)
            {
                UserdefinedDeleteCommand = convertUserdefinedDeleteSqlCommand();
                UserdefinedUpdateCommand = convertUserdefinedUpdateSqlCommand();
                UserdefinedInsertCommand = convertUserdefinedInsertSqlCommand();
            }

            // The temp INSERT is built only when no user-defined command is used and data may flow
            // from Outlook to the database.
            if (!profile.Table.UseUserdefinedSqlCommand)
            {
                if (profile.SyncProperties.Direction == SyncDirection.Both || profile.SyncProperties.Direction == SyncDirection.FromOutlookToDb)
                {

                    insertTempCmdText = getInsertTempCmdText();
                }
            }

            

        }

        /// <summary>
        /// Builds an INSERT that creates a placeholder row marked by profile.TempText in the temp
        /// key column. It also fills each mapped column that is NOT NULL, has no default, is not
        /// read-only and is neither the temp nor the primary key column, since such a column needs
        /// a value for the insert to succeed.
        /// </summary>
        private string getInsertTempCmdText()
        {
            List<string> insertFields = new List<string>();
            List<string> insertValues = new List<string>();
            string fields = string.Empty;
            string values = string.Empty;

            // With SetDummyAutoValue the primary key column comes first, with a type default
            // literal such as 0 or ''; the key exclusion below never adds it a second time.
            if (profile.PkProperties.SetDummyAutoValue)
            {
                insertFields.Add(profile.PkProperties.PrimaryKeyField.Name);
                insertValues.Add(DataConverter.GetNotNullValueText(schemaTable.Columns[profile.PkProperties.PrimaryKeyField.Name].DataType.FullName));
            }

            string tempFieldName;

            // Without a temp key field, the literal column name %temp% is used.
            if (profile.PkProperties.TempKeyField != null)
                tempFieldName = profile.PkProperties.TempKeyField.Name;
            else
                tempFieldName = "%temp%";

            foreach (var relation in profile.StdFieldRelations.AssignedFullList)
            {
                if (relation.HasDbField())
                {
                    var dbColumn = schemaTable.Columns[relation.DbField.Name];
                    // The insertFields.Contains check keeps a column that several relations map,
                    // or that both a standard and a user relation map, from appearing twice.
                    if (dbColumn != null && !dbColumn.AllowDBNull && dbColumn.DefaultValue == DBNull.Value && !insertFields.Contains(relation.DbField.Name)
                        && tempFieldName != relation.DbField.Name && profile.PkProperties.PrimaryKeyField.Name != relation.DbField.Name && !dbColumn.ReadOnly)
                    {
                        insertFields.Add(relation.DbField.Name);
                        // A constant-string transformer supplies its own value: string columns get
                        // it quoted with single quotes doubled, e.g. O'Neil becomes 'O''Neil', and
                        // other columns get it unquoted; every other column gets the type default
                        // literal.
                        if (relation.Transformer != null && relation.Transformer.Selector != null && relation.Transformer.Selector.Index == TransformerFactory.ConstantStringIndex)
                        {
                            if(dbColumn.DataType.FullName == @"System.String")
                                insertValues.Add($"'{((ConstantStringParameter) relation.Transformer.Parameter).Value?.Replace("'", "''")}'");
                            else
                                insertValues.Add($"{((ConstantStringParameter)relation.Transformer.Parameter).Value}");
                        }
                        else
                        {
                            insertValues.Add(DataConverter.GetNotNullValueText(dbColumn.DataType.FullName));
                        }
                    }
                }
            }

            // User field relations get the same treatment after the standard ones, so their
            // columns follow in the list.
            foreach (var relation in profile.UserFieldRelations.AssignedList)
            {
                if (relation.HasDbField() )
                {
                    var dbColumn = schemaTable.Columns[relation.DbField.Name];
                    if (dbColumn != null && !dbColumn.AllowDBNull && dbColumn.DefaultValue == DBNull.Value && !insertFields.Contains(relation.DbField.Name)
                        && tempFieldName != relation.DbField.Name && profile.PkProperties.PrimaryKeyField.Name != relation.DbField.Name && !dbColumn.ReadOnly)
                    {
                        insertFields.Add(relation.DbField.Name);
                        if (relation.Transformer != null && relation.Transformer.Selector != null && relation.Transformer.Selector.Index == TransformerFactory.ConstantStringIndex)
                        {
                            if (dbColumn.DataType.FullName == @"System.String")
                                insertValues.Add($"'{((ConstantStringParameter)relation.Transformer.Parameter).Value?.Replace("'", "''")}'");
                            else
                                insertValues.Add($"{((ConstantStringParameter)relation.Transformer.Parameter).Value}");
                        }
                        else
                        {
                            insertValues.Add(DataConverter.GetNotNullValueText(dbColumn.DataType.FullName));
                        }
                    }
                }
            }

            // The temp column always comes first, followed by the collected columns, and the
            // values mirror that order, e.g. with temp column T and one required string column N
            // the lists are (T,N) and the quoted TempText followed by ''.
            fields = profile.DbConnection.ActualQuotePrefix + tempFieldName + profile.DbConnection.ActualQuoteSuffix;
            foreach (var field in insertFields)
                fields += $",{profile.DbConnection.ActualQuotePrefix}{field}{profile.DbConnection.ActualQuoteSuffix}";
            values = $"'{profile.TempText}'";
            foreach (var value in insertValues)
                values += $",{value}";

            return $"INSERT INTO {TableName} ({fields}) VALUES ({values})";
        }

        /// <summary>
        /// The primary key always comes first, and the temp key is added only for auto-value keys
        /// with a temp key field. Standard relation columns follow, then user relation columns, in
        /// list order, each name once.
        /// </summary>
        public static List<string> getFieldNames(Profile profile)
        {
            var tmpFieldNames = new List<string>();

            tmpFieldNames.Add(profile.PkProperties.PrimaryKeyField.Name);
            if(profile.PkProperties.PkIsAutoValue && profile.PkProperties.HasTempKeyField())
                tmpFieldNames.Add(profile.PkProperties.TempKeyField.Name);

            foreach (var relation in profile.StdFieldRelations.AssignedFullList)
            {
                if (relation.HasDbField() && !tmpFieldNames.Contains(relation.DbField.Name))
                {
                    tmpFieldNames.Add(relation.DbField.Name);
                }
            }

            foreach (var relation in profile.UserFieldRelations.AssignedList)
            {
                if (relation.HasDbField() && !tmpFieldNames.Contains(relation.DbField.Name))
                {
                    tmpFieldNames.Add(relation.DbField.Name);
                }
            }
            return tmpFieldNames;
        }

        /// <summary>
        /// Placeholder offsets are searched in the unconverted text, so the SortedDictionary keys
        /// are offsets in the user's original command and iterating the dictionary yields fields in
        /// textual order.
        /// </summary>
        private string convertUserdefinedInsertSqlCommand()
        {
            if (profile.UserdefinedSqlCommands.InsertCommandResolved == null)
                return null;

            string tmpInsertSql = profile.UserdefinedSqlCommands.InsertCommandResolved;
            var converted = tmpInsertSql;

            UserdefinedInsertParameterList = new SortedDictionary<int, string>();

            // Longer field names are handled first; when a placeholder starts at an offset that
            // another field has already claimed, the loop below moves on to its next occurrence.
            foreach (var field in fieldNames.OrderByDescending(x => x.Length).ToList())
            {
                string placeHolder = GetPlaceHolderName(field);
                int position = tmpInsertSql.IndexOf(placeHolder);

                // The search resumes one past the claimed offset; a claimed offset of 0 ends it
                // with -1, so that field gets no entry.
                while (UserdefinedInsertParameterList.ContainsKey(position))
                {
                    if (position > 0)
                        position = tmpInsertSql.IndexOf(placeHolder, position + 1);
                    else
                        position = -1;
                }

                if (position >= 0)
                {
                    // Replace changes every occurrence; for "?" every free position is recorded,
                    // so a repeated field gets one entry per occurrence in the list.
                    string parameterName = GetPositionsParameterName(field);
                    converted = converted.Replace(placeHolder, parameterName);
                    UserdefinedInsertParameterList.Add(position, field);
                    addRepeatedPositions(UserdefinedInsertParameterList, tmpInsertSql, placeHolder, parameterName, position, field);
                }
                
            }

            return converted;

        }

        private string convertUserdefinedDeleteSqlCommand()
        {
            if (profile.UserdefinedSqlCommands.DeleteCommandResolved == null)
                return null;

            // Delete commands need only the key, so @PK@ is replaced and no position map is kept.
            return profile.UserdefinedSqlCommands.DeleteCommandResolved.Replace(pkPlaceHolderName, PkPositionParameterName);
        }

        private string convertUserdefinedUpdateSqlCommand()
        {
            if (profile.UserdefinedSqlCommands.UpdateCommandResolved == null)
                return null;

            string tmpUpdateSql = profile.UserdefinedSqlCommands.UpdateCommandResolved;
            var converted = tmpUpdateSql;

            UserdefinedUpdateParameterList = new SortedDictionary<int, string>();

            // The key is recorded under PkName at the first @PK@ offset, before any field, so no
            // field placeholder can claim that offset.
            if (tmpUpdateSql.IndexOf(pkPlaceHolderName) >= 0)
            {
                

                converted = converted.Replace(pkPlaceHolderName, PkPositionParameterName);
                UserdefinedUpdateParameterList.Add(tmpUpdateSql.IndexOf(pkPlaceHolderName), PkName);
            }


            foreach (var field in fieldNames.OrderByDescending(x => x.Length).ToList())
            {
                string placeHolder = GetPlaceHolderName(field);
                int position = tmpUpdateSql.IndexOf(placeHolder);

                while (UserdefinedUpdateParameterList.ContainsKey(position))
                {
                    if (position > 0)
                        position = tmpUpdateSql.IndexOf(placeHolder, position + 1);
                    else
                        position = -1;
                }

                if (position >= 0)
                {
                    string parameterName = GetPositionsParameterName(field);
                    converted = converted.Replace(placeHolder, parameterName);
                    UserdefinedUpdateParameterList.Add(position, field);
                    addRepeatedPositions(UserdefinedUpdateParameterList, tmpUpdateSql, placeHolder, parameterName, position, field);
                }

            }

            return converted;
        }

        private static void addRepeatedPositions(SortedDictionary<int, string> list, string sql, string placeHolder, string parameterName, int position, string field)
        {
            // Positional "?" parameters need one entry for each occurrence of the placeholder.
            if (parameterName != @"?")
                return;
            // The search starts one past the occurrence the caller recorded, e.g. with
            // placeholders at offsets 10 and 40 it adds 40; offsets that another field already
            // holds are left to that field.
            position = sql.IndexOf(placeHolder, position + 1);
            while (position >= 0)
            {
                if (!list.ContainsKey(position))
                    list.Add(position, field);
                position = sql.IndexOf(placeHolder, position + 1);
            }
        }

        /// <summary>
        /// Named providers get @ with prefix and suffix, and every other provider gets prefix and
        /// suffix without a marker; unlike GetPkPositionParameterName there is no Oracle colon and
        /// no ?.
        /// </summary>
        public static string GetPkParameterName(string dbProvider)
        {
            switch (dbProvider)
            {
                case @"System.Data.SqlClient":
                case @"System.Data.SqlServerCe.3.5":
                case @"FirebirdSql.Data.FirebirdClient":
                case @"MySql.Data.MySqlClient":
                    return $"{PlaceHolderQuotes}{parameterPrefix}{pkParameterSuffix}";
                
                default:
                    return $"{parameterPrefix}{pkParameterSuffix}";
            }
        }

        public static string GetPkPositionParameterName(string dbProvider)
        {
            switch (dbProvider)
            {
                case @"System.Data.SqlClient":
                case @"System.Data.SqlServerCe.3.5":
                case @"FirebirdSql.Data.FirebirdClient":
                case @"MySql.Data.MySqlClient":
                    return $"{PlaceHolderQuotes}{parameterPrefix}{pkParameterSuffix}";
                case @"System.Data.OracleClient":
                    return $":{parameterPrefix}{pkParameterSuffix}";
                default:
                    return @"?";
            }
        }

        public static string GetPlaceHolderName(string fieldName)
        {
            return $"{PlaceHolderQuotes}{fieldName}{PlaceHolderQuotes}";
        }

        private static string pkPlaceHolderName => GetPlaceHolderName(PkName);

        public string TableName => GetTableName(profile);

        /// <summary>
        /// Returns null when no table or view is set; otherwise it returns the quoted name,
        /// prefixed by the quoted schema when a schema is set, e.g. [dbo].[Contacts] with bracket
        /// quoting.
        /// </summary>
        public static string GetTableName(Profile profile)
        {
            TableProperties tableProps = profile.Table;

            if (tableProps.TableOrView == null)
                return null;

            if (string.IsNullOrEmpty(tableProps.TableOrView.Schema))
                return
                    $"{profile.DbConnection.ActualQuotePrefix}{tableProps.TableOrView.Name}{profile.DbConnection.ActualQuoteSuffix}";
            else
                return $"{profile.DbConnection.ActualQuotePrefix}{tableProps.TableOrView.Schema}{profile.DbConnection.ActualQuoteSuffix}.{profile.DbConnection.ActualQuotePrefix}{tableProps.TableOrView.Name}{profile.DbConnection.ActualQuoteSuffix}";
        }

        public SortedDictionary<int, string> UserdefinedInsertParameterList { get; private set; }
        public SortedDictionary<int, string> UserdefinedUpdateParameterList { get; private set; }

        public string UserdefinedUpdateCommand { get; private set; }
        public string UserdefinedInsertCommand { get; private set; }
        public string UserdefinedDeleteCommand { get; private set; }
        public string UserdefinedSelectCommandWithPkParameter { get; private set; }

        /// <summary>
        /// The SELECT and DELETE texts from here on are composed on each access from the current
        /// profile, reusing the SELECT prefix cached at construction.
        /// </summary>
        public string SelectCmdTextWithPkPara
            =>
                $"{selectCmdForTableText} WHERE {profile.DbConnection.ActualQuotePrefix}{profile.PkProperties.PrimaryKeyField.Name}{profile.DbConnection.ActualQuoteSuffix} = {PkPositionParameterName}";

        public string DeleteCmdText
            =>
                $"DELETE FROM {TableName} WHERE {profile.DbConnection.ActualQuotePrefix}{profile.PkProperties.PrimaryKeyField.Name}{profile.DbConnection.ActualQuoteSuffix} = {PkPositionParameterName}";

        /// <summary>
        /// The temp texts read TempKeyField.Name, so they need a profile that has a temp key field.
        /// </summary>
        public string DeleteTempCmdText
            =>
                $"DELETE FROM {TableName} WHERE {profile.DbConnection.ActualQuotePrefix}{profile.PkProperties.TempKeyField.Name}{profile.DbConnection.ActualQuoteSuffix} = '{profile.TempText}'";

        public string SelectTempCmdText
            =>
                $"{selectCmdForTableText} WHERE {profile.DbConnection.ActualQuotePrefix}{profile.PkProperties.TempKeyField.Name}{profile.DbConnection.ActualQuoteSuffix} = '{profile.TempText}'";

        public string InsertTempCmdText => insertTempCmdText;

        public string PkParameterName => GetPkParameterName(profile.DbConnection.DbProvider);
        public string PkPositionParameterName => GetPkPositionParameterName(profile.DbConnection.DbProvider);
       
        public string SelectCmdForTableText => selectCmdForTableText;

        /// <summary>
        /// The list always holds at least the primary key, so there is always a trailing comma to
        /// drop, e.g. SELECT [Id],[Name] FROM [Contacts].
        /// </summary>
        public static string GetSelectCmdMainTable(Profile profile)
        {
            var fields = getFieldNames(profile);
            var selectFields = new StringBuilder("SELECT ");
            foreach (var field in fields)
            {
                selectFields.Append(
                    $"{profile.DbConnection.ActualQuotePrefix}{field}{profile.DbConnection.ActualQuoteSuffix},");
            }

            selectFields.Remove(selectFields.Length - 1, 1);
            selectFields.Append($" FROM {GetTableName(profile)}");

            return selectFields.ToString();
        }

        /// <summary>
        /// DataTable.Clone copies the columns and constraints but no rows.
        /// </summary>
        public DataTable NewSchemaTable()
        {
            return schemaTable.Clone();
        }

        /// <summary>
        /// The new row has the schema's columns but is not yet added to the table.
        /// </summary>
        public DataRow NewRow()
        {
            return schemaTable.NewRow();
        }

        public static string GetPositionsParameterName(string parameterName,string dbProvider)
        {

            switch (dbProvider)
            {
                case @"System.Data.SqlClient":
                case @"System.Data.SqlServerCe.3.5":
                case @"FirebirdSql.Data.FirebirdClient":
                case @"MySql.Data.MySqlClient":
                    return $"{PlaceHolderQuotes}{parameterName}";
                case @"System.Data.OracleClient":
                    return $":{parameterName}";
                default:
                    return @"?";
            }
        }

        /// <summary>
        /// For example, the field at index 2 gets the prefix followed by 2: with @ in front on
        /// SqlClient, with : in front on Oracle, or a plain ? on other providers; a field not in
        /// the list gets index -1.
        /// </summary>
        public string GetPositionsParameterName(string fieldName)
        {
            return GetPositionsParameterName($"{parameterPrefix}{fieldNames.IndexOf(fieldName)}",
                profile.DbConnection.DbProvider);
               
        }

        public static string GetParameterName(string parameterName, string dbProvider)
        {
            switch (dbProvider)
            {
                case @"System.Data.SqlClient":
                case @"System.Data.SqlServerCe.3.5":
                case @"FirebirdSql.Data.FirebirdClient":
                case @"MySql.Data.MySqlClient":
                    return $"{PlaceHolderQuotes}{parameterName}";
                default:
                    return parameterName;
            }
        }

        /// <summary>
        /// Same numbering without the Oracle colon; providers outside the @ group get the bare
        /// prefixed name.
        /// </summary>
        public string GetParameterName(string fieldName)
        {
            return GetParameterName($"{parameterPrefix}{fieldNames.IndexOf(fieldName)}", profile.DbConnection.DbProvider);
        }
    }
}
