// Plain stand-in for a part of the host program that is not available here: its element
// database (the project, product and user data that the dialog looks up). One in-memory model
// is shared by every EntityProvider and is seeded on first use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mileria.GXW3.Entity.Managed.Base.Product;
using Mileria.GXW3.Entity.Managed.Base.ProjectInfo.Project;
using Mileria.GXW3.Entity.Managed.Base.User;
using Mileria.GXW3.Entity.Managed.Framework;
using ProjectTypes = Mileria.GXW3.Entity.Managed.Base.ProjectInfo.Project.Types;

namespace Mileria.GXW3.Entity.Managed.Framework
{
    /// <summary>
    /// Kind of an element; the Types classes hold one instance per kind.
    /// </summary>
    public sealed class ElementType
    {
        public ElementType(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public interface IElement
    {
        string Name { get; }
        ulong Id { get; }
        IElement Parent { get; }

        /// <summary>
        /// Every element below this one (itself excluded) of the given kind, depth first.
        /// </summary>
        IElement[] FindDescendants(ElementType type);
    }

    public interface IRoot : IElement
    {
    }

    /// <summary>
    /// Element of the in-memory model.
    /// </summary>
    internal class Element : IElement
    {
        private readonly List<Element> m_children = new List<Element>();

        public Element(ElementType type, string name)
        {
            Type = type;
            Name = name;
            Id = EntityModel.NextId();
        }

        public ElementType Type { get; }
        public string Name { get; }
        public ulong Id { get; }
        public IElement Parent { get; private set; }

        public IEnumerable<Element> Children
        {
            get { return m_children; }
        }

        public T Add<T>(T child) where T : Element
        {
            child.Parent = this;
            m_children.Add(child);
            return child;
        }

        public IEnumerable<Element> SelfAndDescendants()
        {
            yield return this;
            foreach (Element child in m_children)
            {
                foreach (Element element in child.SelfAndDescendants())
                {
                    yield return element;
                }
            }
        }

        public IElement[] FindDescendants(ElementType type)
        {
            lock (EntityModel.SyncRoot)
            {
                return SelfAndDescendants().Skip(1).Where(e => e.Type == type).ToArray<IElement>();
            }
        }
    }

    internal class RootElement : Element, IRoot
    {
        public static readonly ElementType RootType = new ElementType("Root");

        public RootElement(string name)
            : base(RootType, name)
        {
        }
    }
}

namespace Mileria.GXW3.Entity.Managed
{
    /// <summary>
    /// Access to the element database.
    /// </summary>
    public class EntityProvider : IDisposable
    {
        /// <summary>
        /// The root of that name, or null.
        /// </summary>
        public IRoot FindRoot(string name)
        {
            lock (EntityModel.SyncRoot)
            {
                return EntityModel.Roots.FirstOrDefault(r => r.Name == name);
            }
        }

        /// <summary>
        /// The element with that id in any root, or null.
        /// </summary>
        public IElement FindElement(ulong id)
        {
            lock (EntityModel.SyncRoot)
            {
                return EntityModel.Roots.SelectMany(r => r.SelfAndDescendants()).FirstOrDefault(e => e.Id == id);
            }
        }

        /// <summary>
        /// The first element of the given kind in the tree of the root named rootName (the root
        /// included), or null.
        /// </summary>
        public IElement FindFirstElement(ElementType type, string rootName)
        {
            lock (EntityModel.SyncRoot)
            {
                RootElement root = EntityModel.Roots.FirstOrDefault(r => r.Name == rootName);
                return root?.SelfAndDescendants().FirstOrDefault(e => e.Type == type);
            }
        }

        public void Dispose()
        {
        }
    }

    public interface IDataOperationController
    {
        bool CreateDeviceMemory(string name);
        int GetMaxDevMemCount();
    }

    public class DataOperationProxy : IDataOperationController
    {
        /// <summary>
        /// Device memories the stand-in allows in the device memory folder.
        /// </summary>
        private const int MaxDeviceMemoryCount = 4;

        /// <summary>
        /// Adds a device memory of that name to the device memory folder. False for an empty
        /// name, a name that is already there, or a full folder.
        /// </summary>
        public bool CreateDeviceMemory(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            lock (EntityModel.SyncRoot)
            {
                Element folder = EntityModel.DeviceMemoryFolder;
                List<Element> memories = folder.Children.Where(e => e.Type == ProjectTypes.DeviceMemory).ToList();
                if (memories.Any(e => e.Name == name) || MaxDeviceMemoryCount <= memories.Count)
                {
                    return false;
                }
                folder.Add(new DeviceMemoryElement(name));
                return true;
            }
        }

        public int GetMaxDevMemCount()
        {
            return MaxDeviceMemoryCount;
        }
    }

