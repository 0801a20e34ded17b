// Stand-in for System.DirectoryServices.AccountManagement, which Mono does not ship. A domain controller is a
// host that can't be had here: a domain context finds no server and fails with the library's own exception.
using System;
using System.Collections.Generic;
using System.DirectoryServices;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Machine, Domain }

    public enum IdentityType { SamAccountName, Name, UserPrincipalName, DistinguishedName, Sid, Guid }

    public class PrincipalServerDownException : Exception
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
            // No domain controller answers on this machine.
            throw new PrincipalServerDownException("The server could not be contacted (context type " + contextType + ").");
        }

        public void Dispose() { }
    }

    public abstract class Principal
    {
        internal DirectoryEntry Entry;

        public object GetUnderlyingObject() => Entry;
    }

    public class UserPrincipal : Principal { }

    public class GroupPrincipal : Principal
    {
        readonly List<Principal> members = new List<Principal>();

        GroupPrincipal() { }

        // A context never exists without a server (see PrincipalContext), so a search has no store to read.
        public static GroupPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            throw new PrincipalServerDownException("The server could not be contacted.");
        }

        public IEnumerable<Principal> GetMembers(bool recursive) => members;
    }
}
