/*
 * Adapts one named device memory element for reading and writing waveform data, one word per
 * device number. The string constructor finds the element's id by matching its name, loads the
 * element through the entity provider, obtains the hardware info service and builds a device set
 * template from the base device "ZR0". The analyzer and hardware service must exist before
 * GetDeviceSet runs, which the constructor's order ensures. GetValue copies that template into one
 * entry per device number, and SetValue writes a caller-built list back in one call.
 */
using System;
using System.Collections.Generic;
using Mileria.GXW3.Entity.Managed;
using Mileria.GXW3.Entity.Managed.Base.ProjectInfo.Project;
using Mileria.GXW3.Entity.Managed.Framework;
using Mileria.GXW3.Exception.Managed;
using Mileria.GXW3.HardwareInfo.Managed;
using Mileria.GXW3.ServiceBus.Managed;
using Mileria.GXW3.Utility.Managed.DeviceAnalyzer;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
    /// <summary>
    /// 波形作成TypeR 構造体Gアダプタクラス
    /// </summary>
    public class MakeWaveformDevMemAdapter
    {
        /// <summary>
        /// 構造体G 名称
        /// </summary>
        private string m_devMemName;

        /// <summary>
        /// Device name the analyzer turns into the bit and word device codes used for every entry.
        /// </summary>
        private readonly string BASE_DEVICE_NAME = "ZR0";
        /// <summary>
        /// Number of words per entry, used both as MemSize and as the initial capacity of MemData.
        /// </summary>
        private readonly int DEV_MEM_SIZE = 1;

        #region フィールド変数
        /// <summary>
        /// Element resolved by id in the constructor; every read and write goes through it.
        /// </summary>
        private IDeviceMemory m_deviceMemoryIF;
        /// <summary>
        /// Template whose CodeSet and BitWidth are copied into each entry that GetValue builds.
        /// </summary>
        private DeviceSet m_deviceSet;
        private CDeviceAnalyzerProxy m_deviceAnalyzer;
        /// <summary>
        /// Filled by reference through ServiceProvider.ProvideService; GetDeviceSet reads bit
        /// widths from it.
        /// </summary>
        private IHWInfoProvider m_hwInfoIF;
        #endregion

        /// <summary>
        /// Leaves every field unset, so only the string constructor prepares the adapter for
        /// GetValue and SetValue.
        /// </summary>
        public MakeWaveformDevMemAdapter()
        {
            //引数なしのコンストラクタは省略
        }
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="devMemName">デバイスメモリー名「ZR0」(Type：構造体G)</param>
        public MakeWaveformDevMemAdapter(string devMemName)
        {
            //取得デバイス先頭
            BASE_DEVICE_NAME = "ZR0";
            //デバイスサイズ
            DEV_MEM_SIZE = 1;
            // デバイスメモリー名称
            m_devMemName = devMemName;
            // エレメントID
            ulong elementId = 0;
            // 構造体G一覧取得
            IElement[] nodeG = MakeWaveformCommon.GetDevMemElement();
            foreach (IElement nodeG_element in nodeG)
            {
                // 構造体G
                IDeviceMemory nodeG_member = nodeG_element as IDeviceMemory;
                // The cast above yields null for an element that is not an IDeviceMemory, and the
                // name check then throws; every element returned must be a device memory.
                // 構造体Gエレメント名称とパラメーター写された名前一致
                if (devMemName == nodeG_member.Name)
                {
                    // エレメントID セット
                    elementId = nodeG_member.Id;
                    // Stops at the first matching name; if no name matches, elementId stays 0 and
                    // FindElement is called with 0.
                    break;
                }
            }

            // エンティティプロバイダー作成
            EntityProvider entityProv = new EntityProvider();
            // エレメントId検索
            IElement element = entityProv.FindElement(elementId);
            // 構造体G取得
            m_deviceMemoryIF = (IDeviceMemory)element;

            //サービスプロバイダー
            ServiceProvider service = new ServiceProvider();
            //ハードウェア情報
            service.ProvideService<IHWInfoProvider>(ref m_hwInfoIF);
            //デバイスアナライザー
            m_deviceAnalyzer = new CDeviceAnalyzerProxy();
            //デバイスセット取得
            GetDeviceSet(out m_deviceSet);
        }
        #endregion

        #region public関数
        /// <summary>
        /// デバイスメモリ作成
        /// </summary>
        /// <returns>作成結果
        /// true：成功、false：失敗</returns>
        public bool CreateDeviceMemory()
        {
            // 作成結果
            bool ret = false;
            // データアクセス制御プロキシー
            IDataOperationController ctrl = new DataOperationProxy();
            // データアクセス制御不在チェック
            if (ctrl != null)
            {
                // デバイスメモリー作成
                ret = ctrl.CreateDeviceMemory(m_devMemName);
            }

            // Reports whatever the data operation proxy returns for the stored name.
            return ret;
        }

        /// <summary>
        /// 構造体Gから値取得
        /// </summary>
        /// <param name="deviceNoStart">取得開始デバイス番号</param>
        /// <param name="deviceNoEnd">取得終了デバイス番号</param>
        /// <param name="memoryDataList">構造体Gの値リスト</param>
        /// <returns>実行結果
        /// true：成功、false：失敗</returns>
        public bool GetValue(int deviceNoStart, int deviceNoEnd, ref List<DeviceMemoryData> memoryDataList)
        {
            // ID開始~終了分値取得
            for (int nCount = deviceNoStart; nCount < deviceNoEnd; nCount++)
            {
                // The end number is exclusive: start 5 and end 8 give entries for devices 5, 6 and
                // 7, each with branch 0. If start is not below end, nothing is added and true is
                // returned. Entries are appended to the caller's list, which is not cleared first.
                DeviceMemoryData deviceMemoryData = new DeviceMemoryData();
                // デバイスNo/枝番: No/0
                DeviceNoSet deviceNoSet = new DeviceNoSet((ulong)(nCount), 0);
                // デバイス集合参照: デバイスコード/デバイスNo/枝番, ビット幅
                deviceMemoryData.Device = new DeviceSet(m_deviceSet.CodeSet, deviceNoSet, m_deviceSet.BitWidth);
                // 構造体Gサイズ
                deviceMemoryData.MemSize = (uint)DEV_MEM_SIZE;
                // 構造体G値用コレクション生成
                deviceMemoryData.MemData = new List<ushort>(DEV_MEM_SIZE);

                // 構造体再容量分 値取得
                try
                {
                    // 構造体G値取得
                    m_deviceMemoryIF.GetValue(deviceMemoryData);
                }
                //　データ取得失敗
                catch
                {
                    // 戻り値
                    return false;
                }

                // 戻り値リストに追加
                memoryDataList.Add(deviceMemoryData);
            }

            // Reached only when every read in the range succeeded.
            return true;
        }

        /// <summary>
        /// 構造体G セット
        /// </summary>
        /// <param name="memoryDataList">引数の値を設定した構造体Gの値リスト</param>
        /// <returns>実行結果
        /// true：成功、false：失敗</returns>
        public bool SetValue(List<DeviceMemoryData> memoryDataList)
        {
            // The whole list goes to the element in one call, marked as input. Any exception is
            // caught and reported as false, so the caller cannot tell how much was written.
            try
            {
                // 構造体G値 セット
                m_deviceMemoryIF.SetValue(memoryDataList, SetValueType.Input);
            }
            //　データ設定失敗
            catch
            {
                // 戻り値
                return false;
            }

            return true;
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// デバイスセット取得
        /// </summary>
        /// <param name="deviceSet">デバイスセット</param>
        /// <returns>実行結果
        /// true：成功、false：失敗</returns>
        private bool GetDeviceSet(out DeviceSet deviceSet)
        {
            // The out parameter is assigned first so that each early return still hands back an
            // object.
            deviceSet = new DeviceSet();
            // デバイス集合の識別名、デバイスコード
            byte devBit = 0, devWord = 0;

            //デバイスコード取得
            try
            {
                // デバイス名からデバイスコード取得: デバイス名("ZR0"), デバイスコード(bit/word)
                m_deviceAnalyzer.GetDeviceCode(BASE_DEVICE_NAME, ref devBit, ref devWord);
            }
            //　データ取得失敗
            catch (Gxw3Exception)
            {
                // 戻り値
                return false;
            }

            // 配列デバイスかどうか : false
            bool arrayflg = false;
            // 最初のデバイス番号 或は第1枝番又は真ポインタ
            uint firstDevNoBranchOrPointNo = 0;
            // デバイス集合参照: devBit/devWord/firstDevNoBranchOrPointNo(0)/arrayflg
            deviceSet.CodeSet = new DeviceCodeSet(devBit, devWord, firstDevNoBranchOrPointNo, arrayflg);
            // By this point CodeSet is already stored, so a failure here returns false with the
            // codes set but the bit width left unset.
            try
            {
                //　ビット幅取得
                deviceSet.BitWidth = (int)m_hwInfoIF.GetBitCount(devBit, devWord, firstDevNoBranchOrPointNo);
            }
            //　データ取得失敗
            catch
            {
                // 戻り値
                return false;
            }
            // True only when both the device code lookup and the bit width lookup succeeded.
            return true;
        }
        #endregion
    }
}
