// Plain stand-in for parts of the host program that are not available here: its service bus,
// hardware information, name checker, device analyzer, exception type, and the font and code
// page helpers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Mileria.GXW3.Controller.Checker.Managed;
using Mileria.GXW3.Entity.Managed.Framework;
using Mileria.GXW3.Exception.Managed;
using Mileria.GXW3.HardwareInfo.Managed;

namespace Mileria.GXW3.Exception.Managed
{
    public class Gxw3Exception : System.Exception
    {
        public Gxw3Exception(string message)
            : base(message)
        {
        }
    }
}

namespace Mileria.GXW3.Standard.Managed
{
    public static class FontSizeAdjustment
    {
        /// <summary>
        /// Sets the form's font to the named font at the same size and style.
        /// </summary>
        public static void ChangeFontName(Form form, string fontName)
        {
            if (null == form || string.IsNullOrEmpty(fontName))
            {
                return;
            }
            Font font = form.Font;
            form.Font = new Font(fontName, font.Size, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
        }
    }

    public static class CodePage
    {
        /// <summary>
        /// ANSI code page of the culture (of the invariant culture for an unknown name).
        /// </summary>
        public static int GetCodePage(string culture)
        {
            CultureInfo info;
            try
            {
                info = new CultureInfo(culture ?? "");
            }
            catch (ArgumentException)
            {
                info = CultureInfo.InvariantCulture;
            }
            return info.TextInfo.ANSICodePage;
        }
    }
}

namespace Mileria.GXW3.Utility.Managed.DeviceAnalyzer
{
    /// <summary>
    /// Devices the stand-in knows: letters and codes (0: the device has no such access).
    /// </summary>
    internal static class DeviceTable
    {
        public struct Entry
        {
            public string Letters;
            public byte BitCode;
            public byte WordCode;
        }

        public static readonly Entry[] Entries =
        {
            new Entry { Letters = "M", BitCode = 0x01, WordCode = 0 },
            new Entry { Letters = "D", BitCode = 0, WordCode = 0x11 },
            new Entry { Letters = "W", BitCode = 0, WordCode = 0x12 },
            new Entry { Letters = "R", BitCode = 0, WordCode = 0x13 },
            new Entry { Letters = "ZR", BitCode = 0, WordCode = 0x14 },
        };
    }

    public class CDeviceAnalyzerProxy
    {
        /// <summary>
        /// Codes of the device named by the letters of deviceName ("ZR" of "ZR0"), which must be
        /// followed by a decimal number. Throws Gxw3Exception for anything else.
        /// </summary>
        public void GetDeviceCode(string deviceName, ref byte bitCode, ref byte wordCode)
        {
            string name = (deviceName ?? "").Trim().ToUpperInvariant();
            int letterCount = 0;
            while (letterCount < name.Length && 'A' <= name[letterCount] && name[letterCount] <= 'Z')
            {
                letterCount++;
            }
            string letters = name.Substring(0, letterCount);
            string number = name.Substring(letterCount);

            ulong deviceNo;
            if (0 == number.Length || !ulong.TryParse(number, NumberStyles.None, CultureInfo.InvariantCulture, out deviceNo))
            {
                throw new Gxw3Exception("Not a device name: \"" + deviceName + "\".");
            }
            foreach (DeviceTable.Entry entry in DeviceTable.Entries)
            {
                if (entry.Letters == letters)
                {
                    bitCode = entry.BitCode;
                    wordCode = entry.WordCode;
                    return;
                }
            }
            throw new Gxw3Exception("Unknown device: \"" + letters + "\".");
        }
    }
}

namespace Mileria.GXW3.HardwareInfo.Managed
{
    public enum HWInfoComID : uint
    {
        WAVE_WRITE = 1,
    }

    public enum HWInfoAutoActivateID : uint
    {
        HW_INFO_NO_SUPPORT = 0,
    }

    public enum HWInfoCmdData
    {
        DISABLE = 0,
        ENABLE = 1,
    }

