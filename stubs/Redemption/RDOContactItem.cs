// Stand-in for Redemption (RDO): RDOContactItem and RDODistListItem, contacts of the mailbox store.
// Fields are kept by their Outlook names; the composed names and addresses are worked out from them.
using System;
using System.Linq;
using MailboxStore;

namespace Redemption
{
    public class RDOContactItem : RDOMail
    {
        internal RDOContactItem(RDOSession session, StoreItem item) : base(session, item) { }

        public string AssistantName { get => S(); set => Put(value); }
        public string AssistantTelephoneNumber { get => S(); set => Put(value); }
        public string Business2TelephoneNumber { get => S(); set => Put(value); }
        public string BusinessFaxNumber { get => S(); set => Put(value); }
        public string BusinessHomePage { get => S(); set => Put(value); }
        public string BusinessTelephoneNumber { get => S(); set => Put(value); }
        public string CallbackTelephoneNumber { get => S(); set => Put(value); }
        public string CarTelephoneNumber { get => S(); set => Put(value); }
        public string CompanyMainTelephoneNumber { get => S(); set => Put(value); }
        public string CompanyName { get => S(); set => Put(value); }
        public string ComputerNetworkName { get => S(); set => Put(value); }
        public string ContactAccount { get => S(); set => Put(value); }
        public string CustomerID { get => S(); set => Put(value); }
        public string Department { get => S(); set => Put(value); }
        public string Email1Address { get => S(); set => Put(value); }
        public string Email1AddressType { get => S(); set => Put(value); }
        public string Email1DisplayName { get => S(); set => Put(value); }
        public string Email1EntryID { get => S(); set => Put(value); }
        public string Email2Address { get => S(); set => Put(value); }
        public string Email2AddressType { get => S(); set => Put(value); }
        public string Email2DisplayName { get => S(); set => Put(value); }
        public string Email2EntryID { get => S(); set => Put(value); }
        public string Email3Address { get => S(); set => Put(value); }
        public string Email3AddressType { get => S(); set => Put(value); }
        public string Email3DisplayName { get => S(); set => Put(value); }
        public string Email3EntryID { get => S(); set => Put(value); }
        public string FirstName { get => S(); set => Put(value); }
        public string FTPSite { get => S(); set => Put(value); }
        public string GovernmentIDNumber { get => S(); set => Put(value); }
        public string Hobby { get => S(); set => Put(value); }
        public string Home2TelephoneNumber { get => S(); set => Put(value); }
        public string HomeFaxNumber { get => S(); set => Put(value); }
        public string HomeTelephoneNumber { get => S(); set => Put(value); }
        public string IMAddress { get => S(); set => Put(value); }
        public string Initials { get => S(); set => Put(value); }
        public string InternetFreeBusyAddress { get => S(); set => Put(value); }
        public string ISDNNumber { get => S(); set => Put(value); }
        public string JobTitle { get => S(); set => Put(value); }
        public string Language { get => S(); set => Put(value); }
        public string LastName { get => S(); set => Put(value); }
        public string ManagerName { get => S(); set => Put(value); }
        public string MiddleName { get => S(); set => Put(value); }
        public string MobileTelephoneNumber { get => S(); set => Put(value); }
        public string NetMeetingAlias { get => S(); set => Put(value); }
        public string NetMeetingServer { get => S(); set => Put(value); }
        public string NickName { get => S(); set => Put(value); }
        public string OfficeLocation { get => S(); set => Put(value); }
        public string OrganizationalIDNumber { get => S(); set => Put(value); }
        public string OtherFaxNumber { get => S(); set => Put(value); }
        public string OtherTelephoneNumber { get => S(); set => Put(value); }
        public string PagerNumber { get => S(); set => Put(value); }
        public string PersonalHomePage { get => S(); set => Put(value); }
        public string PrimaryTelephoneNumber { get => S(); set => Put(value); }
        public string Profession { get => S(); set => Put(value); }
        public string RadioTelephoneNumber { get => S(); set => Put(value); }
        public string ReferredBy { get => S(); set => Put(value); }
        public string Spouse { get => S(); set => Put(value); }
        public string Suffix { get => S(); set => Put(value); }
        public string TelexNumber { get => S(); set => Put(value); }
        public string Title { get => S(); set => Put(value); }
        public string TTYTDDTelephoneNumber { get => S(); set => Put(value); }
        public string User1 { get => S(); set => Put(value); }
        public string User2 { get => S(); set => Put(value); }
        public string User3 { get => S(); set => Put(value); }
        public string User4 { get => S(); set => Put(value); }
        public string WebPage { get => S(); set => Put(value); }
        public string YomiCompanyName { get => S(); set => Put(value); }
        public string YomiFirstName { get => S(); set => Put(value); }
        public string YomiLastName { get => S(); set => Put(value); }
        public string BusinessAddressCity { get => S(); set => Put(value); }
        public string BusinessAddressCountry { get => S(); set => Put(value); }
        public string BusinessAddressPostalCode { get => S(); set => Put(value); }
        public string BusinessAddressPostOfficeBox { get => S(); set => Put(value); }
        public string BusinessAddressState { get => S(); set => Put(value); }
        public string BusinessAddressStreet { get => S(); set => Put(value); }
        /// <summary>
        /// When no full text is stored, this stub always composes the address as street, post
        /// office box, postal code with city, state and country on separate lines. Outlook lays the
        /// address out by regional conventions. Setting the address here only stores the text and
        /// does not split it into the parts, unlike Outlook. HomeAddress and OtherAddress work the
        /// same way.
        /// </summary>
        public string BusinessAddress { get => S() ?? address("Business"); set => Put(value); }
        public string HomeAddressCity { get => S(); set => Put(value); }
        public string HomeAddressCountry { get => S(); set => Put(value); }
        public string HomeAddressPostalCode { get => S(); set => Put(value); }
        public string HomeAddressPostOfficeBox { get => S(); set => Put(value); }
        public string HomeAddressState { get => S(); set => Put(value); }
        public string HomeAddressStreet { get => S(); set => Put(value); }
        public string HomeAddress { get => S() ?? address("Home"); set => Put(value); }
        public string OtherAddressCity { get => S(); set => Put(value); }
        public string OtherAddressCountry { get => S(); set => Put(value); }
        public string OtherAddressPostalCode { get => S(); set => Put(value); }
        public string OtherAddressPostOfficeBox { get => S(); set => Put(value); }
        public string OtherAddressState { get => S(); set => Put(value); }
        public string OtherAddressStreet { get => S(); set => Put(value); }
        public string OtherAddress { get => S() ?? address("Other"); set => Put(value); }
        public string MailingAddressCity { get => S(mailing + "City"); set => Put(value, mailing + "City"); }
        public string MailingAddressCountry { get => S(mailing + "Country"); set => Put(value, mailing + "Country"); }
        public string MailingAddressPostalCode { get => S(mailing + "PostalCode"); set => Put(value, mailing + "PostalCode"); }
        public string MailingAddressPostOfficeBox { get => S(mailing + "PostOfficeBox"); set => Put(value, mailing + "PostOfficeBox"); }
        public string MailingAddressState { get => S(mailing + "State"); set => Put(value, mailing + "State"); }
        public string MailingAddressStreet { get => S(mailing + "Street"); set => Put(value, mailing + "Street"); }

