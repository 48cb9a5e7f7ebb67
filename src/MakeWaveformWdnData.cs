using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Mileria.GXW3.Resource.StringTable.Managed;

using static Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR.MakeWaveformCommon;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
    internal class MakeWaveformWdnData
    {
        /// <summary>
        /// The header is written with a channel count of 0 and a point count of 1; the import
        /// passes the same channel count to the header check.
        /// </summary>
        private const int HEADER_DATA_CH_COUNT = 0;
        private const int HEADER_DATA_PT_COUNT = 1;

        /// <summary>
        /// Result code (failed to open the data input file)
        /// </summary>
        private const uint STC_WDN_INPUT_NOT_OPEN = MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN_WDN;

        /// <summary>
        /// Result code (unit code does not match)
        /// </summary>
        private const uint STC_WDN_DATA_LOAD_ERR_UNIT_NOT_MATCH = MakeWaveformCommon.WF_DATA_ERROE_UNIT_TYPE_NO_MATCH;

        /// <summary>
        /// Result code (failed to read the file)
        /// </summary>
        private const uint STC_WDN_DATA_LOAD_ERR_OTHER = MakeWaveformCommon.WF_DATA_ERROR_DATA_WDN;

        /// <summary>
        /// Result code (failed to output the file)
        /// </summary>
        private const uint STC_WDN_DATA_SAVE_ERR_OTHER = MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN;

        /// <summary>
        /// Currently selected point number waveform data is read in.
        /// </summary>
        /// <param name="filePath">the file name and path of the wdn file</param>
        /// <param name="ptWaveInfEx">the waveform information of the held wdn file</param>
        /// <param name="unitCode">Unit code of the profile information/ Unit class code of the make waveform function input</param>
        /// <param name="unitCoreCode">Unit core code of the profile information/ Unit core code of the make waveform function input</param>
        /// <returns>
        /// SUCCESS The waveform data of the intended file is stored in ptWaveInfEx
        /// STC_WDN_INPUT_NOT_OPEN(0x00FFFF27) File open failure
        /// STC_WDN_DATA_LOAD_ERR_UNIT_NOT_MATCH(0x00FFFF24) The unit code is different
        /// STC_WDN_DATA_LOAD_ERR_OTHER(0x00FFFF26) Failed to read the file
        /// Otherwise the result of the header check</returns>
        public uint ImportFileToWFPTData(string filePath,ref WaveInfEx ptWaveInfEx, int unitCode, int unitCoreCode)
        {
            uint ret = MakeWaveformCommon.SUCCESS;
            WfFileHeader wfFileHeader;

            WavePtnInf wavePtninfo = new WavePtnInf();

            int pointCount;
            int strokeCount;
            
            List<WavePoint> graphWaveformPoint = new List<WavePoint>();
            List<WaveStroke> strokePosition = new List<WaveStroke>();
            WavePoint wavePoint;
            WaveStroke waveStroke;

            Stream stream = null;
            BinaryReader reader = null;
            try
            {
                stream = File.Open(filePath, FileMode.Open, FileAccess.Read);
                reader = new BinaryReader(stream);
            }
            catch
            {
                // Failed to open the data input file
                return (STC_WDN_INPUT_NOT_OPEN);
            }

            try
            {
                // Reads the header part of the file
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

                // Unit codes are compared before the header check, so a file from another unit is
                // reported as a unit mismatch even if its header would also fail.
                if (unitCode != wfFileHeader.unitCode || unitCoreCode != wfFileHeader.unitCoreCode)
                {
                    // Can not be read because the unit code is different.
                    return (STC_WDN_DATA_LOAD_ERR_UNIT_NOT_MATCH);
                }

                // Head sentence check of the WDA file
                ret = MakeWaveformWdaData.CheckWDAHeader(wfFileHeader, HEADER_DATA_CH_COUNT);
                if (MakeWaveformCommon.SUCCESS != ret)
                {
                    return (ret);
                }

                // Reads the waveform data part from a file                
                wavePtninfo.wfPtNo = reader.ReadUInt16();
                // The name is a fixed 34-byte UTF-16 field (17 characters), padded with NULs that
                // are trimmed here.
                wavePtninfo.wfPtName = Encoding.Unicode.GetString(reader.ReadBytes(MakeWaveformWdaData.WF_PT_NAME_LENGTH));
                wavePtninfo.wfPtName = wavePtninfo.wfPtName.TrimEnd('\0');
                wavePtninfo.digitalValueRangeNo = reader.ReadUInt16();
                wavePtninfo.dititalValueRangeSize = reader.ReadUInt16();
                wavePtninfo.wfDataSize = (int)reader.ReadUInt32();
                // The comment is a fixed 130-byte UTF-16 field (65 characters), NUL padded like
                // the name.
                wavePtninfo.wfPtComment = Encoding.Unicode.GetString(reader.ReadBytes(MakeWaveformWdaData.WF_PT_COMMENT_LENGTH));
                wavePtninfo.wfPtComment = wavePtninfo.wfPtComment.TrimEnd('\0');
                wavePtninfo.wfGraphPointRange.ptOrigin.xPos = reader.ReadInt32();
                wavePtninfo.wfGraphPointRange.ptOrigin.yPos = reader.ReadInt32();
                wavePtninfo.wfGraphPointRange.ptOrigin.pointType = reader.ReadUInt32();
                wavePtninfo.wfGraphPointRange.ptMaxXY.xPos = reader.ReadInt32();
                wavePtninfo.wfGraphPointRange.ptMaxXY.yPos = reader.ReadInt32();
                wavePtninfo.wfGraphPointRange.ptMaxXY.pointType = reader.ReadUInt32();

                // Each point is 12 bytes (Int32 x, Int32 y, UInt32 type), preceded by an Int32
                // count.
                pointCount = reader.ReadInt32();
                for (int j = 0; j < pointCount; j++)
                {
                    wavePoint.xPos = reader.ReadInt32();
                    wavePoint.yPos = reader.ReadInt32();
                    wavePoint.pointType = reader.ReadUInt32();
                    graphWaveformPoint.Add(wavePoint);
                }
                // Each stroke is 16 bytes (Int32 x, Int32 y, Int16 id, three UInt16 reserved
                // words), preceded by an Int32 count.
                strokeCount = reader.ReadInt32();
                for (int k = 0; k < strokeCount; k++)
                {
                    waveStroke.xPos = reader.ReadInt32();
                    waveStroke.yPos = reader.ReadInt32();
                    waveStroke.wavePtnId = reader.ReadInt16();
                    waveStroke.reservedData1 = reader.ReadUInt16();
                    waveStroke.reservedData2 = reader.ReadUInt16();
                    waveStroke.reservedData3 = reader.ReadUInt16();
                    strokePosition.Add(waveStroke);
                }
                // The caller's structure is only assigned after every field has been read, so a
                // failed read leaves ptWaveInfEx as it was.
                ptWaveInfEx.wavePtnInfo = wavePtninfo;
                ptWaveInfEx.graphPoint.wavePointAry = new List<WavePoint>(graphWaveformPoint);
                ptWaveInfEx.strokePositionAry = new List<WaveStroke>(strokePosition);
            }
            catch
            {
                //failed to read file
                return (STC_WDN_DATA_LOAD_ERR_OTHER);
            }
            finally
            {
                //close filestream
                if (reader != null)
                {
                    // Runs on every return after the open, including the unit mismatch and header
                    // check returns.
                    reader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }

            return (ret);
        }

        /// <summary>
        /// writing to .wdn file (ptWaveInfEx 1 stroke minute)
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="overWriteMode">Backup file operation use a flag</param>
        /// <param name="ptWaveInfEx">Intended WaveInfEx structure</param>
        /// <param name="unitCode">Unit code of the profile information/ Unit class code of the make waveform function input</param>
        /// <param name="unitCoreCode">Unit core code of the profile information/ Unit core code of the make waveform function input</param>
        /// <returns>
        /// SUCCESS Success
        /// STC_WDN_DATA_SAVE_ERR_OTHER(0x00FFFF05) Outputting failed
        /// Otherwise the result of the backup file operation</returns>
        public uint ExportFileToWFPTData(string filePath, bool overWriteMode, WaveInfEx ptWaveInfEx, int unitCode, int unitCoreCode)
        {
            uint ret = MakeWaveformCommon.SUCCESS;
            string mode = "";
            int pointCount;
            int strokeCount;
            BinaryWriter writer = null;

            //For TabID
            StringTable tbl = StringTable.CreateStringTable(this);
            String tabID = tbl.GetString(GXW3StringID.ST_TABID_UNITTOOL);
            
            try
            {                   
                if (overWriteMode)
                {
                    // The backup step runs before the file is opened; mode receives the state used
                    // to finish it after writing.
                    ret = ChangeBackupFileStatus(filePath, ref mode, true, tabID, false);
                }

                writer = new BinaryWriter(File.Open(filePath, FileMode.Create, FileAccess.Write));

                // writing the header part
                writer.Write((UInt16)MakeWaveformWdaData.WF_FILE_VERSION_NOW); //version
                writer.Write((UInt16)unitCode);                     //unit code                    
                writer.Write((UInt16)unitCoreCode);                 //unit core code                   
                writer.Write((UInt16)4);                            //data waveform points
                writer.Write((UInt16)HEADER_DATA_CH_COUNT);         //Number of channels (0 fixed)
                writer.Write((UInt32)HEADER_DATA_PT_COUNT);         //Number of points   (1 fixed)
                for (int i = 0; i < 10; i++)
                {
                    writer.Write((UInt16)0);                        //preservation area
                }

                // write data part
                writer.Write((UInt16)ptWaveInfEx.wavePtnInfo.wfPtNo);   //waveform point number

                Byte[] byHoldData = System.Text.Encoding.Unicode.GetBytes(ptWaveInfEx.wavePtnInfo.wfPtName);
                // Resize zero-pads or truncates to the fixed 34 bytes so the following fields stay
                // at the offsets the reader expects.
                System.Array.Resize<byte>(ref byHoldData, MakeWaveformWdaData.WF_PT_NAME_LENGTH);
                writer.Write(byHoldData);                                //waveform point name    
                writer.Write((UInt16)ptWaveInfEx.wavePtnInfo.digitalValueRangeNo);  //Digital value range number
                writer.Write((UInt16)ptWaveInfEx.wavePtnInfo.dititalValueRangeSize);  //Digital value range size
                writer.Write((UInt32)ptWaveInfEx.wavePtnInfo.wfDataSize);      //Waveform objects data size
                byHoldData = Encoding.Unicode.GetBytes(ptWaveInfEx.wavePtnInfo.wfPtComment);
                // Same fixed-width rule as the name, 130 bytes for the comment.
                System.Array.Resize<byte>(ref byHoldData, MakeWaveformWdaData.WF_PT_COMMENT_LENGTH);
                writer.Write(byHoldData);                               //waveform comments
                writer.Write(ptWaveInfEx.wavePtnInfo.wfGraphPointRange.ptOrigin.xPos);
                writer.Write(ptWaveInfEx.wavePtnInfo.wfGraphPointRange.ptOrigin.yPos);
                writer.Write(ptWaveInfEx.wavePtnInfo.wfGraphPointRange.ptOrigin.pointType);
                writer.Write(ptWaveInfEx.wavePtnInfo.wfGraphPointRange.ptMaxXY.xPos);
                writer.Write(ptWaveInfEx.wavePtnInfo.wfGraphPointRange.ptMaxXY.yPos);
                writer.Write(ptWaveInfEx.wavePtnInfo.wfGraphPointRange.ptMaxXY.pointType);
                // The count is written before the items, matching the Int32 count the reader reads
                // first.
                pointCount = ptWaveInfEx.graphPoint.wavePointAry.Count;
                writer.Write(pointCount);                                           //point number
                for (int i = 0; i < pointCount; i++)
                {
                    writer.Write(ptWaveInfEx.graphPoint.wavePointAry[i].xPos);
                    writer.Write(ptWaveInfEx.graphPoint.wavePointAry[i].yPos);
                    writer.Write(ptWaveInfEx.graphPoint.wavePointAry[i].pointType);
                }

                strokeCount = ptWaveInfEx.strokePositionAry.Count;
                writer.Write(strokeCount);                                          //stroke number
                for (int i = 0; i < strokeCount; i++)
                {
                    writer.Write(ptWaveInfEx.strokePositionAry[i].xPos);
                    writer.Write(ptWaveInfEx.strokePositionAry[i].yPos);
                    writer.Write((Int16)ptWaveInfEx.strokePositionAry[i].wavePtnId);
                    writer.Write((UInt16)ptWaveInfEx.strokePositionAry[i].reservedData1);
                    writer.Write((UInt16)ptWaveInfEx.strokePositionAry[i].reservedData2);
                    writer.Write((UInt16)ptWaveInfEx.strokePositionAry[i].reservedData3);
                }

                // Finishes the backup step; the last argument is true when the first backup call
                // did not succeed.
                if(true == overWriteMode)
                {
                    if (MakeWaveformCommon.SUCCESS == ret)
                    {
                        ret = ChangeBackupFileStatus(filePath, ref mode, false, tabID, false);
                    }
                    else
                    {
                        ret = ChangeBackupFileStatus(filePath, ref mode, false, tabID, true);
                    }
                }

            }
            catch
            {
                //failed to output file; a backup already made is moved back
                if (writer != null)
                {
                    writer.Close();
                }
                if (overWriteMode && string.Empty != mode)
                {
                    ChangeBackupFileStatus(filePath, ref mode, false, tabID, true);
                }
                return (STC_WDN_DATA_SAVE_ERR_OTHER);
            }
            finally
            {
                //close filestream
                if (writer != null)
                {
                    writer.Close();
                }
            }

            return (ret);
        }
    }
}
