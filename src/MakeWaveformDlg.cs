/*
 * Serves as the view for a waveform editor whose data and rules all live in a MakeWaveformDlgCtrl
 * controller. Initialize must be called before the form is shown, because the constructor is empty
 * and Initialize is what builds the controls, styles both grids, loads the texts and attaches
 * every handler. Each user action (keys, double-click, cell edits, the six file/card/device
 * buttons) is passed to the controller. When the controller reports a change, the form redraws the
 * pattern grid and the channel grid, then calls UpdateColorAndValueAndMask. That method refills
 * m_errorCellList, which chDataGrid_AfterEdit reads right afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Mileria.GXW3.Resource.StringTable.Managed;
using Mileria.GXW3.Entity.Managed.Framework;
using Mileria.GXW3.ServiceBus.Managed;
using Mileria.GXW3.Controller.Checker.Managed;
using Mileria.GXW3.HardwareInfo.Managed;
using Mileria.GXW3.Standard.Managed;

using C1.Win.C1FlexGrid;
using Mileria.GXW3.Entity.Managed.Base;
using Mileria.GXW3.Utility.Managed.ProfileAnalyzer;
using System.Reflection;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
	public partial class MakeWaveformDlg : Form
	{
		#region フィールド

		// オーバーアイコンのリソース名
		string OVER_ICON_RESOURCE_NAME = "Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup._Image.WfOverSize.ico";

		// ダイアログ -> 制御クラス
		MakeWaveformDlgCtrl m_dialogControl = null;

		// エラー判定時のエラー一覧保存用
		private List<MakeWaveformDlgCtrl.CellListItem>	m_errorCellList	= null;

		// 定数
		private readonly int WAVE_PT_MAX	= MakeWaveformCommon.WF_PTNO_MAX;
		/// <summary>
		/// Both grids have one more column than these counts, because column 0 holds the row
		/// labels; data columns run from 1 to WAVE_PT_MAX and from 1 to CHANNEL_MAX.
		/// </summary>
		private readonly int CHANNEL_MAX	= MakeWaveformCommon.CHANNEL_MAX;

		// チャンネル情報行数
		private readonly int CH_SETTING_MAX_LINE = 7;

		#endregion

		#region 関数

		// コンストラクタ
		public MakeWaveformDlg()
		{
		}

		// 初期化関数
		public bool Initialize()
		{
			// ダイアログ制御クラス生成
			m_dialogControl = new MakeWaveformDlgCtrl();
			// The controller is created and initialized before any control exists, because
			// SetGridStyleAndData and SetResourceString both read bitmaps, unit lists and combo
			// lists from it.
			bool ret = m_dialogControl.Initialize();
			if( false == ret )
			{
				// On failure InitializeComponent has not run, so the form has no controls and must
				// not be shown.
				return false;
			}

			// エラー判定時のエラー一覧保存用
			m_errorCellList	= new List<MakeWaveformDlgCtrl.CellListItem>();

			// リソース文字列を取得
			StringTable stringTable = StringTable.CreateStringTable(this);
		
			//フォント名を変更
			FontSizeAdjustment.ChangeFontName(this, stringTable.GetFontName());
			
			//フォントサイズをカルチャによって変更する
			String culture = stringTable.GetCulture();
			// Changing the form font before InitializeComponent lets every control that does not
			// set its own font inherit the 8-point size for these two cultures.
			if( "ko-KR" == culture || "zh-TW" == culture )
			{
				int fontSize = 8;
				// Only the size changes; name, style, charset and vertical flag are copied from
				// the current font.
				this.Font = new Font(this.Font.Name, fontSize, this.Font.Style, GraphicsUnit.Point, this.Font.GdiCharSet, this.Font.GdiVerticalFont);		
			}

			// コントロール初期化
			InitializeComponent();
			// グリッドのスタイル設定
			SetGridStyleAndData();
			// リソース文字列を適用
			SetResourceString();

			// ユニットタイプ選択
			comboUnitType.SelectedIndex = 0;
			// The handler is attached after SelectedIndex is set to 0, so the initial selection
			// does not fire it; the next line sets the unit type on the controller directly
			// instead.
			comboUnitType.SelectedIndexChanged += new System.EventHandler(this.comboUnitType_SelectedIndexChanged);
			// The controller needs the unit type before the grids below ask it for cell strings.
			m_dialogControl.SetUnitType(comboUnitType.Text);

			// 各グリッド表示
			DispDataPatternGrid();
			// The pattern grid is drawn first so its bitmaps and texts exist; the channel grid is
			// then filled with CH_SETTING_MAX_LINE rows for each channel.
			DispDataInfoGrid();
			
			// イベント付与
			// グリッド
			this.gridWavePattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridWavePattern_KeyDown);
			this.gridWavePattern.DoubleClick += new System.EventHandler(this.patternGrid_DoubleClick);
			this.gridWavePattern.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.gridWavePattern_MouseEnterCell);
			this.gridWavePattern.MouseLeaveCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.gridWavePattern_MouseLeaveCell);
			// Channel-cell editing goes through these handlers in turn: BeforeEdit rejects cells
			// the controller marks read-only, SetupEditor caps the text length, KeyPressEdit
			// filters each typed character, and AfterEdit stores the trimmed value and refreshes
			// the grid.
			this.gridChSetting.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.chDataGrid_BeforeEdit);
			this.gridChSetting.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.gridChSetting_SetupEditor);
			this.gridChSetting.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.chDataGrid_AfterEdit);
			this.gridChSetting.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.chDataGrid_AfterRowColChange);
			this.gridChSetting.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridChSetting_KeyDown);
			this.gridChSetting.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.gridChSetting_KeyPressEdit);
			// ボタン
			this.buttonFileSave.Click += new System.EventHandler(this.buttonFileSave_Click);
			this.buttonFileOpen.Click += new System.EventHandler(this.buttonFileOpen_Click);
			this.buttonReadCard.Click += new System.EventHandler(this.buttonReadCard_Click);
			this.buttonWriteCard.Click += new System.EventHandler(this.buttonWriteCard_Click);
			this.buttonDeviceRead.Click += new System.EventHandler(this.buttonReadDevice_Click);
			this.buttonWriteDevice.Click += new System.EventHandler(this.buttonWriteDevice_Click);
			// フォーム
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MakeWaveformDlg_FormClosing);
			// FormClosing can veto the close through CanClose; FormClosed runs only once the close
			// has gone through, and it releases the controller's resources.
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MakeWaveformDlg_FormClosed);

			// 背景色/値/マスク設定
			UpdateColorAndValueAndMask();


			// 初期位置を0行1列目に設定
			this.ActiveControl = this.gridWavePattern;
			// Column 0 holds the fixed labels, so the cursor starts in the first pattern column.
			this.gridWavePattern.Row = 0;
			this.gridWavePattern.Col = 1;

			// キャンセルボタン押下時のDialogResult値を設定
			this.buttonClose.DialogResult = DialogResult.Cancel;
			// With CancelButton set, Esc also closes through buttonClose with DialogResult.Cancel,
			// and that path still passes through the FormClosing check.
			this.CancelButton = this.buttonClose;

			return true;
		}

		// W-FormDataPattern のグリッドのキーイベント処理
		private void gridWavePattern_KeyDown( object sender, KeyEventArgs e)
		{
			// Delete/Enter 以外
			if( Keys.Delete != e.KeyCode && Keys.Return != e.KeyCode )
			{
				// Every other key keeps the grid's default handling.
				return;
			}
			
			// Delete キー
			if( Keys.Delete == e.KeyCode )
			{
				// データを削除
				bool ret = m_dialogControl.DeleteWfPt( this.gridWavePattern.Col );
				// 削除が発生した場合のみ
				if( true == ret )
				{
					// 各グリッドを更新し、カラー/値/マスクを更新
					DispDataPatternGridCol( this.gridWavePattern.Col, true );
					// Only the affected pattern column is redrawn, but the whole channel grid, the
					// counts and the colors are recomputed, because the pattern change can alter
					// what those cells show.
					DispDataInfoGrid();
					UpdateColorAndValueAndMask();
				}
			}
			// Enter キー
			else
			{
				// W-FormDataPattern ダイアログを表示
				bool result = m_dialogControl.ShowPtDialog( this.gridWavePattern.Col );
				// データに変更が発生した場合のみ
				if( true == result )
				{
					// 各グリッドを更新し、カラー/値/マスクを更新
					DispDataPatternGridCol( this.gridWavePattern.Col, true );
					DispDataInfoGrid();
					UpdateColorAndValueAndMask();
				}
			}
		}

		// チャンネルデータグリッドのキーイベント(Delete押下) 
		private void gridChSetting_KeyDown( object sender, KeyEventArgs e)
		{
			// 更新可能セルでなかったら以降処理なし
			bool isEditable = m_dialogControl.IsEditableChSetting(this.gridChSetting.Row, this.gridChSetting.Col);
			// The editable check comes before the key test, so Delete on a header or read-only
			// cell does nothing.
			if( false == isEditable )
			{
				return;
			}

			if( Keys.Delete == e.KeyCode )
			{
				// チャンネル数値の場合 : データ削除&グリッド更新
				m_dialogControl.DeleteInChSetting(this.gridChSetting.Row, this.gridChSetting.Col);
				// The controller has cleared the value, so the grid is refilled from it instead of
				// blanking the cell locally.
				DispDataInfoGrid();

				UpdateColorAndValueAndMask();
			}
		}

		// チャンネルデータグリッドのキーイベント(KeyPress)。ここでは入力制限を行う 
		private void gridChSetting_KeyPressEdit( object sender, KeyPressEditEventArgs e)
		{
			// インプレース編集用のエディットコントロールから現在値を取得
			TextBox editTextBox = this.gridChSetting.Editor as TextBox;
			// When the active editor is not a TextBox, no filtering is done and the key is
			// accepted.
			if( null == editTextBox )
			{
				return;
			}
			// This is the text before the pressed key is applied, so the controller judges the new
			// character against it.
			string textStr = editTextBox.Text;

			// 入力文字を判定し、不正であったら入力を受け付けない
			e.Handled = m_dialogControl.IsIllegalInput( e.Row, e.KeyChar, textStr );
		}

		// チャンネルデータグリッドにカラー/値/マスク適用
		private void UpdateColorAndValueAndMask()
		{
			// Both colors are only buffers that GetChSettingCellColor overwrites through ref for
			// each cell.
			Color foreColor = new Color();
			Color backColor = new Color();

			// C1FlexGrid用
			CellRange cell;

			// 各セルのカラー設定
			for( int row=1; row<this.gridChSetting.Rows.Count; row++ )
			{
				// Row 0 and column 0 are headers, so coloring starts at index 1 in both
				// directions.
				for(int col=1; col<this.gridChSetting.Cols.Count; col++ )
				{
					// カラー更新
					m_dialogControl.GetChSettingCellColor( row, col, ref foreColor, ref backColor );

					// セルの情報取得
					cell = gridChSetting.GetCellRange( row, col);
					// カラー
					cell.StyleNew.ForeColor = foreColor;
					// StyleNew gives the cell its own style, so this color does not leak into the
					// grid-wide Normal or Alternate styles.
					cell.StyleNew.BackColor = backColor;
				}
			}

			// データ数計算 & オーバー判定 （カラー/データ数/エラー一覧を更新）
			m_errorCellList.Clear();
			int dataCount	= 0;
			int freeCount	= 0;
			// The list is cleared first because the controller adds to it through ref; a true
			// result means the data exceeds capacity, which shows the over icon and text.
			bool ret = m_dialogControl.CheckAndCountData( ref dataCount, ref freeCount, ref m_errorCellList );
			if( true == ret )
			{
				// オーバーの場合
				labelOverIcon.Visible	= true;
				labelOverText.Visible	= true;
			}
			else
			{ 
				// オーバー以外の場合
				labelOverIcon.Visible	= false;
				labelOverText.Visible	= false;
			}

			// 記憶したエラー一覧をもとにエラーカラー表示
			for(int i=0; i<m_errorCellList.Count; i++ )
			{
				// 該当セルカラー更新
				cell = this.gridChSetting.GetCellRange( m_errorCellList[i].rowNo, m_errorCellList[i].colNo );
				// Error colors are applied after the normal pass, so they override whatever
				// GetChSettingCellColor returned for those cells.
				cell.StyleNew.ForeColor	= MakeWaveformCommon.CELL_ERROR_FORECOLOR;
				cell.StyleNew.BackColor	= MakeWaveformCommon.CELL_ERROR_BACKCOLOR;
			}

			// データ数表示
			labelDataCount.Text = dataCount.ToString();
			// These values replace the placeholder texts that SetResourceString put into the count
			// labels.
			labelFreeCount.Text = freeCount.ToString();


			// デバイスメモリライトの活性/非活性
			ServiceProvider provider = new ServiceProvider();
			IHWInfoProvider hw;
			provider.ProvideService(out hw);
			// Hardware support is queried on every refresh; the second argument is the value the
			// provider gets for the case where no support information exists.
			int waveWriteSupport = hw.GetSupportInfo((uint)HWInfoComID.WAVE_WRITE, (uint)HWInfoAutoActivateID.HW_INFO_NO_SUPPORT);
			if( (int)HWInfoCmdData.DISABLE == waveWriteSupport )
			{
				// ライトボタンは非活性に固定する
				buttonWriteDevice.Enabled = false;
				// Without wave-write support, both device buttons stay disabled whatever the data
				// state.
				buttonDeviceRead.Enabled = false;
			}
			else
			{
				// ボタン活性設定
				buttonWriteDevice.Enabled = true;
				buttonDeviceRead.Enabled = true;
			}


			// カードへのデータ書き出しボタンの活性/非活性
			if( ( true == m_dialogControl.IsNonSettingWFNo() ) || ( 0 < m_errorCellList.Count )  )
			{
				// ボタン非活性設定
				buttonWriteCard.Enabled = false;
				// Device write is disabled here but never re-enabled in the else branch. It is
				// therefore enabled only when the hardware supports it, no error cells exist and
				// IsNonSettingWFNo is false.
				buttonWriteDevice.Enabled = false;
			}
			else
			{
				// ボタン活性設定
				buttonWriteCard.Enabled = true;
			}
		}

		// ユニットタイプ変更時
		private void comboUnitType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// ユニットタイプ変更 & 返却値で画面表示文字列を書き換え
			string modifiedStr = m_dialogControl.SetUnitType(comboUnitType.Text);
			// The controller may return a different text than was selected, and that text is
			// written back to the combo.
			comboUnitType.Text = modifiedStr;

			// 表示を変更
			DispDataPatternGrid();
			DispDataInfoGrid();
			// Row 0 is the channel header row, so guidance is refreshed only when the cursor is on
			// a data row.
			int row = this.gridChSetting.CursorCell.r1;
			if( 0 < row )
			{
				labelGuidance.Text = m_dialogControl.GetGuidanceString(row);
			}

			// カラー/値/マスク更新
			UpdateColorAndValueAndMask();
		}

		// インポートボタン
		private void buttonReadCard_Click(object sender, EventArgs e)
		{
			// インポート & OKが押されなかったら終了
			DialogResult result = m_dialogControl.ImportCsv();
			if( DialogResult.OK != result )
			{
				// A cancelled or failed import leaves the data unchanged, so nothing is redrawn.
				return;
			}

			// 変更が発生したので表示を変更
			DispDataPatternGrid();
			DispDataInfoGrid();
			UpdateColorAndValueAndMask();
		}

		// エクスポートボタン
		private void buttonWriteCard_Click(object sender, EventArgs e)
		{
			// エクスポートのみなので、変更はない。以降処理なし
			m_dialogControl.ExportCsv();
		}

		// デバイスメモリ読込ボタン
		private void buttonReadDevice_Click(object sender, EventArgs e)
		{
			// インポート & OKが押されなかったら終了
			DialogResult result = m_dialogControl.ImportDevMem();
			if( DialogResult.OK != result )
			{
				// Same rule as the card import: only an OK result means the controller's data
				// changed.
				return;
			}

			// 変更が発生したので表示を変更
			DispDataPatternGrid();
			DispDataInfoGrid();
			UpdateColorAndValueAndMask();
		}

		// デバイスメモリ書き込みボタン
		private void buttonWriteDevice_Click(object sender, EventArgs e)
		{
			// エクスポートのみなので、変更はない。以降の処理なし
			m_dialogControl.ExportDevMem();
		}

		// 開くボタン
		private void buttonFileOpen_Click(object sender, EventArgs e)
		{
			// 開く & OKが押されなかった場合
			string unitType = "";
			// The controller fills unitType from the opened data, so the combo can follow the
			// loaded unit.
			DialogResult result = m_dialogControl.ImportWFData(ref unitType);
			if( DialogResult.OK != result )
			{
				return;
			}
			// If this text changes the selection, comboUnitType_SelectedIndexChanged runs as well,
			// before the full redraw below.
			comboUnitType.Text = unitType;

			// 変更が発生したので表示を変更
			DispDataPatternGrid();
			DispDataInfoGrid();
			UpdateColorAndValueAndMask();
		}

		// 保存するボタン
		private void buttonFileSave_Click(object sender, EventArgs e)
		{
			// エクスポートのみなので、変更はない。以降の処理なし
			m_dialogControl.ExportWFData();
		}

		// フォームクローズイベント
		private void MakeWaveformDlg_FormClosing( object sender, FormClosingEventArgs e )
		{
			// 閉じる処理が許可されなかった場合
			bool ret = m_dialogControl.CanClose();
			if( false == ret )
			{
				// Cancelling keeps the dialog open, and FormClosed with its cleanup does not run.
				e.Cancel = true;
			}
		}

		// フォームクローズイベント
		private void MakeWaveformDlg_FormClosed(object sender, FormClosedEventArgs e)
		{
			// リソース解放
			m_dialogControl.ReleaseResource();

			// フォームリソース解放
			Dispose(); 
		}

		// データパターングリッドを表示する
		private void DispDataPatternGrid()
		{
			// 波形パターンを描く
			for( int i=1; i<=WAVE_PT_MAX; i++ )
			{
				// Each column is drawn without its own refresh; the grid repaints once after all
				// WAVE_PT_MAX columns are done.
				DispDataPatternGridCol( i, false );
			}

			// 表示更新
			this.gridWavePattern.Refresh();
		}

		// データパターングリッドの指定列を表示する
		private void DispDataPatternGridCol( int colNo, bool refreshGrid )
		{
			// 波形画像 作成/更新
			UpdateGraphImage(colNo);

			// 波形パラメータを表示する
			for( int row=2; row<=5; row++ )
			{
				// Rows 2 to 5 carry parameter texts; row 0 holds the column number and row 1 holds
				// the graph image, so neither is overwritten here.
				this.gridWavePattern[row, colNo] = m_dialogControl.GetPatternStr(row, colNo);
			}
			
			// refreshGridがTrueの時、グリッドを更新する
			if( true == refreshGrid )
			{
				// 表示更新
				this.gridWavePattern.Refresh();
			}
		}

		// チャンネルデータグリッドを表示する
		private void DispDataInfoGrid()
		{
			for( int col=1; col<=CHANNEL_MAX; col++ )
			{
				for( int row=1; row<=CH_SETTING_MAX_LINE; row++ )
				{
					// Each of the 7 data rows in every channel column is taken from the
					// controller, so local edits never survive a redraw.
					this.gridChSetting[row, col] = m_dialogControl.GetInfoStr(row, col);
				}
			}
		}

		// 波形画像 作成/更新
		private void UpdateGraphImage( int colNo )
		{
			MakeWaveformCommon.WaveInfEx	waveInf		= new MakeWaveformCommon.WaveInfEx();
			MakeWaveformCanvas				waveCanvas	= new MakeWaveformCanvas();
			// The pattern dialog is created only to use its point-compression helper; it is never
			// shown.
			MakeWaveformPtDlg				pt			= new MakeWaveformPtDlg();
			List<Point>						drawPt		= new List<Point>();

			// コントロール制御クラスから波形情報を取得する
			m_dialogControl.GetWaveInfoData( colNo, ref waveInf );

			// コントロール制御クラスからビットマップ/Graphクラスリソースを取得する
			Bitmap	bmp = m_dialogControl.GetGraphBitmap(colNo);
			// The bitmap and Graphics belong to the controller. This bitmap is the one set as the
			// row-1 cell image in SetGridStyleAndData, so drawing into it changes the picture the
			// grid shows after a Refresh.
			Graphics g	= m_dialogControl.GetGraphics(colNo);

			// 描画範囲生成
			Rectangle sourceRectangle = new Rectangle(0, 0, bmp.Width, bmp.Height);

			// 圧縮点群生成
			if( null != waveInf.graphPoint.wavePointAry )
			{
				// With no wave points, drawPt stays an empty list and the canvas is given nothing
				// to plot.
				pt.GetCompressedGraphPointData(waveInf, sourceRectangle, out drawPt);
			}

			// 波形データ描画
			waveCanvas.CreateWaveGraphData( drawPt, sourceRectangle, g );
		}

		// パターングリッドをダブルクリックの時のイベント
		private void patternGrid_DoubleClick(object sender, EventArgs e)
		{
			// 固定列をダブルクリックした場合は処理しない
			if (this.gridWavePattern.Cols.Fixed > this.gridWavePattern.MouseCol)
			{
				// MouseCol is below Cols.Fixed (1) for the label column, and also when the click
				// is outside any column.
				return;
			}

			// W-FormDataPattern ダイアログを表示
			bool result = m_dialogControl.ShowPtDialog( this.gridWavePattern.Col );
			// データに変更が発生した場合のみ
			if( true == result )
			{
				// 指定列のみ表示を更新
				DispDataPatternGridCol( this.gridWavePattern.Col, true );
				// As with Enter, only this pattern column is redrawn, but all channel data and
				// colors are recomputed.
				DispDataInfoGrid();
				UpdateColorAndValueAndMask();
			}
		}

		// パターングリッドにAutoTooltip機能の代わりに用意した独自ToolTipイベント
		private void gridWavePattern_MouseEnterCell(object sender, RowColEventArgs e)
		{
			// ５行目でなかった場合は、Tooltipを空欄に更新
			if( 5 != e.Row )
			{
				// Only row 5 gets a tooltip; any other row clears it so a stale tip is not shown.
				toolTip.SetToolTip( this.gridWavePattern, "" );
			}
			else
			{
				// ５行目の場合
				string tooltip = "";
				if ( null != this.gridWavePattern[5, e.Col] )
				{
					// The tooltip repeats the full row-5 text of the hovered column; an empty cell
					// gives an empty tip.
					tooltip = this.gridWavePattern[5, e.Col].ToString();
				}
				toolTip.SetToolTip( this.gridWavePattern, tooltip );
			}
		}

		// パターングリッドにAutoTooltip機能の代わりに用意した独自ToolTipイベント
		private void gridWavePattern_MouseLeaveCell(object sender, RowColEventArgs e)
		{
			// Clearing on leave keeps the tip from appearing over the next cell before
			// MouseEnterCell sets it.
			toolTip.SetToolTip( this.gridWavePattern, "" );
		}

		// リソース文字列適用
		private void SetResourceString()
		{
			// リソース文字列を取得
			StringTable stringTable = StringTable.CreateStringTable(this);

			// フォームタイトル
			this.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 1);

			// ラベル/ボタンコントロール
			this.labelUnitType.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 301);
			this.labelWavePattern.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 302);
			this.labelWavePatternGuide.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 303);
			this.labelWaveOutputTitle.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 304);
			this.labelWaveOutputGuide.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 305);
			this.labelGuidance.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 701);
			this.labelOpenSave.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 306);
			this.labelOpenSaveGuide.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 307);
			this.labelSaveGuide.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 308);
			this.labelOpenGuide.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 309);
			// The over icon is loaded from an embedded resource, not from the string table.
			this.labelOverIcon.Image = GetOverIcon();
			this.labelOverText.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 312);
			this.labelDataCountTitle.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 310);
			this.labelFreeCountTitle.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 311);
			// These placeholders are replaced with real counts by UpdateColorAndValueAndMask.
			this.labelFreeCount.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 313);
			this.labelDataCount.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 314);
			this.buttonFileOpen.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 101);
			this.buttonFileSave.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 102);
			this.buttonWriteCard.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 106);
			this.buttonWriteDevice.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 104);
			this.buttonReadCard.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 105);
			this.buttonDeviceRead.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 103);
			this.buttonClose.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 107);
			this.groupSave.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 202);
			this.groupOpen.Text = stringTable.GetString(GXW3StringID.CustomizedIDBase + 201);

			// コンボボックス
			this.comboUnitType.Items.Clear();
			// Clearing removes the two empty designer items, so SelectedIndex 0 in Initialize
			// picks the first real unit; this must run before that line.
			List<string> unitList = new List<string>();
			m_dialogControl.GetUnitList( out unitList );
			for (int i=0; i<unitList.Count; i++ )
			{
				this.comboUnitType.Items.Add(unitList[i]);
			}

			// チャンネル設定グリッド 出力種別コンボボックス
			this.gridChSetting.Rows[2].ComboList = m_dialogControl.GetOutputComboList(); 


			//
			// ラベル文字列設定
			// 

			// ■波形パターングリッド
			this.gridWavePattern[0, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 401);
			// Column 0 of the pattern grid holds the six row labels: number, graph, and four
			// parameter rows.
			this.gridWavePattern[1, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 402);
			this.gridWavePattern[2, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 403);
			this.gridWavePattern[3, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 404);
			this.gridWavePattern[4, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 405);
			this.gridWavePattern[5, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 406);


			// ■チャンネルデータグリッド
			this.gridChSetting[1, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 501);
			// Labels for the 7 channel data rows; row 0 of column 0 stays empty.
			this.gridChSetting[2, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 502);
			this.gridChSetting[3, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 503);
			this.gridChSetting[4, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 504);
			this.gridChSetting[5, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 505);
			this.gridChSetting[6, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 506);
			this.gridChSetting[7, 0] = stringTable.GetString(GXW3StringID.CustomizedIDBase + 507);
			String chHeader = stringTable.GetString( GXW3StringID.CustomizedIDBase + 508 );
			for( int col=1; col<=CHANNEL_MAX; col++ )
			{
				// Each header is the shared prefix plus the 1-based channel number, so column 3
				// shows the prefix followed by "3".
				this.gridChSetting[0, col] = chHeader + col.ToString();
			}
		}

		// チャンネルデータグリッドのイベント Edit前:編集不可セルの場合にキャンセルする 
		private void chDataGrid_BeforeEdit( object sender, RowColEventArgs e )
		{
			// 編集を許可しないチェック
			bool isEditable = m_dialogControl.IsEditableChSetting(e.Row, e.Col);
			// 更新不可の場合は、終了
			if( false == isEditable )
			{
				// キャンセル
				e.Cancel = true;
			}
		}

		// チャンネルデータグリッドのイベント エディタ設定時:最大入力文字数を設定
		private void gridChSetting_SetupEditor( object sender, RowColEventArgs e)
		{
			TextBox editTextBox  = this.gridChSetting.Editor as TextBox;
			// 入力文字の設定
			if(null != editTextBox )
			{
				// The maximum length depends only on the row, so all channels share the same limit
				// for one item.
				editTextBox.MaxLength	= m_dialogControl.GetChSettingMaxLength(e.Row);
			}
		}

		// チャンネルデータグリッドのイベント AfterRowColChange:行選択時(ガイダンス欄を更新)
		private void chDataGrid_AfterRowColChange( object sender, RangeEventArgs e )
		{
			// ガイダンス表示
			labelGuidance.Text = m_dialogControl.GetGuidanceString(e.NewRange.r1);
		}

		// チャンネルデータグリッドのイベント Edit後:データチェック
		private void chDataGrid_AfterEdit( object sender, RowColEventArgs e )
		{
			// Trim処理
			string s = (string)this.gridChSetting[e.Row, e.Col];
			// The cell value is cast to string, so the edited cell must hold text or null; the
			// trimmed text is what the controller receives.
			s = s.Trim();

			// カレントデータ設定
			m_dialogControl.SetChannelData( e.Row, e.Col, s );

			// グリッドの表示更新
			DispDataInfoGrid();
			
			// カラー/値/マスクを更新
			UpdateColorAndValueAndMask();

			// 変更したセルが対象セルであり、
			// エラー一覧に含まれている場合は、エラーメッセージ表示
			if( ( 1==e.Row || 4 == e.Row ) )
			{
				// For rows 1 and 4 any error entry in the edited column triggers the message, even
				// when the error is in another row of that column.
				for( int i=0; i<m_errorCellList.Count; i++ )
				{
					if( m_errorCellList[i].colNo == e.Col )
					{
						m_dialogControl.ShowMessage( GXW3StringID.CustomizedIDBase + 1002, MakeWaveformCommon.WF_PTSIZE_MAX.ToString() );
						// The message is shown once, however many error cells the column has.
						break;
					}
				}
			}
		}


		// 各チャンネルグリッドにスタイル設定 & 初期データ配置
		private void SetGridStyleAndData()
		{
			//
			// 波形パターングリッド
			// 

			// 全体
			this.gridWavePattern.Styles.Normal.ForeColor		= MakeWaveformCommon.CELL_NORMAL_FORECOLOR;
			this.gridWavePattern.Styles.Normal.BackColor		= MakeWaveformCommon.CELL_NORMAL_BACKCOLOR;
			this.gridWavePattern.Styles.Alternate.ForeColor		= MakeWaveformCommon.CELL_ALTERNATE_FORECOLOR;
			this.gridWavePattern.Styles.Alternate.BackColor		= MakeWaveformCommon.CELL_ALTERNATE_BACKCOLOR;
			// The pattern grid is read-only; changes are made only through the pattern dialog
			// opened by Enter or double-click.
			this.gridWavePattern.AllowEditing					= false;	// 編集不可
			this.gridWavePattern.SelectionMode					= SelectionModeEnum.Cell;	// セル選択
			this.gridWavePattern.ScrollBars						= ScrollBars.Horizontal;
			this.gridWavePattern.ShowSortPosition				= ShowSortPositionEnum.None;	// 昇順降順を示す矢印表示の抑止
			this.gridWavePattern.AllowSorting					= AllowSortingEnum.None;		// ソート不可設定(画面表示時にデータとは別のソートによって、折角の結果が入れ替わるためソート不可とする

			// Col
			this.gridWavePattern.Cols.Count			= WAVE_PT_MAX+1; // 波形ＰＴの数 ＋ 列名設定の列
			// The fixed column is the label column, which patternGrid_DoubleClick relies on to
			// ignore clicks there.
			this.gridWavePattern.Cols.Fixed			= 1;
			this.gridWavePattern.Cols.DefaultSize	= 170;

			// Row
			this.gridWavePattern.Rows.Count			= 6;
			// With no fixed rows, row 0 with the column numbers is an ordinary cell row.
			this.gridWavePattern.Rows.Fixed			= 0;
			this.gridWavePattern.Rows.DefaultSize	= 16;

			//------------------------------
			// 数値設定
			//------------------------------
			this.gridWavePattern.Cols[0].Width = 125;
			// ◎グラフエリア
			this.gridWavePattern.Rows[1].Height = 100;

			//------------------------------
			// アライメント設定
			//------------------------------
			this.gridWavePattern.Cols[0].TextAlign	= TextAlignEnum.LeftCenter;	// 初期化時にここで設定

			//------------------------------
			// 列番号/パターン波形設定
			//------------------------------
			for( int i=1; i<WAVE_PT_MAX+1; i++ )
			{
				// 列番号設定
				this.gridWavePattern[0, i] = i.ToString();

				// アライメント設定
				this.gridWavePattern.Cols[i].TextAlign		= TextAlignEnum.CenterCenter;
				// Images are centered in each column because row 1 shows the waveform bitmap.
				this.gridWavePattern.Cols[i].ImageAlign		= ImageAlignEnum.CenterCenter;

				// パターン波形表示
				this.gridWavePattern.SetCellImage( 1, i, m_dialogControl.GetGraphBitmap(i) );
			}

			//
			// チャンネルデータグリッド
			//

			// 全体
			this.gridChSetting.KeyActionEnter				= KeyActionEnum.None;		// ENTERキーでのセル移動なし
			this.gridChSetting.EditOptions					= this.gridChSetting.EditOptions & ~(EditFlags)32;	// 1文字でもセルエディット開始できるように
			this.gridChSetting.Styles.Normal.ForeColor		= MakeWaveformCommon.CELL_NORMAL_FORECOLOR;
			this.gridChSetting.Styles.Normal.BackColor		= MakeWaveformCommon.CELL_NORMAL_BACKCOLOR;
			this.gridChSetting.Styles.Alternate.ForeColor	= MakeWaveformCommon.CELL_ALTERNATE_FORECOLOR;
			this.gridChSetting.Styles.Alternate.BackColor	= MakeWaveformCommon.CELL_ALTERNATE_BACKCOLOR;
			this.gridChSetting.ScrollBars						= ScrollBars.Horizontal;
			this.gridChSetting.ShowSortPosition					= ShowSortPositionEnum.None;	// 昇順降順を示す矢印表示の抑止
			this.gridChSetting.AllowSorting						= AllowSortingEnum.None;		// ソート不可設定(画面表示時にデータとは別のソートによって、折角の結果が入れ替わるためソート不可とする

			// Col
			this.gridChSetting.Cols.Count			= CHANNEL_MAX+1;	// ﾁｬﾝﾈﾙ数 ＋ 項目名設定の列
			// Column 0 is fixed so channel data starts at column 1, matching the controller's
			// column numbers.
			this.gridChSetting.Cols.Fixed			= 1;				// 固定列
			this.gridChSetting.Cols.DefaultSize		= 165;

			// Row
			this.gridChSetting.Rows.Count			= CH_SETTING_MAX_LINE+1;
			// Rows.Count is 8, one fixed header row plus CH_SETTING_MAX_LINE data rows numbered 1
			// to 7.
			this.gridChSetting.Rows.Fixed			= 1;				// 固定行
			this.gridChSetting.Rows.DefaultSize		= 16;

			//------------------------------
			// 数値設定
			//------------------------------
			this.gridChSetting.Cols[0].Width = 170;

			// 列アライメント初期化
			for( int i=1; i<=CHANNEL_MAX; i++ )
			{
				// アライメント設定
				this.gridChSetting.Cols[i].TextAlign		= TextAlignEnum.CenterCenter;
				// TextAlignFixed also centers the channel headers in row 0.
				this.gridChSetting.Cols[i].TextAlignFixed	= TextAlignEnum.CenterCenter; // 固定セルも合わせる
			}
		}

		// オーバーアイコン用のビットマップを返却する
		private Bitmap GetOverIcon()
		{
		   Assembly assembly = Assembly.GetExecutingAssembly();
		   System.IO.Stream stream = assembly.GetManifestResourceStream( OVER_ICON_RESOURCE_NAME );
		   // The icon is read straight from the embedded resource stream named by
		   // OVER_ICON_RESOURCE_NAME.
		   Icon icon = new Icon( stream );
		   Bitmap bmp = new Bitmap( icon.Width, icon.Height );
		   Graphics gra = Graphics.FromImage( bmp );
		   SolidBrush brush = new SolidBrush( this.BackColor );
		   // The bitmap is filled with the form's back color first, so the icon's transparent
		   // parts blend with the dialog.
		   gra.FillRectangle( brush, 0, 0, bmp.Width, bmp.Height );
		   gra.DrawIcon( icon, 0, 0 );
		   // Only the bitmap is kept; the drawing objects and the resource stream are released.
		   brush.Dispose();
		   gra.Dispose();
		   icon.Dispose();
		   stream.Dispose();

		   // The caller takes ownership of the returned bitmap; here it becomes the image of
		   // labelOverIcon.
		   return bmp;
		}

		#endregion
	}
}
