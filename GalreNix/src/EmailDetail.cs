/*
 * Plain data holders for an email, with string address, subject, body and CC fields and a list of
 * EmailAttachment entries, each pairing raw bytes with a name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GalreNix
{
    public class EmailDetail
    {
        public string SendTo { get; set; }
        public List<EmailAttachment> LstAttachment { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string From { get; set; }
        public string CCEmail { get; set; }
    }

    public class EmailAttachment
    {
        public byte[] Attachment { get; set; }
        public string AttachmentName { get; set; }
    }

}
