/*
 * Holds the settings for a web-service sync target and turns them into the parts of concrete HTTP
 * requests. For each section (PreInit, Init, dynamic data items, items, insert, update,
 * post-insert, delete) it builds URL, query string, headers and body in a fixed order: resolve the
 * configured text through Profile.GetResolvedValue, replace bracketed XPath tags with text
 * selected from a response element the caller passes in, then fill the @Offset@, @MaxItems@, @PK@
 * or @Data@ placeholders the section supports. The PreInit builders take no response element, Init
 * reads from its element through [PreInitDataXPath] tags, the later sections through
 * [InitDataXPath], and post-insert also through [InsertDataXPath]. It also adds Basic
 * authentication, optionally runs an XSLT over item data in XML or JSON form, and raises
 * ErrorResponseException when a response carries an error element. Profile must be assigned before
 * any builder runs, since every builder dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Xml;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using OutlookSyncDb.Localization;
using System.Xml.Xsl;
using TelteZa.Shared;
using System.Xml.XPath;
using OutlookSyncDb.Properties;
using System.Text.RegularExpressions;
using OutlookSyncDb.DbWebService;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// Plain settings holder plus request builders; it keeps no per-request state, so the same
    /// instance can build requests for any section in any order once Profile is set.
    /// </summary>
    public class DbWebServiceProperties
    {
        /// <summary>
        /// Prefix and suffix that frame XPath tags: tag name "InitDataXPath" becomes start tag
        /// "[InitDataXPath]" and end tag "[/InitDataXPath]", with the XPath written between them.
        /// </summary>
        private const string tagPrefix = "[";
        private const string tagSuffix = "]";
        /// <summary>
        /// Literal placeholders replaced by plain String.Replace, so every occurrence in a value is
        /// substituted, and only in the sections whose builders look for them.
        /// </summary>
        private const string dataPlaceHolder = "@Data@";
        private const string pkPlaceHolder = "@PK@";
        private const string offsetPlaceHolder = "@Offset@";
        private const string requestItemsMaxCountPlaceHolder = "@MaxItems@";

        /// <summary>
        /// Tag names naming which response element an XPath tag reads from: PreInitDataXPath is
        /// resolved only in the Init builders, InitDataXPath in the listing, insert, update,
        /// post-insert and delete builders, InsertDataXPath only in the post-insert builders.
        /// </summary>
        private const string initDataTag = "InitDataXPath";
        private const string preInitDataTag = "PreInitDataXPath";
        private const string insertDataTag = "InsertDataXPath";

        /// <summary>
        /// Key handed to Serializer.Encrypt and Serializer.Decrypt by the Password property; it is
        /// an instance field and is not exposed through any property.
        /// </summary>
        private string passwordCryptoKey = "<password-crypto-key>";

        /// <summary>
        /// Creates every request section and list up front so builders and the loops over
        /// QueryString, Headers and XmlNamespaces start from empty objects rather than null on a
        /// freshly constructed instance; Profile is left unset.
        /// </summary>
        public DbWebServiceProperties()
        {
            #region Anlage der Properties

            this.Fields = new List<DbWebServiceFieldProperties>();

            this.InitRequest = new RequestProperties();

            this.GetDynamicDataItemsRequest = new GetItemsRequestProperties();
            this.GetItemsRequest = new GetItemsRequestProperties();
            this.InsertItemRequest = new InsertRequestProperties();
            this.UpdateItemRequest = new UpdateRequestProperties();
            this.DeleteItemRequest = new DeleteRequestProperties();

            this.PreInitRequest = new RequestProperties();
            this.PostInsertItemRequest = new PostInsertRequestProperties();
            this.XmlNamespaces = new List<XmlNamespaceItem>();
            #endregion
        }
        /// <summary>
        /// XmlIgnore keeps the owning profile out of XML serialization, so after deserialization it
        /// has to be assigned again before any builder or AddAuthorizationIfNeeded is called.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }
        [LocalizedDescription("DbWebServiceProperties_DataFormat")]
        public ReaderWriterDataFormat DataFormat { get; set; }
        [LocalizedDescription("DbWebServiceProperties_ErrorXPath")]
        public String ErrorXPath { get; set; }
        [LocalizedDescription("DbWebServiceProperties_RootTagName")]
        public String RootTagName { get; set; }
        [LocalizedDescription("DbWebServiceProperties_RecalcFieldsOnEdit")]
        public Boolean RecalcFieldsOnEdit { get; set; }
        [LocalizedDescription("DbWebServiceProperties_WaitTimeAfterRequestInMilliseconds")]
        public Int32 WaitTimeAfterRequestInMilliseconds { get; set; }

        public RequestProperties InitRequest { get; set; }
        public RequestProperties PreInitRequest { get; set; }
        public GetItemsRequestProperties GetDynamicDataItemsRequest { get; set; }
        public GetItemsRequestProperties GetItemsRequest { get; set; }
        public InsertRequestProperties InsertItemRequest { get; set; }
        public UpdateRequestProperties UpdateItemRequest { get; set; }
        public DeleteRequestProperties DeleteItemRequest { get; set; }
        public PostInsertRequestProperties PostInsertItemRequest { get; set; }
        [LocalizedDescription("DbWebServiceProperties_Fields")]
        public List<DbWebServiceFieldProperties> Fields { get; set; }
        [LocalizedDescription("DbWebServiceProperties_User")]
        public String User { get; set; }
        /// <summary>
        /// Only the encrypted form is persisted; Password below is XmlIgnore and works purely
        /// through this property.
        /// </summary>
        public String PasswordEncrypted { get; set; }
        [XmlIgnore]
        [LocalizedDescription("DbWebServiceProperties_Password")]
        public String Password
        {
            // Every read decrypts and every write re-encrypts, so the plain password is not stored
            // in any field of this class.
            get { return Serializer.Decrypt(PasswordEncrypted, passwordCryptoKey); }
            set { PasswordEncrypted = Serializer.Encrypt(value, passwordCryptoKey); }
        }
        [LocalizedDescription("DbWebServiceProperties_XmlNamespaces")]
        public List<XmlNamespaceItem> XmlNamespaces { get; set; }

        /// <summary>
        /// Builds a fresh namespace manager from XmlNamespaces on each call; replaceXPathTags calls
        /// it once per XPath tag, so prefixes used in ErrorXPath or in tag XPaths must be listed in
        /// XmlNamespaces to resolve.
        /// </summary>
        public XmlNamespaceManager GetNameSpaceManager()
        {
            XmlNamespaceManager NamespaceManager = new XmlNamespaceManager(new NameTable());
            foreach (XmlNamespaceItem xmlNamespace in XmlNamespaces)
            {
                NamespaceManager.AddNamespace(xmlNamespace.Prefix, xmlNamespace.Uri);
            }
            return NamespaceManager;
        }

        /// <summary>
        /// Sets a Basic Authorization header only when User is non-empty; with an empty User the
        /// client headers are left untouched. Both user and password pass through
        /// Profile.GetResolvedValue, so they may contain profile placeholders.
        /// </summary>
        public void AddAuthorizationIfNeeded(WebClient client)
        {
            if (!String.IsNullOrEmpty(User))
            {
                String username = Profile.GetResolvedValue(User);
                String password = Profile.GetResolvedValue(Password);
                // Credentials are joined as "user:password", encoded as ASCII and then Base64; for
                // user "u" and password "p" the bytes of "u:p" give "dTpw", so the header becomes
                // "Basic dTpw".
                String base64Credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(String.Format("{0}:{1}", username, password)));
                client.Headers[HttpRequestHeader.Authorization] = String.Format("Basic {0}", base64Credentials);
            }
        }

        /// <summary>
        /// Argument order in the format string puts the prefix first: {1} is "[", {0} the tag name,
        /// {2} "]".
        /// </summary>
        private static String getXPathStartTag(String tagName)
        {
            return String.Format("{1}{0}{2}", tagName, tagPrefix, tagSuffix);
        }

        /// <summary>
        /// Same as the start tag with a slash before the name, e.g. "[/PreInitDataXPath]".
        /// </summary>
        private static String getXPathEndTag(String tagName)
        {
            return String.Format("{1}/{0}{2}", tagName, tagPrefix, tagSuffix);
        }

        /// <summary>
        /// Replaces each [tagName]xpath[/tagName] span in value with the text of the element that
        /// xpath selects below xElement. Example: value "id=[InitDataXPath]token[/InitDataXPath]"
        /// and xElement &lt;root&gt;&lt;token&gt;abc&lt;/token&gt;&lt;/root&gt; yield "id=abc".
        /// When xElement or value is null the value is returned unchanged, so tags stay in place if
        /// no response element is available.
        /// </summary>
        private String replaceXPathTags(String tagName, String value, XElement xElement)
        {
            String result = value;
            // Null response element means the tags are not resolved at all, not replaced with
            // empty text.
            if (xElement != null && value != null)
            {
                String startTag = getXPathStartTag(tagName);
                String endTag = getXPathEndTag(tagName);
                // Singleline lets "." cross line breaks, so an XPath tag can span lines in a
                // multi-line body.
                RegexOptions options = RegexOptions.Multiline | RegexOptions.Singleline;
                // Lookbehind and lookahead capture only the XPath between the tags; the lazy ".+?"
                // stops at the first end tag, so several tags in one value are matched separately.
                // Matches are taken from the original value, and each loop pass replaces the first
                // remaining tag, so the nth match lines up with the nth tag.
                foreach (Match match in Regex.Matches(result, String.Format("(?<={0}).+?(?={1})", Regex.Escape(startTag), Regex.Escape(endTag)), options))
                {
                    // XPath is evaluated relative to xElement with the configured namespaces; the
                    // element's Value is its concatenated text, including text of descendants.
                    XElement selectedElement = xElement.XPathSelectElement(match.Value, GetNameSpaceManager());
                    String replacement;
                    // An XPath that selects nothing replaces the whole tag with empty text instead
                    // of leaving the tag visible.
                    if (selectedElement != null)
                        replacement = selectedElement.Value;
                    else
                        replacement = String.Empty;
                    // This pattern includes the tags themselves so the whole span, tags and XPath,
                    // is swapped for the selected text.
                    Regex tagRegex = new Regex(String.Format("{0}.+?{1}", Regex.Escape(startTag), Regex.Escape(endTag)), options);
                    // Count 1 replaces only the leftmost remaining tag. "$" is doubled because
                    // Regex.Replace reads "$" in the replacement as a group reference; selected
                    // text "a$1" is inserted literally as "a$1".
                    result = tagRegex.Replace(result, replacement.Replace("$", "$$"), 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the response parses and ErrorXPath selects an element with
        /// non-empty text; that text is returned through errorMesssage.
        /// </summary>
        private Boolean tryGetErrorMessage(Byte[] responseArray, out String errorMesssage)
        {
            errorMesssage = null;
            // An empty response is treated as "no error" and is never parsed.
            if (responseArray.Length == 0)
                return false;

            // The reader is chosen by DataFormat through DbWebServiceReaderHelper, so a JSON
            // response is read as XML and ErrorXPath is written against that XML form.
            XmlReader reader = DbWebServiceReaderHelper.GetReader(responseArray, DataFormat);
            XElement responseElement;
            try
            {
                responseElement = XElement.Load(reader);
            }
            catch (Exception)
            {
                // A response that cannot be parsed is itself raised as ErrorResponseException,
                // carrying the raw bytes decoded as UTF-8, even when it contains no error element.
                throw new ErrorResponseException(String.Format("Die zurückgelieferten Daten sind ungültig: {0}", Encoding.UTF8.GetString(responseArray)));
            }
            // Evaluated against the parsed root element with the configured namespace prefixes.
            XElement errorElement = responseElement.XPathSelectElement(ErrorXPath, GetNameSpaceManager());
            if (errorElement != null)
                errorMesssage = errorElement.Value;

            // An error element that exists but is empty does not count as an error.
            return !String.IsNullOrEmpty(errorMesssage);
        }

        /// <summary>
        /// Does nothing when ErrorXPath is empty; the &amp;&amp; short-circuit means the response
        /// is then not parsed, so unparsable responses raise an exception only when ErrorXPath is
        /// set.
        /// </summary>
        public void ThrowErrorResponseExceptionIfNeeded(byte[] insertResponse)
        {
            String errorMessage;
            if (!String.IsNullOrEmpty(ErrorXPath) && tryGetErrorMessage(insertResponse, out errorMessage))
                throw new ErrorResponseException(errorMessage);
        }

        /// <summary>
        /// Runs xslStyleSheet over data and returns the transformed bytes; a null, empty or
        /// whitespace stylesheet returns the input array itself.
        /// </summary>
        public Byte[] TransformDataIfNeeded(Byte[] data, String xslStyleSheet)
        {
            if (String.IsNullOrWhiteSpace(xslStyleSheet))
            {
                return data;
            }
            XslCompiledTransform transform = new XslCompiledTransform();
            // The stylesheet is held as text in the settings, so it is loaded from its UTF-8 bytes
            // on every call rather than from a file.
            XmlReader reader = XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(xslStyleSheet)));
            MemoryStream memStream = new MemoryStream();
            transform.Load(reader);
            XmlWriter writer;
            // Output format follows DataFormat: for JSON the transform output is written through
            // the JSON writer, which expects XML in the JSON-XML mapping form; for XML the
            // stylesheet's own output settings are used. Any other format throws before data is
            // read.
            switch (DataFormat)
            {
                case ReaderWriterDataFormat.JSON:
                    writer = JsonReaderWriterFactory.CreateJsonWriter(memStream);
                    break;
                case ReaderWriterDataFormat.XML:
                    writer = XmlWriter.Create(memStream, transform.OutputSettings);
                    break;
                default:
                    throw new Exception("Datenformat ungültig! Wählen Sie XML oder JSON!");
            }
            // Input bytes pass through ClearData before being read with the format-specific
            // reader.
            data = DbWebServiceReaderHelper.ClearData(data);
            transform.Transform(DbWebServiceReaderHelper.GetReader(data, DataFormat), writer);
            // Flush pushes buffered output into memStream before its buffer is read.
            writer.Flush();
            // GetBuffer returns the stream's whole internal array, which can be longer than the
            // bytes written; that array passes through ClearData before it is returned.
            return DbWebServiceReaderHelper.ClearData(memStream.GetBuffer());
        }
        #region Hilfsmethoden für die Sektion [Init]
        /// <summary>
        /// Init values are resolved against the profile first, then [PreInitDataXPath] tags are
        /// filled from the element passed in; names are added in configured order, and
        /// NameValueCollection.Add appends to an existing key rather than replacing it.
        /// </summary>
        public NameValueCollection GetQueryStringForInit(XElement initResponseElement)
        {
            NameValueCollection queryString = new NameValueCollection();
            foreach (NamedValueItem namedValue in InitRequest.QueryString)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                // Unlike the later sections there is no null check here; replaceXPathTags itself
                // returns a null value unchanged.
                value = replaceXPathTags(preInitDataTag, value, initResponseElement);

                queryString.Add(namedValue.Name, value);
            }

            return queryString;
        }

        /// <summary>
        /// Same two steps as the Init query string, applied to each configured header.
        /// </summary>
        public WebHeaderCollection GetHeadersForInit(XElement initResponseElement)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            foreach (NamedValueItem namedValue in InitRequest.Headers)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                value = replaceXPathTags(preInitDataTag, value, initResponseElement);

                headers.Add(namedValue.Name, value);
            }

            return headers;
        }

        /// <summary>
        /// Resolves the Init body and fills [PreInitDataXPath] tags; a null body stays null.
        /// </summary>
        public String GetBodyForInit(XElement initResponseElement)
        {
            String value = Profile.GetResolvedValue(InitRequest.Body);
            value = replaceXPathTags(preInitDataTag, value, initResponseElement);

            return value;
        }

        /// <summary>
        /// Lists what the Init editor can insert: every dynamic profile placeholder plus an empty
        /// [PreInitDataXPath] tag pair, with two spaces between the tags where the XPath goes.
        /// </summary>
        public List<ParaConstSelectionItem> GetAvaliableParametersForInit()
        {
            List<ParaConstSelectionItem> avaliableParameters = Profile.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Resources.ParaConstDynParaDescription)).ToList();
            // The pair is offered as one item so the start and end tags are inserted together.
            avaliableParameters.Add(new ParaConstSelectionItem(String.Format("{0}  {1}", getXPathStartTag(preInitDataTag), getXPathEndTag(preInitDataTag)), Resources.ParaConstPreInitDescription));
            return avaliableParameters;
        }

        public String GetUrlForInit(XElement initResponseElement)
        {
            String value = Profile.GetResolvedValue(InitRequest.Url);
            value = replaceXPathTags(preInitDataTag, value, initResponseElement);

            return value;
        }
        #endregion

        #region Hilfsmethoden für die Sektion [PreInit]
        /// <summary>
        /// PreInit builders take no response element, so their values only go through profile
        /// resolution; no XPath tags or placeholders are replaced here.
        /// </summary>
        public NameValueCollection GetQueryStringForPreInit()
        {
            NameValueCollection queryString = new NameValueCollection();
            foreach (NamedValueItem namedValue in PreInitRequest.QueryString)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);

                queryString.Add(namedValue.Name, value);
            }
            return queryString;
        }

        public WebHeaderCollection GetHeadersForPreInit()
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            foreach (NamedValueItem namedValue in PreInitRequest.Headers)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);

                headers.Add(namedValue.Name, value);
            }

            return headers;
        }

        public String GetBodyForPreInit()
        {
            String value = Profile.GetResolvedValue(PreInitRequest.Body);

            return value;
        }

        /// <summary>
        /// Only dynamic profile placeholders are offered for PreInit, matching the builders that
        /// resolve nothing else.
        /// </summary>
        public List<ParaConstSelectionItem> GetAvaliableParametersForPreInit()
        {
            return Profile.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Resources.ParaConstDynParaDescription)).ToList();
        }

        public String GetUrlForPreInit()
        {
            String value = Profile.GetResolvedValue(PreInitRequest.Url);

            return value;
        }
        #endregion

        #region Hilfsmethoden für die Sektion [GetDynamicDataItems]
        public NameValueCollection GetQueryStringForGetDynamicDataItems(XElement initResponseElement, Int32? offset)
        {
            NameValueCollection queryString = new NameValueCollection();
            foreach (NamedValueItem namedValue in GetDynamicDataItemsRequest.QueryString)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                // A value that resolves to null skips all replacements and is added as null.
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    // Without an offset both placeholders are left in the text as written.
                    if (offset.HasValue)
                    {
                        value = value.Replace(offsetPlaceHolder, String.Format("{0}", offset));
                        // Replacement runs after the XPath step, so placeholders appearing in text
                        // selected from the response are filled as well.
                        value = value.Replace(requestItemsMaxCountPlaceHolder, String.Format("{0}", GetDynamicDataItemsRequest.RequestItemsMaxCount));
                    }
                }
                queryString.Add(namedValue.Name, value);
            }

            return queryString;
        }

        public WebHeaderCollection GetHeadersForGetDynamicDataItems(XElement initResponseElement, Int32? offset)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            foreach (NamedValueItem namedValue in GetDynamicDataItemsRequest.Headers)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    if (offset.HasValue)
                    {
                        value = value.Replace(offsetPlaceHolder, String.Format("{0}", offset));
                        value = value.Replace(requestItemsMaxCountPlaceHolder, String.Format("{0}", GetDynamicDataItemsRequest.RequestItemsMaxCount));
                    }
                }
                headers.Add(namedValue.Name, value);
            }

            return headers;
        }

        /// <summary>
        /// Same order as the query string; the null check is combined with the offset test because
        /// replaceXPathTags passes null through.
        /// </summary>
        public String GetBodyForGetDynamicDataItems(XElement initResponseElement, Int32? offset)
        {
            String value = Profile.GetResolvedValue(GetDynamicDataItemsRequest.Body);
            value = replaceXPathTags(initDataTag, value, initResponseElement);
            if (offset.HasValue && value != null)
            {
                value = value.Replace(offsetPlaceHolder, String.Format("{0}", offset));
                value = value.Replace(requestItemsMaxCountPlaceHolder, String.Format("{0}", GetDynamicDataItemsRequest.RequestItemsMaxCount));
            }

            return value;
        }

        /// <summary>
        /// URL counterpart of the body builder, using the same offset and max-count values.
        /// </summary>
        public String GetUrlForGetDynamicDataItems(XElement initResponseElement, Int32? offset)
        {
            String value = Profile.GetResolvedValue(GetDynamicDataItemsRequest.Url);
            value = replaceXPathTags(initDataTag, value, initResponseElement);
            if (offset.HasValue)
            {
                value = value.Replace(offsetPlaceHolder, String.Format("{0}", offset));
                value = value.Replace(requestItemsMaxCountPlaceHolder, String.Format("{0}", GetDynamicDataItemsRequest.RequestItemsMaxCount));

            }
            return value;
        }
        #endregion

        #region Hilfsmethoden für die Sektion [GetItems]
        /// <summary>
        /// Same steps as the dynamic data listing, but reads GetItemsRequest and its
        /// RequestItemsMaxCount, so the two listings can page with different sizes.
        /// </summary>
        public NameValueCollection GetQueryStringForGetItems(XElement initResponseElement, Int32? offset)
        {
            NameValueCollection queryString = new NameValueCollection();
            foreach (NamedValueItem namedValue in GetItemsRequest.QueryString)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    if (offset.HasValue)
                    {
                        value = value.Replace(offsetPlaceHolder, String.Format("{0}", offset));
                        value = value.Replace(requestItemsMaxCountPlaceHolder, String.Format("{0}", GetItemsRequest.RequestItemsMaxCount));
                    }
                }
                queryString.Add(namedValue.Name, value);
            }

            return queryString;
        }

        public WebHeaderCollection GetHeadersForGetItems(XElement initResponseElement, Int32? offset)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            foreach (NamedValueItem namedValue in GetItemsRequest.Headers)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    if (offset.HasValue)
                    {
                        value = value.Replace(offsetPlaceHolder, String.Format("{0}", offset));
                        value = value.Replace(requestItemsMaxCountPlaceHolder, String.Format("{0}", GetItemsRequest.RequestItemsMaxCount));

                    }
                }
                headers.Add(namedValue.Name, value);
            }

            return headers;
        }

        public String GetBodyForGetItems(XElement initResponseElement, Int32? offset)
        {
            String value = Profile.GetResolvedValue(GetItemsRequest.Body);
            value = replaceXPathTags(initDataTag, value, initResponseElement);
            if (offset.HasValue && value != null)
            {
                value = value.Replace(offsetPlaceHolder, String.Format("{0}", offset));
                value = value.Replace(requestItemsMaxCountPlaceHolder, String.Format("{0}", GetItemsRequest.RequestItemsMaxCount));
            }

            return value;
        }

        public List<ParaConstSelectionItem> GetAvaliableParametersForGetItems()
        {
            List<ParaConstSelectionItem> avaliableParameters = Profile.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Resources.ParaConstDynParaDescription)).ToList();
            avaliableParameters.Add(new ParaConstSelectionItem(String.Format("{0}  {1}", getXPathStartTag(initDataTag), getXPathEndTag(initDataTag)), Resources.ParaConstXPathInitDescription));
            avaliableParameters.Add(new ParaConstSelectionItem(offsetPlaceHolder, Resources.ParaConstOffsetDescription));
            avaliableParameters.Add(new ParaConstSelectionItem(requestItemsMaxCountPlaceHolder, String.Format(Resources.ParaConstMaxCountDescription, GetItemsRequest.RequestItemsMaxCount)));
            return avaliableParameters;
        }

        public String GetUrlForGetItems(XElement initResponseElement, Int32? offset)
        {
            String value = Profile.GetResolvedValue(GetItemsRequest.Url);
            value = replaceXPathTags(initDataTag, value, initResponseElement);
            if (offset.HasValue)
            {
                value = value.Replace(offsetPlaceHolder, String.Format("{0}", offset));
                value = value.Replace(requestItemsMaxCountPlaceHolder, String.Format("{0}", GetItemsRequest.RequestItemsMaxCount));
            }

            return value;
        }
        #endregion

        #region Hilfsmethoden für die Sektion [InsertItem]

        public NameValueCollection GetQueryStringForInsert(XElement initResponseElement, Byte[] data)
        {
            NameValueCollection queryString = new NameValueCollection();
            foreach (NamedValueItem namedValue in InsertItemRequest.QueryString)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    // The transform runs only for values that contain @Data@, and once per such
                    // value, so data is not transformed when no placeholder asks for it.
                    if (value.Contains(dataPlaceHolder))
                    {
                        Byte[] dataTmp = TransformDataIfNeeded(data, InsertItemRequest.XslStyleSheet);
                        // Data goes in last, so placeholders or tags inside the item data are not
                        // replaced again.
                        value = value.Replace(dataPlaceHolder, Encoding.UTF8.GetString(dataTmp));
                    }
                }
                queryString.Add(namedValue.Name, value);
            }

            return queryString;
        }

        public WebHeaderCollection GetHeadersForInsert(XElement initResponseElement)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            foreach (NamedValueItem namedValue in InsertItemRequest.Headers)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                }
                headers.Add(namedValue.Name, value);
            }

            return headers;
        }

        public String GetBodyForInsert(XElement initResponseElement, Byte[] data)
        {
            String value = Profile.GetResolvedValue(InsertItemRequest.Body);
            if (value != null)
            {
                value = replaceXPathTags(initDataTag, value, initResponseElement);
                if (value.Contains(dataPlaceHolder))
                {
                    Byte[] dataTmp = TransformDataIfNeeded(data, InsertItemRequest.XslStyleSheet);
                    value = value.Replace(dataPlaceHolder, Encoding.UTF8.GetString(dataTmp));
                }
            }

            return value;
        }

        public List<ParaConstSelectionItem> GetAvaliableParametersForInsert()
        {
            List<ParaConstSelectionItem> avaliableParameters = Profile.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Resources.ParaConstDynParaDescription)).ToList();
            avaliableParameters.Add(new ParaConstSelectionItem(String.Format("{0}  {1}", getXPathStartTag(initDataTag), getXPathEndTag(initDataTag)), Resources.ParaConstXPathInitDescription));
            avaliableParameters.Add(new ParaConstSelectionItem(dataPlaceHolder, Resources.ParaConstXPathDataDescription));
            return avaliableParameters;
        }

        /// <summary>
        /// Insert URL gets profile resolution and [InitDataXPath] tags only.
        /// </summary>
        public String GetUrlForInsert(XElement initResponseElement)
        {
            String value = Profile.GetResolvedValue(InsertItemRequest.Url);
            if (value != null)
            {
                value = replaceXPathTags(initDataTag, value, initResponseElement);
            }

            return value;
        }

        #endregion


        #region Hilfsmethoden für die Sektion [UpdateItem]
        public NameValueCollection GetQueryStringForUpdate(XElement initResponseElement, Byte[] data, String pkValue)
        {
            NameValueCollection queryString = new NameValueCollection();
            foreach (NamedValueItem namedValue in UpdateItemRequest.QueryString)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    // @PK@ is replaced before @Data@, so an "@PK@" inside the item data is left as
                    // is. Passing a null pkValue makes String.Replace remove the placeholder.
                    value = value.Replace(pkPlaceHolder, pkValue);
                    if (value.Contains(dataPlaceHolder))
                    {
                        // Uses UpdateItemRequest.XslStyleSheet, so insert and update can shape the
                        // same data differently.
                        Byte[] dataTmp = TransformDataIfNeeded(data, UpdateItemRequest.XslStyleSheet);
                        value = value.Replace(dataPlaceHolder, Encoding.UTF8.GetString(dataTmp));
                    }
                }
                queryString.Add(namedValue.Name, value);
            }

            return queryString;
        }

        public WebHeaderCollection GetHeadersForUpdate(XElement initResponseElement)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            foreach (NamedValueItem namedValue in UpdateItemRequest.Headers)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                }
                headers.Add(namedValue.Name, value);
            }

            return headers;
        }

        public String GetBodyForUpdate(XElement initResponseElement, Byte[] data, string pkValue)
        {
            String value = Profile.GetResolvedValue(UpdateItemRequest.Body);
            if (value != null)
            {
                value = replaceXPathTags(initDataTag, value, initResponseElement);
                value = value.Replace(pkPlaceHolder, pkValue);
                if (value.Contains(dataPlaceHolder))
                {
                    Byte[] dataTmp = TransformDataIfNeeded(data, UpdateItemRequest.XslStyleSheet);
                    value = value.Replace(dataPlaceHolder, Encoding.UTF8.GetString(dataTmp));
                }
            }

            return value;
        }

        public List<ParaConstSelectionItem> GetAvaliableParametersForUpdate()
        {
            List<ParaConstSelectionItem> avaliableParameters = Profile.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Resources.ParaConstDynParaDescription)).ToList();
            avaliableParameters.Add(new ParaConstSelectionItem(String.Format("{0}  {1}", getXPathStartTag(initDataTag), getXPathEndTag(initDataTag)), Resources.ParaConstXPathInitDescription));
            avaliableParameters.Add(new ParaConstSelectionItem(dataPlaceHolder, Resources.ParaConstXPathDataDescription));
            avaliableParameters.Add(new ParaConstSelectionItem(pkPlaceHolder, Resources.ParaConstPkDescription));
            return avaliableParameters;
        }

        public String GetUrlForUpdate(XElement initResponseElement, String pkValue)
        {
            String value = Profile.GetResolvedValue(UpdateItemRequest.Url);
            if (value != null)
            {
                value = replaceXPathTags(initDataTag, value, initResponseElement);
                value = value.Replace(pkPlaceHolder, pkValue);
            }

            return value;
        }
        #endregion


        #region Hilfsmethoden für die Sektion [PostInsertItem]
        public NameValueCollection GetQueryStringForPostInsert(XElement initResponseElement, XElement updateResponseElement, Byte[] data)
        {
            NameValueCollection queryString = new NameValueCollection();
            foreach (NamedValueItem namedValue in PostInsertItemRequest.QueryString)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    // Tag kinds are replaced one after another, init first, so text selected by an
                    // init tag that itself contains an [InsertDataXPath] tag is resolved in the
                    // second pass.
                    value = replaceXPathTags(insertDataTag, value, updateResponseElement);
                    if (value.Contains(dataPlaceHolder))
                    {
                        Byte[] dataTmp = TransformDataIfNeeded(data, PostInsertItemRequest.XslStyleSheet);
                        value = value.Replace(dataPlaceHolder, Encoding.UTF8.GetString(dataTmp));
                    }
                }
                queryString.Add(namedValue.Name, value);
            }

            return queryString;
        }

        public WebHeaderCollection GetHeadersForPostInsert(XElement initResponseElement, XElement updateResponseElement)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            foreach (NamedValueItem namedValue in PostInsertItemRequest.Headers)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    value = replaceXPathTags(insertDataTag, value, updateResponseElement);
                }
                headers.Add(namedValue.Name, value);
            }

            return headers;
        }

        /// <summary>
        /// Same order as the post-insert query string, with the second element read by
        /// [InsertDataXPath] tags.
        /// </summary>
        public String GetBodyForPostInsert(XElement initResponseElement, XElement insertResponseElement, Byte[] data)
        {
            String value = Profile.GetResolvedValue(PostInsertItemRequest.Body);
            if (value != null)
            {
                value = replaceXPathTags(initDataTag, value, initResponseElement);
                value = replaceXPathTags(insertDataTag, value, insertResponseElement);
                if (value.Contains(dataPlaceHolder))
                {
                    Byte[] dataTmp = TransformDataIfNeeded(data, PostInsertItemRequest.XslStyleSheet);
                    value = value.Replace(dataPlaceHolder, Encoding.UTF8.GetString(dataTmp));
                }
            }

            return value;
        }

        public List<ParaConstSelectionItem> GetAvaliableParametersForPostInsert()
        {
            List<ParaConstSelectionItem> avaliableParameters = Profile.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Resources.ParaConstDynParaDescription)).ToList();
            avaliableParameters.Add(new ParaConstSelectionItem(String.Format("{0}  {1}", getXPathStartTag(initDataTag), getXPathEndTag(initDataTag)), Resources.ParaConstXPathInitDescription));
            avaliableParameters.Add(new ParaConstSelectionItem(String.Format("{0}  {1}", getXPathStartTag(insertDataTag), getXPathEndTag(insertDataTag)), Resources.ParaConstXPathPostInsertDescription));
            avaliableParameters.Add(new ParaConstSelectionItem(dataPlaceHolder, Resources.ParaConstXPathDataDescription));
            return avaliableParameters;
        }

        /// <summary>
        /// URL gets both XPath tag kinds and no data.
        /// </summary>
        public String GetUrlForPostInsert(XElement initResponseElement, XElement updateResponseElement)
        {
            String value = Profile.GetResolvedValue(PostInsertItemRequest.Url);
            if (value != null)
            {
                value = replaceXPathTags(initDataTag, value, initResponseElement);
                value = replaceXPathTags(insertDataTag, value, updateResponseElement);
            }

            return value;
        }
        #endregion


        #region Hilfsmethoden für die Sektion [DeleteItem]
        public NameValueCollection GetQueryStringForDelete(XElement initResponseElement, String pkValue)
        {
            NameValueCollection queryString = new NameValueCollection();
            foreach (NamedValueItem namedValue in DeleteItemRequest.QueryString)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                    value = value.Replace(pkPlaceHolder, pkValue);
                }
                queryString.Add(namedValue.Name, value);
            }

            return queryString;
        }

        public WebHeaderCollection GetHeadersForDelete(XElement initResponseElement)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            foreach (NamedValueItem namedValue in DeleteItemRequest.Headers)
            {
                String value = Profile.GetResolvedValue(namedValue.Value);
                if (value != null)
                {
                    value = replaceXPathTags(initDataTag, value, initResponseElement);
                }
                headers.Add(namedValue.Name, value);
            }

            return headers;
        }

        /// <summary>
        /// Delete body uses the same steps as its query string.
        /// </summary>
        public String GetBodyForDelete(XElement initResponseElement, String pkValue)
        {
            String value = Profile.GetResolvedValue(DeleteItemRequest.Body);
            if (value != null)
            {
                value = replaceXPathTags(initDataTag, value, initResponseElement);
                value = value.Replace(pkPlaceHolder, pkValue);
            }

            return value;
        }

        public List<ParaConstSelectionItem> GetAvaliableParametersForDelete()
        {
            List<ParaConstSelectionItem> avaliableParameters = Profile.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Resources.ParaConstDynParaDescription)).ToList();
            avaliableParameters.Add(new ParaConstSelectionItem(String.Format("{0}  {1}", getXPathStartTag(initDataTag), getXPathEndTag(initDataTag)), Resources.ParaConstXPathInitDescription));
            avaliableParameters.Add(new ParaConstSelectionItem(pkPlaceHolder, Resources.ParaConstPkDescription));
            return avaliableParameters;
        }

        public String GetUrlForDelete(XElement initResponseElement, String pkValue)
        {
            String value = Profile.GetResolvedValue(DeleteItemRequest.Url);
            if (value != null)
            {
                value = replaceXPathTags(initDataTag, value, initResponseElement);
                value = value.Replace(pkPlaceHolder, pkValue);
            }

            return value;
        }
        #endregion
    }
}
