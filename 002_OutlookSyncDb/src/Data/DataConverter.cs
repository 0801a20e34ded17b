/*
 * Converts single field values between Outlook items and rows of a database DataTable for one sync
 * profile. The TryGetValueForDb overloads decide whether a standard or user field may be sent to
 * the database. They run the value through the transformer that the shared TransformerFactory
 * picks, then shape the result to the .NET type of the target column. The TrySetDbValue overloads
 * call them and write the result into the row. The ConvertToOutlookValue overloads run the reverse
 * path and coerce the transformed value to the Outlook field's type, while the static not-null
 * helpers supply column defaults here and literal SQL text for SqlCmdTextBuilder.
 */
using System;
using System.Data;
using System.IO;
using MySql.Data.Types;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Log;

namespace OutlookSyncDb.Data
{


    public class DataConverter
    {
        /// <summary>
        /// Built once from the same profile and used by every conversion in both directions to
        /// choose the transformer for a relation.
        /// </summary>
        private readonly TransformerFactory transformerFactory;
        private readonly Profile profile;

        public DataConverter(Profile profile)
        {
            this.profile = profile;
            transformerFactory = new TransformerFactory(profile);
        }

        /// <summary>
        /// If dbValue is null the method returns:
        /// DBNull.Value if we could create a new row with an object without a value for this column
        /// or
        /// a default value if DBNull.Value in this column is not allowed (Not Null)
        /// </summary>
        /// <param name="dbValue"></param>
        /// <param name="allowDbNull"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private static object convertValueForDbColumn(object dbValue, bool allowDbNull, string dataType)
        {
            if (dbValue!=null)
                return dbValue;
            
            if(allowDbNull)
                return DBNull.Value;

            // The column's type name picks the default: "System.String" gives an empty string,
            // "System.DateTime" gives 1900-01-01, and any type name not listed in GetNotNullValue
            // gives the integer 0.
            return GetNotNullValue(dataType);
            
        }

