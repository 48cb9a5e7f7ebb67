/*
 * Reads and writes a binary waveform file made of a 34-byte header, one 34-byte record per channel
 * setting, and one variable-length record per waveform pattern. ImportFileToWFData parses the file
 * with BinaryReader and validates the header through CheckWDAHeader. It hands the parsed lists to
 * the caller only after the whole file has been read. ExportFileToWFData writes the same layout
 * with BinaryWriter. When overwriting, it wraps the write in backup calls to
 * MakeWaveformCommon.ChangeBackupFileStatus. Fixed-width text fields are UTF-16 little-endian,
 * zero-padded on write and stripped of padding on read, so the reader and writer must change
 * together.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic; // for list
using Reso = Mileria.GXW3.Resource.StringTable.Managed;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
    /// <summary>
    /// WDAファイルの取り扱いクラス
    /// </summary>
    class MakeWaveformWdaData
    {
        #region 定数定義

        /// <summary>波形パターン名長サイズ</summary>
        public const int WF_PT_NAME_LENGTH = 34;

		/// <summary>波形パターンコメント長サイズ</summary>
		public const int WF_PT_COMMENT_LENGTH = 130;

        /// <summary>現ファイルバージョン</summary>
        public const int WF_FILE_VERSION_NOW = 1;

        /// <summary>波形パターン番号長サイズ</summary>
        private const int WF_PT_NO_LENGTH = 18;

        #endregion 定数定義

        #region enum

        /// <summary>
        /// Read modes take 0 to 3 and write modes 4 to 7 by declaration order; TYPE_NON, 0xffff,
        /// lies outside both ranges.
        /// </summary>
        public enum ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE
		{
			READ_SINGLE_PT = 0,
			READ_WF_DATA,
			READ_CSV,
			READ_REG,
			WRITE_SINGLE_PT,
			WRITE_WF_DATA,
			WRITE_CSV,
			WRITE_REG,
			TYPE_NON = 0xffff
		};

		#endregion enum

        #region メンバ関数

        /// <summary>
        /// WDAファイルよりデータを取得、格納する。
        /// </summary>
        /// <param name="filePath">WDAファイルのファイルパス</param>
        /// <param name="wfChData">格納先の波形チャンネル情報</param>
        /// <param name="wfPtData">格納先の波形パターン情報</param>
        /// <param name="unitCode">ユニットコード</param>
        /// <param name="unitCoreCode">ユニットコアコード</param>
        /// <returns>BaseFunc::SUCCESS(正常終了)
        ///          BaseFunc::FILE_OPEN_ERROR(ファイルオープン異常)
        ///          BaseFunc::FILE_READ_ERROR(ファイル読込異常)
        ///          BaseFunc::FILE_UNCORRECT_FORMAT(ファイル異常)
        ///  </returns>
        public uint ImportFileToWFData(string filePath, ref List<MakeWaveformCommon.WfChSetting> wfChData, ref List<MakeWaveformCommon.WaveInfEx> wfPtData, ref int unitCode, ref int unitCoreCode)
        {
            // Filled from the first 34 bytes: five UInt16 fields, a UInt32 pattern count and ten
            // reserved UInt16 words.
            MakeWaveformCommon.WfFileHeader wfFileHeader;
            // Parsed records collect here and reach the ref parameters only after every record is
            // read, so an invalid or truncated file leaves the caller's lists, unitCode and
            // unitCoreCode unchanged.
            List<MakeWaveformCommon.WfChSetting> wfChDataTemp = new List<MakeWaveformCommon.WfChSetting>();
            List<MakeWaveformCommon.WaveInfEx> wfPtDataTemp = new List<MakeWaveformCommon.WaveInfEx>();
            uint retVal = MakeWaveformCommon.SUCCESS;

            // connection file
            Stream wStream = null;
            BinaryReader reader = null;
            // An open failure returns before the reading block, so there is nothing to close, and
            // the caller gets the open error, not the data error.
            try
            {
                wStream = File.Open(filePath, FileMode.Open, FileAccess.Read);
                reader = new BinaryReader(wStream);
            }
            catch
            {
                return MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN_WDA;
            }
            // Every return or exception inside this block still passes through finally, which
            // closes the reader and the stream.
            try
            {
                // reading header infomation
                wfFileHeader.fileVersion = reader.ReadUInt16();
                wfFileHeader.unitCode = reader.ReadUInt16();
                wfFileHeader.unitCoreCode = reader.ReadUInt16();
                wfFileHeader.dataPt = reader.ReadUInt16();
                wfFileHeader.dataChCount = reader.ReadUInt16();
                wfFileHeader.dataPtCount = reader.ReadUInt32();
                wfFileHeader.dummy = new ushort[10];
                for (int i = 0; i < wfFileHeader.dummy.Length; i++)
                {
                    wfFileHeader.dummy[i] = reader.ReadUInt16();
                }

                // check header
                retVal = CheckWDAHeader(wfFileHeader, 1);
                // Mode 1 requires dataPt 5, the value ExportFileToWFData writes; whichever header
                // check fails, the caller sees WF_DATA_ERROR_DATA_WDA, not CheckWDAHeader's own
                // code.
                if (MakeWaveformCommon.SUCCESS != retVal)
                {
                    return MakeWaveformCommon.WF_DATA_ERROR_DATA_WDA;
                }

                // reading wfChSetting
                for (int i = 0; i < wfFileHeader.dataChCount; i++)
                {
                    MakeWaveformCommon.WfChSetting wfChSetting;
                    // The 18-byte field holds 9 UTF-16 code units; GetWfPtNo removes the zero
                    // padding, so "12", written as 4 text bytes plus 14 zero bytes, reads back as
                    // "12".
                    wfChSetting.wfPtNo = GetWfPtNo(Encoding.Unicode.GetString(reader.ReadBytes(WF_PT_NO_LENGTH)));
                    wfChSetting.outputWfStDataSettingMode = reader.ReadUInt16();
                    wfChSetting.outputWfStDataSetting = reader.ReadInt16();
                    wfChSetting.wfPtStartAddress = (int)reader.ReadUInt32();
                    wfChSetting.wFPtSize = (int)reader.ReadUInt32();
                    wfChSetting.outputWFCount = reader.ReadInt16();
                    wfChSetting.outputWFCovCycleConstant = reader.ReadUInt16();

                    wfChDataTemp.Add(wfChSetting);
                }

                // reading wfPtData
                for (int i = 0; i < wfFileHeader.dataPtCount; i++)
                {
                    // Each pattern gets its own fresh point and stroke lists, so no two records
                    // share a list.
                    MakeWaveformCommon.WaveInfEx wavePtnInfo = new MakeWaveformCommon.WaveInfEx();
                    wavePtnInfo.graphPoint.wavePointAry = new List<MakeWaveformCommon.WavePoint>();
                    wavePtnInfo.strokePositionAry = new List<MakeWaveformCommon.WaveStroke>();

                    // The fixed part of a pattern record is a 2-byte number, 34-byte name, two
                    // UInt16 range fields, UInt32 data size, 130-byte comment and two 12-byte
                    // range points, 198 bytes in all before the counted arrays.
                    wavePtnInfo.wavePtnInfo.wfPtNo = reader.ReadUInt16();
                    wavePtnInfo.wavePtnInfo.wfPtName = Encoding.Unicode.GetString(reader.ReadBytes(WF_PT_NAME_LENGTH));
                    // Trailing NULs left by the zero padding are removed; a name that filled all
                    // 17 code units has none to remove.
                    wavePtnInfo.wavePtnInfo.wfPtName = wavePtnInfo.wavePtnInfo.wfPtName.TrimEnd(new char[] { (char)0x0000 });
                    wavePtnInfo.wavePtnInfo.digitalValueRangeNo = reader.ReadUInt16();
                    wavePtnInfo.wavePtnInfo.dititalValueRangeSize = reader.ReadUInt16();
                    wavePtnInfo.wavePtnInfo.wfDataSize = (int)reader.ReadUInt32();
                    wavePtnInfo.wavePtnInfo.wfPtComment = Encoding.Unicode.GetString(reader.ReadBytes(WF_PT_COMMENT_LENGTH));
                    wavePtnInfo.wavePtnInfo.wfPtComment = wavePtnInfo.wavePtnInfo.wfPtComment.TrimEnd(new char[] { (char)0x0000 });
                    wavePtnInfo.wavePtnInfo.wfGraphPointRange.ptOrigin.xPos = reader.ReadInt32();
                    wavePtnInfo.wavePtnInfo.wfGraphPointRange.ptOrigin.yPos = reader.ReadInt32();
                    wavePtnInfo.wavePtnInfo.wfGraphPointRange.ptOrigin.pointType = reader.ReadUInt32();
                    wavePtnInfo.wavePtnInfo.wfGraphPointRange.ptMaxXY.xPos = reader.ReadInt32();
                    wavePtnInfo.wavePtnInfo.wfGraphPointRange.ptMaxXY.yPos = reader.ReadInt32();
                    wavePtnInfo.wavePtnInfo.wfGraphPointRange.ptMaxXY.pointType = reader.ReadUInt32();

                    // A 32-bit count comes first, then that many 12-byte points; a count of 0 or
                    // less reads no points.
                    int countWP = reader.ReadInt32();
                    for (int j = 0; j < countWP; j++)
                    {
                        MakeWaveformCommon.WavePoint wPoint;
                        wPoint.xPos = reader.ReadInt32();
                        wPoint.yPos = reader.ReadInt32();
                        wPoint.pointType = reader.ReadUInt32();
                        wavePtnInfo.graphPoint.wavePointAry.Add(wPoint);
                    }

                    // Strokes are 16 bytes each: two Int32 positions, an Int16 id and three UInt16
                    // reserved words, read back as written, so reserved values survive a round
                    // trip.
                    int countSP = reader.ReadInt32();
                    for (int j = 0; j < countSP; j++)
                    {
                        MakeWaveformCommon.WaveStroke sPosition;
                        sPosition.xPos = reader.ReadInt32();
                        sPosition.yPos = reader.ReadInt32();
                        sPosition.wavePtnId = reader.ReadInt16();
                        sPosition.reservedData1 = reader.ReadUInt16();
                        sPosition.reservedData2 = reader.ReadUInt16();
                        sPosition.reservedData3 = reader.ReadUInt16();
                        wavePtnInfo.strokePositionAry.Add(sPosition);
                    }
                    wfPtDataTemp.Add(wavePtnInfo);
                }

                // New lists replace the caller's references, so lists the caller held before the
                // call are not modified.
                wfChData = new List<MakeWaveformCommon.WfChSetting>(wfChDataTemp);
                wfPtData = new List<MakeWaveformCommon.WaveInfEx>(wfPtDataTemp);
                unitCode = wfFileHeader.unitCode;
                unitCoreCode = wfFileHeader.unitCoreCode;
            }
            catch
            {
                // Any read exception, such as EndOfStreamException when the file ends mid-record,
                // becomes the data error; the ref parameters keep their old values because the
                // assignments above were not reached.
                retVal = MakeWaveformCommon.WF_DATA_ERROR_DATA_WDA;
            }
            finally
            {
                // Runs on success, on the header-check return and after an exception.
                if (reader != null)
                {
                    reader.Close();
                }
                if (wStream != null)
                {
                    wStream.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// WDA Data Header Check.
        /// </summary>
        /// <param name="header">WDA Header</param>
        /// <param name="exportFileMode">Export File Mode</param>
        /// <returns>BaseFunc::SUCCESS(正常終了)
        ///          BaseFunc::FILE_OPEN_ERROR(ファイルオープン異常)
        ///          BaseFunc::FILE_UNCORRECT_FORMAT(ファイル異常)
        ///  </returns>
        public static uint CheckWDAHeader(MakeWaveformCommon.WfFileHeader header, ushort exportFileMode)
        {
            // Checks run in order, and each later check runs only while retVal is still SUCCESS,
            // so the first failure decides the returned code.
            uint retVal = MakeWaveformCommon.SUCCESS;
            ushort dataPt = 0;

            // 現DataPtは 5(4DA：4)
            if (WF_FILE_VERSION_NOW < header.fileVersion)
            {
                // Versions up to WF_FILE_VERSION_NOW, older ones included, pass; only a newer
                // version fails here.
                retVal = MakeWaveformCommon.WF_DATA_ERROR_FILE_VER;
            }
            // Mode 1 expects dataPt 5 and mode 0 expects 4; any other mode expects 0xffff. For
            // example, a version-1 header with dataPt 4 checked in mode 1 returns
            // WF_DATA_ERROR_FILE_OPEN.
            if (1 == exportFileMode)
            {
                dataPt = 5;
            }
            else if (0 == exportFileMode)
            {
                dataPt = 4;
            }
            else
            {
                dataPt = 0xffff;
            }
            if ((MakeWaveformCommon.SUCCESS == retVal) && (dataPt != header.dataPt))
            {
                retVal = MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN;
            }
            // Mode 0 also demands zero channel records and exactly one pattern record; mode 1
            // leaves both counts unchecked.
            if (0 == exportFileMode)
            {
                if ((MakeWaveformCommon.SUCCESS == retVal) && (0 != header.dataChCount))
                {
                    retVal = MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN;
                }
                if ((MakeWaveformCommon.SUCCESS == retVal) && (0x01 != header.dataPtCount))
                {
                    retVal = MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN;
                }
            }

            return retVal;
        }

        /// <summary>
        /// WDAファイルにデータを書き出す。
        /// </summary>
        /// <param name="filePath">WDAファイルのファイルパス</param>
        /// <param name="overWriteMode">上書きモード false新規作成 true上書き</param>
        /// <param name="wfChData">書き出し元の波形チャンネル情報</param>
        /// <param name="wfPtData">書き出し元の波形パターン情報</param>
        /// <param name="unitCode">ユニットコード</param>
        /// <param name="unitCoreCode">ユニットコアコード</param>
        /// <returns>BaseFunc::SUCCESS(正常終了)
        ///          BaseFunc::FILE_OPEN_ERROR(ファイルオープン異常)
        ///          BaseFunc::FILE_WRITE_ERROR(ファイル書込異常)
        ///  </returns>
        public uint ExportFileToWFData(string filePath, bool overWriteMode, List<MakeWaveformCommon.WfChSetting> wfChData, List<MakeWaveformCommon.WaveInfEx> wfPtData, int unitCode, int unitCoreCode)
        {
            uint retVal = MakeWaveformCommon.SUCCESS;
            string strBackupFilePath = "";
            int sizeWavePointAry = 0;
            int sizeStrokePositionAry = 0;

            BinaryWriter writer = null;

            // The message text is fetched once and passed to every ChangeBackupFileStatus call
            // below.
            Reso.StringTable myStringTable = Reso.StringTable.CreateStringTable(this);
            string strMessage = "";
            strMessage = myStringTable.GetString(Reso.GXW3StringID.STRINGID_GXW3_UNITTOOL_MAKEWAV_MAKEMSGBOX0007);

            try
            {
                // バックアップファイルをつくる(パターン上書きのときのみ)
                if (overWriteMode)
                {
                    // Called with true before the file is recreated; its result stays in retVal
                    // and decides which of the two final ChangeBackupFileStatus calls is made
                    // below.
                    retVal = MakeWaveformCommon.ChangeBackupFileStatus(filePath, ref strBackupFilePath, true, strMessage, false);
                }

                // write file header data
                writer = new BinaryWriter(File.Open(filePath, FileMode.Create, FileAccess.Write));
                // FileMode.Create has already emptied any existing file, so from here a failure
                // leaves a partial file unless a backup is put back.
                writer.Write((ushort)WF_FILE_VERSION_NOW);
                writer.Write((ushort)unitCode);
                writer.Write((ushort)unitCoreCode);
                // dataPt is always written as 5, the value CheckWDAHeader requires in mode 1,
                // which is the mode ImportFileToWFData uses.
                writer.Write((ushort)5);
                // The channel count is stored in 16 bits and the pattern count in 32 bits, the
                // same widths the reader uses.
                writer.Write((ushort)wfChData.Count);
                writer.Write((uint)wfPtData.Count);
                // Ten zero words fill the reserved 20 bytes, bringing the header to 34 bytes.
                for (int i = 0; i < 10; i++)
                {
                    writer.Write((ushort)0x0000);
                }

                // write wfChData
                for (int i = 0; i < wfChData.Count; i++)
                {
                    // Array.Resize cuts the UTF-16 bytes to 18 or pads them with zeros, so a
                    // pattern number longer than 9 code units is truncated.
                    byte[] bytePatternNoStr = Encoding.Unicode.GetBytes(wfChData[i].wfPtNo);
                    System.Array.Resize(ref bytePatternNoStr, WF_PT_NO_LENGTH);
                    writer.Write(bytePatternNoStr);
                    writer.Write((ushort)wfChData[i].outputWfStDataSettingMode);
                    writer.Write((short)wfChData[i].outputWfStDataSetting);
                    writer.Write((uint)wfChData[i].wfPtStartAddress);
                    writer.Write((uint)wfChData[i].wFPtSize);
                    writer.Write((short)wfChData[i].outputWFCount);
                    writer.Write((ushort)wfChData[i].outputWFCovCycleConstant);
                }

                // write wfPtData
                for (int i = 0; i < wfPtData.Count; i++)
                {
                    writer.Write((ushort)wfPtData[i].wavePtnInfo.wfPtNo);
                    // The name follows the same fixed-width rule at 34 bytes, 17 code units; the
                    // comment below uses 130 bytes, 65 code units.
                    byte[] bytePatternNameStr = Encoding.Unicode.GetBytes(wfPtData[i].wavePtnInfo.wfPtName);
                    System.Array.Resize(ref bytePatternNameStr, WF_PT_NAME_LENGTH);
                    writer.Write(bytePatternNameStr);
                    writer.Write((ushort)wfPtData[i].wavePtnInfo.digitalValueRangeNo);
                    writer.Write((ushort)wfPtData[i].wavePtnInfo.dititalValueRangeSize);
                    writer.Write((uint)wfPtData[i].wavePtnInfo.wfDataSize);
                    byte[] bytePatternCommentStr = Encoding.Unicode.GetBytes(wfPtData[i].wavePtnInfo.wfPtComment);
                    System.Array.Resize(ref bytePatternCommentStr, WF_PT_COMMENT_LENGTH);
                    writer.Write(bytePatternCommentStr);
                    writer.Write(wfPtData[i].wavePtnInfo.wfGraphPointRange.ptOrigin.xPos);
                    writer.Write(wfPtData[i].wavePtnInfo.wfGraphPointRange.ptOrigin.yPos);
                    writer.Write(wfPtData[i].wavePtnInfo.wfGraphPointRange.ptOrigin.pointType);
                    writer.Write(wfPtData[i].wavePtnInfo.wfGraphPointRange.ptMaxXY.xPos);
                    writer.Write(wfPtData[i].wavePtnInfo.wfGraphPointRange.ptMaxXY.yPos);
                    writer.Write(wfPtData[i].wavePtnInfo.wfGraphPointRange.ptMaxXY.pointType);

                    // write wfGraphPoint.wavePointAry
                    {
                        // The count is written before the points, so the reader knows how many
                        // 12-byte records follow.
                        sizeWavePointAry = wfPtData[i].graphPoint.wavePointAry.Count;
                        writer.Write(sizeWavePointAry);
                        MakeWaveformCommon.WavePoint wavePt;
                        for (int j = 0; j < sizeWavePointAry; j++)
                        {
                            wavePt = wfPtData[i].graphPoint.wavePointAry[j];
                            writer.Write(wavePt.xPos);
                            writer.Write(wavePt.yPos);
                            writer.Write(wavePt.pointType);
                        }
                    }

				    // write strokePositionAry
				    {
                        // Strokes use the same count-then-records layout, 16 bytes per stroke.
                        sizeStrokePositionAry = wfPtData[i].strokePositionAry.Count;
					    writer.Write(sizeStrokePositionAry);
					    for (int j = 0; j < sizeStrokePositionAry; j++) {
						    writer.Write(wfPtData[i].strokePositionAry[j].xPos);
						    writer.Write(wfPtData[i].strokePositionAry[j].yPos);
						    writer.Write((short)wfPtData[i].strokePositionAry[j].wavePtnId);
						    writer.Write((ushort)wfPtData[i].strokePositionAry[j].reservedData1);
						    writer.Write((ushort)wfPtData[i].strokePositionAry[j].reservedData2);
						    writer.Write((ushort)wfPtData[i].strokePositionAry[j].reservedData3);
					    }
				    }
                }

                // バックアップファイルの後始末(パターン上書きのときのみ)
                if (overWriteMode && string.Empty != strBackupFilePath)
                {
                    // retVal still holds the backup step's result, since a failed write would have
                    // thrown; the choice between keeping the new file and putting the original
                    // back follows that step.
                    if (MakeWaveformCommon.SUCCESS == retVal)
                    {
                        retVal = MakeWaveformCommon.ChangeBackupFileStatus(filePath, ref strBackupFilePath, false, strMessage, false);
                    }
                    else
                    {
                        // 失敗時は、元ファイルを戻す
                        retVal = MakeWaveformCommon.ChangeBackupFileStatus(filePath, ref strBackupFilePath, false, strMessage, true);
                    }
                }
            }
            catch
            {
                // A write that throws after the backup was made puts the original file back.
                retVal = MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN;
                // Closed before the restore so the file is no longer held open when the original
                // is put back; finally closes it again, which has no further effect.
                if (writer != null)
                {
                    writer.Close();
                }
                // An empty strBackupFilePath means no backup was made, so there is nothing to
                // restore.
                if (overWriteMode && string.Empty != strBackupFilePath)
                {
                    MakeWaveformCommon.ChangeBackupFileStatus(filePath, ref strBackupFilePath, false, strMessage, true);
                }
            }
            finally
            {
                // Closing the writer also closes the FileStream from File.Open.
                if (writer != null)
                {
                    writer.Close();
                }
            }

            // SUCCESS only when no exception occurred and, when overwriting, every backup call
            // succeeded.
            return retVal;
        }

        /// <summary>
        /// ファイルパスからファイル名を取り出す
        /// </summary>
        /// <param name="inputStr">入力文字列</param>
        /// <returns>ファイル名</returns>
        private string GetWfPtNo(string inputStr)
        {
            string strWfPtNo = "";
            StringBuilder checkedStr = new StringBuilder(inputStr.Length);

            // 1文字目が"-"の場合は、空文字を返す
            if ("-" == inputStr.Substring(0, 1))
            {
                // A leading "-" returns an empty number, whatever characters follow it.
                return "";
            }

            // Control characters, which include the NUL padding from the fixed 18-byte field, are
            // dropped wherever they occur, not only at the end.
            foreach (char c in inputStr)
            {
                if (!Char.IsControl(c))
                    checkedStr.Append(c);
            }

            strWfPtNo = checkedStr.ToString();

            return strWfPtNo;
        }

        #endregion メンバ関数

    }
}
