/*
 * Plain data holder for one contact group: its body text, categories, display name, member list
 * and member name-to-SMTP address map.
 */
namespace Office365Writer
{
    using System.Collections.Generic;

    public class ContactGroupProperties
    {
        public string Body;
        public string HTMLBody;
        public string Categories;
        public string DisplayName;
        public int OrignalNSFDocumentSize;
        public string[] membersList;
        public Dictionary<string, string> memberNameAndSMTPAddressDictionary;
    }
}
