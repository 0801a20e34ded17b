using System.Runtime.CompilerServices;

// The tests reach the internal SQL builder and transformers.
[assembly: InternalsVisibleTo("OutlookSyncDb.Tests")]
