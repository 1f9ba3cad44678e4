/*
 * Holds fixed default settings as strings and returns one by key name: inline image formats,
 * comma-separated blocked attachment extensions, retry sleep and attachment limit.
 */
namespace Office365Writer
{
    using System;

    class UserAppConfigDetails
    {
        private string InlineImagesFileFormat = "JPEG,JPG,JPE,JFIF,TIFF,PNG,GIF,BMP,DIB";
        private string RetrySleep = "10000";
        private string AttachmentLimit = "30.0";
        private string BlockedExtensions = ".ade,.adp,.app,.asp,.bas,.bat,.cer,.chm,.cmd,.com,.cpl,.crt,.csh,.der,.exe,.fxp,.gadget,.hlp,.hta,.inf,.ins,.isp,.its,.jsp,.jse,.ksh,.lnk,.mad,.maf,.mag,.mam,.maq,.mar,.mas,.mat,.mau,.mav,.maw,.mda,.mdb,.mde,.mdt,.mdw,.mdz,.msc,.msh,.msh1,.msh2,.mshxml,.msh1xml,.msh2xml,.msi,.msp,.mst,.ops,.pcd,.pif,.plg,.prf,.prg,.pst,.reg,.scf,.scr,.sct,.shb,.shs,.ps1,.ps1xml,.ps2,.ps2xml,.psc1,.psc2,.tmp,.url,.vb,.vbe,.vbs,.vsmacros,.vsw,.ws,.wsc,.wsf,.wsh,.xnk";

        /// <summary>
        /// Matches the key exactly and case-sensitively. A null, empty or unknown key returns null,
        /// so callers must handle a missing setting and parse the numeric strings themselves.
        /// </summary>
        internal String getValue(String key)
        {
            if (!String.IsNullOrEmpty(key))
            {
                switch (key)
                {
                    case "AttachmentLimit":
                        return this.AttachmentLimit;

                    case "BlockedExtensions":
                        return this.BlockedExtensions;

                    case "RetrySleep":
                        return this.RetrySleep;

                    case "InlineImagesFileFormat":
                        return this.InlineImagesFileFormat;
                }
            }
            return null;
        }
    }
}