        // The address chosen as mailing address: home, business or other; its own fields when none is chosen.
        private string mailing => SelectedMailingAddress == rdoMailingAddress.olHome ? "HomeAddress" : SelectedMailingAddress == rdoMailingAddress.olBusiness ? "BusinessAddress"
            : SelectedMailingAddress == rdoMailingAddress.olOther ? "OtherAddress" : "MailingAddress";
        public string MailingAddress { get => S(mailing) ?? address(mailing.Replace("Address", "")); set => Put(value, mailing); }
        public rdoMailingAddress SelectedMailingAddress { get => (rdoMailingAddress)I(); set => Put((int)value); }

        private string address(string kind)
        {
            var lines = new[] { S(kind + "AddressStreet"), S(kind + "AddressPostOfficeBox"), join(" ", S(kind + "AddressPostalCode"), S(kind + "AddressCity")),
                S(kind + "AddressState"), S(kind + "AddressCountry") }.Where(x => !string.IsNullOrEmpty(x)).ToArray();
            return lines.Length == 0 ? null : string.Join("\r\n", lines);
        }

        private static string join(string separator, params string[] parts) => string.Join(separator, parts.Where(p => !string.IsNullOrEmpty(p)));

        public DateTime Anniversary { get => D(); set => PutD(value); }
        public DateTime Birthday { get => D(); set => PutD(value); }
        public string Children { get => List("Children").Length == 0 ? null : string.Join(", ", List("Children")); set => PutList("Children", value); }
        public bool Journal { get => B(); set => Put(value); }
        public rdoGender Gender { get => (rdoGender)I(); set => Put((int)value); }

