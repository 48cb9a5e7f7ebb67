/*
 * Builds the WinForms dialogs without showing them and checks them through their controls, found
 * by name. MakeWaveformDlg is checked after Initialize for its unit list, grid headers, first
 * values and counters. MakeWaveformDevMemDlg is checked for its key filter, run by reflection
 * since no key is pressed, and for how it cleans the head device text and derives the write range.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR;
using Xunit;
using static Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR.MakeWaveformCommon;

namespace MakeWaveform.Tests
{
    // The dialogs as the host opens them (never shown: nothing would answer a modal window).
    public class MakeWaveformDlgTests
    {
        static T Find<T>(Control form, string name) where T : Control
        {
            // Controls.Find with true also searches nested controls, and Single fails unless
            // exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void DialogOpensWithUnitsGridsAndTexts()
        {
            using (MakeWaveformDlg dlg = new MakeWaveformDlg())
            {
                Assert.True(dlg.Initialize());

                ComboBox units = Find<ComboBox>(dlg, "comboUnitType");
                Assert.Equal(new[] { "AO-4CH", "AO-8CH" }, units.Items.Cast<object>().Select(o => o.ToString()));
                // The first unit is selected, so channel 5 below is masked.
                Assert.Equal("AO-4CH", units.Text);

                C1FlexGrid patterns = Find<C1FlexGrid>(dlg, "gridWavePattern");
                // The grid indexer takes row then column; row 0 and column 0 hold headers.
                Assert.Equal("Pattern No.", patterns[0, 0]);
                Assert.Equal("Comment", patterns[5, 0]);
                Assert.Equal("10", patterns[0, 10]);

                C1FlexGrid channels = Find<C1FlexGrid>(dlg, "gridChSetting");
                Assert.Equal("Start address", channels[4, 0]);
                Assert.Equal("CH1", channels[0, 1]);
                Assert.Equal("10000", channels[4, 1]);
                // AO-4CH masks channel 5.
                Assert.Equal("", channels[4, 5]);

                Assert.Equal("Save...", Find<Button>(dlg, "buttonFileSave").Text);
                // With no data yet, nothing is counted and all of WF_PTSIZE_MAX is free.
                Assert.Equal("0", Find<Label>(dlg, "labelDataCount").Text);
                Assert.Equal(WF_PTSIZE_MAX.ToString(), Find<Label>(dlg, "labelFreeCount").Text);
            }
        }

        [Fact]
        public void DeviceMemoryDialogTakesDigitsOnlyAndShowsTheWriteRange()
        {
            var channels = new List<WfChSetting>();
            for (int ch = 0; ch < CHANNEL_MAX; ch++)
                channels.Add(new WfChSetting { wfPtNo = ch == 0 ? "1" : "", wfPtStartAddress = 10000, wFPtSize = ch == 0 ? 5 : 0 });
            var patterns = new List<WaveInfEx>();
            using (var dlg = new MakeWaveformDevMemDlg(false, channels, patterns))
            {
                Assert.Contains("WaveData", Find<ComboBox>(dlg, "comboDevMemName").Items.Cast<object>());
                TextBox head = Find<TextBox>(dlg, "textHeadDevice");
                // The private key handler is called through reflection with the text box as
                // sender; Handled true means the key is dropped.
                MethodInfo keyPress = typeof(MakeWaveformDevMemDlg).GetMethod("textHeadDevice_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (char c in ".a-")
                {
                    var e = new KeyPressEventArgs(c);
                    keyPress.Invoke(dlg, new object[] { head, e });
                    Assert.True(e.Handled);
                }
                var digit = new KeyPressEventArgs('7');
                keyPress.Invoke(dlg, new object[] { head, digit });
                Assert.False(digit.Handled);

                // Header of CH_DATA_LENGTH words, then the 5 points; leading zeros go.
                head.Text = "00100";
                Assert.Equal("100", head.Text);
                // 100 to 204 inclusive is 105 words: CH_DATA_LENGTH plus the 5 points, so the
                // header is 100 words here.
                Assert.Equal("100 - 204", Find<Label>(dlg, "labelWriteDeviceRange").Text);
                // A paste passes no key filter: what is not a digit goes.
                head.Text = "1.5";
                Assert.Equal("15", head.Text);
                // 15 to 119 keeps the same 105 words.
                Assert.Equal("15 - 119", Find<Label>(dlg, "labelWriteDeviceRange").Text);
            }
        }
    }
}
