/*
 * Static helpers and shared definitions for building waveform data: display colours, uint result
 * codes, a per-channel setting struct with its range limits, waveform point and stroke structs,
 * and a data file header. Channel settings and a flat sample list read from CSV are first checked
 * by CheckReadDataForCSV, which runs each field through CheckSettingData and GetCheckMinMaxData.
 * MakeWFPtDataForCSV then turns them into one point list per channel. ChangeBackupFileStatus is
 * called twice around a file write: once to rename the existing file to a free backup name, and
 * once to delete that backup or move it back. WF_PTSIZE_MAX and WF_STARTADDR_MAX are writable
 * statics that the range checks read at call time, so switching them between the normal and
 * extension limits changes what validation accepts.
 */
using Mileria.GXW3.Entity.Managed;
using Mileria.GXW3.Entity.Managed.Base;
using Mileria.GXW3.Exception.Managed;
using Mileria.GXW3.Standard.Managed;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Mileria.GXW3.Entity.Managed.Base.User;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
    //表示色
    public partial class MakeWaveformCommon
    {
        /// <summary>
        /// Foreground and background pairs for grid cells in the normal, alternate, masked and
        /// error states, followed by single colours for highlight, scale lines and the graph line.
        /// </summary>
        public static readonly Color CELL_NORMAL_FORECOLOR         = Color.Black;
        public static readonly Color CELL_NORMAL_BACKCOLOR         = Color.FromArgb(227, 234, 255);
        public static readonly Color CELL_ALTERNATE_FORECOLOR      = Color.Black;
        public static readonly Color CELL_ALTERNATE_BACKCOLOR      = Color.White;
        public static readonly Color CELL_MASK_FORECOLOR           = Color.Black;
        public static readonly Color CELL_MASK_BACKCOLOR           = Color.FromArgb(192, 192, 192);
        public static readonly Color CELL_ERROR_FORECOLOR          = Color.White;
        public static readonly Color CELL_ERROR_BACKCOLOR          = Color.Red;
        public static readonly Color NO_HIGHLIGHT_COLOR            = Color.FromArgb(200, 200, 200);
        public static readonly Color LINE_SCALE_COLOR              = Color.FromArgb(204,204,204);
        public static readonly Color LINE_GRAPH_COLOR              = Color.Blue;
    }

    //エラーコード
    partial class MakeWaveformCommon
    {
        /// <summary>
        /// SUCCESS is static readonly while the other codes are const. The low byte counts like
        /// decimal digits (0xFFFF09 is followed by 0xFFFF10), so 0xFFFF0A to 0xFFFF0F are unused
        /// and codes must not be treated as a contiguous numeric range.
        /// </summary>
        public static readonly uint SUCCESS                                                     = 0x0;
        public const  uint WF_DATA_ERROR_NONUNIT                                                = 0xFFFF01;  // ユニットがありません。
        public const  uint WF_DATA_ERROR_NOSTR                                                  = 0xFFFF02;  // 波形文字列がありません。
        public const  uint WF_DATA_ERROR_INACCURATEDATA                                         = 0xFFFF03;  // 選択ユニットチャネル数以内の波形文字列数ではありません。
        public const  uint WF_DATA_ERROR_NON_SELECTMODE                                         = 0xFFFF04;  // Selectを選択してください。
        public const  uint WF_DATA_ERROR_FILE_OPEN                                              = 0xFFFF05;  // 波形データファイルがありません。
        public const  uint WF_DATA_ERROR_NODATA                                                 = 0xFFFF06;  // 波形データ（ダブルクリックで入力）を作成してから取込を実行してください。
        public const  uint WF_DATA_ERROR_READONLY_DATA                                          = 0xFFFF07;  // 波形データファイルが読み取り専用設定になっているので、上書きできません。
        public const  uint WF_DATA_ERROR_FILE_OPEN_CSV                                          = 0xFFFF08;  // CSVファイルのオープンに失敗しました
        public const  uint WF_DATA_ERROR_DATA_CSV                                               = 0xFFFF09;  // CSVファイルのデータフォーマットが適切ではありません
        public const  uint WF_DATA_ERROR_DATA_WDA                                               = 0xFFFF10;  // WDAファイルのデータフォーマットが適切ではありません
        public const  uint WF_DATA_ERROR_DATA_COMPARIBILITY                                     = 0xFFFF11;  // ファイルバージョンに互換性がありません
        public const  uint WF_DATA_ERROR_MEMORY_LEAK                                            = 0xFFFF12;  // メモリー確保に失敗しました
        public const  uint WF_DATA_ERROR_FILE_VER                                               = 0xFFFF13;  // WDAファイルのバージョンが不正です。
        public const  uint WF_DATA_ERROR_WF_PT_COUNT_OVER                                       = 0xFFFF14;  // 波形PT番号の計数は2以内にしてください
        public const  uint WF_DATA_ERROR_WF_PT_NO_DATA                                          = 0xFFFF15;  // 指定したWF_PT_NOデータはありません。
        public const  uint WF_DATA_ERROR_WF_PT_STR_FAILD                                        = 0xFFFF16;  // 指定したWF_PT_NO文字列に誤りがあります。
        public const  uint WF_DATA_ERROR_FILE_REG_AREA_OVER                                     = 0xFFFF17;  // 指定したチャネルの不適切なファイルレジスタ領域が指定されています。
        public const  uint WF_DATA_ERROR_FILE_REG_ACCESS_FAILD                                  = 0xFFFF18;  // 指定したチャネルのファイルレジスタ領域へアクセスできませんでした。
        public const  uint WF_DATA_ERROR_FILE_REG_DEV_MEM_MAKE_DATA_SIZE_OVER                   = 0xFFFF19;  // 指定したチャネルのファイルレジスタ領域へ書き込むデータサイズが、波形が格納されたファイルレジスタ領域よりも大きいです。
        public const  uint WF_DATA_ERROR_FILE_REG_ERROR_DEV_MEM_READ                            = 0xFFFF20;  // 指定したチャネルのファイルレジスタ領域が指定されず、読み込みを行っているデータが不整合です。
        public const  uint WF_DATA_ERROR_FILE_REG_ACCESS_FAILD_FOR_READ                         = 0xFFFF21;  // 指定したチャネルのファイルレジスタ領域へアクセスできませんでした。
        public const  uint WF_DATA_WARNING_PUSH_CANCEL_BUTTON                                   = 0xFFFF22;  // キャンセルボタンを押下しました
        public const  uint WF_DATA_ERROE_INPUT_STR_FAILD                                        = 0xFFFF23;  // 指定したWF_PT_NO STR入力が異常
        public const  uint WF_DATA_ERROE_UNIT_TYPE_NO_MATCH                                     = 0xFFFF24;  // 異なるユニットのプロフィールの波形データファイルです。
        public const  uint WF_DATA_ERROR_FILE_OPEN_WDA                                          = 0xFFFF25;  // WDAファイルのオープンに失敗しました
        public const  uint WF_DATA_ERROR_DATA_WDN                                               = 0xFFFF26;  // WDNファイルのデータフォーマットが適切ではありません
        public const  uint WF_DATA_ERROR_FILE_OPEN_WDN                                          = 0xFFFF27;  // WDNファイルのオープンに失敗しました

        /// <summary>
        /// The cancel code sits apart from the numbered sequence at 0xFFFF99.
        /// </summary>
        public const  uint WF_DATA_ERROR_CANCEL                                                 = 0xFFFF99; // キャンセル
    }

    //設定内容
    partial class MakeWaveformCommon
    {
        /// <summary>
        /// These values are the item numbers that GetChData and GetCheckMinMaxData switch on.
        /// CONTENTS_CH_UNNOWN (-1) matches no case in either method.
        /// </summary>
        public enum ENUM_WF_CHSETTING_CONTENTS
        {
            CONTENTS_CH_UNNOWN                                                     = -1,
            CONTENTS_CH_WFPTNO                                                     =  0,
            CONTENTS_CH_OUTPUTWFSETTINGMODE                                        =  1,
            CONTENTS_CH_OUTPUTWFSETTINGDATASETTING                                 =  2,
            CONTENTS_CH_WFPTSTARTADDRESS                                           =  3,
            CONTENTS_CH_WFPTSIZE                                                   =  4,
            CONTENTS_CH_OUTPUTWFCOUNT                                              =  5,
            CONTENTS_CH_OUTPUTWFCOVCYCLECONSTANT                                   =  6,
        }

        public enum ENUM_WF_ITEM_NUM
        {
            ITEM_NUM_UNNOWN                                                        = -1,
            ITEM_NUM_0                                                             =  0,
            ITEM_NUM_1                                                             =  1,
            ITEM_NUM_2                                                             =  2,
            ITEM_NUM_3                                                             =  3,
            ITEM_NUM_4                                                             =  4,
            ITEM_NUM_5                                                             =  5,
            ITEM_NUM_6                                                             =  6,
            ITEM_NUM_7                                                             =  7,
        }

        /// <summary>
        /// Item numbers passed to GetChData; the same items as ENUM_WF_CHSETTING_CONTENTS 3 and 4.
        /// </summary>
        public static class ChSetItemNum
        {
            public const uint WF_PT_START_ADDRESS                                  =  (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSTARTADDRESS;
            public const uint WF_PT_SIZE                                           =  (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSIZE;
        }
    }

    //波形設定情報
    partial class MakeWaveformCommon
    {
        //波形種別設定情報構造体
        public struct WfChSetting
        {
            /// <summary>
            /// The pattern number is held as text, and GetChWfNoData hands it back unchanged.
            /// CheckReadDataForCSV does not range-check this field.
            /// </summary>
            public string   wfPtNo;
            /// <summary>
            /// CheckReadDataForCSV enforces these ranges through GetCheckMinMaxData: mode 0 to 2,
            /// data setting -32768 to 32767, start address 10000 to WF_STARTADDR_MAX, size 0 to
            /// WF_PTSIZE_MAX, count -1 to 32767 (so 0 also passes), and cycle constant 1 to 5000.
            /// </summary>
            public int      outputWfStDataSettingMode;
            public int      outputWfStDataSetting;
            public int      wfPtStartAddress;
            public int      wFPtSize;
            public int      outputWFCount;
            public int      outputWFCovCycleConstant;
        }

        /// <summary>
        /// A CSV must carry exactly CHANNEL_MAX setting rows. When the unit has CHANNEL_4CH
        /// channels, rows 4 to 7 must be all zero.
        /// </summary>
        public static readonly int CHANNEL_MAX                                                  = 8;
        public static readonly int CHANNEL_4CH                                                  = 4;
        /// <summary>
        /// CSV samples must lie in this band, which is narrower than short's -32768 to 32767. The
        /// same bounds become the y extent of each channel's graph range.
        /// </summary>
        public static readonly int WF_DIGITAL_MIN                                               = -32000;
        public static readonly int WF_DIGITAL_MAX                                               = 32000;
        /// <summary>
        /// GetCheckMinMaxData uses 0 as the lower bound for a pattern number. The string parser
        /// checks range ends against WF_PTNO_MIN (1) instead.
        /// </summary>
        public static readonly int WF_PTNO_NON                                                  = 0;
        public static readonly int WF_PTNO_MIN                                                  = 1;
        public static readonly int WF_PTNO_MAX                                                  = 10;
        public static readonly int WF_OUTPUTWFSETTINGMODE_MIN                                   = 0;
        public static readonly int WF_OUTPUTWFSETTINGMODE_MAX                                   = 2;
        /// <summary>
        /// The normal and extension size limits line up with the address limits: 89999 - 10000 + 1
        /// = 80000 and 99999 - 10000 + 1 = 90000.
        /// </summary>
        public static readonly int WF_NORMAL_PTSIZE_MAX                                         = 80000;
        public static readonly int WF_EXTENSION_PTSIZE_MAX                                      = 90000;
        public static readonly int WF_PTSIZE_MIN                                                = 0;
        /// <summary>
        /// This is writable and starts at the normal limit. Range checks and the CSV data size
        /// check read whatever value it holds when they are called.
        /// </summary>
        public static int WF_PTSIZE_MAX                                                         = WF_NORMAL_PTSIZE_MAX;
        public static readonly int WF_STDATASETTING_MIN                                         = -32768;
        public static readonly int WF_STDATASETTING_MAX                                         = 32767;
        public static readonly int WF_STDATASETTING_ZERO                                        = 0;
        public static readonly int WF_NORMAL_STARTADDR_MAX                                      = 89999;
        public static readonly int WF_EXTENSION_STARTADDR_MAX                                   = 99999;
        /// <summary>
        /// Besides being the lower bound, this is subtracted from a channel's start address to get
        /// an index into the flat CSV sample list, so address 10000 maps to index 0.
        /// </summary>
        public static readonly int WF_STARTADDR_MIN                                             = 10000;
        /// <summary>
        /// This is writable like WF_PTSIZE_MAX and is read by GetCheckMinMaxData at call time.
        /// </summary>
        public static int WF_STARTADDR_MAX                                                      = WF_NORMAL_STARTADDR_MAX;
        /// <summary>
        /// The value -1 is the minimum accepted count, which lets "unlimited" pass the range check.
        /// </summary>
        public static readonly int WF_OUTPUTCOUNT_UNLIMIT                                       = -1;
        public static readonly int WF_OUTPUTCOUNT_MIN                                           = 1;
        public static readonly int WF_OUTPUTCOUNT_MAX                                           = 32767;
        public static readonly int WF_OUTPUTCOVCYCLECONSTANT_MIN                                = 1;
        public static readonly int WF_OUTPUTCOVCYCLECONSTANT_MAX                                = 5000;

        //波形情報
        public struct WaveInfEx
        {
            public WavePtnInf wavePtnInfo;
            public WaveGraphPoint graphPoint;
            public List<WaveStroke> strokePositionAry;
        }

        //波形パターン情報
        public struct WavePtnInf
        {
            public int wfPtNo;
            public string wfPtName;
            public int digitalValueRangeNo;
            public int dititalValueRangeSize;
            public int wfDataSize;
            public string wfPtComment;
            /// <summary>
            /// For CSV data this spans from (0, WF_DIGITAL_MIN) to (wFPtSize, WF_DIGITAL_MAX).
            /// </summary>
            public WaveGraphPointRange wfGraphPointRange;
        }

        //波形グラフ表示座標情報構造体
        public struct WaveGraphPoint
        {
            public List<WavePoint> wavePointAry;
        }

        //波形グラフ両端座標情報構造体（アプリ専用）
        public struct WaveGraphPointRange
        {
            public WavePoint ptOrigin;
            public WavePoint ptMaxXY;
        }

        //線分位置情報構造体
        public struct WaveStroke
        {
            /// <summary>
            /// MakeWFPtDataForCSV fills only xPos and sets every other field to 0.
            /// </summary>
            public int xPos;
            public int yPos;
            public int wavePtnId;
            public int reservedData1;
            public int reservedData2;
            public int reservedData3;
        }

        //ポイント構造体
        public struct WavePoint
        {
            public int xPos;
            public int yPos;
            /// <summary>
            /// Points built in MakeWFPtDataForCSV keep the default 0 here.
            /// </summary>
            public uint pointType;
        }
    }

    //WDAファイルのデータ
    partial class MakeWaveformCommon
    {
        public static readonly int CH_DATA_LENGTH = 100;
        /// <summary>
        /// A "-" in a pattern number string joins two numbers into a range, as in "2-4".
        /// </summary>
        public static readonly string WF_NON_DATA_STR = "-";
        /// <summary>
        /// A "," separates single pattern numbers, as in "1,3".
        /// </summary>
        public static readonly string SEPARATOR = ",";

        public struct WfFileHeader
        {
            public ushort fileVersion;
            public ushort unitCode;
            public ushort unitCoreCode;
            public ushort dataPt;
            public ushort dataChCount;
            public uint dataPtCount;
            /// <summary>
            /// This is an array field, so a new header holds null here until an array is assigned.
            /// </summary>
            public ushort[] dummy;
        }

        public struct ProfileUnitInfo
        {
            public Mileria.GXW3.Entity.Managed.Base.Product.ST_PROFILE_UNIT_INFO unitInfo;
            public int                  chNum;
        }

    }

    //WDAファイルの業務
    partial class MakeWaveformCommon
    {
        //WDAファイルのステータスを変更
        public static uint ChangeBackupFileStatus(string filePath, ref string bkFilePath, bool backupFlag, string bkFileFormat, bool err = false)
        {
            // With backupFlag true, the existing file is renamed to a free backup name, which is
            // returned in bkFilePath. With backupFlag false, a second call deletes that backup
            // after a good write, or, when err is true, deletes filePath and moves the backup back
            // in its place. Any exception from the IO calls is turned into
            // WF_DATA_ERROR_FILE_OPEN.
            uint uiReturn = MakeWaveformCommon.SUCCESS;

            string bkFileTempPath = filePath;
            string bkFileStr = "";
            string bkFilePathWk = "";
            ushort unBkId = 0;

            try
            {
                // An empty path is rejected. A null path fails this test and reaches File.Exists,
                // which returns false for null, so the method returns SUCCESS.
                if (string.Empty == filePath)
                {
                    return MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN;
                }
                // With no file there is nothing to back up, and bkFilePath keeps whatever value
                // the caller passed in.
                if (false == System.IO.File.Exists(filePath))
                {
                    return MakeWaveformCommon.SUCCESS;
                }

                if (backupFlag)
                {
                    System.IO.FileAttributes fileAttribute = System.IO.File.GetAttributes(filePath);
                    bool isReadOnly = (fileAttribute & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly;

                    // A read-only file is left in place, and the caller gets WF_DATA_ERROR_READONLY_DATA.
                    if (isReadOnly)
                    {
                        return MakeWaveformCommon.WF_DATA_ERROR_READONLY_DATA;
                    }

                    //同じファイル名が存在しないまでチェック
                    while (true)
                    {
                        // The loop tries suffix ids 0, 1, 2 and so on until the name is free. For
                        // example, a format of ".bak{0}" gives "name.wda.bak0", then
                        // "name.wda.bak1".
                        bkFileStr = "";
                        bkFilePathWk = "";
                        bkFileStr = string.Format(bkFileFormat, unBkId);
                        bkFilePathWk = bkFileTempPath + bkFileStr;
                        if (false == System.IO.File.Exists(bkFilePathWk))
                        {
                            break;
                        }
                        unBkId++;
                    }

                    // After this rename filePath no longer exists, so the caller can write a fresh
                    // file under the old name.
                    System.IO.File.Move(filePath, bkFilePathWk);
                    bkFilePath = bkFilePathWk;
                }
                else
                {
                    //エラーの時、旧ファイルを元に戻す
                    if (err)
                    {
                        // File.Delete does not throw when the file is absent, so the restore still
                        // works if the failed write never created filePath.
                        System.IO.File.Delete(filePath);
                        System.IO.File.Move(bkFilePath, filePath);
                    }
                    else
                    {
                        // bkFilePath must name the backup from the first call. An empty string
                        // makes File.Delete throw, and the catch turns that into
                        // WF_DATA_ERROR_FILE_OPEN.
                        System.IO.File.Delete(bkFilePath);
                    }
                }
            }
            catch
            {
                uiReturn = MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN;
            }

            return uiReturn;
        }

        //CSVファイルのポイント情報を計算
        public static uint MakeWFPtDataForCSV(ref List<WfChSetting> wfCSVChSettingAry, ref List<short> wfCSVData, ref List<WaveInfEx> wfCSVPtInfEX)
        {
            // For each setting row, the channel's samples are copied out of the shared flat list
            // wfCSVData. The copy starts at index wfPtStartAddress - 10000 and takes wFPtSize
            // entries, after a leading (0,0) point. For example, start 10100 and size 3 give
            // points (0,0), (1,d[100]), (2,d[101]), (3,d[102]). Results are appended to
            // wfCSVPtInfEX, and the method returns SUCCESS whenever it finishes. An address plus
            // size that runs past the list throws ArgumentOutOfRangeException to the caller.
            uint returnCd = MakeWaveformCommon.SUCCESS;
            int addr = 0;
            int addre = 0;
            WaveInfEx tempWaveInfEX;
            WfChSetting tempWaveChInfo;
            WavePoint tempWavePoint;
            // WavePoint is a struct, so each Add stores a copy, and reusing this one variable for
            // every point is harmless.
            tempWavePoint = new WavePoint();
            int dataCnt = 0;

            for (int ch = 0; ch < wfCSVChSettingAry.Count; ch++)
            {
                tempWaveInfEX = new WaveInfEx();
                // New lists are created per channel so that channels do not share point or stroke
                // storage.
                tempWaveInfEX.graphPoint.wavePointAry = new List<WavePoint>();
                tempWaveInfEX.strokePositionAry = new List<WaveStroke>();
                if (ch < wfCSVChSettingAry.Count)
                {
                    dataCnt = 0;
                    tempWaveChInfo = wfCSVChSettingAry[ch];

                    // Pattern numbers are 1-based, so row 0 becomes pattern 1.
                    tempWaveInfEX.wavePtnInfo.wfPtNo                        = ch + 1;
                    tempWaveInfEX.wavePtnInfo.digitalValueRangeNo           = 2;
                    tempWaveInfEX.wavePtnInfo.wfDataSize                    = tempWaveChInfo.wFPtSize;
                    tempWaveInfEX.wavePtnInfo.wfGraphPointRange.ptOrigin.xPos = 0;
                    tempWaveInfEX.wavePtnInfo.wfGraphPointRange.ptOrigin.yPos = MakeWaveformCommon.WF_DIGITAL_MIN;
                    tempWaveInfEX.wavePtnInfo.wfGraphPointRange.ptOrigin.pointType = 0;
                    tempWaveInfEX.wavePtnInfo.wfGraphPointRange.ptMaxXY.xPos = tempWaveChInfo.wFPtSize;
                    tempWaveInfEX.wavePtnInfo.wfGraphPointRange.ptMaxXY.yPos = MakeWaveformCommon.WF_DIGITAL_MAX;
                    tempWaveInfEX.wavePtnInfo.wfGraphPointRange.ptMaxXY.pointType = 0;

                    // The address becomes a zero-based index into wfCSVData, and addre is one past
                    // the last sample of this channel.
                    addr = tempWaveChInfo.wfPtStartAddress - MakeWaveformCommon.WF_STARTADDR_MIN;
                    addre = addr + tempWaveChInfo.wFPtSize;

                    // dataCnt was just reset to 0, so this leading (0,0) point is added for every
                    // channel, and sample x values start at 1.
                    if (dataCnt == 0)
                    {
                        tempWavePoint.xPos = 0;
                        tempWavePoint.yPos = 0;
                        tempWaveInfEX.graphPoint.wavePointAry.Add(tempWavePoint);
                        dataCnt++;
                    }
                    for (int data = addr; data < addre; data++)
                    {
                        tempWavePoint.xPos = dataCnt;
                        tempWavePoint.yPos = wfCSVData[data];
                        tempWaveInfEX.graphPoint.wavePointAry.Add(tempWavePoint);
                        dataCnt++;
                    }
                    // Strokes are placed at x = 0, x = 1 and x = wFPtSize, each with y = 0.
                    WaveStroke tempstrPoint;
                    tempstrPoint.xPos = 0;
                    tempstrPoint.yPos = 0;
                    tempstrPoint.wavePtnId = 0;
                    tempstrPoint.reservedData1 = 0;
                    tempstrPoint.reservedData2 = 0;
                    tempstrPoint.reservedData3 = 0;
                    tempWaveInfEX.strokePositionAry.Add(tempstrPoint);

                    tempstrPoint.xPos = 1;
                    tempstrPoint.yPos = 0;
                    tempstrPoint.wavePtnId = 0;
                    tempstrPoint.reservedData1 = 0;
                    tempstrPoint.reservedData2 = 0;
                    tempstrPoint.reservedData3 = 0;
                    tempWaveInfEX.strokePositionAry.Add(tempstrPoint);

                    // When the size is 1, the end stroke would repeat the x = 1 stroke, so it is
                    // left out. A size of 0 still adds an end stroke at x = 0.
                    if (1 != tempWaveInfEX.wavePtnInfo.wfDataSize)
                    {
                        tempstrPoint.xPos = tempWaveChInfo.wFPtSize;
                        tempstrPoint.yPos = 0;
                        tempstrPoint.wavePtnId = 0;
                        tempstrPoint.reservedData1 = 0;
                        tempstrPoint.reservedData2 = 0;
                        tempstrPoint.reservedData3 = 0;
                        tempWaveInfEX.strokePositionAry.Add(tempstrPoint);
                    }

                    wfCSVPtInfEX.Add(tempWaveInfEX);

                }
                else
                {
                    tempWaveInfEX.wavePtnInfo.wfPtNo = ch + 1;
                    wfCSVPtInfEX.Add(tempWaveInfEX);
                }
            }

            return returnCd;
        }

        //波形PT番号の文字列データ取得
        public static uint GetChWfNoData(List<WfChSetting> wfChData, uint chNo, ref string ptData)
        {
            // The method always returns SUCCESS and always writes ptData.
            uint result = MakeWaveformCommon.SUCCESS;

            // Channel numbers are 1-based. chNo 0 wraps to uint.MaxValue, which casts to int -1
            // and makes the list index throw.
            uint ch = chNo - 1;

            //指定位置のチャンネルデータを取得
            WfChSetting wfCh = wfChData[(int)ch];

            ptData = wfCh.wfPtNo;

            return result;
        }

        public static uint GetChData(List<WfChSetting> wfChData, uint chNo, uint getDataType, ref int data)
        {
            // An item type without a case keeps WF_DATA_ERROR_NONUNIT and sets data to 0. This
            // includes CONTENTS_CH_WFPTNO, whose value is text and is read with GetChWfNoData
            // instead.
            uint result = MakeWaveformCommon.WF_DATA_ERROR_NONUNIT;

            // This is the same 1-based conversion as GetChWfNoData, with the same throw for chNo
            // 0.
            uint ch = chNo - 1;

            //指定位置のチャンネルデータを取得
            WfChSetting wfCh = wfChData[(int)ch];

            // For example, ChSetItemNum.WF_PT_START_ADDRESS (3) returns wfPtStartAddress.
            switch (getDataType)
            {
                case (uint)MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFSETTINGMODE:
                    data = wfCh.outputWfStDataSettingMode;
                    result = MakeWaveformCommon.SUCCESS;
                    break;
                case (uint)MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFSETTINGDATASETTING:
                    data = wfCh.outputWfStDataSetting;
                    result = MakeWaveformCommon.SUCCESS;
                    break;
                case (uint)MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSTARTADDRESS:
                    data = wfCh.wfPtStartAddress;
                    result = MakeWaveformCommon.SUCCESS;
                    break;
                case (uint)MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSIZE:
                    data = wfCh.wFPtSize;
                    result = MakeWaveformCommon.SUCCESS;
                    break;
                case (uint)MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFCOUNT:
                    data = wfCh.outputWFCount;
                    result = MakeWaveformCommon.SUCCESS;
                    break;
                case (uint)MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFCOVCYCLECONSTANT:
                    data = wfCh.outputWFCovCycleConstant;
                    result = MakeWaveformCommon.SUCCESS;
                    break;
                default:
                    data = 0;
                    break;
            }

            return result;
        }

        //入力した文字列（波形PT番号）を数値データに変換する
        public static uint CnvWfPtNoStrToValueData(string inputStr, ref List<ushort> dataAry)
        {
            // The string is scanned one character at a time. Digits build up a number, and each
            // "," or "-" closes it into wkDataAry. A single "-" range is expanded to every number
            // from start to end. "1,3" gives 1,3, and "2-4" gives 2,3,4. Results are appended to
            // dataAry without clearing it. ushort.Parse throws to the caller on empty pieces, such
            // as "1,,2", or on non-digit text, and more than ten numbers overruns wkDataAry.
            uint result = MakeWaveformCommon.SUCCESS;
            string divData;
            string setStr = "";
            string tempStr;
            uint sepCount = 0;
            uint rangeCount = 0;
            ushort[] wkDataAry = new ushort[10];
            uint wkSz = 0;
            uint outCount = 0;

            tempStr = inputStr;
            for (int ii = 0; ii < tempStr.Length; ii++)
            {
                divData = tempStr.Substring(ii, 1);

                if (MakeWaveformCommon.WF_NON_DATA_STR == divData)
                {
                    // A leading "-" closes an empty number, so slot 0 keeps its default 0. "-2" is
                    // therefore read as the range 0 to 2.
                    if (ii == 0)
                    {
                        setStr = "";
                        wkSz++;
                        rangeCount++;
                    }
                    else
                    {
                        wkDataAry[wkSz] = ushort.Parse(setStr);
                        setStr = "";
                        wkSz++;
                        rangeCount++;
                    }
                }
                else if (MakeWaveformCommon.SEPARATOR == divData)
                {
                    wkDataAry[wkSz] = ushort.Parse(setStr);
                    setStr = "";
                    wkSz++;
                    sepCount++;
                }
                else
                {
                    setStr += divData;
                }
            }

            // The last number has no separator after it, so it is parsed here. A trailing "," or
            // "-" leaves setStr empty and adds nothing.
            if (string.Empty != setStr)
            {
                wkDataAry[wkSz] = ushort.Parse(setStr);
                wkSz++;
            }

            // Range checks and expansion run only for exactly one "-". With two or more, the
            // parsed numbers are appended as they stand.
            if (1 == rangeCount)
            {
                // A range may span at most 2 steps. When it is wider, an end outside 1 to 10 gives
                // STR_FAILD and an end inside gives COUNT_OVER: "1-20" fails with STR_FAILD, and
                // "1-5" with COUNT_OVER.
                if (2 < wkDataAry[1] - wkDataAry[0])
                {
                    if (MakeWaveformCommon.WF_PTNO_MIN > wkDataAry[1] || MakeWaveformCommon.WF_PTNO_MAX < wkDataAry[1])
                    {
                        result = MakeWaveformCommon.WF_DATA_ERROR_WF_PT_STR_FAILD;
                    }
                    else
                    {
                        result = MakeWaveformCommon.WF_DATA_ERROR_WF_PT_COUNT_OVER;
                    }
                }

                // A reversed range fails. This also catches "2-", where the missing end stays 0.
                if (wkDataAry[0] > wkDataAry[1])
                {
                    result = MakeWaveformCommon.WF_DATA_ERROR_WF_PT_STR_FAILD;
                }

                if (MakeWaveformCommon.SUCCESS == result)
                {
                    ushort start = wkDataAry[0];
                    // Inclusive count: for "2-4", the count is 4 - 2 + 1 = 3. The span check above
                    // keeps the count at 3 or less.
                    ushort count = (ushort)(wkDataAry[1] - wkDataAry[0] + 1);
                    wkDataAry = new ushort[10];
                    outCount = 0;
                    for (uint ii = 0; ii < count; ii++)
                    {
                        wkDataAry[ii] = start;
                        outCount++;
                        start++;
                    }
                    wkSz = outCount;
                }
            }

            // This runs on error too, so after a failed range such as "2-6", dataAry still
            // receives the unexpanded values 2 and 6.
            for (uint ii = 0; ii < wkSz; ii++)
            {
                dataAry.Add(wkDataAry[ii]);
            }

            return result;
        }

        //CSVから読み取ったデータをチェックする
        public static uint CheckReadDataForCSV(ref List<WfChSetting> wfCSVChSettingAry, ref List<short> wfCSVData, ref uint wfCSVDataSize, int chCount)
        {
            // The checks run in order: row count, per-row field ranges, total data size, then each
            // sample value. The first failure stops the checks and returns WF_DATA_ERROR_DATA_CSV.
            uint uiReturn = MakeWaveformCommon.SUCCESS;
            int data = 0;

            if (MakeWaveformCommon.CHANNEL_MAX != wfCSVChSettingAry.Count)
            {
                uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
            }

            if (MakeWaveformCommon.SUCCESS == uiReturn)
            {
                WfChSetting ch;
                //一致しないならエラー
                for (int count = 0; count < wfCSVChSettingAry.Count; count++)
                {
                    ch = wfCSVChSettingAry[count];

                    // On a 4-channel unit, rows 4 to 7 must be entirely zero and then skip the
                    // range checks. Without this skip, their zero start address would fail the
                    // 10000 minimum. For any other chCount, every row is range-checked.
                    if (chCount <= count && MakeWaveformCommon.CHANNEL_4CH == chCount)
                    {
                        if (0 == ch.outputWFCount &&
                            0 == ch.outputWfStDataSetting &&
                            0 == ch.outputWFCovCycleConstant &&
                            0 == ch.outputWfStDataSettingMode &&
                            0 == ch.wFPtSize &&
                            0 == ch.wfPtStartAddress)
                        {
                            continue;
                        }
                        else
                        {
                            uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                            break;
                        }
                    }

                    data = ch.outputWFCount;
                    // The row index is passed as ch, but CheckSettingData picks its limits by item
                    // type alone.
                    if (MakeWaveformCommon.SUCCESS != CheckSettingData((uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFCOUNT, data, (ushort)count))
                    {
                        uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                        break;
                    }

                    data = ch.outputWfStDataSetting;
                    if (MakeWaveformCommon.SUCCESS != CheckSettingData((uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFSETTINGDATASETTING, data, (ushort)count))
                    {
                        uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                        break;
                    }

                    data = ch.outputWFCovCycleConstant;
                    if (MakeWaveformCommon.SUCCESS != CheckSettingData((uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFCOVCYCLECONSTANT, data, (ushort)count))
                    {
                        uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                        break;
                    }

                    data = ch.outputWfStDataSettingMode;
                    if (MakeWaveformCommon.SUCCESS != CheckSettingData((uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFSETTINGMODE, data, (ushort)count))
                    {
                        uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                        break;
                    }

                    data = ch.wFPtSize;
                    if (MakeWaveformCommon.SUCCESS != CheckSettingData((uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSIZE, data, (ushort)count))
                    {
                        uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                        break;
                    }

                    data = ch.wfPtStartAddress;
                    if (MakeWaveformCommon.SUCCESS != CheckSettingData((uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSTARTADDRESS, data, (ushort)count))
                    {
                        uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                        break;
                    }
                }
            }

            if (MakeWaveformCommon.SUCCESS == uiReturn)
            {
                // The comparison reads the current WF_PTSIZE_MAX, so 80001 samples fail under the
                // normal limit but pass under the extension limit.
                if (MakeWaveformCommon.WF_PTSIZE_MAX < wfCSVDataSize)
                {
                    uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                }
            }

            if (MakeWaveformCommon.SUCCESS == uiReturn)
            {
                try
                {
                    for (int count = 0; count < wfCSVData.Count; count++)
                    {
                        data = wfCSVData[count];
                        // A value that fits in short can still fail here. For example, -32768 is
                        // below WF_DIGITAL_MIN.
                        if (MakeWaveformCommon.WF_DIGITAL_MIN > data || MakeWaveformCommon.WF_DIGITAL_MAX < data)
                        {
                            uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                            break;
                        }
                    }
                }
                catch
                {
                    uiReturn = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;
                }
            }

            return uiReturn;
        }

        //バイト数取得
        public static int GetMbscByteSize(string inputStr)
        {
            // The user's culture name is read from the "User" CultureInfo element. That name goes
            // to CodePage.GetCodePage, and the string is encoded with the returned code page to
            // count its bytes.
            string cultureStr = "";
            using (EntityProvider findElement = new EntityProvider())
            {
                //ログインCultureInfoをAccessorで獲得する
                Mileria.GXW3.Entity.Managed.Framework.IElement userElement = findElement.FindFirstElement(Mileria.GXW3.Entity.Managed.Base.User.Types.CultureInfo, "User");
                ICultureInfo userCultureInfo = userElement as ICultureInfo;
                cultureStr = userCultureInfo.GetCultureName();
            }
            int codePage = CodePage.GetCodePage(cultureStr);
            // A character the code page cannot encode is replaced by the text "Failed", so it
            // counts as that text's bytes rather than causing an exception.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(codePage, new EncoderReplacementFallback("Failed"), new DecoderReplacementFallback("Failed"));
            int sizeByte = enc.GetByteCount(inputStr);
            return sizeByte;
        }

        public static Mileria.GXW3.Entity.Managed.Framework.IElement[] GetDevMemElement()
        {
            // The method finds the "Project" root and returns its descendants of the DeviceMemory
            // type.
            EntityProvider elementProvider = new EntityProvider();
            Mileria.GXW3.Entity.Managed.Framework.IRoot root = elementProvider.FindRoot("Project");
            Mileria.GXW3.Entity.Managed.Framework.IElement[] memArry = root.FindDescendants(Mileria.GXW3.Entity.Managed.Base.ProjectInfo.Project.Types.DeviceMemory);
            return memArry;
        }

        //デバイスチェック
        public static bool IsReserveDeviceName(string checkStr)
        {
            // The check covers AUX, CON, PRN, NUL, COM1 to COM9, LPT1 to LPT9 and CLOCK$, ignoring
            // case. Only the whole string is compared, so "CON.txt" returns false.
            bool isReserverDeviceName = false;

            //大文字に変換
            checkStr = checkStr.ToUpper();

            if (3 == checkStr.Length)
            {
                if ("AUX" == checkStr || "CON" == checkStr || "PRN" == checkStr || "NUL" == checkStr)
                {
                    isReserverDeviceName = true;
                }
            }
            else if (4 == checkStr.Length)
            {
                // For example, "lpt3" upper-cases to "LPT3", has prefix "LPT" and digit 3, and
                // returns true. "COM0" fails the 1 to 9 test.
                string checkStr4 = checkStr.Substring(0, 3);
                if ("COM" == checkStr4 || "LPT" == checkStr4)
                {
                    string checkStr5 = checkStr.Substring(3, 1);

                    int out_num = 0; //数値化したものをここに格納

                    if (Int32.TryParse(checkStr5, out out_num))
                    {
                        if (1 <= out_num && 9>= out_num)
                        {
                            isReserverDeviceName = true;
                        }
                    }
                }
            }
            else
            {
                if ("CLOCK$" == checkStr)
                {
                    isReserverDeviceName = true;
                }
            }

            return isReserverDeviceName;
        }

        public static bool CompPtData(List<ushort> wkList1, List<ushort> wkList2)
        {
            // The result is true when the lists differ in length or in any element, and false when
            // they are equal. [1,2] against [1,3] gives true, and two empty lists give false.
            bool result = false;

            if (wkList1.Count != wkList2.Count)
            {
                return true;
            }

            for (int count = 0; count < wkList1.Count; count++)
            {
                if (wkList1[count] != wkList2[count])
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        //設定データの範囲をチェックする
        private static uint CheckSettingData(uint setDataType, int data, ushort ch)
        {
            // The method returns SUCCESS only when limits exist for the type and min <= data <=
            // max. Any other case, including an unknown type, returns WF_DATA_ERROR_NONUNIT. The
            // ch argument plays no part.
            uint result = MakeWaveformCommon.WF_DATA_ERROR_NONUNIT;
            bool getMinMaxFlag = false;
            int min = 0;
            int max = 0;

            getMinMaxFlag = GetCheckMinMaxData(setDataType, ref min, ref max);

            if (getMinMaxFlag && max >= data && min <= data)
            {
                result = MakeWaveformCommon.SUCCESS;
            }

            return result;
        }

        internal static bool GetCheckMinMaxData(uint setDataType, ref int min, ref int max)
        {
            // The method fills min and max for a known item type and returns true. For any other
            // type it sets both to 0 and returns false. The size and start address limits are read
            // from the writable statics at call time.
            bool setFlag = false;

            switch (setDataType)
            {
                case (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTNO:
                    min = MakeWaveformCommon.WF_PTNO_NON;
                    max = MakeWaveformCommon.WF_PTNO_MAX;
                    setFlag = true;
                    break;
                case (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFSETTINGMODE:
                    min = MakeWaveformCommon.WF_OUTPUTWFSETTINGMODE_MIN;
                    max = MakeWaveformCommon.WF_OUTPUTWFSETTINGMODE_MAX;
                    setFlag = true;
                    break;
                case (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFSETTINGDATASETTING:
                    min = MakeWaveformCommon.WF_STDATASETTING_MIN;
                    max = MakeWaveformCommon.WF_STDATASETTING_MAX;
                    setFlag = true;
                    break;
                case (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSTARTADDRESS:
                    min = MakeWaveformCommon.WF_STARTADDR_MIN;
                    max = MakeWaveformCommon.WF_STARTADDR_MAX;
                    setFlag = true;
                    break;
                case (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSIZE:
                    min = MakeWaveformCommon.WF_PTSIZE_MIN;
                    max = MakeWaveformCommon.WF_PTSIZE_MAX;
                    setFlag = true;
                    break;
                case (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFCOUNT:
                    min = MakeWaveformCommon.WF_OUTPUTCOUNT_UNLIMIT;
                    max = MakeWaveformCommon.WF_OUTPUTCOUNT_MAX;
                    setFlag = true;
                    break;
                case (uint)ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFCOVCYCLECONSTANT:
                    min = MakeWaveformCommon.WF_OUTPUTCOVCYCLECONSTANT_MIN;
                    max = MakeWaveformCommon.WF_OUTPUTCOVCYCLECONSTANT_MAX;
                    setFlag = true;
                    break;
                default:
                    min = 0;
                    max = 0;
                    setFlag = false;
                    break;
            }
            return setFlag;
        }
    }
}
