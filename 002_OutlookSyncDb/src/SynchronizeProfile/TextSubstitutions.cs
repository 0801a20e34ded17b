/*
 * Formats a list of placeholder substitutions as "Placeholder = Value" pairs joined by commas,
 * trimming the trailing separator; an empty list gives an empty string.
 */
using System;
using System.Collections.Generic;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class TextSubstitutions : List<TextSubstitution>
    {
        public override string ToString()
        {
            string ret = string.Empty;
            foreach (TextSubstitution ele in this)
                ret += string.Format("{0} = {1}, ", ele.PlaceholderText, ele.Value);
            if (ret.EndsWith(", "))
                ret = ret.Substring(0, ret.Length - 2);
            return ret;
        }
    }
}