        /// <summary>
        /// Tries to get the value using the StdFieldRelation and the OutlookItem
        /// If a ContactPicture path warning accours it will also log this warning (see <see cref="EventIdType"/>)
        /// </summary>
        /// <param name="dbDataRow"></param>
        /// <param name="outlookItem"></param>
        /// <param name="relation"></param>
        /// <param name="isNewItem"></param>
        /// <param name="dbValue"></param>
        /// <returns></returns>
        public bool TryGetValueForDb(DataRow dbDataRow,IOutlookItem outlookItem, StdFieldRelation relation, bool isNewItem, out object dbValue)
        {
            // As an out parameter dbValue must be set on every path; each early false return
            // leaves it null.
            dbValue = null;
            var oneWayTransformParams = relation.Transformer?.Parameter as IOneWayTransformerParameter;
            // Returns false, so the caller writes nothing, in any of these cases: the relation
            // never sends to the database; it sends only for new items and this item exists; it
            // has a one-way transformer pointing from database to Outlook that does not return the
            // raw value in reverse; it has no database field; or it is a body field while the
            // profile's body setting is write-only.
            if (relation.ToDbBehaviour == TransmissionBehaviour.Never ||
                (relation.ToDbBehaviour == TransmissionBehaviour.OnlyNew && !isNewItem) ||
                (oneWayTransformParams != null &&
                 oneWayTransformParams.OneWayDirection == OneWayDirection.FromDbToOutlook && !oneWayTransformParams.ReturnRawInReverse) ||
                !relation.HasDbField()||
                (profile.BodyFieldSettings.WriteOnly && relation.OutlookField.IsBodyField))
                return false;

            var transformerParams = relation.Transformer?.Parameter as ITransformerParameterBehaviour;
            ITransformer transformer;
            // A transformer limited to new database items is bypassed for existing items by asking
            // the factory with null instead of the relation's transformer; a standard field of
            // type Var is skipped entirely in that case.
            if (transformerParams != null &&
                transformerParams.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems && !isNewItem)
            {
                if (relation.OutlookField.DataType == OutlookFieldType.Var)
                    return false;
                transformer = transformerFactory.GetTransformer(null);
            }
            else
            {
                transformer = transformerFactory.GetTransformer(relation.Transformer);
            }
            // The Outlook property is read and transformed before any column handling, so the type
            // checks below see the transformer's output, not the raw property.
            object value = transformer.FromOutlookToDbValue(outlookItem.GetPropertyValue(relation.OutlookField));
            
            //Special case: ContactPicturePath
            if (relation.OutlookField.FieldName == "ContactPicturePath")
            {
                // For ContactPicturePath the transformed value is replaced only when the contact
                // has a picture, its stored path is empty and the relation's transformer parameter
                // is a FormatStringParameter; otherwise the transformed value stays as it is.
                if (Convert.ToBoolean(outlookItem.GetPropertyValue(new OutlookFieldProperties { FieldName = "HasPicture", ItemType = OutlookItemType.olContactItem, DataType = OutlookFieldType.Boolean })))
                {
                    if (string.IsNullOrEmpty(outlookItem.GetPropertyValue(new OutlookFieldProperties { FieldName = "ContactPicturePath", ItemType = OutlookItemType.olContactItem, DataType = OutlookFieldType.String }) as string))
                    {
                        // contact picture is available but not stored to any file -> if requested save and set field value...    
                        var formatStringParams = relation.Transformer?.Parameter as FormatStringParameter;
                        if (formatStringParams != null)
                        {
                            // The name comes from the absolute hash of the EntryID, so one EntryID
                            // yields one name within a process, and the format string places it,
                            // e.g. a format of pics/{0} with name Bild-123.jpg gives
                            // pics/Bild-123.jpg.
                            string pictureFileName = $"Bild-{Math.Abs(outlookItem.EntryID.GetHashCode())}.jpg";
                            string fullFileName = string.Format(formatStringParams.FormatString, pictureFileName);

                            try
                            {
                                // FileMode.Create overwrites an existing file of that name. A
                                // failure while writing or while setting the path entry is caught
                                // and logged under ContactPicturePathWarningToDb, and the
                                // conversion goes on.
                                using (FileStream fsWriter = new FileStream(fullFileName, FileMode.Create))
                                {
                                    var raw = outlookItem.GetPropertyValue(new OutlookFieldProperties { FieldName = "ContactPicture", ItemType = OutlookItemType.olContactItem, DataType = OutlookFieldType.Binary }) as byte[];
                                    fsWriter.Write(raw, 0, raw.Length);
                                }
                                outlookItem.SetPropertyValue(new OutlookFieldProperties { FieldName = "ContactPicturePathEntry", ItemType = OutlookItemType.olContactItem, DataType = OutlookFieldType.String }, fullFileName);
                            }
                            catch (Exception ex)
                            {
                                profile.LogWriter.WriteWithRef(
                                    string.Format(Resources.ErrorContactPicture, fullFileName), ex,
                                    EventIdType.ContactPicturePathWarningToDb);
                            }
                            // The database receives the bare file name, not the full path, and it
                            // is assigned whether or not the write above succeeded.
                            value = pictureFileName;
                        }
                    }
                }else
                {
                    // there is no picture in contact item -> remove value if it was set 
                    try
                    {
                        // Without a picture the stored path entry is cleared; a failure here is
                        // only logged, and the transformed value still goes on to the database.
                        outlookItem.SetPropertyValue(new OutlookFieldProperties { FieldName = "ContactPicturePathEntry", ItemType = OutlookItemType.olContactItem, DataType = OutlookFieldType.String }, null);
                    }catch(Exception ex)
                    {
                        profile.LogWriter.WriteWithRef(Resources.ErrorRemoveContactPicture, ex,
                                    EventIdType.ContactPicturePathWarningRemoveEntry);
                    }
                }
            }

            // The .NET type of the target column, read from the row's own table, decides how the
            // value is shaped; the column must exist under the mapped field name.
            var dbDataType = dbDataRow.Table.Columns[relation.DbField.Name].DataType.FullName;
            if (dbDataType == @"System.DateTime" || dbDataType == @"MySql.Data.Types.MySqlDateTime")
            {
                if (value!=null)
                {
                    // Dates with a year of 4500 or later leave dbValue null, which becomes DBNull
                    // or 1900-01-01 below; since ConvertToOutlookValue writes 4501-01-01 for a
                    // missing user date, that value maps back to no date.
                    if(Convert.ToDateTime(value).Year<4500)
                        if (dbDataType == @"System.DateTime")
                        {
                            dbValue = Convert.ToDateTime(value);
                        } else // MySql.Data.Types.MySqlDateTime
                        {
                            // MySqlDateTime columns get the MySql.Data wrapper rather than a plain
                            // DateTime.
                            dbValue = new MySqlDateTime(Convert.ToDateTime(value));
                        }
                }
            }else if (dbDataType == @"System.TimeSpan")
            {
                if (value != null)
                {
                    // The time is taken as the DateTime's ticks since 0001-01-01, e.g. 0001-01-01
                    // 14:30 gives 14:30:00; a value that carries a later date also carries those
                    // days into the TimeSpan.
                    dbValue = TimeSpan.FromTicks(Convert.ToDateTime(value).Ticks);
                }
            }
            else
            {
                dbValue = value;
            }
            // This runs on every path, so a null from a skipped date, a null input or the
            // transformer becomes DBNull or a NOT NULL default; true means a value, possibly
            // DBNull, is ready to be written.
            dbValue = convertValueForDbColumn(dbValue,dbDataRow.Table.Columns[relation.DbField.Name].AllowDBNull,dbDataType);
            return true;
        }

