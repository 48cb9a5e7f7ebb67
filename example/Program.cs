using System;
using System.Windows.Forms;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR;

namespace MakeWaveformExample
{
	// The host's part and no more: create the dialog, initialize it and show it.
	static class Program
	{
		[STAThread]
		static int Main()
		{
			Application.EnableVisualStyles();
			MakeWaveformDlg dlg = new MakeWaveformDlg();
			if( false == dlg.Initialize() )
			{
				return 1;
			}
			dlg.ShowDialog();
			return 0;
		}
	}
}