    /// <summary>
    /// The shared in-memory model, seeded on first use.
    /// </summary>
    internal static class EntityModel
    {
        public const string DeviceMemoryFolderName = "DeviceMemoryFolder";
        public const string SeededDeviceMemoryName = "WaveData";
        public const string UserCulture = "en-US";

        public static readonly object SyncRoot = new object();

        private static ulong s_lastId;
        private static List<RootElement> s_roots;
        private static Element s_deviceMemoryFolder;

        public static List<RootElement> Roots
        {
            get
            {
                Seed();
                return s_roots;
            }
        }

        public static Element DeviceMemoryFolder
        {
            get
            {
                Seed();
                return s_deviceMemoryFolder;
            }
        }

        public static ulong NextId()
        {
            lock (SyncRoot)
            {
                return ++s_lastId;
            }
        }

        private static void Seed()
        {
            lock (SyncRoot)
            {
                if (null != s_roots)
                {
                    return;
                }

                RootElement projectRoot = new RootElement("Project");
                Element project = projectRoot.Add(new ProjectElement("Project1", 0x0101));
                s_deviceMemoryFolder = project.Add(new Element(ProjectTypes.DeviceMemoryFolder, DeviceMemoryFolderName));
                s_deviceMemoryFolder.Add(new DeviceMemoryElement(SeededDeviceMemoryName));

                RootElement productRoot = new RootElement("Product");
                productRoot.Add(new UnitConfigElement("UnitConfig", SeedUnits()));

                RootElement userRoot = new RootElement("User");
                userRoot.Add(new CultureInfoElement("CultureInfo", UserCulture));

                s_roots = new List<RootElement> { projectRoot, productRoot, userRoot };
            }
        }

        private static List<ST_PROFILE_UNIT_INFO> SeedUnits()
        {
            const int seriesOfUnits = 121;
            const string analogOutput = "25088";
            const string analogInput = "24832";
            string excludedProfile = ReadProfile("ao-excluded.xml");

            return new List<ST_PROFILE_UNIT_INFO>
            {
                Unit("AO-4CH", analogOutput, seriesOfUnits, ReadProfile("ao-4ch.xml"), 0x2041, 0x0104),
                Unit("AO-8CH", analogOutput, seriesOfUnits, ReadProfile("ao-8ch.xml"), 0x2081, 0x0108),
                // Type names that the dialog leaves out of its unit list.
                Unit("R60DA8-G", analogOutput, seriesOfUnits, excludedProfile, 0x20C1, 0x0109),
                Unit("R60DA16-G", analogOutput, seriesOfUnits, excludedProfile, 0x20C2, 0x0110),
                Unit("R60DA8-G(Q)", analogOutput, seriesOfUnits, excludedProfile, 0x20C3, 0x0111),
                Unit("AI-4CH", analogInput, seriesOfUnits, ReadProfile("ai-4ch.xml"), 0x1041, 0x0204),
            };
        }

        private static ST_PROFILE_UNIT_INFO Unit(string typeName, string categoryId, int series, string profileXml, int unitCode, int unitCoreCode)
        {
            return new ST_PROFILE_UNIT_INFO
            {
                szTypeName = typeName,
                szDeviceCategoryId = categoryId,
                iSeries = series,
                szProfileXml = profileXml,
                iUnitCode = unitCode,
                iUnitCoreCode = unitCoreCode,
            };
        }

        private static string ReadProfile(string fileName)
        {
            using (Stream stream = typeof(EntityModel).Assembly.GetManifestResourceStream("profiles." + fileName))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}

namespace Mileria.GXW3.Entity.Managed.Base.User
{
    public static class Types
    {
        public static readonly ElementType CultureInfo = new ElementType("CultureInfo");
    }

    public interface ICultureInfo : IElement
    {
        string GetCultureName();
    }

    internal class CultureInfoElement : Element, ICultureInfo
    {
        private readonly string m_cultureName;

        public CultureInfoElement(string name, string cultureName)
            : base(Types.CultureInfo, name)
        {
            m_cultureName = cultureName;
        }

        public string GetCultureName()
        {
            return m_cultureName;
        }
    }
}

namespace Mileria.GXW3.Entity.Managed.Base.Product
{
    public static class Types
    {
        public static readonly ElementType UnitConfig = new ElementType("UnitConfig");
    }

    /// <summary>
    /// One unit of the product catalogue.
    /// </summary>
    public struct ST_PROFILE_UNIT_INFO
    {
        public string szTypeName;
        /// <summary>Device category in decimal digits ("25088" is 0x6200).</summary>
        public string szDeviceCategoryId;
        public int iSeries;
        /// <summary>Text of the unit's profile (XML).</summary>
        public string szProfileXml;
        public int iUnitCode;
        public int iUnitCoreCode;
    }

    public interface IUnitConfig : IElement
    {
        /// <summary>
        /// Replaces the content of the list with the units of the catalogue.
        /// </summary>
        void GetProfileUnitInfo(ref List<ST_PROFILE_UNIT_INFO> unitInfoList);
    }