        /// <summary>
        /// Tries to get the value using the UserFieldRelation and the OutlookItem
        /// </summary>
        /// <param name="dbDataRow"></param>
        /// <param name="outlookValue"></param>
        /// <param name="relation"></param>
        /// <param name="isNewItem"></param>
        /// <param name="dbValue"></param>
        /// <returns></returns>
        public bool TryGetValueForDb(DataRow dbDataRow,object outlookValue, UserFieldRelation relation, bool isNewItem, out object dbValue)
        {
            dbValue = null;
            var oneWayTransformParams = relation.Transformer?.Parameter as IOneWayTransformerParameter;
            // Same gates as the standard-field overload, without the body-field check.
            if (relation.ToDbBehaviour == TransmissionBehaviour.Never ||
                (relation.ToDbBehaviour == TransmissionBehaviour.OnlyNew && !isNewItem) ||
                (oneWayTransformParams != null &&
                 oneWayTransformParams.OneWayDirection == OneWayDirection.FromDbToOutlook && !oneWayTransformParams.ReturnRawInReverse) ||
                !relation.HasDbField())
                return false;

            var transformerParams = relation.Transformer?.Parameter as ITransformerParameterBehaviour;
            ITransformer transformer;
            // Unlike the standard overload there is no Var-type exit here; existing items simply
            // get the factory's transformer for null.
            if (transformerParams != null && transformerParams.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems && !isNewItem)
            {
                transformer = transformerFactory.GetTransformer(null);
            }else
            {
                transformer = transformerFactory.GetTransformer(relation.Transformer);
            }
            
            // The caller supplies the Outlook value it has already read, so this overload does no
            // property access and has no ContactPicturePath handling.
            object value = transformer.FromOutlookToDbValue(outlookValue);
            var dbDataType = dbDataRow.Table.Columns[relation.DbField.Name].DataType.FullName;
            if (dbDataType == @"System.DateTime" || dbDataType == @"MySql.Data.Types.MySqlDateTime")
            {
                if (value != null)
                {
                    // Like the standard-field overload, MySqlDateTime columns get the wrapper.
                    if (Convert.ToDateTime(value).Year < 4500)
                        dbValue = dbDataType == @"System.DateTime" ? (object)Convert.ToDateTime(value) : new MySqlDateTime(Convert.ToDateTime(value));
                }
            }
            else if (dbDataType == @"System.TimeSpan" && value != null)
            {
                // Same tick-based time extraction as in the standard overload; a null value skips
                // this branch and falls through to the checks below.
                dbValue = TimeSpan.FromTicks(Convert.ToDateTime(value).Ticks);
            }else if (relation.OutlookField.Type == UserPropertyType.olKeywords)
            {
                // Keyword values arrive either as an object array or as a single string. A null
                // keyword value is stored as an empty string rather than null, so even a nullable
                // column gets '' instead of DBNull.
                if (value != null)
                {
                    string tmpDbValue = string.Empty;
                    object[] valueKeywordArray = value as object[];
                    if (valueKeywordArray != null)
                    {
                        foreach(var item in valueKeywordArray)
                            tmpDbValue += item + ";";
                        // Drops the trailing separator: keywords {"A","B"} become "A;B". An empty
                        // array leaves an empty string.
                        dbValue = tmpDbValue.Length > 0 ? tmpDbValue.Remove(tmpDbValue.Length - 1) : tmpDbValue;
                    }
                    else
                    {
                        string valueKeywordString = value as string;
                        if (valueKeywordString!=null)
                        {
                            dbValue = valueKeywordString;
                        }
                        else
                        {
                            // Any other value type gives null, which convertValueForDbColumn turns
                            // into DBNull or a default.
                            dbValue = null;
                        }
                    }
                }
                else
                {
                    dbValue = string.Empty;
                }
                
            }
            else
            {
                dbValue = value;
            }
            dbValue = convertValueForDbColumn(dbValue, dbDataRow.Table.Columns[relation.DbField.Name].AllowDBNull, dbDataType);
            return true;
        }

