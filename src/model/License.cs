/*
 * Parses a license from an XML string into typed fields and judges validity only by whether the
 * current local time lies between its start and expiry. The constructor reads nine elements by tag
 * name anywhere in the document, converts the count to an int, and builds both times from tick
 * counts. It throws if any element is missing or malformed, and Program treats that exception as
 * an invalid license.
 */
using System;
using System.Xml;

namespace StreamGuard1.model 
{
    public class License
    {
        private String name;
        private String company;
        private String serial;
        private String email;
        private String sourceIp;
        private DateTime startTime;
        private DateTime expireTime;
        private String licenseType;
        private int licenseCount;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Company
        {
            get { return company; }
            set { company = value; }
        }
        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        public string SourceIp
        {
            get { return sourceIp; }
            set { sourceIp = value; }
        }
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public DateTime ExpireTime
        {
            get { return expireTime; }
            set { expireTime = value; }
        }
        public string LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }
        public int LicenseCount {
            get { return licenseCount; }
            set { licenseCount = value; }
        }
        

        public License(string xmlLicense)
        {
            NameTable nt = new NameTable();
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(nt);

            // Create the XmlParserContext.
            XmlParserContext context = new XmlParserContext(null, nsmgr, null,
                                                XmlSpace.None);

            // Create the reader.
            XmlTextReader reader = new XmlTextReader(xmlLicense,
                           XmlNodeType.Element, context);
            // With no resolver set, references to external DTDs or entities are not fetched while
            // the license text is loaded.
            reader.XmlResolver = null;
            
            
            XmlDocument licenseDocument = new XmlDocument();
            licenseDocument.Load(reader);

            // Only the first element with each tag name is used; when a tag is absent the list is
            // empty, its first entry is null, and reading InnerText throws.
            this.name = licenseDocument.GetElementsByTagName("name")[0].InnerText;
            this.company = licenseDocument.GetElementsByTagName("company")[0].InnerText;
            this.serial = licenseDocument.GetElementsByTagName("serial")[0].InnerText;
            this.email = licenseDocument.GetElementsByTagName("email")[0].InnerText;
            this.sourceIp = licenseDocument.GetElementsByTagName("sourceIp")[0].InnerText;
            this.licenseType = licenseDocument.GetElementsByTagName("licenseType")[0].InnerText;
            this.licenseCount = Convert.ToInt32(licenseDocument.GetElementsByTagName("licenseCount")[0].InnerText);
            // Times are stored as DateTime tick counts of 100 nanoseconds counted from
            // DateTime.MinValue, so 0 gives DateTime.MinValue and 864000000000 gives one day
            // later. A non-numeric or out-of-range value throws.
            this.startTime = new DateTime(Convert.ToInt64(licenseDocument.GetElementsByTagName("startTime")[0].InnerText));
            this.expireTime = new DateTime(Convert.ToInt64(licenseDocument.GetElementsByTagName("expireTime")[0].InnerText));

            // Close the reader.
            reader.Close();

            Console.Out.WriteLine(name);
            Console.Out.WriteLine(company);
            Console.Out.WriteLine(email);
            Console.Out.WriteLine(sourceIp);
            Console.Out.WriteLine(startTime.ToString());
            Console.Out.WriteLine(expireTime.ToString());

        }

        /// <summary>
        /// Both bounds are exclusive and DateTime.Now is read twice. A license whose start equals
        /// now, or whose expiry has been reached, is invalid. Parsed times have unspecified kind
        /// and are compared as raw ticks against local time.
        /// </summary>
        public bool isValid()
        {
            if (this.startTime < DateTime.Now && DateTime.Now < this.expireTime)
            {
                return true;
            }

            return false;
        }
        
    }
}
