/*
 * Drives MakeWaveformDlgCtrl as the dialog does and reads results back through GetInfoStr and
 * GetPatternStr, both taking row then column. MakeCtrl builds the shared starting state. GridTexts
 * and Samples flatten a controller's grids and a pattern's points, so two controllers can be
 * compared after a round trip through a .wda file, a CSV file or device memory. Each test writes
 * to its own random temp path and deletes it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR;
using Mileria.GXW3.Entity.Managed.Base.ProjectInfo.Project;
using Xunit;
using static Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR.MakeWaveformCommon;

namespace MakeWaveform.Tests
{
    // The jobs of the main dialog, through MakeWaveformDlgCtrl as the dialog joins it.
    public class MakeWaveformDlgCtrlTests
    {
        // Pattern 1: 5 points, pattern 2: 3 points; channel 1 outputs pattern 1 at 10000,
        // channel 2 pattern 2 at 10005, the other channels nothing.
        internal static MakeWaveformDlgCtrl MakeCtrl(int chNum = 8)
        {
            // Called in the order the dialog uses: Initialize, then the unit type, then the data.
            MakeWaveformDlgCtrl ctrl = new MakeWaveformDlgCtrl();
            Assert.True(ctrl.Initialize());
            ctrl.SetUnitType(UnitName(chNum));

            var areas = new List<WfChSetting>
            {
                new WfChSetting { wfPtStartAddress = 10000, wFPtSize = 5 },
                new WfChSetting { wfPtStartAddress = 10005, wFPtSize = 3 },
            };
            // Eight samples for the 5 + 3 points of the two areas; MakeWFPtDataForCSV turns them
            // into the patterns.
            var samples = new List<short> { 0, 8000, 16000, 8000, 0, -100, -200, -32000 };
            var patterns = new List<WaveInfEx>();
            Assert.Equal(SUCCESS, MakeWFPtDataForCSV(ref areas, ref samples, ref patterns));
            // The element is read into a local, changed and stored back, which is what makes the
            // name and comment stick if WaveInfEx is a value type.
            WaveInfEx first = patterns[0];
            first.wavePtnInfo.wfPtName = "Ramp";
            first.wavePtnInfo.wfPtComment = "up and down";
            patterns[0] = first;

            var channels = new List<WfChSetting>();
            // Channels 1 and 2, when the unit has them, use the pattern with their own number, and
            // channel 2 starts at 10005, right after channel 1's 5 points from 10000. Channels
            // past chNum get all zeros; the rest stay unused at 10000 with count 1 and cycle 1.
            // For chNum 4, channel 3 gets "", 10000, 0, 1, 1 and channel 5 gets "", 0, 0, 0, 0.
            for (int ch = 1; ch <= CHANNEL_MAX; ch++)
            {
                bool used = ch <= 2 && ch <= chNum;
                bool masked = ch > chNum;
                channels.Add(new WfChSetting
                {
                    wfPtNo = used ? ch.ToString() : "",
                    wfPtStartAddress = masked ? 0 : (ch == 2 ? 10005 : 10000),
                    wFPtSize = used ? areas[ch - 1].wFPtSize : 0,
                    outputWFCount = masked ? 0 : 1,
                    outputWFCovCycleConstant = masked ? 0 : 1,
                });
            }
            ctrl.SetImportData(channels, patterns);
            return ctrl;
        }

        internal static string UnitName(int chNum)
        {
            var units = new List<ProfileUnitInfo>();
            new MakeWaveformProfile().GetUnitInfoList(ref units);
            // First throws if the profile lists no unit with that channel count.
            return units.First(u => u.chNum == chNum).unitInfo.szTypeName;
        }

        // Everything both grids show.
        internal static List<string> GridTexts(MakeWaveformDlgCtrl ctrl)
        {
            var texts = new List<string>();
            for (int col = 1; col <= CHANNEL_MAX; col++)
                for (int row = 1; row <= 7; row++)
                    texts.Add(ctrl.GetInfoStr(row, col));
            for (int col = 1; col <= WF_PTNO_MAX; col++)
                for (int row = 2; row <= 5; row++)
                    texts.Add(ctrl.GetPatternStr(row, col));
            return texts;
        }

        static int[] Samples(MakeWaveformDlgCtrl ctrl, int col)
        {
            var waveInf = new WaveInfEx();
            ctrl.GetWaveInfoData(col, ref waveInf);
            // The first entry of wavePointAry is skipped and the next wfDataSize are taken, so the
            // samples sit at indexes 1 to wfDataSize; for pattern 2 of MakeCtrl that gives three
            // values.
            return waveInf.graphPoint.wavePointAry.Skip(1).Take(waveInf.wavePtnInfo.wfDataSize).Select(p => p.yPos).ToArray();
        }

        static string TempFile(string ext)
        {
            // A random name keeps tests apart, so a search for the name plus * finds only one
            // test's files.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ext);
        }

        [Fact]
        public void ChannelEditGivesSizesErrorCellsCountsAndOver()
        {
            MakeWaveformDlgCtrl ctrl = MakeCtrl();
            var errors = new List<MakeWaveformDlgCtrl.CellListItem>();
            int dataCount = 0, freeCount = 0;

            // false with no error cells means nothing runs past the end; 8 is the 5 + 3 points of
            // both patterns, and the free count is what is left of WF_PTSIZE_MAX.
            Assert.False(ctrl.CheckAndCountData(ref dataCount, ref freeCount, ref errors));
            Assert.Empty(errors);
            Assert.Equal(8, dataCount);
            Assert.Equal(WF_PTSIZE_MAX - 8, freeCount);

            // Channel 3 outputs patterns 1 and 2 after them; its size follows.
            ctrl.SetChannelData(1, 3, "1-2");
            ctrl.SetChannelData(4, 3, "10008");
            // Row 5 is the size: the 5 + 3 points of patterns 1 and 2.
            Assert.Equal("8", ctrl.GetInfoStr(5, 3));
            // Channel 4 repeats channel 1's area: counted once.
            ctrl.SetChannelData(1, 4, "1");
            // Channel 5 names an empty pattern.
            ctrl.SetChannelData(1, 5, "1,3");
            // The size row of channel 3 cannot be edited, as it follows from the patterns.
            Assert.False(ctrl.IsEditableChSetting(5, 3));

            errors.Clear();
            Assert.False(ctrl.CheckAndCountData(ref dataCount, ref freeCount, ref errors));
            // 16 is 8 for channels 1 and 2 plus 8 for channel 3 at 10008, with channel 4 adding
            // none. The only error cell is row 1 of channel 5, its pattern numbers, and an error
            // cell alone still gives false.
            Assert.Equal(16, dataCount);
            Assert.Equal(new[] { "1,5" }, errors.Select(e => e.rowNo + "," + e.colNo));

            // Channel 2's area now runs past the end of the waveform data area.
            ctrl.SetChannelData(4, 2, "89999");
            errors.Clear();
            // Three points from 89999 run past the end, so the result turns true and channel 2's
            // start address cell is among the errors.
            Assert.True(ctrl.CheckAndCountData(ref dataCount, ref freeCount, ref errors));
            Assert.Contains(errors, e => e.rowNo == 4 && e.colNo == 2);

            // Delete gives the default back.
            ctrl.DeleteInChSetting(4, 2);
            Assert.Equal(WF_STARTADDR_MIN.ToString(), ctrl.GetInfoStr(4, 2));
            ctrl.DeleteInChSetting(1, 3);
            Assert.Equal("", ctrl.GetInfoStr(1, 3));
            Assert.Equal("0", ctrl.GetInfoStr(5, 3));
        }

        [Fact]
        public void TypedInputIsFilteredByRow()
        {
            MakeWaveformDlgCtrl ctrl = MakeCtrl();
            Assert.False(ctrl.IsIllegalInput(1, ',', "1"));
            Assert.False(ctrl.IsIllegalInput(1, '-', "2"));
            Assert.True(ctrl.IsIllegalInput(1, 'a', ""));
            Assert.False(ctrl.IsIllegalInput(3, '-', ""));
            Assert.True(ctrl.IsIllegalInput(3, '-', "-1"));
            Assert.True(ctrl.IsIllegalInput(4, '-', ""));
            Assert.False(ctrl.IsIllegalInput(4, '\b', "1"));
            Assert.Equal(9, ctrl.GetChSettingMaxLength(1));
            Assert.Equal(6, ctrl.GetChSettingMaxLength(3));
            Assert.Equal(4, ctrl.GetChSettingMaxLength(7));
        }

        [Fact]
        public void FourChannelUnitMasksChannelsFiveToEight()
        {
            MakeWaveformDlgCtrl ctrl = MakeCtrl();
            string name = UnitName(4);
            // SetUnitType returns the name it applied. On a 4-channel unit every row of channel 5
            // shows empty and channel 8 cannot be edited, while channel 1 keeps its pattern.
            Assert.Equal(name, ctrl.SetUnitType(name));
            for (int row = 1; row <= 7; row++)
            {
                Assert.Equal("", ctrl.GetInfoStr(row, 5));
                Assert.False(ctrl.IsEditableChSetting(row, 8));
            }
            Assert.Equal("1", ctrl.GetInfoStr(1, 1));

            // Back on 8 channels, channels 5-8 hold values in range again.
            ctrl.SetUnitType(UnitName(8));
            // Channel 8 held 10000 before the switch to 4 channels; after switching back it shows
            // WF_STARTADDR_MIN.
            Assert.Equal(WF_STARTADDR_MIN.ToString(), ctrl.GetInfoStr(4, 8));
            Assert.True(ctrl.IsEditableChSetting(4, 8));
        }

        [Fact]
        public void WdaSaveAndOpenGiveTheSameData()
        {
            MakeWaveformDlgCtrl ctrl = MakeCtrl(4);
            string path = TempFile(".wda");
            // MakeCtrl(4) makes the file carry the 4-channel unit. The file is then opened into a
            // controller set to 8 channels, and ReadWdaFile reports the file's unit through
            // unitType.
            Assert.Equal(SUCCESS, ctrl.WriteWdaFile(path));
            // A second save backs the file up and removes the backup.
            Assert.Equal(SUCCESS, ctrl.WriteWdaFile(path));
            // Only the file itself matches the name plus *, so the second save leaves no backup.
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(path), Path.GetFileName(path) + "*"));

            MakeWaveformDlgCtrl opened = new MakeWaveformDlgCtrl();
            Assert.True(opened.Initialize());
            opened.SetUnitType(UnitName(8));
            string unitType = "";
            Assert.Equal(SUCCESS, opened.ReadWdaFile(path, ref unitType));
            Assert.Equal(UnitName(4), unitType);
            Assert.Equal(GridTexts(ctrl), GridTexts(opened));
            // The pattern name survives a .wda round trip; in the CSV test it reads back empty.
            Assert.Equal("Ramp", opened.GetPatternStr(2, 1));
            Assert.Equal(Samples(ctrl, 2), Samples(opened, 2));

            // A write that fails after the backup was made puts the saved file back.
            byte[] saved = File.ReadAllBytes(path);
            var broken = new List<WfChSetting> { new WfChSetting { wfPtNo = null } };
            // One channel with a null pattern number and no patterns: the export fails with
            // WF_DATA_ERROR_FILE_OPEN, the bytes on disk equal the saved ones and no backup is
            // left.
            Assert.Equal(WF_DATA_ERROR_FILE_OPEN, new MakeWaveformWdaData().ExportFileToWFData(path, true, broken, new List<WaveInfEx>(), 1, 1));
            Assert.Equal(saved, File.ReadAllBytes(path));
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(path), Path.GetFileName(path) + "*"));
            File.Delete(path);
        }

        [Fact]
        public void WdaOfAnUnknownUnitOrBrokenFileIsRefused()
        {
            string path = TempFile(".wda");
            var channels = new List<WfChSetting>();
            var patterns = new List<WaveInfEx>();
            // The result is not checked here. The file carries 0x7777 in both last arguments, and
            // reading it is refused as a unit mismatch.
            new MakeWaveformWdaData().ExportFileToWFData(path, false, channels, patterns, 0x7777, 0x7777);
            MakeWaveformDlgCtrl ctrl = MakeCtrl();
            string unitType = "";
            Assert.Equal(WF_DATA_ERROE_UNIT_TYPE_NO_MATCH, ctrl.ReadWdaFile(path, ref unitType));

            // A three-byte file is refused as bad .wda data, and the controller still shows its
            // earlier pattern name.
            File.WriteAllBytes(path, new byte[] { 1, 0, 2 });
            Assert.Equal(WF_DATA_ERROR_DATA_WDA, ctrl.ReadWdaFile(path, ref unitType));
            Assert.Equal("Ramp", ctrl.GetPatternStr(2, 1));
            File.Delete(path);
        }

        [Fact]
        public void CsvWriteAndReadBackGiveTheSameData()
        {
            MakeWaveformDlgCtrl ctrl = MakeCtrl();
            string path = TempFile(".csv");
            Assert.Equal(SUCCESS, ctrl.WriteCsvFile(path));

            MakeWaveformDlgCtrl read = new MakeWaveformDlgCtrl();
            Assert.True(read.Initialize());
            read.SetUnitType(UnitName(8));
            Assert.Equal(SUCCESS, read.ReadCsvFile(path));
            for (int col = 1; col <= CHANNEL_MAX; col++)
                for (int row = 1; row <= 7; row++)
                    Assert.Equal(ctrl.GetInfoStr(row, col), read.GetInfoStr(row, col));
            Assert.Equal(Samples(ctrl, 1), Samples(read, 1));
            Assert.Equal(Samples(ctrl, 2), Samples(read, 2));
            Assert.Equal("", read.GetPatternStr(2, 1));

            // A 4-channel unit refuses a file with settings on channel 5.
            read.SetUnitType(UnitName(4));
            // The same file is refused once the unit has 4 channels, since channels 5 to 8 hold
            // 10000, 1, 1 rather than zeros.
            Assert.Equal(WF_DATA_ERROR_DATA_CSV, read.ReadCsvFile(path));
            File.Delete(path);
        }

        [Fact]
        public void DeviceMemoryWriteAndReadBackGiveTheSameData()
        {
            MakeWaveformDlgCtrl ctrl = MakeCtrl();
            string devMemName = GetDevMemElement()[0].Name;
            var channels = new List<WfChSetting>();
            var patterns = new List<WaveInfEx>();
            for (int ch = 1; ch <= CHANNEL_MAX; ch++)
            {
                channels.Add(new WfChSetting
                {
                    wfPtNo = ctrl.GetInfoStr(1, ch),
                    wfPtStartAddress = int.Parse(ctrl.GetInfoStr(4, ch)),
                    wFPtSize = int.Parse(ctrl.GetInfoStr(5, ch)),
                    outputWFCount = int.Parse(ctrl.GetInfoStr(6, ch)),
                    outputWFCovCycleConstant = int.Parse(ctrl.GetInfoStr(7, ch)),
                });
            }
            for (int col = 1; col <= WF_PTNO_MAX; col++)
            {
                var waveInf = new WaveInfEx();
                ctrl.GetWaveInfoData(col, ref waveInf);
                patterns.Add(waveInf);
            }
            var devMem = new MakeWaveformDevMemData();
            // Written from word 500; the length argument is the header of CH_DATA_LENGTH words
            // plus the 8 points.
            Assert.Equal(SUCCESS, devMem.WriteDeviceMemory(devMemName, 500, CH_DATA_LENGTH + 8, channels, patterns));

            var readChannels = new List<WfChSetting>();
            var readPatterns = new List<WaveInfEx>();
            Assert.Equal(SUCCESS, devMem.ReadDeviceMemory(devMemName, 500, ref readChannels, ref readPatterns, 8));
            MakeWaveformDlgCtrl read = new MakeWaveformDlgCtrl();
            Assert.True(read.Initialize());
            read.SetUnitType(UnitName(8));
            read.SetImportData(readChannels, readPatterns);
            for (int col = 1; col <= CHANNEL_MAX; col++)
                for (int row = 1; row <= 7; row++)
                    Assert.Equal(ctrl.GetInfoStr(row, col), read.GetInfoStr(row, col));
            Assert.Equal(Samples(ctrl, 1), Samples(read, 1));
            Assert.Equal(Samples(ctrl, 2), Samples(read, 2));

            // A value of whole 65535 blocks is split so that low + 1 + high * 65535 gives it back.
            channels[0] = new WfChSetting { wfPtNo = "", wfPtStartAddress = 131070 };
            // Channel 1 now has start address 131070, which is 2 * 65535.
            Assert.Equal(SUCCESS, devMem.WriteDeviceMemory(devMemName, 500, CH_DATA_LENGTH + 8, channels, patterns));
            var words = new List<DeviceMemoryData>();
            // Reads the words at offset 2 * CHANNEL_MAX from the head 500, where this test expects
            // channel 1's start address; only the rebuilt sum is checked, not how it was split.
            new MakeWaveformDevMemAdapter(devMemName).GetValue(500 + 2 * CHANNEL_MAX, 500 + 2 * CHANNEL_MAX + 2, ref words);
            Assert.Equal(131070, words[0].MemData[0] + 1 + words[1].MemData[0] * 65535);
        }

        [Fact]
        public void DeletingAPatternEmptiesItAndTheSizesFollow()
        {
            MakeWaveformDlgCtrl ctrl = MakeCtrl();
            // Returns true the first time and false once the pattern is already empty; channel 1,
            // which outputs pattern 1, then shows size 0.
            Assert.True(ctrl.DeleteWfPt(1));
            Assert.False(ctrl.DeleteWfPt(1));
            Assert.Equal("", ctrl.GetPatternStr(3, 1));
            Assert.Equal("0", ctrl.GetInfoStr(5, 1));
        }
    }
}
