/*
 * Carries one e-mail's fields to the writer, where ChilkatEmailClass.getChilkatMail reads the
 * subject, body, body format, address lists, delivered date and priority to build the outgoing
 * message. The conversion method fills only UnRead and ListOfAttachments into a new object and
 * returns it, leaving the instance it is called on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections;


namespace Office365Writer
{
    /// <summary>
    /// EmailProperties Class used to Store the Email information
    /// </summary>
    public class EmailProperties
    {
        #region Membors

        public string From;       // 1;
        public string SendTo;     // 2;
        public string CopyTo;     // 3;
        public string BlindCopyTo;// 4;
        public string Subject;    // 5;
        public string Body;       // 6;
        /// <summary>
        /// When set and not PLAINTEXT in any case, getChilkatMail sends Body as HTML; when null or
        /// empty, it sends HTML only if Body contains &lt;HTML&gt;.
        /// </summary>
        public string bodyFormat;       // 6;
        public bool UnRead;       // 8;
        public ArrayList ListOfAttachments;    // 9;
        public ArrayList ListOfInlineImages;  // 10;
        public DateTime DeliveredDate; // 11;
        public DateTime PostedDate;    // 12;

        public int OrignalNSFDocumentSize;
        /// <summary>
        /// getChilkatMail maps this to X-Priority: 2 gives 1, and the unset default 0 gives 5;
        /// every other value gives 3.
        /// </summary>
        public int DeliveryPriority;
        #endregion

        #region Methods

        /// <summary>
        /// Method is used to convert rdo mail to email properties
        /// </summary>
        /// <param name="attachmentList">List of Attachment</param>
        /// <param name="objMail">Redemption Mail Object</param>
        /// <returns>EmailProperties</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal EmailProperties convertRDOMailToEmailProperties( ArrayList attachmentList,   Redemption.RDOMail objMail)
        {
            EmailProperties p_emailProperties = null;
            try
            {
                p_emailProperties = new EmailProperties();

                
                #region Email Properties

                ///8 - Is Email UnRead Value exist or not
                p_emailProperties.UnRead = objMail.UnRead; //8

             
             
                // A null list leaves ListOfAttachments null rather than empty.
                if (attachmentList != null)
                {
                    p_emailProperties.ListOfAttachments = attachmentList; //9
                }
          
                    #endregion

            }
            catch (Exception exp)
            {
                // On any exception the partly filled object is dropped and null is returned.
                ExceptionLogger.logError("Office365Writer EmailProperties Class convertRDOMailToEmailProperties() :", exp);
                return null;
            }

            return p_emailProperties;
        }


        #endregion
    }
}
