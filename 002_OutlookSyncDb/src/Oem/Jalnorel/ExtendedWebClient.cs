/*
 * Extends WebClient so that every request it creates carries a configurable timeout, which the
 * request-creation hook copies from the Timeout property.
 */
namespace OutlookSyncDb.Oem.Jalnorel
{
	using System;
	using System.Net;

	/// <summary>
	/// A subclass of WebClient supporting timeouts
	/// </summary>
	public class ExtendedWebClient : WebClient
	{
		/// <summary>
		/// The default constructor
		/// </summary>
		public ExtendedWebClient()
			: base()
		{
			// Set default
			Timeout = 60000;
		}

		/// <summary>
		/// Gets or sets the request timeout in milliseconds
		/// </summary>
		public int Timeout
		{
			get;
			set;
		}
		
		/// <summary>
		/// Gets the web request
		/// </summary>
		/// <param name="address">The address</param>
		/// <returns>The web request</returns>
		protected override WebRequest GetWebRequest(Uri address)
		{
			var request = base.GetWebRequest(address);
			// The timeout is in milliseconds. The default of 60000 gives 60 seconds, and a caller
			// can change it before starting a download.
			request.Timeout = this.Timeout;
			return request;
		}
	}
}
