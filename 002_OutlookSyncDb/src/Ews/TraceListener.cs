using Microsoft.Exchange.WebServices.Data;
using SysTrace = System.Diagnostics.Trace;

namespace OutlookSyncDb.Ews
{
    /// <summary>EWS tracing (setting TraceEws): each request and response goes to the .NET trace listeners.</summary>
    public class TraceListener : ITraceListener
    {
        public void Trace(string traceType, string traceMessage)
        {
            SysTrace.WriteLine(traceMessage, "EWS " + traceType);
            SysTrace.Flush();
        }
    }
}
