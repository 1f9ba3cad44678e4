/*
 * Holds one contact's data as public fields with no logic of its own, grouped into name, job,
 * phone, e-mail and IM, postal address, notes, dates and attachments. Nothing is validated or
 * defaulted: unset strings stay null, the two DateTime fields stay DateTime.MinValue and the size
 * stays 0, so readers must check for those values themselves.
 */
using System;
using System.Runtime.CompilerServices;

namespace Office365Writer
{
    /// <summary>
    /// ContactProperties Class used to Store the Contact information
    /// </summary>
    public class ContactProperties
    {
        # region Membors

        #region Name

        public string GivenName;   //First Name               
        public string MiddleName;  //Middle Name
        public string Surname;     //Last Name
        #endregion

        #region Job Title and Company
        public string JobTitle;    //Job Title
        public string CompanyName; //Company
        public string BusinessHomePage;//Web Page
        #endregion

        #region Telelphone
        public string MobilePhone;     //Mobile Phone
        public string AssistantPhone;  //Assitant Phone
        public string BusinessFax;     //Business Fax
        public string BusinessPhone;   //Business Phone
        public string BusinessPhone2;  //Business Phone2
        public string Callback;        // 6;
        public string CarPhone;        // 7;
        public string CompanyMainPhone;// 8;
        public string HomeFax;         // 9;
        public string HomePhone;       // 10;
        public string HomePhone2;      // 11;
        public string Isdn;            // 12;
        public string OtherFax;        // 13;
        public string OtherTelephone;  // 14;
        public string Pager;           // 15;
        public string PrimaryPhone;    // 16;
        public string RadioPhone;      // 17;
        public string Telex;           // 18
        public string TTY;             // 19

        #endregion



        #region Address and IM

        public string ImAddress1;                 // 1;
        public string ImAddress2;                 // 2;

        /// <summary>
        /// Each of the three e-mail addresses has its own display name field, and the two are set
        /// independently, so one can be filled without the other.
        /// </summary>
        public string EmailAddress1;            // 4;
        public string EmailAddress1DisplayName; // 5;
        public string EmailAddress2;            // 4;
        public string EmailAddress2DisplayName; // 5;
        public string EmailAddress3;            //6;
        public string EmailAddress3DisplayName; // 7;

        /// <summary>
        /// MailingAddress is a single string kept apart from the Home, Business and Other groups,
        /// which split an address into street, city, state, zip and country.
        /// </summary>
        public string MailingAddress;           // 1;

        public string Home_StreetAddress;       // 3
        public string Home_City;                // 4
        public string Home_State;               // 5
        public string Home_Zip;                 // 6
        public string Home_Country;             // 7
        public string Business_StreetAddress;   // 10
        public string Business_City;            // 11
        public string Business_State;           // 12
        public string Business_Zip;             // 13
        public string Business_Country;         // 14

        public string Other_StreetAddress;      // 17
        public string Other_City;               // 18
        public string Other_State;              // 19
        public string Other_Zip;                // 20
        public string Other_Country;            // 21
        public string OfficeLocation;      // 22
        public string Manager;
        public string AssistantName;       // 23
        public string NickName;            // 24
        public string SpouseName;          // 25

        #endregion

        /// <summary>
        /// HTMLBody and Body are separate fields, and nothing here keeps them in step, so either,
        /// both or neither may be set.
        /// </summary>
        public string HTMLBody;            // 26
        public string Body;
        public string Profession;
        public string Department;
        public string Categories;

        public System.DateTime Birthday;            // 26
        public System.DateTime WeddingAnniversary;  // 26
        /// <summary>
        /// An untyped ArrayList whose element type is not fixed here; it stays null unless
        /// assigned.
        /// </summary>
        public System.Collections.ArrayList AttachmentList;

        /// <summary>
        /// An int, so a size above 2,147,483,647 cannot be held; it stays 0 when never assigned.
        /// </summary>
        public int OrignalNSFDocumentSize;

        #endregion
    }
}
