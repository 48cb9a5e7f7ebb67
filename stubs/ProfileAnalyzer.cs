// Plain stand-in for a part of the host program that is not available here: its profile library,
// which reads the profile of a unit. The stand-in's profile is plain XML (see profiles/):
//   <Profile><Part type="2"><Section type="2"><Item name="...">
//     <Value itemType="6" dataType="5">text</Value>
//   </Item></Section></Part></Profile>
// with the numbers of the caller's part, section, item and data types.
using System.Globalization;
using System.Xml;

namespace Mileria.GXW3.Utility.Managed.ProfileAnalyzer
{
    public class ClrMSF_Profile_ProfileData
    {
        private XmlDocument m_document;

        /// <summary>
        /// Parses the profile (XML text).
        /// </summary>
        public ClrMSF_Profile_ProfileData(string profileXml)
        {
            m_document = new XmlDocument();
            m_document.LoadXml(profileXml);
        }

        /// <summary>
        /// The value of the given type of the item of that name in the given part and section;
        /// null when there is none (or after Delete).
        /// </summary>
        public ClrMSF_Profile_ItemInfo GetUniItemInfo(uint partType, uint sectionType, string itemName, uint itemType)
        {
            if (null == m_document || null == m_document.DocumentElement)
            {
                return null;
            }
            foreach (XmlElement part in m_document.DocumentElement.SelectNodes("Part"))
            {
                if (!HasNumber(part, "type", partType))
                {
                    continue;
                }
                foreach (XmlElement section in part.SelectNodes("Section"))
                {
                    if (!HasNumber(section, "type", sectionType))
                    {
                        continue;
                    }
                    foreach (XmlElement item in section.SelectNodes("Item"))
                    {
                        if (item.GetAttribute("name") != itemName)
                        {
                            continue;
                        }
                        foreach (XmlElement value in item.SelectNodes("Value"))
                        {
                            if (HasNumber(value, "itemType", itemType))
                            {
                                uint dataType;
                                uint.TryParse(value.GetAttribute("dataType"), NumberStyles.None, CultureInfo.InvariantCulture, out dataType);
                                return new ClrMSF_Profile_ItemInfo(dataType, value.InnerText.Trim());
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Releases the parsed profile.
        /// </summary>
        public void Delete()
        {
            m_document = null;
        }

        private static bool HasNumber(XmlElement element, string attribute, uint number)
        {
            uint value;
            return uint.TryParse(element.GetAttribute(attribute), NumberStyles.None, CultureInfo.InvariantCulture, out value)
                && value == number;
        }
    }

    public class ClrMSF_Profile_ItemInfo
    {
        private readonly uint m_dataType;
        private readonly string m_data;

        public ClrMSF_Profile_ItemInfo(uint dataType, string data)
        {
            m_dataType = dataType;
            m_data = data;
        }

        /// <summary>
        /// Data type of the value (5: string).
        /// </summary>
        public uint CheckDataType()
        {
            return m_dataType;
        }

        public string GetStringData()
        {
            return m_data;
        }
    }
}