        /// <summary>
        /// Convert the field value from the Outlook Item to the DB value using StdFieldRelation and set the Value in the DB DataRow
        /// </summary>
        /// <param name="outlookItem"></param>
        /// <param name="relation"></param>
        /// <param name="isNewItem"></param>
        /// <param name="dbDataRow"></param>
        /// <returns></returns>
        public bool TrySetDbValue(IOutlookItem outlookItem, StdFieldRelation relation, bool isNewItem, ref DataRow dbDataRow)
        {
            // A read-only column is skipped unless AlternativeDbSchemaComputing is on; in that
            // case its ReadOnly flag is cleared below and the value is written anyway.
            if (!relation.HasDbField() || (dbDataRow.Table.Columns[relation.DbField.Name].ReadOnly && !profile.DbConnection.AlternativeDbSchemaComputing))
                return false;

            object dbValue;
            // When the conversion declines, nothing in the row changes, and that includes the
            // ReadOnly flag, which is cleared only after a value is ready.
            if (!TryGetValueForDb(dbDataRow, outlookItem, relation, isNewItem, out dbValue))
                return false;

            if (profile.DbConnection.AlternativeDbSchemaComputing)
                // workaround for read only not set in db schema table bug
                dbDataRow.Table.Columns[relation.DbField.Name].ReadOnly = false;

            // The row is changed in place; the ref parameter is never reassigned, so the caller
            // keeps the same row.
            dbDataRow[relation.DbField.Name] = dbValue;
            return true;
        }

        /// <summary>
        /// Convert the field value from the Outlook Item to the DB value using UserFieldRelation and set the Value in the DB DataRow
        /// </summary>
        /// <param name="outlookValue"></param>
        /// <param name="relation"></param>
        /// <param name="isNewItem"></param>
        /// <param name="dbDataRow"></param>
        /// <returns></returns>
        public bool TrySetDbValue(object outlookValue, UserFieldRelation relation, bool isNewItem, ref DataRow dbDataRow)
        {
            // Same steps as the standard-field TrySetDbValue, except that the caller has already
            // read the Outlook value.
            if (!relation.HasDbField() || (dbDataRow.Table.Columns[relation.DbField.Name].ReadOnly && !profile.DbConnection.AlternativeDbSchemaComputing))
                return false;

            object dbValue;
            if (!TryGetValueForDb(dbDataRow, outlookValue, relation, isNewItem, out dbValue))
                return false;

            if (profile.DbConnection.AlternativeDbSchemaComputing)
                // workaround for read only not set in db schema table bug
                dbDataRow.Table.Columns[relation.DbField.Name].ReadOnly = false;

            dbDataRow[relation.DbField.Name] = dbValue;
            return true;
        }

        public object ConvertToOutlookValue(object value, UserFieldRelation relation)
        {
            // In this direction a transformer limited to new database items is always bypassed,
            // because there is no new-item flag; the factory is given null instead.
            var transformerParams = relation.Transformer?.Parameter as ITransformerParameterBehaviour;
            ITransformer transformer;
            if (transformerParams != null && transformerParams.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems)
            {
                transformer = transformerFactory.GetTransformer(null);
            }
            else
            {
                transformer = transformerFactory.GetTransformer(relation.Transformer);
            }
            if (value == DBNull.Value)
                value = null;

            object transformedValue = transformer.FromDbToOutlookValue(value);

