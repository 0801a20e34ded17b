using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Common;
using System.IO;
using TelteZa.Shared;

#if CRM4
using OutlookSyncDb.CRM4.ADO.DataSets;
#endif
namespace OutlookSyncDb.SynchronizeAnalysis
{
	public partial class Analyzer
	{
		public int GetDataRowHashCode(DataRow dr)
		{
			var hashCodeInfos = new List<DebugHashCodeInfo>();
			int hashCode = 0;

            foreach (var fr in AnalyseProfile.StdFieldRelations.AssignedFullList)
			{
				if (fr.HashBehaviour == SynchronizeProfile.HashBehaviour.Both || fr.HashBehaviour == SynchronizeProfile.HashBehaviour.OnlyDb)
				{
					if (!fr.HasDbField())
						hashCode ^= fr.GetHashCodeForAnalyser(null);
					else
					{
						var val = dr[fr.DbField.Name];
						if (val != null && val != DBNull.Value)
						{
							if (!fr.DataBaseFieldIsBinary())
								hashCode ^= fr.GetHashCodeForAnalyser(val.ToString());
							else {
                                hashCode ^= fr.GetHashCodeForAnalyser(computeHash((byte[])val).ToString());
							}
						}
						else
							hashCode ^= fr.GetHashCodeForAnalyser(null);
					}
				}
				//Debuglog
				if (writeDebugLog)
				{
					var fieldName = "(none)";
					if (fr.OutlookField != null)
						fieldName = fr.OutlookField.FieldName;
					else if (fr.Transformer != null)
						fieldName = $"Only Transformer: {fr.Transformer.ToString()}";
					var value = "(none)";
					if (fr.DbField != null)
						value = dr[fr.DbField.Name] == null ? "NULL" : dr[fr.DbField.Name].ToString();
					hashCodeInfos.Add(new DebugHashCodeInfo() { Field = fieldName, Value = value, HashCode = hashCode });
				}
			}
			foreach (var fr in AnalyseProfile.UserFieldRelations.AssignedList)
			{
				if (fr.HashBehaviour == SynchronizeProfile.HashBehaviour.Both || fr.HashBehaviour == SynchronizeProfile.HashBehaviour.OnlyDb)
				{
					if (!fr.HasDbField())
						hashCode ^= fr.GetHashCodeForAnalyser(null);
					else
					{
                        hashCode ^= fr.GetHashCodeForAnalyser(dr[fr.DbField.Name].ToString());
					}
				}
				//Debuglog
				if (writeDebugLog)
				{
					var value = "(none)";
					if (fr.DbField != null)
						value = dr[fr.DbField.Name] == null ? "NULL" : dr[fr.DbField.Name].ToString();
					hashCodeInfos.Add(new DebugHashCodeInfo() { Field = fr.OutlookField.Name /*we need the userfieldname here */, Value = value, HashCode = hashCode });
				}
			}
			if (writeDebugLog)
			{
				var primaryKey = dr[AnalyseProfile.PkProperties.PrimaryKeyField.Name].ToString();
				if (string.IsNullOrWhiteSpace(AppSettings.Default.LogDbItem) || primaryKey == AppSettings.Default.LogDbItem)
				{
					debugItems.Add(new DebugItem()
					{
						LogDate = DateTime.Now,
						Kind = "Database",
						Id = primaryKey,
						ItemHash = hashCode,
						HashCodeInfos = hashCodeInfos,
					});
				}
			}
			return hashCode;
		}

		public int GetMailHashCode(IOutlookItem item)
		{
			return getMailHashCodeInternal(item, true);
		}

		public int GetMailHashCode(IOutlookItem item, bool useHashCodeDictionary)
		{
			return getMailHashCodeInternal(item, useHashCodeDictionary);
		}

		public void WriteDebugLog()
		{
			Serializer.Save(this.debugItems, Path.ChangeExtension(AnalyseProfile.ProfileFilePath, ".debuglog"));
		}
	}
}