    internal class UnitConfigElement : Element, IUnitConfig
    {
        private readonly List<ST_PROFILE_UNIT_INFO> m_units;

        public UnitConfigElement(string name, List<ST_PROFILE_UNIT_INFO> units)
            : base(Types.UnitConfig, name)
        {
            m_units = units;
        }

        public void GetProfileUnitInfo(ref List<ST_PROFILE_UNIT_INFO> unitInfoList)
        {
            unitInfoList.Clear();
            unitInfoList.AddRange(m_units);
        }
    }
}

namespace Mileria.GXW3.Entity.Managed.Base.ProjectInfo.Project
{
    public static class Types
    {
        public static readonly ElementType Project = new ElementType("Project");
        public static readonly ElementType DeviceMemoryFolder = new ElementType("DeviceMemoryFolder");
        public static readonly ElementType DeviceMemory = new ElementType("DeviceMemory");
    }

    public interface IProject : IElement
    {
        uint PCType { get; }
    }

    internal class ProjectElement : Element, IProject
    {
        public ProjectElement(string name, uint pcType)
            : base(Types.Project, name)
        {
            PCType = pcType;
        }

        public uint PCType { get; }
    }

    public enum SetValueType
    {
        Input,
    }

    public struct DeviceCodeSet
    {
        public DeviceCodeSet(byte bitCode, byte wordCode, uint firstDevNoBranchOrPointNo, bool isArray)
        {
            BitCode = bitCode;
            WordCode = wordCode;
            FirstDevNoBranchOrPointNo = firstDevNoBranchOrPointNo;
            IsArray = isArray;
        }

        public byte BitCode { get; }
        public byte WordCode { get; }
        public uint FirstDevNoBranchOrPointNo { get; }
        public bool IsArray { get; }
    }

    public struct DeviceNoSet
    {
        public DeviceNoSet(ulong deviceNo, uint branchNo)
        {
            DeviceNo = deviceNo;
            BranchNo = branchNo;
        }

        public ulong DeviceNo { get; }
        public uint BranchNo { get; }
    }

    public class DeviceSet
    {
        public DeviceSet()
        {
        }

        public DeviceSet(DeviceCodeSet codeSet, DeviceNoSet noSet, int bitWidth)
        {
            CodeSet = codeSet;
            NoSet = noSet;
            BitWidth = bitWidth;
        }

        public DeviceCodeSet CodeSet { get; set; }
        public DeviceNoSet NoSet { get; set; }
        public int BitWidth { get; set; }
    }

    /// <summary>
    /// One entry of a device memory read or write: the device and its words.
    /// </summary>
    public class DeviceMemoryData
    {
        public DeviceSet Device { get; set; }
        public uint MemSize { get; set; }
        public List<ushort> MemData { get; set; }
    }

    public interface IDeviceMemory : IElement
    {
        /// <summary>
        /// Adds to data.MemData the stored words (0 where none was written) from the entry's
        /// device number on, MemSize of them (at least one).
        /// </summary>
        void GetValue(DeviceMemoryData data);

        /// <summary>
        /// Stores the words of each entry's MemData from its device number on.
        /// </summary>
        void SetValue(List<DeviceMemoryData> dataList, SetValueType type);
    }

    /// <summary>
    /// Device memory that keeps 16-bit words by device number for the life of the process.
    /// </summary>
    internal class DeviceMemoryElement : Element, IDeviceMemory
    {
        private readonly Dictionary<ulong, ushort> m_words = new Dictionary<ulong, ushort>();

        public DeviceMemoryElement(string name)
            : base(Types.DeviceMemory, name)
        {
        }

        public void GetValue(DeviceMemoryData data)
        {
            ulong deviceNo = DeviceNoOf(data);
            if (null == data.MemData)
            {
                data.MemData = new List<ushort>();
            }
            uint count = Math.Max(1u, data.MemSize);
            lock (EntityModel.SyncRoot)
            {
                for (uint i = 0; i < count; i++)
                {
                    ushort word;
                    m_words.TryGetValue(deviceNo + i, out word);
                    data.MemData.Add(word);
                }
            }
        }

        public void SetValue(List<DeviceMemoryData> dataList, SetValueType type)
        {
            lock (EntityModel.SyncRoot)
            {
                foreach (DeviceMemoryData data in dataList)
                {
                    ulong deviceNo = DeviceNoOf(data);
                    if (null == data.MemData)
                    {
                        continue;
                    }
                    for (int i = 0; i < data.MemData.Count; i++)
                    {
                        m_words[deviceNo + (ulong)i] = data.MemData[i];
                    }
                }
            }
        }

        private static ulong DeviceNoOf(DeviceMemoryData data)
        {
            if (null == data || null == data.Device)
            {
                throw new ArgumentException("The entry names no device.", nameof(data));
            }
            return data.Device.NoSet.DeviceNo;
        }
    }
}