            var outlookField = relation.OutlookField;
            switch (outlookField.Type)
            {
                case UserPropertyType.olDuration:
                case UserPropertyType.olInteger:
                    return Convert.ToInt32(transformedValue);
                case UserPropertyType.olCurrency:
                    return Convert.ToDecimal(transformedValue);
                case UserPropertyType.olYesNo:
                    return Convert.ToBoolean(transformedValue);
                case UserPropertyType.olText:
                    return Convert.ToString(transformedValue);
                case UserPropertyType.olDateTime:
                    // A missing date goes to the Outlook user property as 4501-01-01 rather than
                    // null.
                    if (transformedValue != null && transformedValue != DBNull.Value)
                        return Convert.ToDateTime(transformedValue);
                    else
                        return new DateTime(4501, 1, 1);
                case UserPropertyType.olKeywords:
                    // Either comma or semicolon separates keywords, e.g. "A;B,C" gives A, B and C;
                    // a null or empty value splits into one empty entry and returns null.
                    var keywordArray = (Convert.ToString(transformedValue)).Split(new[] { ',', ';' });
                    if (keywordArray.Length == 1 && string.IsNullOrEmpty(keywordArray[0]))
                        return null;
                    else
                        return keywordArray;
                case UserPropertyType.olNumber:
                case UserPropertyType.olPercent:
                    return Convert.ToDouble(transformedValue);
            }
            // Property types not handled above yield null.
            return null;
        }

        public object ConvertToOutlookValue(object value, StdFieldRelation relation)
        {
            var transformerParams = relation.Transformer?.Parameter as ITransformerParameterBehaviour;
            ITransformer transformer;
            if (transformerParams != null && transformerParams.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems)
            {
                transformer = transformerFactory.GetTransformer(null);
            }
            else
            {
                transformer = transformerFactory.GetTransformer(relation.Transformer);
            }
            if (value == DBNull.Value)
                value = null;

            // The same DBNull-to-null step and transformer choice as the user-field overload feed
            // this value, which is then coerced by the field's DataType.
            object transformedValue = transformer.FromDbToOutlookValue(value);

            var outlookField = relation.OutlookField;
            switch (outlookField.DataType)
            {
                case OutlookFieldType.Integer:
                    return Convert.ToInt32(transformedValue);
                case OutlookFieldType.Decimal:
                    return Convert.ToDecimal(transformedValue);
                case OutlookFieldType.Boolean:
                    return Convert.ToBoolean(transformedValue);
                case OutlookFieldType.String:
                    return Convert.ToString(transformedValue);
                // Unlike the user overload, a missing Date gives null, while DateOnly passes null
                // to Convert.ToDateTime and so yields DateTime.MinValue.
                case OutlookFieldType.Date:
                    if (transformedValue != null && transformedValue != DBNull.Value)
                        return Convert.ToDateTime(transformedValue);
                    else
                        return null;
                case OutlookFieldType.DateOnly:
                    return Convert.ToDateTime(transformedValue);
                case OutlookFieldType.Time:
                    // A TimeSpan from a time column becomes a DateTime on 0001-01-01, e.g.
                    // 14:30:00 gives 0001-01-01 14:30; other values go through Convert.ToDateTime.
                    if (transformedValue is TimeSpan)
                        return new DateTime(((TimeSpan)transformedValue).Ticks);
                    else
                        return Convert.ToDateTime(transformedValue);
                case OutlookFieldType.Double:
                    return Convert.ToDouble(transformedValue);
                case OutlookFieldType.Long:
                    return Convert.ToInt32(transformedValue);
                // DevExpress XML is coerced to a string, while blob and binary values pass through
                // as the transformer returned them.
                case OutlookFieldType.DevExpressXML:
                    return Convert.ToString(transformedValue);
                case OutlookFieldType.DevExpressBlob:
                    return transformedValue;
                case OutlookFieldType.Binary:
                    return transformedValue;
                // Var fields never receive a value from the database.
                case OutlookFieldType.Var:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// SQL literal counterparts of GetNotNullValue, used in generated INSERT text: strings give
        /// '', dates '1900-01-01', Guids the quoted empty Guid and times '00:00:00', while every
        /// other type name gives the bare literal 0.
        /// </summary>
        public static string GetNotNullValueText(string DataType)
        {
            switch (DataType)
            {
                case @"System.String":
                    return "''";
                case @"System.DateTime":
                    return "'1900-01-01'";
                case @"System.Guid":
                    return string.Format("'{0}'", Guid.Empty);
                case @"System.TimeSpan":
                    return "'00:00:00'";
            }
            return "0";
        }

        /// <summary>
        /// Returns the boxed default for a NOT NULL column; the fallback is a boxed Int32 0,
        /// whatever the column's numeric type.
        /// </summary>
        public static object GetNotNullValue(string DataType)
        {
            switch (DataType)
            {
                case @"System.String":
                    return String.Empty;
                case @"System.DateTime":
                    return new DateTime(1900, 1, 1);
                case @"System.Guid":
                    return Guid.Empty;
                case @"System.TimeSpan":
                    return TimeSpan.Zero;
            }
            return 0;
        }

    }
}
