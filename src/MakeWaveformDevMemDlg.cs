/*
 * Shows a modal dialog where the user picks or names a device memory and a head device number for
 * waveform data, then reads or writes that data through MakeWaveformDevMemData. The constructor
 * loads strings, wires handlers and runs OnInitDialog, which lists the device memories under
 * DeviceMemoryFolder and computes the write size. OnBnClickedOK validates the name, asks for
 * confirmation and on Yes stores the name and sets DialogResult to OK. The caller then calls
 * WriteDevice or ReadDevice, which use that stored name and the head number still shown in the
 * box. The mode flag chooses a fixed-list dialog or a standalone one that allows new names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Mileria.GXW3.Resource.StringTable.Managed;
using Mileria.GXW3.Resource.Common;
using Mileria.GXW3.Exception.Managed;
using Mileria.GXW3.Entity.Managed;
using Mileria.GXW3.Entity.Managed.Base.ProjectInfo.Project;
using Mileria.GXW3.Controller.Checker.Managed;
using Mileria.GXW3.ServiceBus.Managed;
using Mileria.GXW3.Standard.Managed;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR {
	/// <summary>
	///  デバイスメモリ設定ダイアログ
	/// </summary>
	public class MakeWaveformDevMemDlg : System.Windows.Forms.Form {

		//---------------------------------------------------------
		// 定数
		//---------------------------------------------------------
		//デバイス名称の最大文字数
		private readonly int 	DEVICE_NAME_MAX_LEN		= 8;
		//先頭デバイスの最大文字数
		private readonly int 	HEAD_DEVICE_MAX_LEN		= 7;
		
		//エレメント名称
		private readonly string	DEVICE_ELEMENT_NAME		= "DeviceMemoryFolder";
		
    	//入力情報（ウェーブフォーム設定（チャネル設定））
		private List<MakeWaveformCommon.WfChSetting> 	m_wfChData;
    	//入力情報（ウェーブフォーム設定（ポイント設定））
		private List<MakeWaveformCommon.WaveInfEx> 		m_wfPtData;

		//デバイスメモリ作成フラグ
		private bool	m_createDevMem;
		
	    //出力情報：出力先デバイス情報開始番号
		private uint	m_outputRegStartNo;
	    //出力情報：出力先デバイス情報データ数
		private uint	m_outputRegDataCount;
		
		//デバイスメモリ名称
		private string	m_devMemName;
		
		//ダイアログモードフラグ
		//true :はい
		//false:いいえ
		bool 	m_dlgMode;
		//文字列テーブル
		private StringTable								m_stringTable;
		//ウェーブフォームデバイスメモリ制御クラス
		private MakeWaveformDevMemData					m_makeWaveformDevMemData;

		/// <summary>
		/// Designer-created controls; their captions are filled later by SetResourceString and
		/// OnInitDialog, because InitializeComponent sets no text on them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelGuidance;
		private System.Windows.Forms.Label labelDevMemName;
		private System.Windows.Forms.Label labelHeadDevice;
		/// <summary>
		/// Holds the device memory name; in standalone mode it accepts typed names, otherwise it
		/// only offers existing ones.
		/// </summary>
		private System.Windows.Forms.ComboBox comboDevMemName;
		/// <summary>
		/// Head device number; the KeyPress and TextChanged handlers keep it to digits with no
		/// leading zeros and never leave it empty.
		/// </summary>
		private System.Windows.Forms.TextBox textHeadDevice;
		private System.Windows.Forms.Label labelZR;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelWriteDevice;
		/// <summary>
		/// Shows "head to head + count - 1" in standalone mode only; its text is also reused in the
		/// overwrite confirmation message.
		/// </summary>
		private System.Windows.Forms.Label labelWriteDeviceRange;

		/// <summary>
		/// Disposes the designer container when disposing is true, then lets the base form release
		/// the rest.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// Designer layout only: positions, sizes and tab order; all visible text is assigned after
		/// this runs.
		/// </summary>
		private void InitializeComponent() {
			this.labelGuidance = new System.Windows.Forms.Label();
			this.labelDevMemName = new System.Windows.Forms.Label();
			this.labelHeadDevice = new System.Windows.Forms.Label();
			this.comboDevMemName = new System.Windows.Forms.ComboBox();
			this.textHeadDevice = new System.Windows.Forms.TextBox();
			this.labelZR = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelWriteDevice = new System.Windows.Forms.Label();
			this.labelWriteDeviceRange = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelGuidance
			// 
			this.labelGuidance.AutoSize = true;
			this.labelGuidance.Location = new System.Drawing.Point(14, 14);
			this.labelGuidance.Name = "labelGuidance";
			this.labelGuidance.Size = new System.Drawing.Size(0, 12);
			this.labelGuidance.TabIndex = 0;
			// 
			// labelDevMemName
			// 
			this.labelDevMemName.AutoSize = true;
			this.labelDevMemName.Location = new System.Drawing.Point(28, 40);
			this.labelDevMemName.Name = "labelDevMemName";
			this.labelDevMemName.Size = new System.Drawing.Size(0, 12);
			this.labelDevMemName.TabIndex = 1;
			// 
			// labelHeadDevice
			// 
			this.labelHeadDevice.AutoSize = true;
			this.labelHeadDevice.Location = new System.Drawing.Point(28, 66);
			this.labelHeadDevice.Name = "labelHeadDevice";
			this.labelHeadDevice.Size = new System.Drawing.Size(0, 12);
			this.labelHeadDevice.TabIndex = 3;
			// 
			// comboDevMemName
			// 
			this.comboDevMemName.FormattingEnabled = true;
			this.comboDevMemName.Location = new System.Drawing.Point(175, 37);
			this.comboDevMemName.Name = "comboDevMemName";
			this.comboDevMemName.Size = new System.Drawing.Size(147, 20);
			this.comboDevMemName.TabIndex = 2;
			// 
			// textHeadDevice
			// 
			this.textHeadDevice.Location = new System.Drawing.Point(209, 63);
			this.textHeadDevice.Name = "textHeadDevice";
			this.textHeadDevice.Size = new System.Drawing.Size(113, 19);
			this.textHeadDevice.TabIndex = 4;
			this.textHeadDevice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelZR
			// 
			this.labelZR.AutoSize = true;
			this.labelZR.Location = new System.Drawing.Point(176, 66);
			this.labelZR.Name = "labelZR";
			this.labelZR.Size = new System.Drawing.Size(0, 12);
			this.labelZR.TabIndex = 5;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(101, 123);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 6;
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(193, 123);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelWriteDevice
			// 
			this.labelWriteDevice.AutoSize = true;
			this.labelWriteDevice.Location = new System.Drawing.Point(28, 90);
			this.labelWriteDevice.Name = "labelWriteDevice";
			this.labelWriteDevice.Size = new System.Drawing.Size(0, 12);
			this.labelWriteDevice.TabIndex = 5;
			// 
			// labelWriteDeviceRange
			// 
			this.labelWriteDeviceRange.Location = new System.Drawing.Point(178, 90);
			this.labelWriteDeviceRange.Name = "labelWriteDeviceRange";
			this.labelWriteDeviceRange.Size = new System.Drawing.Size(144, 19);
			this.labelWriteDeviceRange.TabIndex = 9;
			this.labelWriteDeviceRange.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// MakeWaveformDevMemDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(370, 158);
			this.Controls.Add(this.labelWriteDeviceRange);
			this.Controls.Add(this.labelWriteDevice);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelZR);
			this.Controls.Add(this.textHeadDevice);
			this.Controls.Add(this.comboDevMemName);
			this.Controls.Add(this.labelHeadDevice);
			this.Controls.Add(this.labelDevMemName);
			this.Controls.Add(this.labelGuidance);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MakeWaveformDevMemDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		
		#region コンストラクタ/デストラクタ
		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスのコンストラクタ
		/// </summary>
		/// <param name="dlgMode">(i  ) ダイアログモードフラグ</param>
		/// <param name="wfChData">(i  ) ウェーブフォーム設定（チャネル設定）</param>
		/// <param name="wfPtData">(i  ) ウェーブフォーム設定（ポイント設定）</param>
		//*************************************************
		public MakeWaveformDevMemDlg(bool dlgMode, List<MakeWaveformCommon.WfChSetting> wfChData, List<MakeWaveformCommon.WaveInfEx> wfPtData) {
			//文字列テーブル取得とフォントサイズの変更
			m_stringTable	= StringTable.CreateStringTable<MakeWaveformDevMemDlg>(this);
			// Runs before InitializeComponent, so the controls created there pick up the form's
			// font rather than being changed one by one.
			FontSizeAdjustment.ChangeFontName(this, m_stringTable.GetFontName());
			//ウインドウフォント設定が韓国語または中国語(台湾)の場合は、フォントサイズを調整する
			if ("ko-KR" == m_stringTable.GetCulture() || "zh-TW" == m_stringTable.GetCulture()) {
				// For Korean and Traditional Chinese the form font is rebuilt at 8 points, keeping
				// the name, style and character set of the current font.
				int FONTSIZE_CHANGE		= 8;
				this.Font = new Font(this.Font.Name, FONTSIZE_CHANGE, this.Font.Style, GraphicsUnit.Point, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
			}
			//コンポーネントの初期化
			InitializeComponent();
			
			//入力情報
			//ウェーブフォーム設定（チャネル設定）の保持
			m_wfChData			= wfChData;
			//ウェーブフォーム設定（ポイント設定）の保持
			m_wfPtData			= wfPtData;
			
			//デバイスメモリ作成フラグ
			m_createDevMem		= false;
			
			//出力情報：出力先デバイス情報開始番号
			m_outputRegStartNo	= 0;
			//出力情報：出力先デバイス情報データ数
			m_outputRegDataCount	= 0;
			
			//ダイアログモードフラグ
			m_dlgMode			= dlgMode;
			
			//デバイスメモリ名称
			m_devMemName		= string.Empty;

			//リソース文字列の設定
			SetResourceString();
			// 「設定」ボタンクリック時のイベント
			this.buttonOk.Click += new System.EventHandler(this.OnBnClickedOK);
			// 「キャンセル」ボタンクリック時のイベント
			this.buttonCancel.Click += new System.EventHandler(this.OnBnClickedCancel);
			//先頭デバイスにキー入力の制御追加
			this.textHeadDevice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textHeadDevice_KeyPress);
			//先頭デバイスにテキスト変更の制御追加
			this.textHeadDevice.TextChanged += new System.EventHandler(this.textHeadDevice_TextChanged);
			//KeyPressがフォームで処理されるように設定
			KeyPreview = true;
			//KeyPressが発生したときの処理を指定する
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MakeWaveformDevMemDlg_KeyPress);
			//ダイアログ表示位置の設定
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			//ウェーブフォームデバイスメモリ制御クラスのインスタンス生成
			m_makeWaveformDevMemData	= new MakeWaveformDevMemData();
			
			// Runs last, after the handlers are attached, so setting the head box text inside it
			// already raises TextChanged.
			OnInitDialog();
		}	//public MakeWaveformDevMemDlg

		#endregion

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスの読出し処理
		/// </summary>
		/// <param name="wfChData">(i  ) ウェーブフォーム設定（チャネル設定）</param>
		/// <param name="wfPtData">(i  ) ウェーブフォーム設定（ポイント設定）</param>
		/// <param name="unitInfo">(i  ) CPU情報</param>
		/// <returns>リターンコード</returns>
		//*************************************************
		public uint ReadDevice(ref List<MakeWaveformCommon.WfChSetting> wfChData, ref List<MakeWaveformCommon.WaveInfEx> wfPtData, MakeWaveformCommon.ProfileUnitInfo unitInfo) {
			// Reads into the caller's lists; meant to run after OK has stored m_devMemName, which
			// is otherwise still empty.
			uint retCode	= MakeWaveformCommon.SUCCESS;
			
			int outputRegStartNum	= 0;
			// The head number is taken from the box again rather than from m_outputRegStartNo; a
			// failed parse leaves 0.
			int.TryParse(textHeadDevice.Text, out outputRegStartNum);
			
			//デバイスメモリ読出し
			retCode = m_makeWaveformDevMemData.ReadDeviceMemory
								( m_devMemName
								, outputRegStartNum
								, ref wfChData
								, ref wfPtData
								, unitInfo.chNum);
			// Whatever code ReadDeviceMemory returns is passed on unchanged; the lists are passed
			// by ref so it can fill or replace them.
			return retCode;
		}	//public uint ReadDevice(ref List<MakeWaveformCommon.WfChSetting> wfChData, ref List<MakeWaveformCommon.WaveInfEx> wfPtData, MakeWaveformCommon.ProfileUnitInfo unitInfo)
		
		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスの書込み処理
		/// </summary>
		/// <returns>リターンコード</returns>
		//*************************************************
		public uint WriteDevice() {
			// m_createDevMem is only set to true by OK in standalone mode when the name is not
			// already present, so only then is a new device memory created first.
			uint retCode	= MakeWaveformCommon.SUCCESS;
			bool ret;
			
			if (m_createDevMem) {
				//デバイスメモリ作成判定
				if (!CanCreateDevice()) {
					//デバイスメモリ作成不可
					return MakeWaveformCommon.WF_DATA_ERROR_FILE_REG_DEV_MEM_MAKE_DATA_SIZE_OVER;
				}
				
				//デバイスメモリ作成
				ret	= CreateDevice();
				// Both a full device memory count and a failed creation return the same size-over
				// code, and no write is attempted.
				if (!ret) {
					//デバイスメモリ作成エラー
					return MakeWaveformCommon.WF_DATA_ERROR_FILE_REG_DEV_MEM_MAKE_DATA_SIZE_OVER;
				}
			}

			int outputRegStartNum	= 0;
			// As in ReadDevice, the start comes from the box text at call time; the length is the
			// byte count computed in OnInitDialog.
			int.TryParse(textHeadDevice.Text, out outputRegStartNum);
			
			//デバイスメモリ書込み
			retCode = m_makeWaveformDevMemData.WriteDeviceMemory
								( m_devMemName
								, outputRegStartNum
								, (int)m_outputRegDataCount
								, m_wfChData
								, m_wfPtData);
			// The code from WriteDeviceMemory is returned as is.
			return retCode;
		}	//public uint WriteDevice()

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスの初期化処理
		/// </summary>
		/// <returns>リターンコード</returns>
		//*************************************************
		private bool OnInitDialog() {

			// Sets up captions, the name list, the head default and the range label; the return
			// value is always true.
			string buf;

			//ダイアログのタイトル、メイン文言、ラベル表示切替え
			if (m_dlgMode) {
				//運転データ書込手順では、「データ書込み先」表示
				Text	= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DIALOG_TITLE);
				//メッセージ文言表示
				labelGuidance.Text = m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE);		
			}
			else {
				//単体ツールでは、「Target」表示
				Text	= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DIALOG_TITLE);
				//メッセージ文言表示
				labelGuidance.Text = m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE_T);		
			}

			// A DropDownList only lets the user pick an existing name; DropDown lets a new name be
			// typed.
			if (m_dlgMode) {
				//運転データ書込手順では、「データ書込み先」は固定なので、Enabled制御は行わない
				comboDevMemName.DropDownStyle	= System.Windows.Forms.ComboBoxStyle.DropDownList;
			}
			else {
				//単体では、Combo要素を制限する
				comboDevMemName.DropDownStyle	= System.Windows.Forms.ComboBoxStyle.DropDown;
				// MaxLength counts characters, while OK also checks the multibyte size of the name
				// against the same limit of 8.
				comboDevMemName.MaxLength		= DEVICE_NAME_MAX_LEN;
			}

			//デバイスメモリ情報取得、情報を設定
			Entity.Managed.Framework.IElement[] findList = MakeWaveformCommon.GetDevMemElement();
			IDeviceMemory deviceMem;
			// Only elements whose parent is named DeviceMemoryFolder are offered; CanCreateDevice
			// and CheckDuplicateRegName filter the same way.
			foreach (Entity.Managed.Framework.IElement el in findList) {
				deviceMem	= el as IDeviceMemory;
				// profilemanagedでデバイスメモリに入るものをComboBoxに設定する
				if (DEVICE_ELEMENT_NAME == deviceMem.Parent.Name) {
					comboDevMemName.Items.Add(deviceMem.Name);
				}
			}
			// With no device memory under DeviceMemoryFolder the box stays empty, and a new name
			// can be typed to create the first one.
			if (0 < comboDevMemName.Items.Count) {
				// The first listed name is preselected; with no items the box stays empty, and in
				// fixed-list mode OK then stops at the empty-name check.
				comboDevMemName.SelectedIndex = 0;
			}
			
			//先頭デバイスの初期設定
			textHeadDevice.Text	= "0";
			// Limits the head number to 7 digits, so 9999999 is the largest value and int.Parse
			// and uint.Parse cannot overflow.
			textHeadDevice.MaxLength	= HEAD_DEVICE_MAX_LEN;
			
			//1ポイントデータバイト数にウェーブフォーム情報のポイント数をかける
			m_outputRegDataCount	= CalculateAllPointSizeForWFData();
			// Computed after the head box was set to "0"; the TextChanged raised then used a count
			// of 0, so its range text is replaced below.
			int nFormCRangeBegin	= 0;
			// The range starts at 0 here; for example a count of 50 gives 0 to 49, and a count of
			// 0 gives 0 to -1.
			int nFormCRangeEnd		= (int)m_outputRegDataCount - 1;

			//ダイアログのタイトル、メイン文言、ラベル表示切替え
			if (m_dlgMode) {
				//運転データ書込手順では、「データ書込み先」として表示しないので、非表示
				labelWriteDevice.Visible		= false;
				labelWriteDeviceRange.Visible	= false;
			}
			else {
				//単体ツールでは、「書込み範囲」として表示
				labelWriteDevice.Visible		= true;
				labelWriteDeviceRange.Visible	= true;
				//書込み開始、終了表示
				string rangeStr					= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE_RANGE);
				// The resource string takes the start as {0} and the end as {1}; TextChanged
				// formats the same string with the head number.
				buf	= string.Format(rangeStr, nFormCRangeBegin, nFormCRangeEnd);
				labelWriteDeviceRange.Text = buf;
			}
			
			return true;
		}	//private bool OnInitDialog()
		
		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスの「設定」ボタンクリック時
		/// </summary>
		/// <param name="sender">(i  ) ボタンコントロール</param>
		/// <param name="e"		>(i  ) イベント</param>
		//*************************************************
		private void OnBnClickedOK(object sender, System.EventArgs e) {
			// Checks run in a fixed order: empty name, empty head, name byte size, reserved word,
			// keyword rules; the first failure shows a message and leaves the dialog open.
			string buf;
			uint inputHeadDeviceNo	= 0;
			
			//デバイスメモリ名の取得
			string deaviceName		= comboDevMemName.Text;
			//先頭デバイスの取得
			string headDevice		= textHeadDevice.Text;
			// Parsed before the empty check; TextChanged never leaves the box empty, so it holds 1
			// to 7 digits here.
			inputHeadDeviceNo		= uint.Parse(headDevice);
			//書込み範囲
			string writeDeviceRange	= labelWriteDeviceRange.Text;
			
			//TRIM
			deaviceName			= deaviceName.Trim();
			// The head box holds only digits, so trimming it changes nothing; the range text is
			// trimmed because it goes into the overwrite message.
			headDevice			= headDevice.Trim();
			writeDeviceRange	= writeDeviceRange.Trim();
			
			//入力値チェック***************
			//デバイスメモリ名空チェック
			if (string.Empty == deaviceName) {
				//デバイスメモリ名未入力エラー
				ShowMessage(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NO_DEVMSG, MessageBoxButtons.OK);
				return;
			}
			
			//先頭デバイス空チェック
			if (string.Empty == headDevice) {
				//先頭デバイス入力エラー
				ShowMessage(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NO_HEAD, MessageBoxButtons.OK);
				return;
			}
			
			//デバイスメモリ名文字列最大数チェック
			if (DEVICE_NAME_MAX_LEN < MakeWaveformCommon.GetMbscByteSize(deaviceName))
			{
				//デバイスメモリ名最大文字数エラー
				ShowMessage(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_NAMElENGTH, MessageBoxButtons.OK);
				return;
			}
			
			//デバイスメモリ名予約語チェック
			if (MakeWaveformCommon.IsReserveDeviceName(deaviceName)) {
				//予約語が使用されている
				buf	= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_RESERVE);
				// The reserved-word message takes the rejected name as {0}.
				string outputOfMessage	= string.Format(buf, deaviceName);
				ShowMessage(outputOfMessage, MessageBoxButtons.OK);
				return;
			}
			//デバイスメモリ名キーワードチェック
			if (!KeywordCheck(deaviceName))
			{
				//記述ルールに違反している記号が含まれる
				ShowMessage(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_ERROR_KEYWORD, MessageBoxButtons.OK);
				return;
			}

			// Every confirmation and error box uses the application name as its title.
			string stringAppName		= m_stringTable.GetString((GXW3StringID)StringID.IDS_COMMON_APPNAME);
			if (m_dlgMode) {
				//運転データ書込手順の場合、書込み確認を行う
				buf	= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_QUEACTION_T);
				DialogResult ret;
				// Button2 is No, so pressing Enter declines by default.
				ret	= MessageBox.Show(buf, stringAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				if (DialogResult.No == ret) {
					//「いいえ」選択時キャンセル
					Close();
					// In write-procedure mode a No closes the whole dialog without DialogResult
					// OK; in standalone mode a No only returns and keeps it open.
					return;
				}
			}
			else {
				//単体ツールの場合、重複デバイスのチェック、書き込みデバイスの入力を行う
				
				//デバイスメモリ重複チェック
				if (CheckDuplicateRegName(deaviceName)) {
					//メッセージ：選んだデバイスの内容を上書きしますか？
					buf	= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_OVERWRITE);
					// The overwrite question quotes the write range text, so it shows the range
					// computed from the current head number.
					buf	= string.Format(buf, writeDeviceRange);
					//重複デバイスが存在する
					m_createDevMem = false;
				}
				else {
					//メッセージ：新規に作成します、よろしいでしょうか？
					buf	= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_NEW_CREATE);
					// The new-creation question quotes the name that will be created.
					buf	= string.Format(buf, deaviceName);
					//重複デバイスが存在しない
					m_createDevMem = true;
				}

				DialogResult ret;
				ret	= MessageBox.Show(buf, stringAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				// m_createDevMem is already set at this point; a later OK recomputes it, so a No
				// leaves nothing stale behind.
				if (DialogResult.No == ret) {
					//「いいえ」選択時キャンセル
					return;
				}
			}
			
			//出力情報：出力先デバイス情報開始番号の保持
			m_outputRegStartNo	= inputHeadDeviceNo;
			//デバイスメモリ名称
			m_devMemName = deaviceName;
			
			//OKで終了
			DialogResult = System.Windows.Forms.DialogResult.OK;
			
		}	//private void OnBnClickedOK(object sender, System.EventArgs e)
		
		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスのキーワードチェック
		/// </summary>
		/// <param name="keyword">(i  )　チェック対象</param>
		/// <returns></returns>
		//*************************************************
		private bool KeywordCheck(string keyword) {
			//サービス生成
			ICheckerController checker = null;
			// The checker is obtained from the service bus through ref; the project supplies the
			// PC type used for the check.
			ServiceProvider Provider = new ServiceProvider();
			Provider.ProvideService<ICheckerController>(ref checker);
			CheckResults results = default(CheckResults);
			IProject project = GetProject();
			checker.KeywordCheck(project.PCType, 0xFFFF, 1, Types.DeviceMemoryFolder,keyword, ref results);
			// Any reported result, whatever its kind, counts as a rule violation; only an empty
			// result list accepts the name.
			if (0 != results.GetSize()) {
				return false;
			}
			return true;
		}	//private bool KeywordCheck(string keyword)

		//*************************************************
		/// <summary>
		/// プロジェクト取得処理
		/// </summary>
		/// <returns></returns>
		//*************************************************
		private IProject GetProject() {
			IProject project = null;
			// The provider is disposed when the block ends; without a Project root the method
			// returns null.
			using (EntityProvider Provider = new EntityProvider()){
				Entity.Managed.Framework.IRoot root = Provider.FindRoot("Project");
				if (null != root) {
					Entity.Managed.Framework.IElement[] entArray = root.FindDescendants(Types.Project);
					// Takes the first Project element found under the root.
					project = entArray[0] as IProject;
				}
			}
			return project;
		}	//private IProject GetProject()

		//*************************************************
		/// <summary>
		/// PLCデバイスメモリ作成処理
		/// </summary>
		/// <returns></returns>
		//*************************************************
		private bool CreateDevice() {
			// Creates the device memory under the name stored by OK; WriteDevice calls this only
			// after CanCreateDevice allowed it.
			bool ret	= m_makeWaveformDevMemData.CreateDeviceMemory(m_devMemName);
			
			return ret;
		}	//private bool CreateDevice()

		//*************************************************
		/// <summary>
		/// PLCデバイスメモリ作成判定処理
		/// </summary>
		/// <returns>true(作成可)  false(作成不可)</returns>
		//*************************************************
		private bool CanCreateDevice() {
			// Counts existing device memories under DeviceMemoryFolder and compares them with the
			// maximum allowed for the project.
			int countDevMem		= 0;
			int maxCount		= 0;
			//デバイスメモリ情報取得
			Entity.Managed.Framework.IElement[] findList = MakeWaveformCommon.GetDevMemElement();
			IDeviceMemory deviceMem;
			//現状のデバイスメモリ数を取得
			foreach (Entity.Managed.Framework.IElement el in findList) {
				deviceMem	= el as IDeviceMemory;
				// profilemanagedでデバイスメモリに入るものをカウントする
				if (DEVICE_ELEMENT_NAME == deviceMem.Parent.Name) {
					countDevMem++;
				}
			}

			// プロジェクトバーションで作成可能な最大数を取得
			IDataOperationController dataOperation = new DataOperationProxy();
			// maxCount stays 0 unless the proxy reports a maximum, and a maximum of 0 makes every
			// creation refused.
			if (null != dataOperation)
			{
				//作成可能な最大数取得
				maxCount	= dataOperation.GetMaxDevMemCount();
			}
			//最大数到達時、作成不可
			if (maxCount <= countDevMem) {
				//作成不可
				return false;
			}
			
			// Creation is allowed only while the count is below the maximum; for example with a
			// maximum of 10, nine existing memories allow one more and ten refuse.
			return true;
		}	//private bool CanCreateDevice()

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスの「キャンセル」ボタンクリック時
		/// </summary>
		/// <param name="sender">(i  ) ボタンコントロール</param>
		/// <param name="e"		>(i  ) イベント</param>
		//*************************************************
		private void OnBnClickedCancel(object sender, System.EventArgs e) {
			//処理終了
			Close();
			
		}	//private void OnBnClickedCancel(object sender, System.EventArgs e)

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスのデバイスメモリ重複チェック
		/// </summary>
		/// <param name="devMemName">(i  ) デバイスメモリ名称</param>
		/// <returns></returns>
		//*************************************************
		private bool CheckDuplicateRegName(string devMemName) {
			// Returns true on an exact, case-sensitive match of the trimmed name among memories
			// under DeviceMemoryFolder; a true result means overwrite instead of create.
			Entity.Managed.Framework.IElement[] findList = MakeWaveformCommon.GetDevMemElement();
			IDeviceMemory deviceMem;
			foreach (Entity.Managed.Framework.IElement el in findList) {
				deviceMem	= el as IDeviceMemory;
				// profilemanagedでデバイスメモリに入るものを対象とする
				if (DEVICE_ELEMENT_NAME == deviceMem.Parent.Name) {
					//名称重複
					if (devMemName == deviceMem.Name ) {
						return true;
					}
				}
			}
			return false;
		}	//private bool CheckDuplicateRegName(string devMemName)
		
		//*************************************************
		/// <summary>
		/// プロファイルファイルへのウェーブフォーム情報登録時、１ポイントデータバイト数にウェーブフォーム情報のポイント数をかける
		/// </summary>
		/// <returns>トータルバイト数</returns>
		//*************************************************
		private uint CalculateAllPointSizeForWFData() {
			// Size is the fixed header of CH_DATA_LENGTH plus one, plus each channel's point size,
			// minus one trailing byte.
			uint retCode = 0;
			
			// With both lists empty the result is 0 and no header is counted; if only the channel
			// list is empty the result is CH_DATA_LENGTH.
			if (0 == m_wfChData.Count && 0 == m_wfPtData.Count) {
				//WaveformInfoにウェーブフォーム情報を登録していない場合
				return 0;
			}
			
			//全CHのポイント数の加算
			//使用CH番号
			//データ長　２バイト
			//終了フラグ：１バイト
			retCode += (uint)(MakeWaveformCommon.CH_DATA_LENGTH + 1);
			//チャネル設定ごとにループ(チャネルごとのポイント数とWFポインタが一致しているかのチェック)

			//配列を扱うため、boolを初期マッチに設定
			bool ret				= true;
			MakeWaveformCommon.WfChSetting wfChInfo;
			MakeWaveformCommon.WfChSetting wfChInfoBuf;
			// A channel's size is skipped when a later channel shares its point start address and
			// has wave data, so only the last of such channels counts.
			for (int chindex = 0; chindex < m_wfChData.Count; chindex++) {
				ret = true;
				string wfNodataStr	= "";
				wfChInfo	= m_wfChData[chindex];
				for (int chindexBuf = chindex; chindexBuf < m_wfChData.Count; chindexBuf++) {
					if (chindex != chindexBuf) {
						//NODATAを返す
						wfChInfoBuf	= m_wfChData[chindexBuf];
						// Channel numbers passed here are 1-based, so list index chindexBuf is
						// channel chindexBuf + 1.
						MakeWaveformCommon.GetChWfNoData(m_wfChData, (uint)(chindexBuf + 1), ref wfNodataStr);
						if ((MakeWaveformCommon.WF_NON_DATA_STR != wfNodataStr) && 
							(string.Empty != wfNodataStr) &&
							(wfChInfo.wfPtStartAddress == wfChInfoBuf.wfPtStartAddress)) {
								//重複している一致しているので加算しない
								//一致していない場合のみ、加算するように追加する
								ret = false;
								break;
						}
					}
				}
				// Example: channels A (size 10, start 0), B (size 10, start 0, with data) and C
				// (size 5, start 20) add 10 for B and 5 for C; A is skipped.
				if (ret == true) {
					retCode				+= (uint)wfChInfo.wFPtSize;
				}
			}
			//終了1バイトは不要なので調整
			retCode--;
			return retCode;
		}	//	private uint CalculateAllPointSizeForWFData()

		//*************************************************
		/// <summary>
		/// リソース文字列の設定
		/// </summary>
		//*************************************************
		private void SetResourceString() {
			//-------------------
			//リソースID取得
			//-------------------
			//「デバイス名」
			//「先頭デバイス」
			//「以上」
			labelDevMemName.Text		= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_NAME);
			// labelZR sits left of the head box and takes its caption from the resource table like
			// the other labels.
			labelHeadDevice.Text		= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DEVICE);
			labelZR.Text				= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_DESCZR);
			//「書き込みデバイス」
			labelWriteDevice.Text		= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_WRITIBG_DEVICE);
			
			//「設定」
			//「キャンセル」
			buttonOk.Text				= m_stringTable.GetString(GXW3StringID.IDS_COMMON_DIALOG_OK);
			// OK and Cancel captions come from the common dialog strings.
			buttonCancel.Text			= m_stringTable.GetString(GXW3StringID.IDS_COMMON_DIALOG_CANCEL);
			
		}	//private void SetResourceString()

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスのダイアログ表示処理
		/// </summary>
		/// <param name="resourceId">(i  ) リソースID</param>
		/// <param name="button">(i  ) MessageBoxButtons</param>
		/// <returns>DialogResult</returns>
		//*************************************************
		private DialogResult ShowMessage(GXW3StringID resourceId, MessageBoxButtons button) {

			// Looks up both the title and the message text from the string table, then shows them
			// with the Information icon.
			string	titleAppName	= m_stringTable.GetString((GXW3StringID)StringID.IDS_COMMON_APPNAME);
			string	outputString	= m_stringTable.GetString(resourceId);
			DialogResult result		= MessageBox.Show(outputString, titleAppName, button, MessageBoxIcon.Information);

			return result;
		}	//private DialogResult ShowMessage(GXW3StringID resourceId, MessageBoxButtons button)

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスのダイアログ表示処理
		/// </summary>
		/// <param name="messageStr">(i  ) メッセージ</param>
		/// <param name="button">(i  ) MessageBoxButtons</param>
		/// <returns>DialogResult</returns>
		//*************************************************
		private DialogResult ShowMessage(string messageStr, MessageBoxButtons button) {
			// Same as the resource-ID overload, but for text already formatted by the caller, such
			// as the reserved-word message.
			string	titleAppName = m_stringTable.GetString((GXW3StringID)StringID.IDS_COMMON_APPNAME);
			DialogResult result = MessageBox.Show(messageStr, titleAppName, button, MessageBoxIcon.Information);

			return result;
		}	//private DialogResult ShowMessage(string messageStr, MessageBoxButtons button)

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスの先頭デバイスにキー入力の制御
		/// </summary>
		/// <param name="sender">(i  )　イベント送信元</param>
		/// <param name="e">(i  )　KeyPressイベント引数</param>
		//*************************************************
		private void textHeadDevice_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Digits pass, and 8 (backspace) is the only other character accepted. Handled = true
			// drops the key before it reaches the box. Pasted text does not pass through this
			// handler; TextChanged drops its other characters.
			if (e.KeyChar <'0' || '9' < e.KeyChar) {
				// Keys that do not reach the box here, such as letters, never raise TextChanged.
				if (e.KeyChar != 8) {
					//入力文字カウントをしない
					e.Handled = true;
					return;
				}
			}
		}	//private void textHeadDevice_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスの先頭デバイスのテキストボックスに制御
		/// </summary>
		/// <param name="sender">(i  )　イベント送信元</param>
		/// <param name="e">(i  )　イベント引数</param>
		//*************************************************
		private void textHeadDevice_TextChanged(object sender, System.EventArgs e) {
			// Stripping leading zeros assigns Text inside the loop, which raises this handler
			// again before the loop continues. "007" becomes "07" and then "7". "00" stops at "0"
			// because a single character is left alone. An emptied box is reset to "0", which also
			// re-raises the handler. Pasted characters other than digits are dropped first, so
			// "1.5" becomes "15". In standalone mode the range is head to head + count - 1, so
			// head 100 with count 50 shows 100 to 149.
			int head;
			// Parsing here is safe because the box has at most 7 digits after the steps below.
			string text;

			//先頭デバイスにテキスト変更の制御

			//文字取得
			text	= textHeadDevice.Text;
			//Drops what is not a digit (a paste); setting Text runs this handler again
			string digits	= new string(Array.FindAll(text.ToCharArray(), c => '0' <= c && c <= '9'));
			if (digits != text) {
				textHeadDevice.Text	= digits;
				// Returns at once because the nested handler run raised by the assignment above
				// has already done the rest for the cleaned text.
				return;
			}
			//2桁以上処理する
			if (1 < text.Length) {
				//先頭ゼロチェック
				for (int indx = 0; indx < text.Length; indx++) {
					//左よりチェック
					if ("0" != text.Substring(0, 1)) {
						//先頭が0以外なので終了
						break;
					}
					//先頭が0の場合
					//先頭を除いた文字列取得
					text	= text.Substring(1, text.Length - 1);
					//表示する
					textHeadDevice.Text	= text ;
				}
			}

			//空の場合は0を設定
			text	= textHeadDevice.Text;
			if (string.Empty == text) {
				// Setting "0" raises TextChanged again; that run sees a single digit and goes on
				// to update the range.
				textHeadDevice.Text	= "0";
			}

			//範囲テキスト変更
			if (!m_dlgMode) {
				//単体ツールの場合、書き込み範囲を更新する

				//先頭デバイスに入力された値を取得
				head			= int.Parse(textHeadDevice.Text);
				//終点デバイス計算
				int tail		= head + (int)m_outputRegDataCount - 1;
				
				//範囲表示
				string rangeStr	= m_stringTable.GetString(GXW3StringID.IDS_WAVEFORM_WAVEIMAGE_DEVMEM_GUIDANCE_RANGE);
				// In write-procedure mode the range label is hidden, so the update is skipped
				// there.
				string buf		= string.Format(rangeStr, head, tail);
				labelWriteDeviceRange.Text = buf;
			}

		}	//private void textHeadDevice_TextChanged(object sender, System.EventArgs e)

		//*************************************************
		/// <summary>
		/// MakeWaveformDevMemDlgクラスのキー押下項目制御
		/// </summary>
		/// <param name="sender">(i  )　押下キー情報</param>
		/// <param name="e">(i  )　KeyPressイベント引数</param>
		//*************************************************
		private void MakeWaveformDevMemDlg_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			//キャンセルキー押下時
			if (e.KeyChar == 27) {
				//ダイアログを終了
				Close();
			}
		}	//private void MakeWaveformDevMemDlg_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		
	}
}
