using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Mileria.GXW3.Resource.StringTable.Managed;

using C1.Win.C1FlexGrid;

using static Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR.MakeWaveformCommon;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
    /// <summary>
    /// The csv file operation class to input / output of the make waveform data
    /// </summary>
    public class  MakeWaveformCsvData
    {
        #region Member variables

        /// <summary>
        /// Result code (success)
        /// </summary>
        private readonly uint SUCCESS = MakeWaveformCommon.SUCCESS;

        /// <summary>
        /// Result code (failed to open the data input file)
        /// </summary>
        private const uint STC_CSV_INPUT_NOT_OPEN = MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN_CSV;

        /// <summary>
        /// Result code (failed to check of read setting data item)
        /// </summary>
        private const uint STC_DATA_LOAD_ERR_RW_VALIDATION_CHECK_NG = MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV;

        /// <summary>
        /// Result code (no data to output)
        /// </summary>
        private const uint STC_DATA_SAVE_ERR_RW_OTHER = MakeWaveformCommon.WF_DATA_ERROR_NODATA;
        
        /// <summary>
        /// The maximum number of waveform channel
        /// </summary>
        private readonly int WF_CH_NUM_MAX = MakeWaveformCommon.CHANNEL_MAX;
        
        /// <summary>
        /// The number of waveform channel(4ch)
        /// </summary>
        private readonly int WF_CH_NUM_4CH = MakeWaveformCommon.CHANNEL_4CH;

        /// <summary>
        /// The range of reference value of digital value
        /// </summary>
        private readonly int WFDIGITAL_MIN = MakeWaveformCommon.WF_DIGITAL_MIN;
        private readonly int WFDIGITAL_MAX = MakeWaveformCommon.WF_DIGITAL_MAX;

        /// <summary>
        /// The range of the output waveform point number
        /// </summary>
        private readonly int WFPTSIZE_MIN = MakeWaveformCommon.WF_PTSIZE_MIN;
        private readonly int WFPTSIZE_MAX = MakeWaveformCommon.WF_PTSIZE_MAX;

        /// <summary>
        /// The range of the waveform point number
        /// </summary>
        private readonly int WFPTNO_NON = MakeWaveformCommon.WF_PTNO_NON;
        private readonly int WFPTNO_MIN = MakeWaveformCommon.WF_PTNO_MIN;
        private readonly int WFPTNO_MAX = MakeWaveformCommon.WF_PTNO_MAX;

        /// <summary>
        /// The range of the waveform data settings mode
        /// </summary>
        private readonly int WFOUTPUTWFSETTINGMODE_MIN = MakeWaveformCommon.WF_OUTPUTWFSETTINGMODE_MIN;
        private readonly int WFOUTPUTWFSETTINGMODE_MAX = MakeWaveformCommon.WF_OUTPUTWFSETTINGMODE_MAX;

        /// <summary>
        /// The range of the outputting maneuver data settings mode
        /// </summary>
        private readonly int WFSTDATASETTING_MIN = MakeWaveformCommon.WF_STDATASETTING_MIN;
        private readonly int WFSTDATASETTING_MAX = MakeWaveformCommon.WF_STDATASETTING_MAX;

        /// <summary>
        /// The range of the start address
        /// </summary>
        private readonly int WFPTSTARTADD_MIN = MakeWaveformCommon.WF_STARTADDR_MIN;
        /// <summary>
        /// Not readonly because UpdateWaveformArea reloads it from MakeWaveformCommon.
        /// </summary>
        private int WFPTSTARTADD_MAX = MakeWaveformCommon.WF_STARTADDR_MAX;

        /// <summary>
        /// The range of the output count setting
        /// </summary>
        private readonly int WFOUTPUTCOUNT_MIN = MakeWaveformCommon.WF_OUTPUTCOUNT_UNLIMIT;
        private readonly int WFOUTPUTCOUNT_MAX = MakeWaveformCommon.WF_OUTPUTCOUNT_MAX;

        /// <summary>
        /// The range of the covery cycle constant abount automatic regeneration
        /// </summary>
        private readonly int WFOUTPUTCOVCYCLECONSTANT_MIN = MakeWaveformCommon.WF_OUTPUTCOVCYCLECONSTANT_MIN;
        private readonly int WFOUTPUTCOVCYCLECONSTANT_MAX = MakeWaveformCommon.WF_OUTPUTCOVCYCLECONSTANT_MAX;
        
        /// <summary>
        /// Cached copies of the last imported or exported data; the CSV builders read only from
        /// these.
        /// </summary>
        private List<WfChSetting> m_wfFChData;
        private List<WaveInfEx> m_wfPtData;
        private ushort m_mfDataCount;
        
        //for Csv
        private readonly string RETURN_CODE = "\r\n";
        #endregion

        #region Public methods

        /// <summary>
        /// Import the data from waveformChSetting.csv( waveformPtSetting.csv)
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="wfChData">the ch setting data of waveform</param>
        /// <param name="wfPtData">the point setting data of waveform</param>
        /// <param name="unitInfo">profile info</param>
        /// <returns>
        /// SUCCESS Success
        /// STC_CSV_INPUT_NOT_OPEN(0x00FFFF08) Failed to open the data input file
        /// STC_DATA_LOAD_ERR_RW_VALIDATION_CHECK_NG(0x00FFFF09) Failed to check of read setting data item</returns>
        public uint ImportFileToCSVData(string filePath, ref List<WfChSetting> wfChData, ref List<WaveInfEx> wfPtData, ProfileUnitInfo unitInfo)
        {
            // Any conversion, parse or index error inside returns the validation error code.
            Microsoft.VisualBasic.FileIO.TextFieldParser parser = null;
            try
            {

                uint ret = SUCCESS;
                var wfChDataStr = new List<WfChSetting>();
                var wfdataStr = new List<Int16>();
                var wfPtDataStr = new List<WaveInfEx>();

                uint mfDataCount = 0;

                try
                {
                    // Opens the CSV file
                    parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(filePath);
                }
                catch
                {
                    // Failed to open the data input file
                    return (STC_CSV_INPUT_NOT_OPEN);
                }

                // Sets the separator of the CSV file
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(",");

                // Reads all the lines of the file in a loop
                string[] cols;

                // Obtains waveformChSetting.csv
                cols = parser.ReadFields();

                // One entry per channel; the CSV rows below fill these by column index, so a row
                // longer than this array throws.
                WfChSetting[] waveCh = new WfChSetting[WF_CH_NUM_MAX];


                // outputWfStDataSettingMode
                for (int idx = 0; idx < cols.Length; idx++)
                {
                    // Point numbers are 1-based text: column 0 gets "1".
                    int idx2 = idx + 1;
                    waveCh[idx].wfPtNo = idx2.ToString();
                    waveCh[idx].outputWfStDataSettingMode = Convert.ToUInt16(cols[idx]);
                }

                cols = parser.ReadFields();
                // outputWfStDataSetting
                for (int idx = 0; idx < cols.Length; idx ++)
                {
                    waveCh[idx].outputWfStDataSetting = Convert.ToInt16(cols[idx]);
                }

                cols = parser.ReadFields();
                // Each 32-bit value is stored as two columns, upper 16 bits then lower, so two
                // entries per channel. Example: columns 1,16 give (1 << 16) + 16 = 65552.
                int[] wfStartAddress = new int[WF_CH_NUM_MAX * 2];
                // WfStartAddress
                for (int idx = 0; idx < cols.Length; idx ++)
                {
                    wfStartAddress[idx] = Convert.ToInt32(cols[idx]);
                }
                for (int idx = 0; idx < WF_CH_NUM_MAX; idx++)
                {
                    int idx2 = idx * 2;
                    waveCh[idx].wfPtStartAddress = (wfStartAddress[idx2] << 16) + wfStartAddress[idx2 + 1];
                }

                cols = parser.ReadFields();
                // WFPtSize
                for (int idx = 0; idx < cols.Length; idx ++)
                {
                    // Reuses the same buffer for the size row, which has the same two-column
                    // split.
                    wfStartAddress[idx] = Convert.ToInt32(cols[idx]);
                }
                for (int idx = 0; idx < WF_CH_NUM_MAX; idx++)
                {
                    int idx2 = idx * 2;
                    waveCh[idx].wFPtSize = (wfStartAddress[idx2] << 16) + wfStartAddress[idx2 + 1];
                    // A size of 0 means the channel has no pattern, so its point number is
                    // cleared.
                    if (0 == waveCh[idx].wFPtSize)
                    {
                        // waveform point number is set to initial
                        waveCh[idx].wfPtNo = "";
                    }
                }

                cols = parser.ReadFields();
                // outputWFCount
                for (int idx = 0; idx < cols.Length; idx ++)
                {
                    waveCh[idx].outputWFCount = Convert.ToInt16(cols[idx]);
                }

                cols = parser.ReadFields();
                // outputWFCovCycleConstant
                for (int idx = 0; idx < cols.Length; idx ++)
                {
                    waveCh[idx].outputWFCovCycleConstant = Convert.ToUInt16(cols[idx]);
                }

                for (int idx = 0; idx < waveCh.Length; idx++ )
                {
                    wfChDataStr.Add(waveCh[idx]);
                }

                m_mfDataCount = (ushort)wfChDataStr.Count;

                // Obtains waveformPtSetting.csv
                cols = parser.ReadFields();
                while (false == parser.EndOfData)
                {
                    cols = parser.ReadFields();
                    wfdataStr.Add(Convert.ToInt16(cols[0]));
                }

                mfDataCount = (uint)wfdataStr.Count;

                //check the data Setting
                ret = CheckReadDataForCSV(ref wfChDataStr, ref wfdataStr, ref mfDataCount, unitInfo.chNum);

                if (SUCCESS == ret)
                {
                    ret = MakeWFPtDataForCSV(ref wfChDataStr, ref wfdataStr, ref wfPtDataStr);

                    if (SUCCESS == ret)
                    {
                        // New lists are made so the cache and the caller's lists are separate list
                        // instances.
                        m_wfFChData = new List<WfChSetting>(wfChDataStr);
                        m_wfPtData = new List<WaveInfEx>(wfPtDataStr);
                        wfChData = new List<WfChSetting>(wfChDataStr);
                        wfPtData = new List<WaveInfEx>(wfPtDataStr);
                    }
                    else
                    {
                        // Failed to check of read setting data item
                        ret = STC_DATA_LOAD_ERR_RW_VALIDATION_CHECK_NG;                        
                    }
                }
                else
                {
                    // Failed to check of read setting data item
                    ret = STC_DATA_LOAD_ERR_RW_VALIDATION_CHECK_NG;                        
                }

                parser.Close();

                return ret;
                
            }
            catch
            {
                // The file is closed here too, so it is not left locked.
                if (parser != null)
                {
                    parser.Close();
                }
                return STC_DATA_LOAD_ERR_RW_VALIDATION_CHECK_NG;
            }
        }

        /// <summary>
        /// Export the data to waveformChSetting.csv( waveformPtSetting.csv)
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="overWriteMode">Backup file operation use a flag</param>
        /// <param name="wfChData">the ch setting data of waveform</param>
        /// <param name="wfPtData">the point setting data of waveform</param>
        /// <returns>
        /// SUCCESS Success
        /// STC_DATA_SAVE_ERR_RW_OTHER(0x00FFFF06) No data to output
        /// Otherwise the result of the backup file operation</returns>
        public uint ExportFileToCSVData(string filePath, bool overWriteMode, List<WfChSetting> wfChData, List<WaveInfEx> wfPtData)
        {

            // Both lists must be non-empty; otherwise nothing is written.
            if (wfChData.Count == 0)
            {
                return (STC_DATA_SAVE_ERR_RW_OTHER);
            }
            if (wfPtData.Count == 0)
            {
                return (STC_DATA_SAVE_ERR_RW_OTHER);
            }

            m_wfFChData = new List<WfChSetting>(wfChData);
            m_wfPtData = new List<WaveInfEx>(wfPtData);


            uint ret = SUCCESS;
            string mode = "";
            string wfChWriteData = "";
            string wfPtWriteData = "";

            //For TabID
            StringTable stc = StringTable.CreateStringTable(this);

            String tabID = stc.GetString(GXW3StringID.ST_TABID_UNITTOOL);

            if (true == overWriteMode)
            {
                // Taken before writing; mode receives the state used to finish the backup
                // afterwards.
                ret = ChangeBackupFileStatus(filePath, ref mode, true, tabID, false);                
            }

            //Create the data to write to ch dataCSV
            if (SUCCESS == ret)
            {
                ret = CreateWriteChDataForCSV(ref wfChWriteData);
            }

            //Create the data to write to Pt dataCSV
            if (SUCCESS == ret)
            {
                ret = CreateWritePtDataForCSV(ref wfPtWriteData);
            }

            // Exports waveformChSetting.csv/ waveformPtSetting.csv
            StreamWriter stream = new StreamWriter(filePath, true);
            stream.Write(wfChWriteData);
            stream.Write(wfPtWriteData);
            stream.Close();
            // The backup step is only finished when one was started (mode not empty); the last
            // argument is true when building the data failed.
            if (true == overWriteMode && string.Empty != mode)
            {
                if (SUCCESS == ret)
                {
                    ret = ChangeBackupFileStatus(filePath, ref mode, false, tabID, false);
                }
                else
                {
                    ret = ChangeBackupFileStatus(filePath, ref mode, false, tabID, true);
                }
            }

            return (ret);
        }

        /// <summary>
        /// UpdateWaveformArea
        /// </summary>
        public void UpdateWaveformArea()
        {
            // Reloads the upper limit, which MakeWaveformCommon can change.
            WFPTSTARTADD_MAX = MakeWaveformCommon.WF_STARTADDR_MAX;
        }

        #endregion
        
        #region Private methods

        /// <summary>
        /// Create the data to write to ch dataCSV
        /// </summary>
        /// <param name="writeStr">the output data row to waveformChSetting.CSV file</param>
        /// <returns>
        /// SUCCESS Success</returns>
        private uint CreateWriteChDataForCSV(ref string writeStr)
        {
            uint ret = SUCCESS;

            string buf;
            string strOutputWfStDataSettingMode = "";
            string strOutputWfStDataSetting = "";
            string strWfPtStartAddress = "";
            string strWFPtSize = "";
            string strOutputWFCount = "";
            string strOutputWFCovCycleConstant = "";

            uint upperValue = 0;
            uint lowerValue = 0;

            // Requires the cached channel list to hold at least WF_CH_NUM_MAX entries.
            for (uint i = 0; i < (uint)WF_CH_NUM_MAX; i++)
            {

                WfChSetting wfCh = m_wfFChData[(int)i];

                // outputWfStDataSettingMode (UINT16)
                buf = wfCh.outputWfStDataSettingMode.ToString() + MakeWaveformCommon.SEPARATOR;
                strOutputWfStDataSettingMode += buf;

                // outputWfStDataSetting (INT16)
                buf = wfCh.outputWfStDataSetting.ToString() + MakeWaveformCommon.SEPARATOR;
                strOutputWfStDataSetting += buf;

                // wfPtStartAddress (UINT32)
                upperValue = ((uint)wfCh.wfPtStartAddress >> 16);
                lowerValue = (uint)(wfCh.wfPtStartAddress & 0x0000FFFF);
                buf = upperValue.ToString() + MakeWaveformCommon.SEPARATOR + lowerValue.ToString() + MakeWaveformCommon.SEPARATOR;
                strWfPtStartAddress += buf;

                // wFPtSize (UINT32)
                upperValue = ((uint)wfCh.wFPtSize >> 16);
                lowerValue = (uint)(wfCh.wFPtSize & 0x0000FFFF);
                buf = upperValue.ToString() + MakeWaveformCommon.SEPARATOR + lowerValue.ToString() + MakeWaveformCommon.SEPARATOR;
                strWFPtSize += buf;

                // outputWFCount (INT16)
                buf = wfCh.outputWFCount.ToString() + MakeWaveformCommon.SEPARATOR;
                strOutputWFCount += buf;

                // outputWFCovCycleConstant (UINT16)
                buf = wfCh.outputWFCovCycleConstant.ToString() + MakeWaveformCommon.SEPARATOR;
                strOutputWFCovCycleConstant += buf;
            }
            //last column comma removal and line change
            strOutputWfStDataSettingMode = strOutputWfStDataSettingMode.Substring(0, strOutputWfStDataSettingMode.Length - 1);
            strOutputWfStDataSetting = strOutputWfStDataSetting.Substring(0, strOutputWfStDataSetting.Length - 1);
            strWfPtStartAddress = strWfPtStartAddress.Substring(0, strWfPtStartAddress.Length - 1);
            strWFPtSize = strWFPtSize.Substring(0, strWFPtSize.Length - 1);
            strOutputWFCount = strOutputWFCount.Substring(0, strOutputWFCount.Length - 1);
            strOutputWFCovCycleConstant = strOutputWFCovCycleConstant.Substring(0, strOutputWFCovCycleConstant.Length - 1);

            strOutputWfStDataSettingMode += RETURN_CODE;
            strOutputWfStDataSetting += RETURN_CODE;
            strWfPtStartAddress += RETURN_CODE;
            strWFPtSize += RETURN_CODE;
            strOutputWFCount += RETURN_CODE;
            strOutputWFCovCycleConstant += RETURN_CODE;

            writeStr += strOutputWfStDataSettingMode;
            writeStr += strOutputWfStDataSetting;
            writeStr += strWfPtStartAddress;
            writeStr += strWFPtSize;
            writeStr += strOutputWFCount;
            writeStr += strOutputWFCovCycleConstant;

            // Adds 93 empty lines after the six setting rows, so the channel section spans 99
            // lines before the point data.
            for( int i = 7; i <= 99; i++)
            {
                writeStr += RETURN_CODE;
            }

            return (ret);
        }

        /// <summary>
        /// Create the data to write to Pt dataCSV
        /// </summary>
        /// <param name="writeStr">the output data row to waveformPtSetting.CSV file</param>
        /// <returns>
        /// SUCCESS Success</returns>
        private uint CreateWritePtDataForCSV(ref string writeStr)
        {
            List<string> adrNo = new List<string>();
            List<int> outPutWfSize = new List<int>();
            List<int> addrStart = new List<int>();
            List<int> digitalSum = new List<int>();

            List<ushort> ptWfNoAry = new List<ushort>();
            WavePoint wPt;
            WaveInfEx writeWPt;

            List<ushort> wfNoAry = new List<ushort>();

            List<ushort> wfNoAryTmp = new List<ushort>();

            string curAdrNo = "";
            string tmpAdrNo = "";

            string curWriteStr = "";

            uint ret = SUCCESS;

            // The necessity of output WF setting
            bool outFlag = false;

            int curAddrStart = 0;
            int curOutputSize = 0;
            int curDigitalSum = 0;

            int tmpAddrStart = 0;
            int tmpOutputSize = 0;

            int writeAllSize = 0;

            //Get the waveform setting data for the no.1 ch
            GetChWfNoData(m_wfFChData, 1, ref curAdrNo);
            GetChData(m_wfFChData, 1, ChSetItemNum.WF_PT_START_ADDRESS, ref curAddrStart);
            GetChData(m_wfFChData, 1, ChSetItemNum.WF_PT_SIZE, ref curOutputSize);

            adrNo.Add(curAdrNo);
            addrStart.Add(curAddrStart);
            outPutWfSize.Add(curOutputSize);

            //For the no.2 ch and later (duplicate check)
            for (uint chNumber = 2; chNumber <= m_wfFChData.Count; chNumber++)
            {
                wfNoAry.Clear();
                wfNoAryTmp.Clear();

                //Get the waveform setting data
                GetChWfNoData(m_wfFChData, chNumber, ref curAdrNo);
                GetChData(m_wfFChData, chNumber, ChSetItemNum.WF_PT_START_ADDRESS, ref curAddrStart);
                GetChData(m_wfFChData, chNumber, ChSetItemNum.WF_PT_SIZE, ref curOutputSize);

                // Conversion of Wf No data
                CnvWfPtNoStrToValueData(curAdrNo, ref wfNoAry);
                outFlag = true;

                for (int i = 0; i < adrNo.Count; i++)
                {
                    tmpAdrNo = adrNo[i];
                    tmpAddrStart = addrStart[i];
                    tmpOutputSize = outPutWfSize[i];

                    wfNoAryTmp.Clear();

                    //to the waveform number array
                    CnvWfPtNoStrToValueData(tmpAdrNo, ref wfNoAryTmp);

                    if ((wfNoAryTmp.Count == wfNoAry.Count)
                        && (false == CompPtData(wfNoAryTmp, wfNoAry))
                        && (tmpAddrStart == curAddrStart)
                        && (tmpOutputSize == curOutputSize))
                    {
                        //Does not carry out
                        outFlag = false;
                    }
                }
                if (true == outFlag)
                {
                    adrNo.Add(curAdrNo);
                    addrStart.Add(curAddrStart);
                    outPutWfSize.Add(curOutputSize);
                }
            }

            //To add up the point number
            for (int i = 0; i < adrNo.Count; i++)
            {
                // The total is the sum of the item-4 values of the distinct entries.
                writeAllSize += outPutWfSize[i];
            }

            //first setting creation
            uint writeUpperValue = 0;
            uint writeLowerValue = 0;

            // Written as an upper,lower pair. Example: 70000 becomes "1,4464".
            writeUpperValue = ((uint)writeAllSize >> 16);
            writeLowerValue = (uint)(writeAllSize & 0x0000FFFF);
            curWriteStr = writeUpperValue.ToString() + MakeWaveformCommon.SEPARATOR + writeLowerValue.ToString() + RETURN_CODE;

            writeStr += curWriteStr;

            //Point waveform not set do not output(all part blank)
            if (writeAllSize > 0)
            {
                for (int i = 0; i < adrNo.Count; i++)
                {
                    curAdrNo = "";
                    curAddrStart = 0;
                    curDigitalSum = 0;
                    ptWfNoAry.Clear();

                    curAdrNo = adrNo[i];
                    curAddrStart = addrStart[i];
                    curOutputSize = outPutWfSize[i];

                    //Calculation of the digital value
                    curDigitalSum = curAddrStart - WFPTSTARTADD_MIN;

                    //Setting is not it then "00"
                    {
                        if (MakeWaveformCommon.WF_NON_DATA_STR != curAdrNo)
                        {
                            //the digit sort of the character string per byte and returns the result to the array
                            MakeWaveformCommon.CnvWfPtNoStrToValueData(curAdrNo, ref ptWfNoAry);

                            //Acquisition one by one
                            for (int j = 0; j < ptWfNoAry.Count; j++)
                            {
                                // Point numbers are 1-based, so number n reads entry n - 1.
                                writeWPt = m_wfPtData[ptWfNoAry[j] - 1];

                                // Runs from 1 to wfDataSize inclusive, so entry 0 is never written
                                // and the point list needs more than wfDataSize entries.
                                for (int k = 1; k  <= writeWPt.wavePtnInfo.wfDataSize; k++)
                                {
                                    wPt = writeWPt.graphPoint.wavePointAry[k];
                                    digitalSum.Add(wPt.yPos);
                                    curDigitalSum++;
                                }
                            }
                        }
                    }
                }
            }

            //Output the data row
            for (int i = 0; i < digitalSum.Count; i++)
            {
                // One sample per line, matching the import, which reads only the first column of
                // each row.
                curWriteStr = digitalSum[i].ToString() + RETURN_CODE;
                writeStr += curWriteStr;
            }

            return (ret);
        }



        #endregion

    }
}
