/*
 * Holds one streaming subscription together with its connection, the folders and work items it
 * covers, and a key for grouping connections by login. The key is built from the impersonation and
 * credential settings, so profiles that use the same login get the same string.
 */
using System.Collections.Generic;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.LiveSync
{
	public class SubscriptionConnectionPair
	{
		public StreamingSubscription Subscription { get; private set; }
		public StreamingSubscriptionConnection Connection { get; private set; }
		public List<FolderIdWorkItem> SubscribePropertiesList { get; private set; }
		public string GroupingKey { get; private set; }

		/// <summary>
		/// Lower-cases and trims the text. Null or empty text is returned unchanged.
		/// </summary>
		private static string getCleanText(string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				return text.ToLower().Trim();
			}
			else
			{
				return text;
			}
		}

		/// <summary>
		/// Each unused option becomes "#". For example, impersonation with " Abc " and no other
		/// credentials gives "abc|#", and with neither option the key is "#|#". The credentials
		/// part is written as userName\domain.
		/// </summary>
		public static string GetConnectionGroupingKey(bool useImpersonation, string impersonationId, bool useOtherCredentials, string userName, string domain)
		{
			return string.Format("{0}|{1}", (useImpersonation ? getCleanText(impersonationId) : "#"), (useOtherCredentials ? getCleanText(string.Format("{0}\\{1}", userName, domain)) : "#"));
		}

		public SubscriptionConnectionPair(StreamingSubscription subscription, StreamingSubscriptionConnection connection, List<FolderIdWorkItem> subscribePropertiesList, string groupingKey)
		{
			Subscription = subscription;
			Connection = connection;
			SubscribePropertiesList = subscribePropertiesList;
			GroupingKey = groupingKey;
		}


	}
}
