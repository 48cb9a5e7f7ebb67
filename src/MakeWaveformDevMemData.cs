/*
 * Reads and writes waveform output settings and pattern data in a named device-memory cache
 * through MakeWaveformDevMemAdapter, converting between per-channel WfChSetting/WaveInfEx lists
 * and one-word DeviceMemoryData entries. Both directions use the same layout from deviceNoStart: a
 * block of output modes, a block of start-direction values, two-word start addresses, two-word
 * data counts, loop counts and post-cycle DA values, then 34 zero words, then a two-word total
 * pattern size and the pattern values. A two-word value is stored as a low and a high word, and it
 * decodes to low + 1 + high * 65535 when the high word is non-zero. Each public method creates its
 * own adapter from the cache name, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using Mileria.GXW3.Entity.Managed.Base.ProjectInfo;
using Mileria.GXW3.Entity.Managed.Base.ProjectInfo.Project;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
    /// <summary>
    /// 作成波形(Type:R)[デバイスメモリデータ操作クラス]
    /// </summary>
    public class MakeWaveformDevMemData
    {  
        #region ローカル定数

        // 1要素あたりのデータサイズ
        private readonly int MAX_MEM_DATA_SIZE = 65535;

        // デバイスメモリ読込エラー
        private const uint ERR_READ_DEVICE_MEMORY = MakeWaveformCommon.WF_DATA_ERROR_FILE_REG_ERROR_DEV_MEM_READ;
        
        #endregion

        #region コンストラクタ

        public MakeWaveformDevMemData()
        {
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// DEVMEMキャッシュデータを作成する
        /// </summary>
        /// <param name="devMemName">DEVMEMキャッシュ名</param>
        /// <returns>DEVMEMキャッシュデータ</returns>
        public bool CreateDeviceMemory(string devMemName)
        {
            // Creates the cache for the given name through a new adapter and returns the adapter's
            // success flag unchanged.
            bool bRet = false;
            MakeWaveformDevMemAdapter devMemAdap = new MakeWaveformDevMemAdapter(devMemName);

            // DEVMEMキャッシュデータを作成
            bRet = devMemAdap.CreateDeviceMemory();

            return bRet;
        }

        /// <summary>
        /// デバイスメモリ内のWave Form-Ch外部出力設定と波形パターンデータを取得する
        /// </summary>
        /// <param name="devMemName">DEVMEMキャッシュ名</param>
        /// <param name="deviceNoStart">デバイス番号（開始値）</param>
        /// <param name="wfChData">波形データ確認・編集ダイアログにて使用する「WaveformCtrl.Checker」Ch設定データ</param>
        /// <param name="wfPtData">波形データ確認・編集ダイアログにて使用する「WaveformCtrl.Checker」パターンデータ List</param>
        /// <param name="chCount">更新対象の機種のCH数</param>
        /// <returns>成功：SUCCESS / 失敗：エラーコード</returns>
        public uint ReadDeviceMemory(string devMemName, int deviceNoStart, ref List<MakeWaveformCommon.WfChSetting> wfChData, ref List<MakeWaveformCommon.WaveInfEx> wfPtData, int chCount)
        {
            // Reads in two passes: first only the fixed header of CH_DATA_LENGTH words to decode
            // channel settings and the total pattern size, then a range extended by that size to
            // pull in the pattern values. The caller's ref lists are replaced only when every
            // check passes, so on any error return they keep the values the caller passed in.
            MakeWaveformDevMemAdapter devMemAdap = new MakeWaveformDevMemAdapter(devMemName);
            List<DeviceMemoryData> memoryDataList = new List<DeviceMemoryData>();
            List<MakeWaveformCommon.WfChSetting> captureChData = new List<MakeWaveformCommon.WfChSetting>();
            List<MakeWaveformCommon.WaveInfEx> capturePtData = new List<MakeWaveformCommon.WaveInfEx>();
            MakeWaveformCommon.WfChSetting chSetData = new MakeWaveformCommon.WfChSetting();
            List<short> devMemDigitalValue = new List<short>();
            uint retVal = MakeWaveformCommon.SUCCESS;
            uint mkPtSize = 0;

            // Running word offset into memoryDataList; each field block advances it by CHANNEL_MAX
            // words, or by twice that for two-word fields.
            int idx = 0;
            // Wave Form-Ch外部出力設定
            int deviceNoEnd = deviceNoStart + MakeWaveformCommon.CH_DATA_LENGTH;

            // DEVMEMキャッシュおよびCSVからデータ取得を行う
            devMemAdap.GetValue(deviceNoStart, deviceNoEnd, ref memoryDataList);

            // メモリデータから、Ch設定データ取得
            for (int cnt = 0; cnt < MakeWaveformCommon.CHANNEL_MAX; cnt++)
            {
                // Pre-fills one default setting per channel so the blocks below can index the list
                // by channel number.
                captureChData.Add(new MakeWaveformCommon.WfChSetting());
            }

            try
            {
                // WF_NO
                for (int cno = 0; cno < MakeWaveformCommon.CHANNEL_MAX; cno++)
                {
                    // Each step copies the element out, changes it and stores it back, so the
                    // change is kept in the list even if WfChSetting is a value type whose indexer
                    // returns a copy.
                    chSetData = captureChData[cno];
                    // Each channel starts with its own 1-based number as its waveform number; the
                    // size block below replaces this with WF_NON_DATA_STR for channels with no
                    // data.
                    chSetData.wfPtNo = (cno + 1).ToString();
                    captureChData[cno] = chSetData;
                }
                // WF出力方向設定
                for (int samodeCnt = 0; samodeCnt < MakeWaveformCommon.CHANNEL_MAX; samodeCnt++)
                {
                    chSetData = captureChData[samodeCnt];
                    // MemData holds unsigned words, so the short cast restores signed settings; a
                    // stored 65535 reads back as -1.
                    chSetData.outputWfStDataSettingMode = (short)(memoryDataList[idx].MemData[0]);
                    captureChData[samodeCnt] = chSetData;
                    idx++;
                }

                // WF出力開始方向設定
                for (int saCnt = 0; saCnt < MakeWaveformCommon.CHANNEL_MAX; saCnt++)
                {
                    chSetData = captureChData[saCnt];
                    chSetData.outputWfStDataSetting = (short)(memoryDataList[idx].MemData[0]);
                    captureChData[saCnt] = chSetData;
                    idx++;
                }

                // 出力WFデータ開始アドレス
                for (int wpsaCnt = 0; wpsaCnt < MakeWaveformCommon.CHANNEL_MAX; wpsaCnt++)
                {
                    chSetData = captureChData[wpsaCnt];
                    // The high word decides the encoding. For example, low 100 and high 2 give 100
                    // + 1 + 2 * 65535 = 131171, while high 0 takes the low word as is.
                    if (0 < memoryDataList[idx + 1].MemData[0])
                    {
                        chSetData.wfPtStartAddress = memoryDataList[idx].MemData[0] + 1 + memoryDataList[idx + 1].MemData[0] * MAX_MEM_DATA_SIZE;
                    }
                    else
                    {
                        chSetData.wfPtStartAddress = memoryDataList[idx].MemData[0];
                    }
                    captureChData[wpsaCnt] = chSetData;
                    idx += 2;
                }

                // WFデータ数
                for (int wpsCnt = 0; wpsCnt < MakeWaveformCommon.CHANNEL_MAX; wpsCnt++)
                {
                    chSetData = captureChData[wpsCnt];
                    // The data count uses the same two-word encoding as the start address.
                    if (0 < memoryDataList[idx + 1].MemData[0])
                    {
                        chSetData.wFPtSize = memoryDataList[idx].MemData[0] + 1 + memoryDataList[idx + 1].MemData[0] * MAX_MEM_DATA_SIZE;
                    }
                    else
                    {
                        chSetData.wFPtSize = memoryDataList[idx].MemData[0];
                    }
                    // A zero count marks the channel as unused, and the write side skips groups
                    // with this marker when it emits pattern data.
                    if (0 == chSetData.wFPtSize)
                    {
                        chSetData.wfPtNo = MakeWaveformCommon.WF_NON_DATA_STR;

                    }
                    captureChData[wpsCnt] = chSetData;
                    idx += 2;
                }

                // 出力ループ回数
                for (int wcCnt = 0; wcCnt < MakeWaveformCommon.CHANNEL_MAX; wcCnt++)
                {
                    chSetData = captureChData[wcCnt];
                    chSetData.outputWFCount = (short)(memoryDataList[idx].MemData[0]);
                    captureChData[wcCnt] = chSetData;
                    idx++;
                }

                // 1サイクル出力後のDA値
                for (int dacCnt = 0; dacCnt < MakeWaveformCommon.CHANNEL_MAX; dacCnt++)
                {
                    chSetData = captureChData[dacCnt];
                    chSetData.outputWFCovCycleConstant = (short)(memoryDataList[idx].MemData[0]);
                    captureChData[dacCnt] = chSetData;
                    idx++;
                }

                // 残り34要素は「-」が入っている
                idx += 34;

                // パターンデータ取得
                if (0 < memoryDataList[idx + 1].MemData[0])
                {
                    // The total pattern size after the 34 filler words sits at offset 8 *
                    // CHANNEL_MAX + 34 and uses the same low/high encoding, computed as uint.
                    mkPtSize = memoryDataList[idx].MemData[0] + (uint)1 + (uint)(memoryDataList[idx + 1].MemData[0] * MAX_MEM_DATA_SIZE);
                }
                else
                {
                    mkPtSize = memoryDataList[idx].MemData[0];
                }
                
                // Steps past both size words so idx now points at the first pattern value.
                idx++;
                idx++;

                // Rejects a size above WF_PTSIZE_MAX before the second, larger fetch is requested.
                if (MakeWaveformCommon.WF_PTSIZE_MAX < mkPtSize)
                {
                    return ERR_READ_DEVICE_MEMORY;
                }
                
                // A fresh list is fetched from the same start address, so idx still points at the
                // first pattern value in the new data.
                memoryDataList = new List<DeviceMemoryData>();

                // デバイスメモリ取得範囲の終了アドレスを計算。デバイスメモリ上のデータの容量がmkPtSizeによって変わるため計算が必要
                deviceNoEnd = deviceNoStart + MakeWaveformCommon.CH_DATA_LENGTH + (int)mkPtSize;
                // DEVMEMキャッシュおよびCSVからデータ取得
                devMemAdap.GetValue(deviceNoStart, deviceNoEnd, ref memoryDataList);
                for (var l = 0; l < mkPtSize; l++)
                {
                    // Each pattern word is read as a signed short and must lie within
                    // WF_DIGITAL_MIN..WF_DIGITAL_MAX; the first value out of range aborts the
                    // read.
                    short value = (short)memoryDataList[idx + l].MemData[0];
                    if (MakeWaveformCommon.WF_DIGITAL_MAX < value || MakeWaveformCommon.WF_DIGITAL_MIN > value)
                    {
                        return ERR_READ_DEVICE_MEMORY;
                    }
                    devMemDigitalValue.Add(value);
                }
                
                // WaveFormChデータに対して、値が正しいかチェック
                retVal = MakeWaveformCommon.CheckReadDataForCSV(ref captureChData, ref devMemDigitalValue, ref mkPtSize, chCount);
                // CheckReadDataForCSV checks the decoded channel settings against the collected
                // values and the total size; any status other than SUCCESS becomes the single read
                // error code.
                if (MakeWaveformCommon.SUCCESS != retVal)
                {
                    return ERR_READ_DEVICE_MEMORY;
                }

                // CSVから取得した値で絶対値化したパターンデータを作成
                if (MakeWaveformCommon.SUCCESS != MakeWaveformCommon.MakeWFPtDataForCSV(ref captureChData, ref devMemDigitalValue, ref capturePtData))
                {
                    return ERR_READ_DEVICE_MEMORY;
                }

                // Copies into new lists so the caller gets lists separate from the local working
                // ones.
                wfChData = new List<MakeWaveformCommon.WfChSetting>(captureChData);
                wfPtData = new List<MakeWaveformCommon.WaveInfEx>(capturePtData);
            }
            catch
            {
                // Any exception, for example indexing past the end when the adapter returns fewer
                // entries than the layout needs, is reported as the read error code.
                retVal = ERR_READ_DEVICE_MEMORY;
            }
            return retVal;
        }

        #region 作成された波形をデバイスメモリに書込みを行う

        /// <summary>
        /// 作成された波形をデバイスメモリに書き込む
        /// </summary>
        /// <param name="devMemName">DEVMEMキャッシュ名</param>
        /// <param name="deviceNoStart">デバイス番号（開始値）</param>
        /// <param name="outputRegDataCount">出力Dch全データ個数</param>
        /// <param name="wfChData">波形データ確認・編集ダイアログにて使用する「WaveformCtrl.Checker」Ch設定データ</param>
        /// <param name="wfPtData">波形データ確認・編集ダイアログにて使用する「WaveformCtrl.Checker」パターンデータ List</param>
        /// <returns>成功：SUCCESS</returns>
        public uint WriteDeviceMemory(string devMemName, int deviceNoStart, int outputRegDataCount, List<MakeWaveformCommon.WfChSetting> wfChData, List<MakeWaveformCommon.WaveInfEx> wfPtData)
        {
            // The method returns SUCCESS when it completes; failures in the helpers or the adapter
            // surface only as exceptions, and none are caught here.
            uint retVal = MakeWaveformCommon.SUCCESS;
            MakeWaveformDevMemAdapter devMemAdap = new MakeWaveformDevMemAdapter(devMemName);

            List<DeviceMemoryData> memoryDataList = new List<DeviceMemoryData>();
            // Wave Form-Ch外部出力設定
            int deviceNoEnd = deviceNoStart + outputRegDataCount;

            // DEVMEMキャッシュおよびCSVからデータ取得を行う
            devMemAdap.GetValue(deviceNoStart, deviceNoEnd, ref memoryDataList);

            // Shared offset: after MakeOutputWfChData it equals 8 * wfChData.Count + 34, which is
            // the position of the total pattern size words.
            int idx = 0; // チャネルごとのインデックス

            //設定するメモリデータの算出
            //WF出力方向設定、WF出力開始方向設定、出力WFデータ開始アドレス、WFデータ数、出力ループ回数、1サイクル出力後のDA値
            MakeOutputWfChData(wfChData, ref memoryDataList, ref idx);

            //パターンデータ（波形数＋絶対値化した値）
            MakeOutputWfPtData(wfChData, wfPtData, ref memoryDataList, idx);
            
            //デバイスメモリの設定
            devMemAdap.SetValue(memoryDataList);

            return retVal;
        }
        
        /// <summary>
        /// データ入力されたWave Form-Ch外部出力を登録する
        /// </summary>
        /// <param name="wfChData">波形データ確認・編集ダイアログにて使用する「WaveformCtrl.Checker」Ch設定データ</param>
        private void MakeOutputWfChData(List<MakeWaveformCommon.WfChSetting> wfChData, 
            ref List<DeviceMemoryData> memoryDataList, ref int idx)
        {
            
            // Blocks are sized by wfChData.Count, so they line up with the read layout only when
            // the list holds CHANNEL_MAX settings.
            for (int samodeCnt = 0; samodeCnt < wfChData.Count; samodeCnt++)
            {
                //WF出力方向設定
                SetMemoryData(wfChData[samodeCnt].outputWfStDataSettingMode, idx, ref memoryDataList);
                idx++;
            }

            for (int saCnt = 0; saCnt < wfChData.Count; saCnt++)
            {
                //WF出力開始方向設定
                SetMemoryData(wfChData[saCnt].outputWfStDataSetting, idx, ref memoryDataList);
                idx++;
            }

            for (int wpsaCnt = 0; wpsaCnt < wfChData.Count; wpsaCnt++)
            {
                //出力WFデータ開始アドレス
                int wfStDataLo = 0;
                int wfStDataHi = 0;

                if (MAX_MEM_DATA_SIZE < wfChData[wpsaCnt].wfPtStartAddress)
                {
                    // This is the inverse of the read-side encoding: low = (value − 1) % 65535 and
                    // high = (value − 1) / 65535. For example, 70000 gives 4464 and 1, which reads
                    // back as 4464 + 1 + 65535 = 70000, and 131070 gives 65534 and 1. Values up to
                    // 65535 keep the high word at 0.
                    wfStDataLo = (wfChData[wpsaCnt].wfPtStartAddress - 1) % MAX_MEM_DATA_SIZE;
                    wfStDataHi = (wfChData[wpsaCnt].wfPtStartAddress - 1) / MAX_MEM_DATA_SIZE;
                }
                else
                {
                    wfStDataLo = wfChData[wpsaCnt].wfPtStartAddress;
                }
                SetMemoryData(wfStDataLo, idx, ref memoryDataList);
                idx++;
                SetMemoryData(wfStDataHi, idx, ref memoryDataList);
                idx++;
            }

            for (int wpsCnt = 0; wpsCnt < wfChData.Count; wpsCnt++)
            {
                //WFデータ数
                int wfPtSizeLo = 0;
                int wfPtSizeHi = 0;
                // The data count is split like the start address; for example, 65536 becomes
                // (65535 % 65535) = 0 low and 65535 / 65535 = 1 high, which reads back as 0 + 1 +
                // 65535.
                if (MAX_MEM_DATA_SIZE < wfChData[wpsCnt].wFPtSize)
                {
                    wfPtSizeLo = (wfChData[wpsCnt].wFPtSize - 1) % MAX_MEM_DATA_SIZE;
                    wfPtSizeHi = (wfChData[wpsCnt].wFPtSize - 1) / MAX_MEM_DATA_SIZE;
                }
                else
                {
                    wfPtSizeLo = wfChData[wpsCnt].wFPtSize;
                }
                SetMemoryData(wfPtSizeLo, idx, ref memoryDataList);
                idx++;
                SetMemoryData(wfPtSizeHi, idx, ref memoryDataList);
                idx++;
            }

            for (int wcCnt = 0; wcCnt < wfChData.Count; wcCnt++)
            {
                //出力ループ回数
                SetMemoryData(wfChData[wcCnt].outputWFCount, idx, ref memoryDataList);
                idx++;
            }

            for (int dacCnt = 0; dacCnt < wfChData.Count; dacCnt++)
            {
                //1サイクル出力後のDA値
                SetMemoryData(wfChData[dacCnt].outputWFCovCycleConstant, idx, ref memoryDataList);
                idx++;
            }

            // Writes the 34 filler words as zero, matching the 34 words the read side skips.
            for (int nonCnt = 0; nonCnt < 34; nonCnt++)
            {
                //34要素は"-"
                SetMemoryData(0, idx, ref memoryDataList);
                idx++;
            }
        }

        /// <summary>
        /// データ入力された波形をパターンデータとして登録する
        /// </summary>
        /// <param name="wfChData">波形データ確認・編集ダイアログにて使用する「WaveformCtrl.Checker」Ch設定データ</param>
        /// <param name="wfPtData">波形データ確認・編集ダイアログにて使用する「WaveformCtrl.Checker」パターンデータ List</param>
        private void MakeOutputWfPtData(List<MakeWaveformCommon.WfChSetting> wfChData, 
            List<MakeWaveformCommon.WaveInfEx> wfPtData, 
            ref List<DeviceMemoryData> memoryDataList, int idx)
        {
            // Builds a list of distinct waveform groups used by the channels, then writes their
            // total size followed by the concatenated point values of each group's patterns. The
            // three parallel lists ptNoList, wfPtStartAddr and wfPtSize hold one entry per
            // distinct group at the same index.
            List<string> ptNoList = new List<string>(); //取得したWFデータの使用している波形グループのリスト
            List<int> wfPtStartAddr = new List<int>(); //取得したWFデータの使用している波形グループのスタートアドレスのリスト
            List<int> wfPtSize = new List<int>(); //取得したWFデータの使用している波形グループのデータサイズのリスト
            List<int> outputWfPtData = new List<int>(); //出力する波形データのリスト
            List<ushort> dataList = new List<ushort>(); //スタートアドレスのデータをCh設定データから抽出した時の各波形の値

            MakeWaveformCommon.WavePoint wavePtn;
            MakeWaveformCommon.WaveInfEx wfPtInfEx;

            List<ushort> ptNoList_tmp = new List<ushort>();
            List<ushort> ptNoList_tmp2 = new List<ushort>();

            string ptNo = "";
            string ptNo_tmp = "";
            bool differentPt = false;

            int wfPtDataSize_tmp = 0;
            int wfStaAddr = 0;
            int wfPtDataSize = 0;
            int outputPtSize = 0;
            int pSize = 0;
            int wfStaAddr_tmp = 0;

            // 使用波形グループ情報を取得
            for (uint a = 1; a <= wfChData.Count; a++)
            {
                // Channel numbers are 1-based here. The first channel is always registered; later
                // channels are compared against the groups already registered.
                if (1 == a)
                {
                    //Ch1だけは条件チェックなしで追加
                    MakeWaveformCommon.GetChWfNoData(wfChData, a, ref ptNo);
                    MakeWaveformCommon.GetChData(wfChData, a, MakeWaveformCommon.ChSetItemNum.WF_PT_START_ADDRESS, ref wfStaAddr);
                    MakeWaveformCommon.GetChData(wfChData, a, MakeWaveformCommon.ChSetItemNum.WF_PT_SIZE, ref wfPtDataSize);
                    ptNoList.Add(ptNo);
                    wfPtStartAddr.Add(wfStaAddr);
                    wfPtSize.Add(wfPtDataSize);
                }
                else
                {
                    ptNoList_tmp.Clear();
                    ptNoList_tmp2.Clear();
                    MakeWaveformCommon.GetChWfNoData(wfChData, a, ref ptNo);
                    MakeWaveformCommon.GetChData(wfChData, a, MakeWaveformCommon.ChSetItemNum.WF_PT_START_ADDRESS, ref wfStaAddr);
                    MakeWaveformCommon.GetChData(wfChData, a, MakeWaveformCommon.ChSetItemNum.WF_PT_SIZE, ref wfPtDataSize);
                    // Ch設定データがすでに登録済みの波形を使用している際は追加しない
                    MakeWaveformCommon.CnvWfPtNoStrToValueData(ptNo, ref ptNoList_tmp);
                    differentPt = true;
                    for (int ptId = 0; ptId < ptNoList.Count; ptId++)
                    {
                        ptNo_tmp = ptNoList[ptId];
                        wfStaAddr_tmp = wfPtStartAddr[ptId];
                        wfPtDataSize_tmp = wfPtSize[ptId];

                        ptNoList_tmp2.Clear();
                        MakeWaveformCommon.CnvWfPtNoStrToValueData(ptNo_tmp, ref ptNoList_tmp2);
                        // 調査対象が既存の波形グループと同じ構成かどうか
                        if (ptNoList_tmp2.Count == ptNoList_tmp.Count && !MakeWaveformCommon.CompPtData(ptNoList_tmp2, ptNoList_tmp))
                        {
                            // 同じ構成のグループがすでに登録済み→スタートアドレスとデータサイズが変わっていなければ同じ波形を使用しているので、波形グループ追加は行わない
                            if (wfStaAddr_tmp == wfStaAddr && wfPtDataSize_tmp == wfPtDataSize)
                            {
                                differentPt = false;
                                break;
                            }
                        }
                    }

                    // 異なる波形グループを使用していたら、波形グループ情報を追加
                    if (differentPt)
                    {
                        ptNoList.Add(ptNo);
                        wfPtStartAddr.Add(wfStaAddr);
                        wfPtSize.Add(wfPtDataSize);
                    }
                }
            }

            // 使用波形グループの設定のデータサイズを算出
            for (int idcnt = 0; idcnt < wfPtStartAddr.Count; idcnt++)
            {
                // The total is the sum of the channel-set sizes of the distinct groups; this
                // figure, not the number of emitted points, goes into the size words.
                outputPtSize += wfPtSize[idcnt];
            }
            
            // 波形数＋波形(波形グループごとに)
            if (0 < outputPtSize)
            {
                for (int pcnt = 0; pcnt < ptNoList.Count; pcnt++)
                {
                    ptNo = "";
                    wfStaAddr = 0;
                    pSize = 0;

                    dataList.Clear();
                    ptNo = ptNoList[pcnt];
                    wfStaAddr = wfPtStartAddr[pcnt];
                    wfPtDataSize = wfPtSize[pcnt];

                    pSize = wfStaAddr - MakeWaveformCommon.WF_STARTADDR_MIN;
                    
                    // 使用していない波形グループを設定した場合は「-」
                    if (MakeWaveformCommon.WF_NON_DATA_STR != ptNo)
                    {
                        //wfChDataから抽出したWF No.から設定する波形グループ情報を抽出し出力順に並び替え
                        MakeWaveformCommon.CnvWfPtNoStrToValueData(ptNo, ref dataList);
                        for (int dCnt = 0; dCnt < dataList.Count; dCnt++)
                        {
                            // Pattern numbers are 1-based, so pattern n comes from wfPtData[n -
                            // 1].
                            wfPtInfEx = wfPtData[dataList[dCnt] - 1];
                            // Points are taken from index 1 through wfDataSize inclusive, so entry
                            // 0 of wavePointAry is never emitted.
                            for (int pdCnt = 1; pdCnt <= wfPtInfEx.wavePtnInfo.wfDataSize; pdCnt++)
                            {
                                // 波形の値を出力用波形リストに追加
                                wavePtn = wfPtInfEx.graphPoint.wavePointAry[pdCnt];
                                outputWfPtData.Add(wavePtn.yPos);
                                pSize++;
                            }
                        }
                    }
                }
            }

            int wfPtSizeLowD = 0;
            int wfPtSizeHigD = 0;
            // 作成データ容量を格納
            if (MAX_MEM_DATA_SIZE < outputPtSize)
            {
                wfPtSizeLowD = (outputPtSize - 1) % MAX_MEM_DATA_SIZE;
                wfPtSizeHigD = (outputPtSize - 1) / MAX_MEM_DATA_SIZE;
            }
            else
            {
                wfPtSizeLowD = outputPtSize;
            }
            // The two size words go at the offset left by MakeOutputWfChData, and the point values
            // follow directly in group order.
            SetMemoryData(wfPtSizeLowD, idx, ref memoryDataList);
            idx++;
            SetMemoryData(wfPtSizeHigD, idx, ref memoryDataList);
            idx++;

            // 作成した波形データを格納
            for (int pCnt = 0; pCnt < outputWfPtData.Count; pCnt++)
            {
                SetMemoryData(outputWfPtData[pCnt], idx, ref memoryDataList);
                idx++;
            }

        }

        /// <summary>
        /// 編集結果をDeviceMemoryData形式のListに格納する
        /// </summary>
        /// <param name="value">編集データ（１要素分）</param>
        /// <param name="idx">編集対象要素のインデックス</param>
        /// <param name="memoryDataList">DeviceMemoryDataのList</param>
        private void SetMemoryData(int value, int idx, ref List<DeviceMemoryData> memoryDataList)
        {
            // Replaces the entry's MemData with a new one-word list. The ushort cast wraps
            // negative values, so -1 is stored as 65535 and the read side's short cast turns it
            // back into -1.
            List<ushort> setMemData = new List<ushort>();
            setMemData.Add((ushort)value);
            memoryDataList[idx].MemData = setMemData;
        }
        #endregion
        #endregion
    }
}
