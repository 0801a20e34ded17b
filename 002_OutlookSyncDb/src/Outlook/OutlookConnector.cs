/*
 * Chooses one backend when constructed, an EWS connector for Exchange Web Service logon and an RDO
 * connector for any other logon method, then passes item lookup and creation straight to it.
 */
namespace OutlookSyncDb.Outlook {
	class OutlookConnector : IOutlookConnector {
		private SynchronizeProfile.Profile profile;
		private IOutlookConnector connector;

		public OutlookConnector(SynchronizeProfile.Profile profile) {
			this.profile = profile;
			if (profile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon) {
				connector = new Ews.EwsConnector(profile);
			} else {
				connector = new Rdo.RdoConnector(profile);
			}
		}

		/// <summary>
		/// Does nothing when the EWS backend was chosen.
		/// </summary>
		public void LogoffSession() {
			if (IsRdoConnector) {
				((Rdo.RdoConnector)this.connector).Logoff();
			}
		}

		public bool IsRdoConnector {
			get {
				return this.connector is Rdo.RdoConnector;
			}
		}

		public IOutlookItem GetOutlookItem(SynchronizeAnalysis.IAnalysisItem item) {
			return connector.GetOutlookItem(item);
		}

		public IOutlookItem AddOutlookItem(string messageClass) {
			return connector.AddOutlookItem(messageClass);
		}
	}
}