    public interface IHWInfoProvider
    {
        /// <summary>
        /// (int)HWInfoCmdData: ENABLE when the function is supported, otherwise DISABLE.
        /// </summary>
        int GetSupportInfo(uint comId, uint autoActivateId);

        /// <summary>
        /// Bits of one device: 16 for a word device, 1 for a bit device.
        /// </summary>
        uint GetBitCount(byte bitCode, byte wordCode, uint firstDevNoBranchOrPointNo);
    }

    internal class HWInfoProvider : IHWInfoProvider
    {
        private static readonly HashSet<uint> s_supported = new HashSet<uint> { (uint)HWInfoComID.WAVE_WRITE };

        public int GetSupportInfo(uint comId, uint autoActivateId)
        {
            return (int)(s_supported.Contains(comId) ? HWInfoCmdData.ENABLE : HWInfoCmdData.DISABLE);
        }

        public uint GetBitCount(byte bitCode, byte wordCode, uint firstDevNoBranchOrPointNo)
        {
            foreach (Utility.Managed.DeviceAnalyzer.DeviceTable.Entry entry in Utility.Managed.DeviceAnalyzer.DeviceTable.Entries)
            {
                if (0 != wordCode && entry.WordCode == wordCode)
                {
                    return 16;
                }
                if (0 == wordCode && 0 != bitCode && entry.BitCode == bitCode)
                {
                    return 1;
                }
            }
            throw new Gxw3Exception("Unknown device code: bit " + bitCode + ", word " + wordCode + ".");
        }
    }
}

namespace Mileria.GXW3.Controller.Checker.Managed
{
    /// <summary>
    /// Results of a check, one per finding.
    /// </summary>
    public class CheckResults
    {
        private readonly List<string> m_results = new List<string>();

        public int GetSize()
        {
            return m_results.Count;
        }

        internal void Add(string result)
        {
            m_results.Add(result);
        }
    }

    public interface ICheckerController
    {
        /// <summary>
        /// Adds to results one finding for each character of keyword that a name may not hold.
        /// </summary>
        void KeywordCheck(uint pcType, uint checkFlags, uint checkLevel, ElementType elementType, string keyword, ref CheckResults results);
    }

    internal class CheckerController : ICheckerController
    {
        /// <summary>
        /// Characters a name may not hold: symbols and blanks.
        /// </summary>
        public const string ForbiddenCharacters = " \t\u3000\"'*/:;<>?\\|,.[]{}()=+%&!#$@^~`";

        public void KeywordCheck(uint pcType, uint checkFlags, uint checkLevel, ElementType elementType, string keyword, ref CheckResults results)
        {
            if (null == results)
            {
                results = new CheckResults();
            }
            string name = keyword ?? "";
            for (int i = 0; i < name.Length; i++)
            {
                if (0 <= ForbiddenCharacters.IndexOf(name[i]))
                {
                    results.Add("Character '" + name[i] + "' at position " + (i + 1) + " cannot be used.");
                }
            }
        }
    }
}

namespace Mileria.GXW3.ServiceBus.Managed
{
    /// <summary>
    /// Hands out the host's services.
    /// </summary>
    public class ServiceProvider
    {
        private static readonly Dictionary<Type, object> s_services = new Dictionary<Type, object>
        {
            { typeof(IHWInfoProvider), new HWInfoProvider() },
            { typeof(ICheckerController), new CheckerController() },
        };

        public bool ProvideService(out IHWInfoProvider service)
        {
            service = (IHWInfoProvider)s_services[typeof(IHWInfoProvider)];
            return true;
        }

        /// <summary>
        /// Sets service to the service of type T; false (service unchanged) when there is none.
        /// </summary>
        public bool ProvideService<T>(ref T service) where T : class
        {
            object found;
            if (!s_services.TryGetValue(typeof(T), out found))
            {
                return false;
            }
            service = (T)found;
            return true;
        }
    }
}
