// Plain stand-in for a part of the host program that is not available here: its string tables.
// The named ids are plain English texts here; CustomizedIDBase + n is read from the resource
// "CustomizedStrings" of the owner's assembly, key n.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using Mileria.GXW3.Entity.Managed;
using Mileria.GXW3.Entity.Managed.Base.User;

namespace Mileria.GXW3.Resource.Common
{
    /// <summary>
    /// Common string ids; cast to GXW3StringID to read them.
    /// </summary>
    public enum StringID
    {
        IDS_COMMON_APPNAME = 100,
    }
}

namespace Mileria.GXW3.Resource.StringTable.Managed
{
    public enum GXW3StringID
    {
        IDS_COMMON_DIALOG_OK = 101,
        IDS_COMMON_DIALOG_CANCEL,
        ST_TABID_UNITTOOL,
        STRINGID_GXW3_UNITTOOL_MAKEWAV_MAKEMSGBOX0007,
        IDS_WAVEFORM_WAVEIMAGE_DIALOG_TITLE,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DIALOG_TITLE,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE_T,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE_RANGE,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_NAME,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DEVICE,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DESCZR,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_WRITIBG_DEVICE,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NO_DEVMSG,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NO_HEAD,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NAMElENGTH,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_RESERVE,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_KEYWORD,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_QUEACTION_T,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_OVERWRITE,
        IDS_WAVEFORM_WAVEIMAGE_DEVMEM_NEW_CREATE,

        /// <summary>
        /// A caller's own strings are CustomizedIDBase + n (n &gt; 0).
        /// </summary>
        CustomizedIDBase = 0x10000000,
    }

    public class StringTable
    {
        private const string FontName = "DejaVu Sans";
        private const string CustomizedResourceName = "CustomizedStrings";

        private static readonly Dictionary<int, string> s_texts = new Dictionary<int, string>
        {
            { (int)global::Mileria.GXW3.Resource.Common.StringID.IDS_COMMON_APPNAME, "Engineering Tool" },
            { (int)GXW3StringID.IDS_COMMON_DIALOG_OK, "OK" },
            { (int)GXW3StringID.IDS_COMMON_DIALOG_CANCEL, "Cancel" },
            // Backup-name formats: {0} is the backup number.
            { (int)GXW3StringID.ST_TABID_UNITTOOL, ".bak{0}" },
            { (int)GXW3StringID.STRINGID_GXW3_UNITTOOL_MAKEWAV_MAKEMSGBOX0007, ".bak{0}" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DIALOG_TITLE, "Data Write Destination" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DIALOG_TITLE, "Target Device Memory" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE, "Select the device memory to write the waveform data to." },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE_T, "Select or enter a device memory name and the start device." },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE_RANGE, "{0} - {1}" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_NAME, "Device memory name" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DEVICE, "Start device" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DESCZR, "ZR" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_WRITIBG_DEVICE, "Write range" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NO_DEVMSG, "Enter a device memory name." },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NO_HEAD, "Enter the start device." },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NAMElENGTH, "The device memory name is too long (8 bytes at most)." },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_RESERVE, "\"{0}\" is a reserved name and cannot be used." },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_KEYWORD, "The device memory name contains a character that cannot be used." },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_QUEACTION_T, "Write the waveform data to the device memory?" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_OVERWRITE, "The range {0} of the device memory will be overwritten. Continue?" },
            { (int)GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_NEW_CREATE, "The device memory \"{0}\" will be created. Continue?" },
        };

        private static readonly Dictionary<Assembly, ResourceManager> s_customized = new Dictionary<Assembly, ResourceManager>();

        private readonly Assembly m_ownerAssembly;

        private StringTable(Assembly ownerAssembly)
        {
            m_ownerAssembly = ownerAssembly;
        }

        /// <summary>
        /// String table for owner: its own strings come from owner's assembly.
        /// </summary>
        public static StringTable CreateStringTable<T>(T owner)
        {
            Type ownerType = (null != owner) ? owner.GetType() : typeof(T);
            return new StringTable(ownerType.Assembly);
        }

        /// <summary>
        /// The text of id; "" when there is none.
        /// </summary>
        public string GetString(GXW3StringID id)
        {
            int n = (int)id - (int)GXW3StringID.CustomizedIDBase;
            if (0 < n)
            {
                return GetCustomizedString(n);
            }

            string text;
            return s_texts.TryGetValue((int)id, out text) ? text : "";
        }

        public string GetFontName()
        {
            return FontName;
        }

        /// <summary>
        /// Culture name of the user element.
        /// </summary>
        public string GetCulture()
        {
            using (EntityProvider provider = new EntityProvider())
            {
                ICultureInfo culture = provider.FindFirstElement(Types.CultureInfo, "User") as ICultureInfo;
                return (null != culture) ? culture.GetCultureName() : "";
            }
        }

        private string GetCustomizedString(int n)
        {
            ResourceManager manager;
            lock (s_customized)
            {
                if (!s_customized.TryGetValue(m_ownerAssembly, out manager))
                {
                    manager = new ResourceManager(CustomizedResourceName, m_ownerAssembly);
                    s_customized.Add(m_ownerAssembly, manager);
                }
            }

            try
            {
                return manager.GetString(n.ToString()) ?? "";
            }
            catch (MissingManifestResourceException)
            {
                return "";
            }
        }
    }
}