        /// <summary>
        /// Setting FullName in this stub only stores the text, and FirstName, MiddleName, LastName
        /// and the other parts stay unchanged. Outlook splits a new full name into those parts.
        /// </summary>
        public string FullName { get => S() ?? nullIfEmpty(join(" ", Title, FirstName, MiddleName, LastName, Suffix)); set => Put(value); }
        public rdoFileUnderId FileUnderId { get => (rdoFileUnderId)I(); set => Put((int)value); }
        public string FileAs
        {
            get
            {
                if (S() != null) return S();
                switch (FileUnderId)
                {
                    case rdoFileUnderId.fuFirstLast: return nullIfEmpty(join(" ", FirstName, LastName));
                    case rdoFileUnderId.fuCompany: return CompanyName;
                    case rdoFileUnderId.fuLastFirstCompany: return nullIfEmpty(join("\r\n", LastNameAndFirstName, CompanyName));
                    case rdoFileUnderId.fuCompanyLastFirst: return nullIfEmpty(join("\r\n", CompanyName, LastNameAndFirstName));
                    default: return nullIfEmpty(LastNameAndFirstName) ?? CompanyName;
                }
            }
            set => Put(value);
        }
        public string LastNameAndFirstName => nullIfEmpty(join(", ", LastName, join(" ", FirstName, MiddleName)));
        public string LastFirstAndSuffix => nullIfEmpty(join(" ", LastNameAndFirstName, Suffix));
        public string LastFirstNoSpace => nullIfEmpty(join("", LastName, FirstName, MiddleName));
        public string LastFirstNoSpaceAndSuffix => nullIfEmpty(join(" ", LastFirstNoSpace, Suffix));
        public string LastFirstSpaceOnly => nullIfEmpty(join(" ", LastName, FirstName, MiddleName));
        public string LastFirstNoSpaceCompany => withCompany(LastFirstNoSpace);
        public string LastFirstSpaceOnlyCompany => withCompany(LastFirstSpaceOnly);
        public string CompanyLastFirstNoSpace => companyWith(LastFirstNoSpace);
        public string CompanyLastFirstSpaceOnly => companyWith(LastFirstSpaceOnly);
        public string CompanyAndFullName => companyWith(FullName);
        public string FullNameAndCompany => withCompany(FullName);
        private string withCompany(string name) => string.IsNullOrEmpty(CompanyName) ? name : string.IsNullOrEmpty(name) ? CompanyName : name + " (" + CompanyName + ")";
        private string companyWith(string name) => string.IsNullOrEmpty(CompanyName) ? name : string.IsNullOrEmpty(name) ? CompanyName : CompanyName + " (" + name + ")";
        private static string nullIfEmpty(string s) => string.IsNullOrEmpty(s) ? null : s;

        // The picture is an attachment marked as contact photo.
        public bool HasPicture => Stored.Attachments.Any(a => a.IsContactPhoto);

        public void AddPicture(string path)
        {
            RemovePicture();
            Stored.Attachments.Add(new StoreAttachment
            {
                Name = "ContactPicture" + System.IO.Path.GetExtension(path),
                Content = System.IO.File.ReadAllBytes(path),
                ContentType = "image/" + System.IO.Path.GetExtension(path).TrimStart('.').ToLowerInvariant().Replace("jpg", "jpeg"),
                IsContactPhoto = true
            });
        }

        public void RemovePicture() => Stored.Attachments.RemoveAll(a => a.IsContactPhoto);
    }

    /// <summary>A distribution list (IPM.DistList) in a contact folder.</summary>
    public class RDODistListItem : RDOMail
    {
        /// <summary>
        /// This stub's distribution list has no members of its own. Redemption's has Members,
        /// DLName, AddMember and RemoveMember.
        /// </summary>
        internal RDODistListItem(RDOSession session, StoreItem item) : base(session, item) { }
    }
}
