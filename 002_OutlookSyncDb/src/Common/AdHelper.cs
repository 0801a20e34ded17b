/*
 * Reads Active Directory data from the current domain: the mail address of the signed-in Windows
 * user, and the user members of a named group flattened into a DataTable. Neither method takes
 * credentials, so both rely on the process's own domain identity. The address lookup turns every
 * failure into null. The group reader throws for an unknown group, and it logs and skips any
 * member it cannot read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.DirectoryServices;
using System.Reflection;
using System.DirectoryServices.AccountManagement;
using OutlookSyncDb.Log;
using PrincipalContext = System.DirectoryServices.AccountManagement.PrincipalContext;


namespace OutlookSyncDb.Common
{
    public static class AdHelper
    {
        /// <summary>
        /// Ruft die aktuelle E-Mail-Adresse aus dem Windows Active Directory ab.
        /// </summary>
        public static string GetCurrentEmailAddress()
        {
            try
            {
                var searcher = new DirectorySearcher();

                searcher.PropertiesToLoad.Add("mail");
                searcher.Filter = string.Format("(objectSid={0})", WindowsIdentity.GetCurrent().User);

                if (searcher.FindOne() != null)
                {
                    return searcher.FindOne().GetDirectoryEntry().Properties["mail"][0].ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gibt die Mitglieder der angegebenen Gruppe als DataTable zurück, die damit als Datenquelle für dynamische Eigenschaften im Synchronisationsprofil verwendet werden kann.
        /// </summary>
        /// <param name="groupName">Name der Gruppe, von der die Mitglieder gelesen werden sollen.</param>
        /// <param name="propertyNames">Optionale Auflistung von Eigenschaftsnamen (Spaltennamen) die gelesen werden sollen. Wenn dies null ist, wird jede im AD eingetragene Eigenschaft gelesen.</param>
        public static DataTable GetGroupMembers(string groupName, List<string> propertyNames)
        {
            DataTable result = new DataTable();

            PrincipalContext context = new PrincipalContext(ContextType.Domain);
            GroupPrincipal group = GroupPrincipal.FindByIdentity(context, IdentityType.Name, groupName);

            if (group == null)
            {
                throw new ArgumentException("Gruppe nicht gefunden!");
            }

            // Members are resolved recursively through nested groups, and only user principals are
            // kept, each becoming one row.
            group.GetMembers(true).Where(x => x is UserPrincipal).Select(x => x.GetUnderlyingObject() as DirectoryEntry).ToList().ForEach(u =>
            {
                try
                {
                    //Wenn keine spezifischen Eigenschaftsnamen (Spaltennamen) angegeben wurden, lies alle Eigenschaften ein.
                    IEnumerable<string> properties;
                    if (propertyNames != null)
                    {
                        properties = propertyNames;
                    }
                    else
                    {
                        properties = u.Properties.PropertyNames.OfType<string>();
                    }

                    var dataRow = result.NewRow();
                    foreach (string pn in properties)
                    {
                        object value = u.Properties[pn].Value;

                        // A null value leaves the cell DBNull, and arrays, as returned for
                        // multi-valued or binary attributes, are skipped. A column is created by
                        // the first scalar value found for that name and takes that value's
                        // runtime type.
                        if (value is string || value is ValueType)
                        {
                            if (!result.Columns.Contains(pn))
                            {
                                result.Columns.Add(pn, value.GetType());
                            }

                            dataRow[pn] = value;
                        }
                    }
                    // The row is added only after all properties were copied. A member that throws
                    // part-way therefore adds no row, and the loop goes on with the next member.
                    result.Rows.Add(dataRow);
                }
                catch (Exception ex)
                {
                    LogWriter.Write("Fehler beim Einlesen eines AD-Kontos als dynamischen Steuerungsdatensatz!", ex, EventIdType.AdError);
                }
            });

            return result;
        }
    }
}
