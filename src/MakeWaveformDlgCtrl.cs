/*
 * Backs the waveform dialog's grids with its data: the settings of CHANNEL_MAX channels,
 * WF_PTNO_MAX patterns, and one bitmap with its Graphics per pattern graph. Grid rows and columns
 * are 1-based, and column n maps to list index n-1. Initialize must run first, because every other
 * member reads the lists it builds. Each edit path (cell edits, pattern delete, pattern dialog,
 * file and device reads) ends in UpdateChSize, which sets each channel's size to the sum of the
 * data sizes of its patterns. Edits also set m_modified, which CanClose checks before it asks.
 * File selection and message display are static so the pattern dialog can share them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Mileria.GXW3.Resource.StringTable.Managed;
using Mileria.GXW3.Resource.Common;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
	/// <summary>
	/// 作成波形(Type:R) ダイアログ制御クラス
	/// </summary>
	public class MakeWaveformDlgCtrl
	{
		#region 定数

		// Size of one pattern graph: the graph cell of the pattern grid (170 x 100) inside its lines.
		private readonly int GRAPH_WIDTH	= 168;
		/// <summary>
		/// Both sizes are used only when Initialize creates the per-pattern bitmaps.
		/// </summary>
		private readonly int GRAPH_HEIGHT	= 98;

		// A .wda file keeps 9 characters of pattern numbers per channel.
		private readonly int WF_PTNO_STR_MAX	= 9;

		// Channel grid rows 1-7 are ENUM_WF_CHSETTING_CONTENTS 0-6.
		private readonly int ROW_WFPTNO		= 1;
		/// <summary>
		/// The channel grid shows this row as the combo item text, not as the mode number.
		/// </summary>
		private readonly int ROW_OUTPUTMODE	= 2;
		/// <summary>
		/// CheckAndCountData marks this row when a channel's area runs past the end of the pattern
		/// area.
		/// </summary>
		private readonly int ROW_STARTADDRESS	= 4;
		/// <summary>
		/// Not editable: UpdateChSize computes this row's value from the pattern numbers.
		/// </summary>
		private readonly int ROW_PTSIZE		= 5;
		/// <summary>
		/// Last row; IsEditableChSetting and GetGuidanceString return early for rows past it.
		/// </summary>
		private readonly int ROW_MAX		= 7;

		// String ids of the dialog's own strings (GXW3StringID.CustomizedIDBase + n)
		private const int STR_OUTPUT_MODE_ITEM	= 601;	// 601-603: output setting mode items
		private const int STR_GUIDANCE		= 700;	// 701-707: guidance of rows 1-7
		/// <summary>
		/// The message receives the allowed range as text such as "0 - 100".
		/// </summary>
		private const int STR_RANGE_ERROR	= 1001;
		/// <summary>
		/// Yes/No question; the message receives the name of the unit being selected.
		/// </summary>
		private const int STR_UNIT_CHANGE	= 1003;
		/// <summary>
		/// Yes/No question shown by CanClose, with an empty argument.
		/// </summary>
		private const int STR_CLOSE_CONFIRM	= 1004;
		/// <summary>
		/// Used for any error code not listed in ERROR_MESSAGE; the message still receives the code
		/// in hex.
		/// </summary>
		private const int STR_ERROR_OTHER	= 1100;

		// Message of each error code
		private static readonly Dictionary<uint, int> ERROR_MESSAGE = new Dictionary<uint, int>()
		{
			{ MakeWaveformCommon.WF_DATA_ERROR_NONUNIT,					1101 },
			{ MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN,				1105 },
			{ MakeWaveformCommon.WF_DATA_ERROR_NODATA,					1106 },
			{ MakeWaveformCommon.WF_DATA_ERROR_READONLY_DATA,			1107 },
			{ MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN_CSV,			1108 },
			{ MakeWaveformCommon.WF_DATA_ERROR_DATA_CSV,				1109 },
			{ MakeWaveformCommon.WF_DATA_ERROR_DATA_WDA,				1110 },
			{ MakeWaveformCommon.WF_DATA_ERROR_DATA_COMPARIBILITY,		1111 },
			{ MakeWaveformCommon.WF_DATA_ERROR_FILE_VER,				1113 },
			{ MakeWaveformCommon.WF_DATA_ERROR_FILE_REG_ACCESS_FAILD,	1118 },
			{ MakeWaveformCommon.WF_DATA_ERROR_FILE_REG_DEV_MEM_MAKE_DATA_SIZE_OVER,	1119 },
			{ MakeWaveformCommon.WF_DATA_ERROR_FILE_REG_ERROR_DEV_MEM_READ,	1120 },
			{ MakeWaveformCommon.WF_DATA_ERROE_UNIT_TYPE_NO_MATCH,		1124 },
			{ MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN_WDA,			1125 },
			{ MakeWaveformCommon.WF_DATA_ERROR_DATA_WDN,				1126 },
			{ MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN_WDN,			1127 },
		};

		// File dialog filter of each kind of file
		private const int STR_FILTER_WDA	= 1011;
		/// <summary>
		/// SelectFilePath's default, used for every mode that is not a single-pattern or .wda mode.
		/// </summary>
		private const int STR_FILTER_CSV	= 1012;
		/// <summary>
		/// Used for the single-pattern read and write modes.
		/// </summary>
		private const int STR_FILTER_WDN	= 1013;

		#endregion

		#region 内部クラス

		// セル位置 (エラー一覧用)
		public class CellListItem
		{
			/// <summary>
			/// Channel grid row (ROW_WFPTNO .. ROW_MAX).
			/// </summary>
			public int rowNo;
			/// <summary>
			/// 1-based channel column (channel index + 1).
			/// </summary>
			public int colNo;

			/// <summary>
			/// Collected by CheckAndCountData; the caller's list only grows.
			/// </summary>
			public CellListItem( int row, int col )
			{
				rowNo = row;
				colNo = col;
			}
		}

		#endregion

		#region フィールド

		// 対応ユニット一覧
		private List<MakeWaveformCommon.ProfileUnitInfo>	m_unitInfoList	= null;
		/// <summary>
		/// Source of the unit list and the unit names; created in Initialize.
		/// </summary>
		private MakeWaveformProfile						m_profile		= null;

		// 選択中ユニット (-1: 未選択)
		private int		m_unitIndex	= -1;

		// チャンネル設定 (CHANNEL_MAX) / 波形パターン (WF_PTNO_MAX)
		private List<MakeWaveformCommon.WfChSetting>	m_wfChData	= null;
		/// <summary>
		/// Index i holds pattern number i+1; Initialize and SetImportData both leave exactly
		/// WF_PTNO_MAX entries.
		/// </summary>
		private List<MakeWaveformCommon.WaveInfEx>		m_wfPtData	= null;

		// 波形グラフ描画リソース (パターンごと)
		private Bitmap[]	m_graphBitmap	= null;
		/// <summary>
		/// m_graphGraphics[i] draws on m_graphBitmap[i]; ReleaseResource disposes both and sets the
		/// arrays to null.
		/// </summary>
		private Graphics[]	m_graphGraphics	= null;

		// 最後に開く/保存してからの変更有無
		private bool	m_modified	= false;

		// リソース文字列
		private StringTable	m_stringTable	= null;

		#endregion

		#region 関数

		// 初期化
		public bool Initialize()
		{
			// 対応ユニット一覧を取得
			m_profile		= new MakeWaveformProfile();
			m_unitInfoList	= new List<MakeWaveformCommon.ProfileUnitInfo>();
			// The profile fills the list of units that can be selected.
			m_profile.GetUnitInfoList( ref m_unitInfoList );
			// Returns before anything else is built, so the lists, string table and bitmaps stay
			// null.
			if( 0 == m_unitInfoList.Count )
			{
				return false;
			}

			// Needed by GetOutputComboList and GetGuidanceString.
			m_stringTable = StringTable.CreateStringTable(this);

			// チャンネル設定/波形パターン初期化
			m_wfChData = new List<MakeWaveformCommon.WfChSetting>();
			for( int ch=0; ch<MakeWaveformCommon.CHANNEL_MAX; ch++ )
			{
				// Every channel starts with the default setting and no pattern number.
				m_wfChData.Add( GetDefaultChSetting() );
			}
			m_wfPtData = new List<MakeWaveformCommon.WaveInfEx>();
			for( int i=1; i<=MakeWaveformCommon.WF_PTNO_MAX; i++ )
			{
				// Pattern numbers run from 1 to WF_PTNO_MAX; each is stored at index number-1.
				m_wfPtData.Add( GetEmptyPattern(i) );
			}

			// 波形グラフ描画リソース
			m_graphBitmap	= new Bitmap[MakeWaveformCommon.WF_PTNO_MAX];
			m_graphGraphics	= new Graphics[MakeWaveformCommon.WF_PTNO_MAX];
			for( int i=0; i<MakeWaveformCommon.WF_PTNO_MAX; i++ )
			{
				m_graphBitmap[i]	= new Bitmap( GRAPH_WIDTH, GRAPH_HEIGHT );
				// Each Graphics draws only on its own bitmap.
				m_graphGraphics[i]	= Graphics.FromImage( m_graphBitmap[i] );
			}

			// With no unit selected, IsChannelInUse treats all CHANNEL_MAX channels as in use, and
			// the first SetUnitType does not count as a change.
			m_unitIndex	= -1;
			m_modified	= false;
			return true;
		}

		// 対応ユニット名一覧
		public void GetUnitList( out List<string> unitList )
		{
			unitList = new List<string>();
			m_profile.GetUnitList( ref unitList );
		}

		// ユニットタイプ変更。表示するユニット名を返す
		public string SetUnitType( string unitType )
		{
			// Matches the type name exactly; -1 when no unit has that name.
			int newIndex = m_unitInfoList.FindIndex( u => u.unitInfo.szTypeName == unitType );
			// An unknown name or the unit already selected changes nothing.
			if( -1 == newIndex || m_unitIndex == newIndex )
			{
				return GetUnitTypeName();
			}

			int chNum = m_unitInfoList[newIndex].chNum;
			// Asks only when a unit was already selected, the new unit has CHANNEL_4CH channels,
			// and a channel at index chNum or above that is in use under the current unit differs
			// from the default setting.
			if( 0 <= m_unitIndex && MakeWaveformCommon.CHANNEL_4CH == chNum && true == HasSettingsOver(chNum) )
			{
				// 設定が失われる場合は確認
				DialogResult ret = ShowMessageBox( GXW3StringID.CustomizedIDBase + STR_UNIT_CHANGE, unitType, MessageBoxButtons.YesNo );
				// Any answer but Yes keeps the current unit and its settings.
				if( DialogResult.Yes != ret )
				{
					return GetUnitTypeName();
				}
			}

			// The first selection after Initialize does not count as a change.
			if( 0 <= m_unitIndex )
			{
				m_modified = true;
			}
			m_unitIndex = newIndex;

			// 使用しないチャンネルは全て0、使用するチャンネルは範囲内の値
			for( int ch=0; ch<MakeWaveformCommon.CHANNEL_MAX; ch++ )
			{
				if( false == IsChannelInUse(ch) )
				{
					// A channel the new unit does not use is blanked to zeros with an empty
					// pattern number, which leaves its start address at 0.
					m_wfChData[ch] = new MakeWaveformCommon.WfChSetting() { wfPtNo = "" };
				}
				else if( 0 == m_wfChData[ch].wfPtStartAddress )
				{
					// A channel blanked under an earlier unit still has start address 0, so when
					// it comes back into use it gets the default setting.
					m_wfChData[ch] = GetDefaultChSetting();
				}
			}
			// The set of channels in use changed, so every channel's size is computed again.
			UpdateChSize();

			return GetUnitTypeName();
		}

		// 波形パターングリッドの表示文字列 (2:名称 3:点数 4:値範囲 5:コメント)
		public string GetPatternStr( int row, int col )
		{
			// col is the 1-based pattern number; a pattern with data size 0 shows blank in every
			// row.
			MakeWaveformCommon.WaveInfEx waveInf = m_wfPtData[col-1];
			if( 0 == waveInf.wavePtnInfo.wfDataSize )
			{
				return "";
			}

			switch( row )
			{
				case 2:
					return waveInf.wavePtnInfo.wfPtName;
				case 3:
					return waveInf.wavePtnInfo.wfDataSize.ToString();
				case 4:
					// Samples sit at index 1 to wfDataSize; index 0 is the origin.
					int min = int.MaxValue;
					int max = int.MinValue;
					// The loop stops at the data size or at the end of the point list, whichever
					// comes first.
					for( int i=1; i<=waveInf.wavePtnInfo.wfDataSize && i<waveInf.graphPoint.wavePointAry.Count; i++ )
					{
						min = Math.Min( min, waveInf.graphPoint.wavePointAry[i].yPos );
						max = Math.Max( max, waveInf.graphPoint.wavePointAry[i].yPos );
					}
					// When no sample was read (a data size above 0 but only the origin in the
					// list), min stays above max and the cell is blank; samples 5, -2 and 9 give
					// "-2 - 9".
					return ( min <= max ) ? ( min.ToString() + " - " + max.ToString() ) : "";
				case 5:
					return waveInf.wavePtnInfo.wfPtComment;
				default:
					return "";
			}
		}

		// チャンネル設定グリッドの表示文字列
		public string GetInfoStr( int row, int col )
		{
			// col is the 1-based channel number; unused channels show blank.
			int ch = col - 1;
			if( false == IsChannelInUse(ch) )
			{
				return "";
			}

			MakeWaveformCommon.WfChSetting setting = m_wfChData[ch];
			if( ROW_WFPTNO == row )
			{
				return setting.wfPtNo;
			}
			if( ROW_OUTPUTMODE == row )
			{
				string[] items = GetOutputComboList().Split('|');
				int mode = setting.outputWfStDataSettingMode;
				// The mode indexes the combo items; a mode outside them is shown as a number.
				return ( 0 <= mode && mode < items.Length ) ? items[mode] : mode.ToString();
			}

			int data = 0;
			// GetChData takes the 1-based channel number and the content index row-1.
			MakeWaveformCommon.GetChData( m_wfChData, (uint)col, (uint)(row - 1), ref data );
			return data.ToString();
		}

		// 出力設定モードのコンボリスト
		public string GetOutputComboList()
		{
			List<string> items = new List<string>();
			for( int mode=MakeWaveformCommon.WF_OUTPUTWFSETTINGMODE_MIN; mode<=MakeWaveformCommon.WF_OUTPUTWFSETTINGMODE_MAX; mode++ )
			{
				// Item text id is 601 + mode; SetChannelData maps the chosen text back through its
				// index in this list.
				items.Add( m_stringTable.GetString( GXW3StringID.CustomizedIDBase + STR_OUTPUT_MODE_ITEM + mode ) );
			}
			return string.Join( "|", items.ToArray() );
		}

		// 入力最大文字数
		public int GetChSettingMaxLength( int row )
		{
			if( ROW_WFPTNO == row )
			{
				return WF_PTNO_STR_MAX;
			}
			int min = 0;
			int max = 0;
			// Rows other than the pattern number get their limits from content index row-1.
			MakeWaveformCommon.GetCheckMinMaxData( (uint)(row - 1), ref min, ref max );
			// Counts the sign too: for a range of -100 .. 50 the limit is 4 characters.
			return Math.Max( min.ToString().Length, max.ToString().Length );
		}

		// 編集可能セル判定
		public bool IsEditableChSetting( int row, int col )
		{
			if( row < ROW_WFPTNO || ROW_MAX < row || col < 1 || MakeWaveformCommon.CHANNEL_MAX < col )
			{
				return false;
			}
			// The size follows the pattern numbers and is not typed.
			if( ROW_PTSIZE == row )
			{
				return false;
			}
			// Within range, a cell is editable only when the selected unit uses its channel.
			return IsChannelInUse( col - 1 );
		}

		// 入力文字判定 (true: 不正)
		public bool IsIllegalInput( int row, char keyChar, string text )
		{
			// Control keys such as backspace, and digits, are allowed in every row.
			if( char.IsControl(keyChar) || ( '0' <= keyChar && keyChar <= '9' ) )
			{
				return false;
			}
			if( ROW_WFPTNO == row )
			{
				// The pattern number row also allows the separators ',' and '-'.
				return ( ',' != keyChar && '-' != keyChar );
			}

			// A minus sign only where the range is negative, and only once.
			int min = 0;
			int max = 0;
			MakeWaveformCommon.GetCheckMinMaxData( (uint)(row - 1), ref min, ref max );
			// text is the cell's current text; a minus is allowed once when the row's minimum is
			// negative, though its position is not checked.
			if( '-' == keyChar && min < 0 && false == text.Contains("-") )
			{
				return false;
			}
			return true;
		}

		// 入力値をチャンネル設定に反映する
		public void SetChannelData( int row, int col, string str )
		{
			if( false == IsEditableChSetting(row, col) )
			{
				return;
			}
			int ch = col - 1;
			// The change is made on a local value and written back only if it differs.
			MakeWaveformCommon.WfChSetting setting = m_wfChData[ch];

			if( ROW_WFPTNO == row )
			{
				// Stored as typed; CheckAndCountData reports pattern numbers it cannot parse.
				setting.wfPtNo = str;
			}
			else if( ROW_OUTPUTMODE == row )
			{
				// Combo text is mapped back to its index; text not in the list changes nothing.
				int mode = Array.IndexOf( GetOutputComboList().Split('|'), str );
				if( -1 == mode )
				{
					return;
				}
				setting.outputWfStDataSettingMode = mode;
			}
			else
			{
				int min = 0;
				int max = 0;
				int value = 0;
				MakeWaveformCommon.GetCheckMinMaxData( (uint)(row - 1), ref min, ref max );
				// Non-numeric text and values outside min .. max are rejected alike.
				if( false == int.TryParse(str, out value) || value < min || max < value )
				{
					// The old value stays.
					ShowMessage( GXW3StringID.CustomizedIDBase + STR_RANGE_ERROR, min.ToString() + " - " + max.ToString() );
					return;
				}
				SetChValue( ref setting, row, value );
			}

			// Only a real change marks the data as modified and recomputes the sizes.
			if( false == setting.Equals(m_wfChData[ch]) )
			{
				m_wfChData[ch] = setting;
				m_modified = true;
				UpdateChSize();
			}
		}

		// セルの値を初期値に戻す
		public void DeleteInChSetting( int row, int col )
		{
			if( false == IsEditableChSetting(row, col) )
			{
				return;
			}
			MakeWaveformCommon.WfChSetting setting = m_wfChData[col-1];
			MakeWaveformCommon.WfChSetting initial = GetDefaultChSetting();
			if( ROW_WFPTNO == row )
			{
				setting.wfPtNo = initial.wfPtNo;
			}
			else
			{
				int data = 0;
				// Reads the row's default value from a one-channel list holding the default
				// setting, as channel 1.
				MakeWaveformCommon.GetChData( new List<MakeWaveformCommon.WfChSetting>() { initial }, 1, (uint)(row - 1), ref data );
				// Every row other than the pattern number, the output setting mode included, goes
				// through SetChValue.
				SetChValue( ref setting, row, data );
			}
			if( false == setting.Equals(m_wfChData[col-1]) )
			{
				m_wfChData[col-1] = setting;
				m_modified = true;
				UpdateChSize();
			}
		}

		// セルのカラー
		public void GetChSettingCellColor( int row, int col, ref Color foreColor, ref Color backColor )
		{
			if( false == IsEditableChSetting(row, col) )
			{
				// Rows that cannot be edited and channels not in use are masked.
				foreColor = MakeWaveformCommon.CELL_MASK_FORECOLOR;
				backColor = MakeWaveformCommon.CELL_MASK_BACKCOLOR;
			}
			else if( 1 == row % 2 )
			{
				foreColor = MakeWaveformCommon.CELL_NORMAL_FORECOLOR;
				backColor = MakeWaveformCommon.CELL_NORMAL_BACKCOLOR;
			}
			else
			{
				foreColor = MakeWaveformCommon.CELL_ALTERNATE_FORECOLOR;
				backColor = MakeWaveformCommon.CELL_ALTERNATE_BACKCOLOR;
			}
		}

		// エラーセルを集め、データ数/空き数を数える (true: オーバー)
		public bool CheckAndCountData( ref int dataCount, ref int freeCount, ref List<CellListItem> errorCellList )
		{
			bool over = false;
			// Parallel lists, one entry per distinct memory area found so far.
			List<List<ushort>>	areaPtNo	= new List<List<ushort>>();
			List<int>			areaStart	= new List<int>();
			List<int>			areaSize	= new List<int>();

			// errorCellList is not cleared; errors are added to what the caller passes in.
			dataCount = 0;
			for( int ch=0; ch<MakeWaveformCommon.CHANNEL_MAX; ch++ )
			{
				MakeWaveformCommon.WfChSetting setting = m_wfChData[ch];
				// Unused channels and channels without a pattern number are neither checked nor
				// counted.
				if( false == IsChannelInUse(ch) || string.Empty == setting.wfPtNo )
				{
					continue;
				}

				// パターン番号: 解析できない、または空/範囲外のパターン
				List<ushort> ptNoList = new List<ushort>();
				// GetWfPtNoList checks the range first, so the short-circuit keeps no-1 inside
				// m_wfPtData; such a channel is not counted and its start address is not checked.
				if( false == GetWfPtNoList(setting.wfPtNo, ptNoList) || ptNoList.Exists( no => 0 == m_wfPtData[no-1].wavePtnInfo.wfDataSize ) )
				{
					errorCellList.Add( new CellListItem(ROW_WFPTNO, ch+1) );
					continue;
				}

				// 開始アドレス: 領域外
				if( MakeWaveformCommon.WF_PTSIZE_MAX < setting.wfPtStartAddress - MakeWaveformCommon.WF_STARTADDR_MIN + setting.wFPtSize )
				{
					// The start address's offset from WF_STARTADDR_MIN plus the size must not pass
					// WF_PTSIZE_MAX: a channel that starts 10 above the minimum with a size of
					// WF_PTSIZE_MAX - 5 ends 5 past the area.
					errorCellList.Add( new CellListItem(ROW_STARTADDRESS, ch+1) );
					over = true;
				}

				// Channels with the same patterns, start address and size share one area.
				bool shared = false;
				for( int i=0; i<areaPtNo.Count; i++ )
				{
					// CompPtData returning false is taken to mean the two pattern lists are the
					// same.
					if( false == MakeWaveformCommon.CompPtData(areaPtNo[i], ptNoList) && areaStart[i] == setting.wfPtStartAddress && areaSize[i] == setting.wFPtSize )
					{
						shared = true;
						break;
					}
				}
				if( false == shared )
				{
					areaPtNo.Add( ptNoList );
					areaStart.Add( setting.wfPtStartAddress );
					areaSize.Add( setting.wFPtSize );
					// A shared area is counted once: two channels "1,2" at the same address with
					// size 300 add 300, not 600.
					dataCount += setting.wFPtSize;
				}
			}

			// freeCount never goes below 0.
			freeCount = Math.Max( 0, MakeWaveformCommon.WF_PTSIZE_MAX - dataCount );
			// true when any channel's area runs past the end or the distinct areas together exceed
			// WF_PTSIZE_MAX.
			return ( over || MakeWaveformCommon.WF_PTSIZE_MAX < dataCount );
		}

		// 使用チャンネルに波形パターン番号の設定がないか
		public bool IsNonSettingWFNo()
		{
			for( int ch=0; ch<MakeWaveformCommon.CHANNEL_MAX; ch++ )
			{
				if( true == IsChannelInUse(ch) && string.Empty != m_wfChData[ch].wfPtNo )
				{
					return false;
				}
			}
			// Also true when no channel is in use.
			return true;
		}

		// ガイダンス文字列
		public string GetGuidanceString( int row )
		{
			if( row < ROW_WFPTNO || ROW_MAX < row )
			{
				return "";
			}
			// Rows 1-7 give ids 701-707.
			return m_stringTable.GetString( GXW3StringID.CustomizedIDBase + STR_GUIDANCE + row );
		}

		// メッセージ表示
		public void ShowMessage( GXW3StringID id, string arg )
		{
			// The OK button makes ShowMessageBox use the Information icon.
			ShowMessageBox( id, arg, MessageBoxButtons.OK );
		}

		// 波形情報
		public void GetWaveInfoData( int col, ref MakeWaveformCommon.WaveInfEx waveInf )
		{
			waveInf = m_wfPtData[col-1];
		}

		// 波形グラフのビットマップ
		public Bitmap GetGraphBitmap( int col )
		{
			// The bitmap stays owned here; callers draw on it through GetGraphics.
			return m_graphBitmap[col-1];
		}

		// 波形グラフのGraphics
		public Graphics GetGraphics( int col )
		{
			return m_graphGraphics[col-1];
		}

		// 波形パターン削除 (true: 削除した)
		public bool DeleteWfPt( int col )
		{
			// An out-of-range column or an already empty pattern returns false and changes
			// nothing.
			if( col < 1 || MakeWaveformCommon.WF_PTNO_MAX < col || 0 == m_wfPtData[col-1].wavePtnInfo.wfDataSize )
			{
				return false;
			}
			// The empty pattern keeps its number.
			m_wfPtData[col-1] = GetEmptyPattern(col);
			m_modified = true;
			// Channels that named this pattern keep their text, lose its size, and are then
			// reported by CheckAndCountData.
			UpdateChSize();
			return true;
		}

		// W-FormDataPattern ダイアログ表示 (true: 変更あり)
		public bool ShowPtDialog( int col )
		{
			if( col < 1 || MakeWaveformCommon.WF_PTNO_MAX < col )
			{
				return false;
			}
			MakeWaveformCommon.WaveInfEx waveInf = m_wfPtData[col-1];
			bool ret;
			using( MakeWaveformPtDlg dlg = new MakeWaveformPtDlg() )
			{
				// A unit must be selected first, because m_unitIndex indexes the unit list.
				ret = dlg.EditPattern( col, ref waveInf, m_unitInfoList[m_unitIndex] );
			}
			if( true == ret )
			{
				// Only OK replaces the stored pattern.
				m_wfPtData[col-1] = waveInf;
				m_modified = true;
				UpdateChSize();
			}
			return ret;
		}

		// WDAファイルを開く
		public DialogResult ImportWFData( ref string unitType )
		{
			// A lambda cannot capture a ref parameter, so the value passes through a local and is
			// copied back.
			string readUnitType = unitType;
			DialogResult result = ImportFile( MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.READ_WF_DATA, filePath => ReadWdaFile( filePath, ref readUnitType ) );
			// ReadWdaFile writes the name only on success, so on cancel or error unitType stays as
			// it was.
			unitType = readUnitType;
			return result;
		}

		// WDAファイルに保存
		public void ExportWFData()
		{
			ExportFile( MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.WRITE_WF_DATA, WriteWdaFile );
		}

		// CSVファイル読込
		public DialogResult ImportCsv()
		{
			return ImportFile( MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.READ_CSV, ReadCsvFile );
		}

		// CSVファイル書込
		public void ExportCsv()
		{
			ExportFile( MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.WRITE_CSV, WriteCsvFile );
		}

		// デバイスメモリ読込
		public DialogResult ImportDevMem()
		{
			uint ret = MakeWaveformCommon.SUCCESS;
			List<MakeWaveformCommon.WfChSetting>	wfChData	= new List<MakeWaveformCommon.WfChSetting>();
			List<MakeWaveformCommon.WaveInfEx>		wfPtData	= new List<MakeWaveformCommon.WaveInfEx>();
			using( MakeWaveformDevMemDlg dlg = new MakeWaveformDevMemDlg( false, m_wfChData, m_wfPtData ) )
			{
				DialogResult result = dlg.ShowDialog();
				// On cancel nothing is read and the current data stays.
				if( DialogResult.OK != result )
				{
					return result;
				}
				ret = dlg.ReadDevice( ref wfChData, ref wfPtData, m_unitInfoList[m_unitIndex] );
			}
			if( MakeWaveformCommon.SUCCESS != ret )
			{
				// A failed read shows its message and leaves the current data unchanged.
				ShowErrorCode( ret );
				return DialogResult.Cancel;
			}
			SetImportData( wfChData, wfPtData );
			m_modified = true;
			return DialogResult.OK;
		}

		// デバイスメモリ書込
		public void ExportDevMem()
		{
			uint ret = MakeWaveformCommon.SUCCESS;
			using( MakeWaveformDevMemDlg dlg = new MakeWaveformDevMemDlg( false, m_wfChData, m_wfPtData ) )
			{
				if( DialogResult.OK != dlg.ShowDialog() )
				{
					return;
				}
				try
				{
					ret = dlg.WriteDevice();
				}
				catch
				{
					// Settings whose areas do not fit the computed range end here.
					ret = MakeWaveformCommon.WF_DATA_ERROR_FILE_REG_ACCESS_FAILD;
				}
			}
			// A success shows nothing, since ShowErrorCode ignores SUCCESS.
			ShowErrorCode( ret );
		}

		// 閉じてよいか (変更があれば確認)
		public bool CanClose()
		{
			if( false == m_modified )
			{
				return true;
			}
			// Only Yes allows closing with unsaved changes.
			return ( DialogResult.Yes == ShowMessageBox( GXW3StringID.CustomizedIDBase + STR_CLOSE_CONFIRM, "", MessageBoxButtons.YesNo ) );
		}

		// リソース解放
		public void ReleaseResource()
		{
			// The null check makes a second call do nothing.
			for( int i=0; null != m_graphBitmap && i<m_graphBitmap.Length; i++ )
			{
				// The Graphics is disposed before the bitmap it draws on.
				m_graphGraphics[i].Dispose();
				m_graphBitmap[i].Dispose();
			}
			m_graphGraphics	= null;
			m_graphBitmap	= null;
		}

		// WDAファイル読込 (ファイル選択後)
		internal uint ReadWdaFile( string filePath, ref string unitType )
		{
			List<MakeWaveformCommon.WfChSetting>	wfChData	= new List<MakeWaveformCommon.WfChSetting>();
			List<MakeWaveformCommon.WaveInfEx>		wfPtData	= new List<MakeWaveformCommon.WaveInfEx>();
			int unitCode		= 0;
			int unitCoreCode	= 0;

			uint ret = new MakeWaveformWdaData().ImportFileToWFData( filePath, ref wfChData, ref wfPtData, ref unitCode, ref unitCoreCode );
			if( MakeWaveformCommon.SUCCESS != ret )
			{
				return ret;
			}

			// 同じユニットコードのユニットを選択
			int index = m_unitInfoList.FindIndex( u => u.unitInfo.iUnitCode == unitCode && u.unitInfo.iUnitCoreCode == unitCoreCode );
			// No unit with the file's unit code and unit core code: an error, and nothing changes.
			if( -1 == index )
			{
				return MakeWaveformCommon.WF_DATA_ERROE_UNIT_TYPE_NO_MATCH;
			}

			// The settings must be the ones this dialog can hold.
			List<short>	noData		= new List<short>();
			uint		noDataSize	= 0;
			// Needs exactly CHANNEL_MAX channels and at most WF_PTNO_MAX patterns, checked against
			// the found unit's channel count.
			if( MakeWaveformCommon.CHANNEL_MAX != wfChData.Count || MakeWaveformCommon.WF_PTNO_MAX < wfPtData.Count
				|| MakeWaveformCommon.SUCCESS != MakeWaveformCommon.CheckReadDataForCSV( ref wfChData, ref noData, ref noDataSize, m_unitInfoList[index].chNum ) )
			{
				return MakeWaveformCommon.WF_DATA_ERROR_DATA_WDA;
			}

			// State changes only after every check passed; the unit is set directly, without
			// SetUnitType's channel reset.
			m_unitIndex	= index;
			unitType	= GetUnitTypeName();
			SetImportData( wfChData, wfPtData );
			// The loaded data matches the file, so it is not counted as a change.
			m_modified	= false;
			return MakeWaveformCommon.SUCCESS;
		}

		// WDAファイル書込 (ファイル選択後)
		internal uint WriteWdaFile( string filePath )
		{
			MakeWaveformCommon.ProfileUnitInfo unit = m_unitInfoList[m_unitIndex];
			// The writer gets whether the file already exists.
			uint ret = new MakeWaveformWdaData().ExportFileToWFData( filePath, File.Exists(filePath), m_wfChData, m_wfPtData, unit.unitInfo.iUnitCode, unit.unitInfo.iUnitCoreCode );
			if( MakeWaveformCommon.SUCCESS == ret )
			{
				// A successful save clears the modified flag.
				m_modified = false;
			}
			return ret;
		}

		// CSVファイル読込 (ファイル選択後)
		internal uint ReadCsvFile( string filePath )
		{
			List<MakeWaveformCommon.WfChSetting>	wfChData	= new List<MakeWaveformCommon.WfChSetting>();
			List<MakeWaveformCommon.WaveInfEx>		wfPtData	= new List<MakeWaveformCommon.WaveInfEx>();
			// Read against the selected unit, so a unit must be selected.
			uint ret = new MakeWaveformCsvData().ImportFileToCSVData( filePath, ref wfChData, ref wfPtData, m_unitInfoList[m_unitIndex] );
			if( MakeWaveformCommon.SUCCESS != ret )
			{
				return ret;
			}
			SetImportData( wfChData, wfPtData );
			// Unlike a .wda read, a CSV read counts as a change, so CanClose will ask.
			m_modified = true;
			return MakeWaveformCommon.SUCCESS;
		}

		// CSVファイル書込 (ファイル選択後)
		internal uint WriteCsvFile( string filePath )
		{
			try
			{
				// Saving a CSV leaves the modified flag as it was.
				return new MakeWaveformCsvData().ExportFileToCSVData( filePath, File.Exists(filePath), m_wfChData, m_wfPtData );
			}
			catch
			{
				// A file that cannot be written throws in the writer.
				return MakeWaveformCommon.WF_DATA_ERROR_FILE_OPEN;
			}
		}

		// 読み込んだデータを設定する (CSV/デバイスメモリ/WDA)
		internal void SetImportData( List<MakeWaveformCommon.WfChSetting> wfChData, List<MakeWaveformCommon.WaveInfEx> wfPtData )
		{
			// Builds new lists; the lists passed in are not changed.
			m_wfChData = new List<MakeWaveformCommon.WfChSetting>();
			foreach( MakeWaveformCommon.WfChSetting setting in wfChData )
			{
				MakeWaveformCommon.WfChSetting wk = setting;
				// "-" marks a channel without data.
				if( null == wk.wfPtNo || MakeWaveformCommon.WF_NON_DATA_STR == wk.wfPtNo )
				{
					wk.wfPtNo = "";
				}
				m_wfChData.Add( wk );
			}

			// The list always keeps WF_PTNO_MAX patterns.
			m_wfPtData = new List<MakeWaveformCommon.WaveInfEx>();
			for( int i=0; i<MakeWaveformCommon.WF_PTNO_MAX; i++ )
			{
				// Missing patterns become empty ones; patterns past WF_PTNO_MAX are dropped.
				MakeWaveformCommon.WaveInfEx waveInf = ( i < wfPtData.Count ) ? wfPtData[i] : GetEmptyPattern(i+1);
				// Renumbered by position: the i-th pattern read becomes number i+1.
				waveInf.wavePtnInfo.wfPtNo			= i + 1;
				// Null strings and lists are replaced so later code can use them without null
				// checks.
				waveInf.wavePtnInfo.wfPtName		= waveInf.wavePtnInfo.wfPtName ?? "";
				waveInf.wavePtnInfo.wfPtComment		= waveInf.wavePtnInfo.wfPtComment ?? "";
				waveInf.graphPoint.wavePointAry		= waveInf.graphPoint.wavePointAry ?? new List<MakeWaveformCommon.WavePoint>();
				waveInf.strokePositionAry			= waveInf.strokePositionAry ?? new List<MakeWaveformCommon.WaveStroke>();
				m_wfPtData.Add( waveInf );
			}
			UpdateChSize();
		}

		// ファイル選択ダイアログ (READ_*: 開く、WRITE_*: 保存)
		internal static DialogResult SelectFilePath( MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE mode, out string filePath )
		{
			filePath = "";
			// CSV unless the mode is a single-pattern or .wda mode.
			int filter = STR_FILTER_CSV;
			switch( mode )
			{
				case MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.READ_SINGLE_PT:
				case MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.WRITE_SINGLE_PT:
					filter = STR_FILTER_WDN;
					break;
				case MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.READ_WF_DATA:
				case MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.WRITE_WF_DATA:
					filter = STR_FILTER_WDA;
					break;
			}

			// Relies on the enum declaring the read modes, up to READ_REG, before the write modes.
			bool read = ( MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.READ_REG >= mode );
			// The cast gives the conditional expression one type.
			using( FileDialog dlg = read ? (FileDialog)new OpenFileDialog() : new SaveFileDialog() )
			{
				// Static method, so a new controller instance is made for the string table lookup.
				dlg.Filter = StringTable.CreateStringTable( new MakeWaveformDlgCtrl() ).GetString( GXW3StringID.CustomizedIDBase + filter );
				DialogResult result = dlg.ShowDialog();
				if( DialogResult.OK == result )
				{
					// The path is set only on OK; otherwise it stays empty.
					filePath = dlg.FileName;
				}
				return result;
			}
		}

		// エラーコードのメッセージ表示 (SUCCESSは何もしない)
		internal static void ShowErrorCode( uint errorCode )
		{
			if( MakeWaveformCommon.SUCCESS == errorCode )
			{
				return;
			}
			int id;
			if( false == ERROR_MESSAGE.TryGetValue( errorCode, out id ) )
			{
				id = STR_ERROR_OTHER;
			}
			// The code is passed as hex text, so 255 is shown as "FF".
			ShowMessageBox( GXW3StringID.CustomizedIDBase + id, errorCode.ToString("X"), MessageBoxButtons.OK );
		}

		// メッセージボックス表示 (文字列に引数を埋め込み、アプリケーション名をタイトルにする)
		internal static DialogResult ShowMessageBox( GXW3StringID id, string arg, MessageBoxButtons buttons )
		{
			// Static, so it works without an initialized controller, which lets the pattern dialog
			// use it too.
			StringTable stringTable = StringTable.CreateStringTable( new MakeWaveformDlgCtrl() );
			string title	= stringTable.GetString( (GXW3StringID)StringID.IDS_COMMON_APPNAME );
			// The string is a format whose {0} receives arg.
			string text		= string.Format( stringTable.GetString(id), arg );
			// OK-only messages use the Information icon, questions the Warning icon.
			MessageBoxIcon icon = ( MessageBoxButtons.OK == buttons ) ? MessageBoxIcon.Information : MessageBoxIcon.Warning;
			return MessageBox.Show( text, title, buttons, icon );
		}

		// ファイルを選択して読み込む (エラーはメッセージ表示)
		private DialogResult ImportFile( MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE mode, Func<string, uint> readFile )
		{
			string filePath;
			DialogResult result = SelectFilePath( mode, out filePath );
			if( DialogResult.OK != result )
			{
				return result;
			}
			// Any failure is shown and reported as Cancel, so callers see OK only when data was
			// loaded.
			uint ret = readFile( filePath );
			if( MakeWaveformCommon.SUCCESS != ret )
			{
				ShowErrorCode( ret );
				return DialogResult.Cancel;
			}
			return DialogResult.OK;
		}

		// ファイルを選択して書き出す (エラーはメッセージ表示)
		private void ExportFile( MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE mode, Func<string, uint> writeFile )
		{
			string filePath;
			if( DialogResult.OK == SelectFilePath( mode, out filePath ) )
			{
				// The writer's result is shown only when it is an error.
				ShowErrorCode( writeFile(filePath) );
			}
		}

		// 選択中ユニット名
		private string GetUnitTypeName()
		{
			// Empty when no unit is selected.
			return ( 0 <= m_unitIndex ) ? m_unitInfoList[m_unitIndex].unitInfo.szTypeName : "";
		}

		// 選択中ユニットで使用するチャンネルか
		private bool IsChannelInUse( int ch )
		{
			// The first chNum channels are in use: with chNum 4, channels 0-3; with no unit
			// selected, all of them.
			int chNum = ( 0 <= m_unitIndex ) ? m_unitInfoList[m_unitIndex].chNum : MakeWaveformCommon.CHANNEL_MAX;
			return ( ch < chNum );
		}

		// 指定チャンネル数を超えるチャンネルに初期値以外の設定があるか
		private bool HasSettingsOver( int chNum )
		{
			for( int ch=chNum; ch<MakeWaveformCommon.CHANNEL_MAX; ch++ )
			{
				// IsChannelInUse still uses the current unit, as this runs before the new one is
				// set.
				if( true == IsChannelInUse(ch) && false == m_wfChData[ch].Equals( GetDefaultChSetting() ) )
				{
					return true;
				}
			}
			return false;
		}

		// チャンネル設定の初期値
		private MakeWaveformCommon.WfChSetting GetDefaultChSetting()
		{
			MakeWaveformCommon.WfChSetting setting = new MakeWaveformCommon.WfChSetting();
			setting.wfPtNo						= "";
			setting.outputWfStDataSettingMode	= MakeWaveformCommon.WF_OUTPUTWFSETTINGMODE_MIN;
			setting.outputWfStDataSetting		= MakeWaveformCommon.WF_STDATASETTING_ZERO;
			setting.wfPtStartAddress			= MakeWaveformCommon.WF_STARTADDR_MIN;
			// For channels in use, UpdateChSize replaces the size with the sum of the patterns'
			// data sizes.
			setting.wFPtSize					= MakeWaveformCommon.WF_PTSIZE_MIN;
			setting.outputWFCount				= MakeWaveformCommon.WF_OUTPUTCOUNT_MIN;
			setting.outputWFCovCycleConstant	= MakeWaveformCommon.WF_OUTPUTCOVCYCLECONSTANT_MIN;
			return setting;
		}

		// 空の波形パターン
		private MakeWaveformCommon.WaveInfEx GetEmptyPattern( int wfPtNo )
		{
			// The data size is left as constructed; the other methods read a data size of 0 as an
			// empty pattern.
			MakeWaveformCommon.WaveInfEx waveInf = new MakeWaveformCommon.WaveInfEx();
			waveInf.wavePtnInfo.wfPtNo			= wfPtNo;
			waveInf.wavePtnInfo.wfPtName		= "";
			waveInf.wavePtnInfo.wfPtComment		= "";
			waveInf.graphPoint.wavePointAry		= new List<MakeWaveformCommon.WavePoint>();
			waveInf.strokePositionAry			= new List<MakeWaveformCommon.WaveStroke>();
			return waveInf;
		}

		// 数値の設定項目に値を設定する (行 3,4,6,7)
		private void SetChValue( ref MakeWaveformCommon.WfChSetting setting, int row, int value )
		{
			// Rows map to content index row-1; rows with no case here (pattern number, size) leave
			// the setting unchanged.
			switch( (MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS)(row - 1) )
			{
				case MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFSETTINGMODE:
					setting.outputWfStDataSettingMode = value;
					break;
				case MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFSETTINGDATASETTING:
					setting.outputWfStDataSetting = value;
					break;
				case MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_WFPTSTARTADDRESS:
					setting.wfPtStartAddress = value;
					break;
				case MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFCOUNT:
					setting.outputWFCount = value;
					break;
				case MakeWaveformCommon.ENUM_WF_CHSETTING_CONTENTS.CONTENTS_CH_OUTPUTWFCOVCYCLECONSTANT:
					setting.outputWFCovCycleConstant = value;
					break;
			}
		}

		// パターン番号文字列を解析する (false: 解析不可または範囲外)
		private bool GetWfPtNoList( string wfPtNo, List<ushort> ptNoList )
		{
			try
			{
				// The converter fills ptNoList from the comma-separated text.
				if( MakeWaveformCommon.SUCCESS != MakeWaveformCommon.CnvWfPtNoStrToValueData( wfPtNo, ref ptNoList ) )
				{
					return false;
				}
			}
			catch
			{
				// Text such as "1,,2" or more than ten numbers throws in the parser.
				return false;
			}
			// An empty list or any number outside WF_PTNO_MIN .. WF_PTNO_MAX fails; callers index
			// m_wfPtData with no-1 only after a true result.
			return ( 0 < ptNoList.Count && false == ptNoList.Exists( no => no < MakeWaveformCommon.WF_PTNO_MIN || MakeWaveformCommon.WF_PTNO_MAX < no ) );
		}

		// 各チャンネルのサイズ = パターン番号で指定したパターンのデータ数の合計
		private void UpdateChSize()
		{
			for( int ch=0; ch<MakeWaveformCommon.CHANNEL_MAX; ch++ )
			{
				if( false == IsChannelInUse(ch) )
				{
					continue;
				}
				MakeWaveformCommon.WfChSetting setting = m_wfChData[ch];
				List<ushort> ptNoList = new List<ushort>();
				// A pattern number that cannot be parsed gives size 0.
				setting.wFPtSize = 0;
				if( true == GetWfPtNoList(setting.wfPtNo, ptNoList) )
				{
					foreach( ushort no in ptNoList )
					{
						// "1,3" with patterns of 100 and 250 points gives 350.
						setting.wFPtSize += m_wfPtData[no-1].wavePtnInfo.wfDataSize;
					}
				}
				// Unused channels are skipped and keep their zeroed setting.
				m_wfChData[ch] = setting;
			}
		}

		#endregion
	}
}
