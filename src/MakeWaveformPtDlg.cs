using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Mileria.GXW3.Resource.StringTable.Managed;
using Mileria.GXW3.Standard.Managed;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR {
	/// <summary>
	///  Waveform pattern dialog (one pattern made of stroke points)
	/// </summary>
	public class MakeWaveformPtDlg : System.Windows.Forms.Form {

		//---------------------------------------------------------
		// Constants
		//---------------------------------------------------------
		//Maximum number of characters of the name (a file keeps 17)
		private readonly int	PT_NAME_MAX_LEN		= 17;
		//Maximum number of characters of the comment (a file keeps 65)
		private readonly int	PT_COMMENT_MAX_LEN	= 65;
		//First point number of a pattern
		private static readonly int	PT_X_MIN	= 1;
		//Digital value range number stored with a pattern
		private static readonly int	DIGITAL_VALUE_RANGE_NO	= 2;

		//---------------------------------------------------------
		// Fields
		//---------------------------------------------------------
		//Stroke points shown in the list (rising x, the last x is the data size)
		private List<MakeWaveformCommon.WaveStroke>	m_strokeList	= new List<MakeWaveformCommon.WaveStroke>();
		//String table (created when the controls are built)
		private StringTable							m_stringTable;

		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Label labelComment;
		private System.Windows.Forms.TextBox textComment;
		private System.Windows.Forms.PictureBox pictureGraph;
		private System.Windows.Forms.Label labelDataSize;
		private System.Windows.Forms.Label labelStroke;
		private System.Windows.Forms.ListView listStroke;
		private System.Windows.Forms.ColumnHeader columnX;
		private System.Windows.Forms.ColumnHeader columnY;
		private System.Windows.Forms.Label labelX;
		private System.Windows.Forms.TextBox textX;
		private System.Windows.Forms.Label labelY;
		private System.Windows.Forms.TextBox textY;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonChange;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonRead;
		private System.Windows.Forms.Button buttonWrite;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;

		#region Component initialization

		private void InitializeComponent() {
			this.labelName = new System.Windows.Forms.Label();
			this.textName = new System.Windows.Forms.TextBox();
			this.labelComment = new System.Windows.Forms.Label();
			this.textComment = new System.Windows.Forms.TextBox();
			this.pictureGraph = new System.Windows.Forms.PictureBox();
			this.labelDataSize = new System.Windows.Forms.Label();
			this.labelStroke = new System.Windows.Forms.Label();
			this.listStroke = new System.Windows.Forms.ListView();
			this.columnX = new System.Windows.Forms.ColumnHeader();
			this.columnY = new System.Windows.Forms.ColumnHeader();
			this.labelX = new System.Windows.Forms.Label();
			this.textX = new System.Windows.Forms.TextBox();
			this.labelY = new System.Windows.Forms.Label();
			this.textY = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonChange = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonRead = new System.Windows.Forms.Button();
			this.buttonWrite = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureGraph)).BeginInit();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(12, 15);
			this.labelName.Name = "labelName";
			this.labelName.TabIndex = 0;
			// 
			// textName
			// 
			this.textName.Location = new System.Drawing.Point(100, 12);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(200, 19);
			this.textName.TabIndex = 1;
			// 
			// labelComment
			// 
			this.labelComment.AutoSize = true;
			this.labelComment.Location = new System.Drawing.Point(12, 43);
			this.labelComment.Name = "labelComment";
			this.labelComment.TabIndex = 2;
			// 
			// textComment
			// 
			this.textComment.Location = new System.Drawing.Point(100, 40);
			this.textComment.Name = "textComment";
			this.textComment.Size = new System.Drawing.Size(520, 19);
			this.textComment.TabIndex = 3;
			// 
			// pictureGraph
			// 
			this.pictureGraph.Location = new System.Drawing.Point(12, 72);
			this.pictureGraph.Name = "pictureGraph";
			this.pictureGraph.Size = new System.Drawing.Size(360, 201);
			this.pictureGraph.TabIndex = 4;
			this.pictureGraph.TabStop = false;
			// 
			// labelDataSize
			// 
			this.labelDataSize.AutoSize = true;
			this.labelDataSize.Location = new System.Drawing.Point(12, 282);
			this.labelDataSize.Name = "labelDataSize";
			this.labelDataSize.TabIndex = 5;
			// 
			// labelStroke
			// 
			this.labelStroke.AutoSize = true;
			this.labelStroke.Location = new System.Drawing.Point(388, 72);
			this.labelStroke.Name = "labelStroke";
			this.labelStroke.TabIndex = 6;
			// 
			// listStroke
			// 
			this.listStroke.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnX,
				this.columnY});
			this.listStroke.FullRowSelect = true;
			this.listStroke.GridLines = true;
			this.listStroke.HideSelection = false;
			this.listStroke.Location = new System.Drawing.Point(388, 90);
			this.listStroke.MultiSelect = false;
			this.listStroke.Name = "listStroke";
			this.listStroke.Size = new System.Drawing.Size(232, 130);
			this.listStroke.TabIndex = 7;
			this.listStroke.View = System.Windows.Forms.View.Details;
			this.columnX.Width = 105;
			this.columnX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnY.Width = 105;
			this.columnY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelX
			// 
			this.labelX.AutoSize = true;
			this.labelX.Location = new System.Drawing.Point(388, 231);
			this.labelX.Name = "labelX";
			this.labelX.TabIndex = 8;
			// 
			// textX
			// 
			this.textX.Location = new System.Drawing.Point(520, 228);
			this.textX.MaxLength = 6;
			this.textX.Name = "textX";
			this.textX.Size = new System.Drawing.Size(100, 19);
			this.textX.TabIndex = 9;
			this.textX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelY
			// 
			this.labelY.AutoSize = true;
			this.labelY.Location = new System.Drawing.Point(388, 257);
			this.labelY.Name = "labelY";
			this.labelY.TabIndex = 10;
			// 
			// textY
			// 
			this.textY.Location = new System.Drawing.Point(520, 254);
			this.textY.MaxLength = 6;
			this.textY.Name = "textY";
			this.textY.Size = new System.Drawing.Size(100, 19);
			this.textY.TabIndex = 11;
			this.textY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(388, 282);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(72, 23);
			this.buttonAdd.TabIndex = 12;
			this.buttonAdd.UseVisualStyleBackColor = true;
			// 
			// buttonChange
			// 
			this.buttonChange.Location = new System.Drawing.Point(468, 282);
			this.buttonChange.Name = "buttonChange";
			this.buttonChange.Size = new System.Drawing.Size(72, 23);
			this.buttonChange.TabIndex = 13;
			this.buttonChange.UseVisualStyleBackColor = true;
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(548, 282);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(72, 23);
			this.buttonDelete.TabIndex = 14;
			this.buttonDelete.UseVisualStyleBackColor = true;
			// 
			// buttonRead
			// 
			this.buttonRead.Location = new System.Drawing.Point(12, 325);
			this.buttonRead.Name = "buttonRead";
			this.buttonRead.Size = new System.Drawing.Size(120, 23);
			this.buttonRead.TabIndex = 15;
			this.buttonRead.UseVisualStyleBackColor = true;
			// 
			// buttonWrite
			// 
			this.buttonWrite.Location = new System.Drawing.Point(140, 325);
			this.buttonWrite.Name = "buttonWrite";
			this.buttonWrite.Size = new System.Drawing.Size(120, 23);
			this.buttonWrite.TabIndex = 16;
			this.buttonWrite.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(464, 325);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 17;
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(545, 325);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 18;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// MakeWaveformPtDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(632, 360);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.textComment);
			this.Controls.Add(this.pictureGraph);
			this.Controls.Add(this.labelDataSize);
			this.Controls.Add(this.labelStroke);
			this.Controls.Add(this.listStroke);
			this.Controls.Add(this.labelX);
			this.Controls.Add(this.textX);
			this.Controls.Add(this.labelY);
			this.Controls.Add(this.textY);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonChange);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonRead);
			this.Controls.Add(this.buttonWrite);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MakeWaveformPtDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.pictureGraph)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Constructor

		//*************************************************
		/// <summary>
		/// Constructor of MakeWaveformPtDlg. Builds no controls, so that an instance made only
		/// for GetCompressedGraphPointData stays cheap; EditPattern builds them.
		/// </summary>
		//*************************************************
		public MakeWaveformPtDlg() {
			//Current pattern: empty until EditPattern or a caller sets it
			WaveInf	= MakeWaveInf(MakeWaveformCommon.WF_PTNO_NON, string.Empty, string.Empty, new List<MakeWaveformCommon.WaveStroke>());
		}	//public MakeWaveformPtDlg()

		#endregion

		#region Properties

		//*************************************************
		/// <summary>
		/// The pattern being edited (set by EditPattern; ReadWdnFile replaces it, WriteWdnFile writes it)
		/// </summary>
		//*************************************************
		internal MakeWaveformCommon.WaveInfEx WaveInf { get; set; }

		//*************************************************
		/// <summary>
		/// The selected unit (its unit code and unit core code go to the .wdn file)
		/// </summary>
		//*************************************************
		internal MakeWaveformCommon.ProfileUnitInfo UnitInfo { get; set; }

		#endregion

		#region Public/internal methods

		//*************************************************
		/// <summary>
		/// Maps the points of a pattern into a rectangle for MakeWaveformCanvas. x runs over the
		/// graph range's x, y over its y with larger values higher. Index 0 (the origin) stays
		/// first, as the graph skips it. A pattern with more samples than the rectangle has pixel
		/// columns is compressed to each column's lowest and highest value. All points lie inside
		/// the rectangle.
		/// </summary>
		/// <param name="waveInf">(i  ) Pattern</param>
		/// <param name="rect">(i  ) Drawing area</param>
		/// <param name="drawPt">(  o) Points in the coordinates of rect (empty for an empty pattern)</param>
		//*************************************************
		public void GetCompressedGraphPointData(MakeWaveformCommon.WaveInfEx waveInf, Rectangle rect, out List<Point> drawPt) {
			drawPt	= new List<Point>();

			List<MakeWaveformCommon.WavePoint> points = waveInf.graphPoint.wavePointAry;
			if (null == points || 0 == points.Count || 0 >= rect.Width || 0 >= rect.Height) {
				return;
			}

			int xOrigin, xSpan, yOrigin, ySpan;
			GetGraphRange(waveInf, out xOrigin, out xSpan, out yOrigin, out ySpan);

			//Origin point first
			drawPt.Add(new Point(MapX(points[0].xPos, xOrigin, xSpan, rect), MapY(points[0].yPos, yOrigin, ySpan, rect)));

			//Few enough points: all of them
			if (points.Count - 1 <= rect.Width) {
				for (int i = 1; i < points.Count; i++) {
					drawPt.Add(new Point(MapX(points[i].xPos, xOrigin, xSpan, rect), MapY(points[i].yPos, yOrigin, ySpan, rect)));
				}
				return;
			}

			//Compression: per pixel column the lowest and the highest value, in the order they come
			int column	= 0;
			int lowIdx	= -1;
			int highIdx	= -1;
			for (int i = 1; i < points.Count; i++) {
				int xPixel	= MapX(points[i].xPos, xOrigin, xSpan, rect);
				if (-1 == lowIdx || xPixel != column) {
					AddColumnPoints(points, lowIdx, highIdx, column, yOrigin, ySpan, rect, drawPt);
					column	= xPixel;
					lowIdx	= i;
					highIdx	= i;
					continue;
				}
				if (points[i].yPos < points[lowIdx].yPos) {
					lowIdx	= i;
				}
				if (points[i].yPos > points[highIdx].yPos) {
					highIdx	= i;
				}
			}
			AddColumnPoints(points, lowIdx, highIdx, column, yOrigin, ySpan, rect, drawPt);
		}	//public void GetCompressedGraphPointData(MakeWaveformCommon.WaveInfEx waveInf, Rectangle rect, out List<Point> drawPt)

		//*************************************************
		/// <summary>
		/// Shows the dialog for one pattern
		/// </summary>
		/// <param name="wfPtNo">(i  ) Pattern number</param>
		/// <param name="waveInf">(i o) Pattern (replaced by the edited one on OK)</param>
		/// <param name="unitInfo">(i  ) Selected unit</param>
		/// <returns>true: OK  false: Cancel</returns>
		//*************************************************
		internal bool EditPattern(int wfPtNo, ref MakeWaveformCommon.WaveInfEx waveInf, MakeWaveformCommon.ProfileUnitInfo unitInfo) {
			//Working copy: the caller's lists are never changed (a change builds new lists)
			MakeWaveformCommon.WaveInfEx work	= waveInf;
			work.wavePtnInfo.wfPtNo	= wfPtNo;
			if (null == work.graphPoint.wavePointAry) {
				work.graphPoint.wavePointAry	= new List<MakeWaveformCommon.WavePoint>();
			}
			if (null == work.strokePositionAry) {
				work.strokePositionAry	= new List<MakeWaveformCommon.WaveStroke>();
			}
			WaveInf		= work;
			UnitInfo	= unitInfo;

			//Builds the controls and shows the pattern
			OnInitDialog();

			if (DialogResult.OK != ShowDialog()) {
				return false;
			}
			waveInf	= WaveInf;
			return true;
		}	//internal bool EditPattern(int wfPtNo, ref MakeWaveformCommon.WaveInfEx waveInf, MakeWaveformCommon.ProfileUnitInfo unitInfo)

		//*************************************************
		/// <summary>
		/// Reads one pattern from a .wdn file into the current pattern (it keeps this dialog's
		/// pattern number). On an error nothing changes.
		/// </summary>
		/// <param name="filePath">(i  ) File path</param>
		/// <returns>SUCCESS or the error code of MakeWaveformWdnData.ImportFileToWFPTData</returns>
		//*************************************************
		internal uint ReadWdnFile(string filePath) {
			MakeWaveformCommon.WaveInfEx readInf	= new MakeWaveformCommon.WaveInfEx();
			MakeWaveformWdnData wdnData				= new MakeWaveformWdnData();

			uint ret = wdnData.ImportFileToWFPTData(filePath, ref readInf, UnitInfo.unitInfo.iUnitCode, UnitInfo.unitInfo.iUnitCoreCode);
			if (MakeWaveformCommon.SUCCESS != ret) {
				return ret;
			}

			readInf.wavePtnInfo.wfPtNo	= WaveInf.wavePtnInfo.wfPtNo;
			WaveInf	= readInf;
			return ret;
		}	//internal uint ReadWdnFile(string filePath)

		//*************************************************
		/// <summary>
		/// Writes the current pattern to a .wdn file (an existing file is overwritten)
		/// </summary>
		/// <param name="filePath">(i  ) File path</param>
		/// <returns>SUCCESS or the error code of MakeWaveformWdnData.ExportFileToWFPTData</returns>
		//*************************************************
		internal uint WriteWdnFile(string filePath) {
			MakeWaveformWdnData wdnData	= new MakeWaveformWdnData();
			bool overWriteMode			= File.Exists(filePath);

			return wdnData.ExportFileToWFPTData(filePath, overWriteMode, WaveInf, UnitInfo.unitInfo.iUnitCode, UnitInfo.unitInfo.iUnitCoreCode);
		}	//internal uint WriteWdnFile(string filePath)

		//*************************************************
		/// <summary>
		/// Builds a pattern from stroke points as MakeWFPtDataForCSV builds one: the origin (0,0)
		/// at index 0, samples at x = 1 .. the last stroke x, straight lines between stroke
		/// points (rounded), the first stroke's value before it. No stroke points give an empty
		/// pattern.
		/// </summary>
		/// <param name="wfPtNo">(i  ) Pattern number</param>
		/// <param name="name">(i  ) Name</param>
		/// <param name="comment">(i  ) Comment</param>
		/// <param name="strokes">(i  ) Stroke points (x from 1, distinct)</param>
		/// <returns>Pattern</returns>
		//*************************************************
		internal static MakeWaveformCommon.WaveInfEx MakeWaveInf(int wfPtNo, string name, string comment, List<MakeWaveformCommon.WaveStroke> strokes) {
			MakeWaveformCommon.WaveInfEx waveInf	= new MakeWaveformCommon.WaveInfEx();
			waveInf.graphPoint.wavePointAry	= new List<MakeWaveformCommon.WavePoint>();
			waveInf.strokePositionAry		= new List<MakeWaveformCommon.WaveStroke>();
			waveInf.wavePtnInfo.wfPtNo		= wfPtNo;
			waveInf.wavePtnInfo.wfPtName	= (null == name) ? string.Empty : name;
			waveInf.wavePtnInfo.wfPtComment	= (null == comment) ? string.Empty : comment;

			List<MakeWaveformCommon.WaveStroke> sorted = (null == strokes)
				? new List<MakeWaveformCommon.WaveStroke>()
				: strokes.OrderBy(s => s.xPos).ToList();
			if (0 == sorted.Count) {
				//Empty pattern
				return waveInf;
			}

			int size	= sorted[sorted.Count - 1].xPos;
			waveInf.wavePtnInfo.digitalValueRangeNo						= DIGITAL_VALUE_RANGE_NO;
			waveInf.wavePtnInfo.wfDataSize								= size;
			waveInf.wavePtnInfo.wfGraphPointRange.ptOrigin.xPos			= 0;
			waveInf.wavePtnInfo.wfGraphPointRange.ptOrigin.yPos			= MakeWaveformCommon.WF_DIGITAL_MIN;
			waveInf.wavePtnInfo.wfGraphPointRange.ptMaxXY.xPos			= size;
			waveInf.wavePtnInfo.wfGraphPointRange.ptMaxXY.yPos			= MakeWaveformCommon.WF_DIGITAL_MAX;

			//Origin point
			MakeWaveformCommon.WavePoint point	= new MakeWaveformCommon.WavePoint();
			waveInf.graphPoint.wavePointAry.Add(point);

			//Samples: the first stroke's value up to its x, then straight lines
			int segment	= 0;
			for (int x = 1; x <= size; x++) {
				point.xPos	= x;
				if (x <= sorted[0].xPos) {
					point.yPos	= sorted[0].yPos;
				}
				else {
					while (sorted[segment + 1].xPos < x) {
						segment++;
					}
					MakeWaveformCommon.WaveStroke from	= sorted[segment];
					MakeWaveformCommon.WaveStroke to	= sorted[segment + 1];
					double y	= from.yPos + (double)(to.yPos - from.yPos) * (x - from.xPos) / (to.xPos - from.xPos);
					point.yPos	= (int)Math.Round(y, MidpointRounding.AwayFromZero);
				}
				waveInf.graphPoint.wavePointAry.Add(point);
			}

			//Stroke points
			foreach (MakeWaveformCommon.WaveStroke stroke in sorted) {
				MakeWaveformCommon.WaveStroke keep	= new MakeWaveformCommon.WaveStroke();
				keep.xPos		= stroke.xPos;
				keep.yPos		= stroke.yPos;
				keep.wavePtnId	= 0;
				waveInf.strokePositionAry.Add(keep);
			}
			return waveInf;
		}	//internal static MakeWaveformCommon.WaveInfEx MakeWaveInf(int wfPtNo, string name, string comment, List<MakeWaveformCommon.WaveStroke> strokes)

		//*************************************************
		/// <summary>
		/// The stroke points of a pattern as the dialog shows them: x clamped to 1 .. the data
		/// size and rising, y taken from the samples at x; the last x is the data size.
		/// </summary>
		/// <param name="waveInf">(i  ) Pattern</param>
		/// <returns>Stroke points (empty for an empty pattern)</returns>
		//*************************************************
		internal static List<MakeWaveformCommon.WaveStroke> GetStrokeList(MakeWaveformCommon.WaveInfEx waveInf) {
			List<MakeWaveformCommon.WaveStroke> strokes	= new List<MakeWaveformCommon.WaveStroke>();
			int size	= waveInf.wavePtnInfo.wfDataSize;
			List<MakeWaveformCommon.WavePoint> points	= waveInf.graphPoint.wavePointAry;
			if (0 >= size || null == points || 0 == points.Count) {
				return strokes;
			}

			List<int> xList	= new List<int>();
			if (null != waveInf.strokePositionAry) {
				foreach (MakeWaveformCommon.WaveStroke stroke in waveInf.strokePositionAry) {
					xList.Add(Math.Min(Math.Max(stroke.xPos, PT_X_MIN), size));
				}
			}
			xList.Add(size);

			foreach (int x in xList) {
				//Keeps x rising (drops repeats)
				if (0 < strokes.Count && strokes[strokes.Count - 1].xPos >= x) {
					continue;
				}
				MakeWaveformCommon.WaveStroke stroke	= new MakeWaveformCommon.WaveStroke();
				stroke.xPos	= x;
				stroke.yPos	= GetSampleValue(points, x);
				strokes.Add(stroke);
			}
			return strokes;
		}	//internal static List<MakeWaveformCommon.WaveStroke> GetStrokeList(MakeWaveformCommon.WaveInfEx waveInf)

		#endregion

		#region Dialog

		//*************************************************
		/// <summary>
		/// Builds the controls and shows the current pattern
		/// </summary>
		//*************************************************
		private void OnInitDialog() {
			if (null != m_stringTable) {
				//Already built
				ShowPattern();
				return;
			}

			//String table and font
			m_stringTable	= StringTable.CreateStringTable<MakeWaveformPtDlg>(this);
			FontSizeAdjustment.ChangeFontName(this, m_stringTable.GetFontName());
			//Korean or Chinese (Taiwan): smaller font
			if ("ko-KR" == m_stringTable.GetCulture() || "zh-TW" == m_stringTable.GetCulture()) {
				int FONTSIZE_CHANGE		= 8;
				this.Font = new Font(this.Font.Name, FONTSIZE_CHANGE, this.Font.Style, GraphicsUnit.Point, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
			}
			InitializeComponent();

			this.textName.MaxLength		= PT_NAME_MAX_LEN;
			this.textComment.MaxLength	= PT_COMMENT_MAX_LEN;

			SetResourceString();

			//Events
			this.pictureGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureGraph_Paint);
			this.listStroke.SelectedIndexChanged += new System.EventHandler(this.listStroke_SelectedIndexChanged);
			this.buttonAdd.Click += new System.EventHandler(this.OnBnClickedAdd);
			this.buttonChange.Click += new System.EventHandler(this.OnBnClickedChange);
			this.buttonDelete.Click += new System.EventHandler(this.OnBnClickedDelete);
			this.buttonRead.Click += new System.EventHandler(this.OnBnClickedRead);
			this.buttonWrite.Click += new System.EventHandler(this.OnBnClickedWrite);
			this.buttonOk.Click += new System.EventHandler(this.OnBnClickedOK);

			ShowPattern();
		}	//private void OnInitDialog()

		//*************************************************
		/// <summary>
		/// Sets the texts from the string table
		/// </summary>
		//*************************************************
		private void SetResourceString() {
			labelName.Text			= GetString(1202);
			labelComment.Text		= GetString(1203);
			labelStroke.Text		= GetString(1204);
			columnX.Text			= GetString(1205);
			columnY.Text			= GetString(1206);
			labelX.Text				= GetString(1205);
			labelY.Text				= GetString(1206);
			buttonAdd.Text			= GetString(1207);
			buttonChange.Text		= GetString(1208);
			buttonDelete.Text		= GetString(1209);
			buttonRead.Text			= GetString(1210);
			buttonWrite.Text		= GetString(1211);
			buttonOk.Text			= GetString(1212);
			buttonCancel.Text		= GetString(1213);
		}	//private void SetResourceString()

		//*************************************************
		/// <summary>
		/// Shows the current pattern: title, name, comment, stroke points, size and graph
		/// </summary>
		//*************************************************
		private void ShowPattern() {
			this.Text			= string.Format(GetString(1201), WaveInf.wavePtnInfo.wfPtNo);
			textName.Text		= (null == WaveInf.wavePtnInfo.wfPtName) ? string.Empty : WaveInf.wavePtnInfo.wfPtName;
			textComment.Text	= (null == WaveInf.wavePtnInfo.wfPtComment) ? string.Empty : WaveInf.wavePtnInfo.wfPtComment;
			m_strokeList		= GetStrokeList(WaveInf);
			ShowStrokeList(-1);
		}	//private void ShowPattern()

		//*************************************************
		/// <summary>
		/// Fills the stroke point list and redraws the graph
		/// </summary>
		/// <param name="selectIndex">(i  ) Index to select (-1: none)</param>
		//*************************************************
		private void ShowStrokeList(int selectIndex) {
			listStroke.BeginUpdate();
			listStroke.Items.Clear();
			foreach (MakeWaveformCommon.WaveStroke stroke in m_strokeList) {
				listStroke.Items.Add(new ListViewItem(new string[] { stroke.xPos.ToString(), stroke.yPos.ToString() }));
			}
			listStroke.EndUpdate();
			if (0 <= selectIndex && selectIndex < listStroke.Items.Count) {
				listStroke.Items[selectIndex].Selected	= true;
				listStroke.Items[selectIndex].EnsureVisible();
			}

			labelDataSize.Text	= string.Format(GetString(1214), WaveInf.wavePtnInfo.wfDataSize);
			UpdateButtons();
			pictureGraph.Invalidate();
		}	//private void ShowStrokeList(int selectIndex)

		//*************************************************
		/// <summary>
		/// Index of the selected stroke point (-1: none)
		/// </summary>
		//*************************************************
		private int GetSelectedIndex() {
			if (0 == listStroke.SelectedIndices.Count) {
				return -1;
			}
			return listStroke.SelectedIndices[0];
		}	//private int GetSelectedIndex()

		//*************************************************
		/// <summary>
		/// Change and Delete need a selected stroke point
		/// </summary>
		//*************************************************
		private void UpdateButtons() {
			bool selected			= (0 <= GetSelectedIndex());
			buttonChange.Enabled	= selected;
			buttonDelete.Enabled	= selected;
		}	//private void UpdateButtons()

		//*************************************************
		/// <summary>
		/// Rebuilds the pattern from the stroke points after the user changed them
		/// </summary>
		/// <param name="selectIndex">(i  ) Index to select afterwards</param>
		//*************************************************
		private void ApplyStrokeList(int selectIndex) {
			WaveInf	= MakeWaveInf(WaveInf.wavePtnInfo.wfPtNo, textName.Text, textComment.Text, m_strokeList);
			ShowStrokeList(selectIndex);
		}	//private void ApplyStrokeList(int selectIndex)

		//*************************************************
		/// <summary>
		/// Takes name and comment from the text boxes into the current pattern
		/// </summary>
		//*************************************************
		private void ApplyNameAndComment() {
			MakeWaveformCommon.WaveInfEx work	= WaveInf;
			work.wavePtnInfo.wfPtName		= textName.Text;
			work.wavePtnInfo.wfPtComment	= textComment.Text;
			WaveInf	= work;
		}	//private void ApplyNameAndComment()

		//*************************************************
		/// <summary>
		/// Reads and checks the stroke point inputs
		/// </summary>
		/// <param name="changeIndex">(i  ) Index of the stroke point being changed (-1: a new one)</param>
		/// <param name="stroke">(  o) Stroke point</param>
		/// <returns>true: valid (otherwise a message was shown)</returns>
		//*************************************************
		private bool GetInputStroke(int changeIndex, out MakeWaveformCommon.WaveStroke stroke) {
			stroke	= new MakeWaveformCommon.WaveStroke();
			string rangeFormat	= GetString(1223);
			int x, y;

			//Point number: 1 .. maximum data size
			if (!int.TryParse(textX.Text.Trim(), out x) || PT_X_MIN > x || MakeWaveformCommon.WF_PTSIZE_MAX < x) {
				MakeWaveformDlgCtrl.ShowMessageBox(GXW3StringID.CustomizedIDBase + 1221, string.Format(rangeFormat, PT_X_MIN, MakeWaveformCommon.WF_PTSIZE_MAX), MessageBoxButtons.OK);
				textX.Focus();
				return false;
			}
			//Digital value
			if (!int.TryParse(textY.Text.Trim(), out y) || MakeWaveformCommon.WF_DIGITAL_MIN > y || MakeWaveformCommon.WF_DIGITAL_MAX < y) {
				MakeWaveformDlgCtrl.ShowMessageBox(GXW3StringID.CustomizedIDBase + 1222, string.Format(rangeFormat, MakeWaveformCommon.WF_DIGITAL_MIN, MakeWaveformCommon.WF_DIGITAL_MAX), MessageBoxButtons.OK);
				textY.Focus();
				return false;
			}
			//Point number already used by another stroke point
			for (int i = 0; i < m_strokeList.Count; i++) {
				if (i != changeIndex && m_strokeList[i].xPos == x) {
					MakeWaveformDlgCtrl.ShowMessageBox(GXW3StringID.CustomizedIDBase + 1224, x.ToString(), MessageBoxButtons.OK);
					textX.Focus();
					return false;
				}
			}

			stroke.xPos	= x;
			stroke.yPos	= y;
			return true;
		}	//private bool GetInputStroke(int changeIndex, out MakeWaveformCommon.WaveStroke stroke)

		//*************************************************
		/// <summary>
		/// Puts a stroke point at its place in the list (x rising)
		/// </summary>
		/// <returns>Its index</returns>
		//*************************************************
		private int InsertStroke(MakeWaveformCommon.WaveStroke stroke) {
			int index	= 0;
			while (index < m_strokeList.Count && m_strokeList[index].xPos < stroke.xPos) {
				index++;
			}
			m_strokeList.Insert(index, stroke);
			return index;
		}	//private int InsertStroke(MakeWaveformCommon.WaveStroke stroke)

		//*************************************************
		/// <summary>
		/// String of the dialog's own string table
		/// </summary>
		/// <param name="id">(i  ) Number after CustomizedIDBase</param>
		//*************************************************
		private string GetString(int id) {
			return m_stringTable.GetString(GXW3StringID.CustomizedIDBase + id);
		}	//private string GetString(int id)

		#endregion

		#region Event handlers

		//*************************************************
		/// <summary>
		/// Draws the graph; the part of the selected stroke point is highlighted
		/// </summary>
		//*************************************************
		private void pictureGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			Rectangle rect			= pictureGraph.ClientRectangle;
			MakeWaveformCanvas canvas	= new MakeWaveformCanvas();
			List<Point> drawPt;
			GetCompressedGraphPointData(WaveInf, rect, out drawPt);

			Rectangle? highlight	= null;
			int index				= GetSelectedIndex();
			if (0 <= index && index < m_strokeList.Count && 0 < WaveInf.wavePtnInfo.wfDataSize) {
				int xOrigin, xSpan, yOrigin, ySpan;
				GetGraphRange(WaveInf, out xOrigin, out xSpan, out yOrigin, out ySpan);
				//From the previous stroke point (or the origin) to the selected one
				int xFrom	= (0 < index) ? m_strokeList[index - 1].xPos : 0;
				int left	= MapX(xFrom, xOrigin, xSpan, rect);
				int right	= MapX(m_strokeList[index].xPos, xOrigin, xSpan, rect);
				highlight	= new Rectangle(left, rect.Y, right - left + 1, rect.Height);
			}

			canvas.CreateWaveGraphData(drawPt, rect, e.Graphics, highlight);
		}	//private void pictureGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)

		//*************************************************
		/// <summary>
		/// Selection of a stroke point: its values go to the inputs, the graph highlights it
		/// </summary>
		//*************************************************
		private void listStroke_SelectedIndexChanged(object sender, System.EventArgs e) {
			int index	= GetSelectedIndex();
			if (0 <= index && index < m_strokeList.Count) {
				textX.Text	= m_strokeList[index].xPos.ToString();
				textY.Text	= m_strokeList[index].yPos.ToString();
			}
			UpdateButtons();
			pictureGraph.Invalidate();
		}	//private void listStroke_SelectedIndexChanged(object sender, System.EventArgs e)

		//*************************************************
		/// <summary>
		/// "Add": a new stroke point from the inputs
		/// </summary>
		//*************************************************
		private void OnBnClickedAdd(object sender, System.EventArgs e) {
			MakeWaveformCommon.WaveStroke stroke;
			if (!GetInputStroke(-1, out stroke)) {
				return;
			}
			int index	= InsertStroke(stroke);
			ApplyStrokeList(index);
		}	//private void OnBnClickedAdd(object sender, System.EventArgs e)

		//*************************************************
		/// <summary>
		/// "Change": the selected stroke point takes the inputs
		/// </summary>
		//*************************************************
		private void OnBnClickedChange(object sender, System.EventArgs e) {
			int index	= GetSelectedIndex();
			if (0 > index) {
				return;
			}
			MakeWaveformCommon.WaveStroke stroke;
			if (!GetInputStroke(index, out stroke)) {
				return;
			}
			m_strokeList.RemoveAt(index);
			index	= InsertStroke(stroke);
			ApplyStrokeList(index);
		}	//private void OnBnClickedChange(object sender, System.EventArgs e)

		//*************************************************
		/// <summary>
		/// "Delete": removes the selected stroke point
		/// </summary>
		//*************************************************
		private void OnBnClickedDelete(object sender, System.EventArgs e) {
			int index	= GetSelectedIndex();
			if (0 > index) {
				return;
			}
			m_strokeList.RemoveAt(index);
			ApplyStrokeList(Math.Min(index, m_strokeList.Count - 1));
		}	//private void OnBnClickedDelete(object sender, System.EventArgs e)

		//*************************************************
		/// <summary>
		/// "Read": one pattern from a .wdn file
		/// </summary>
		//*************************************************
		private void OnBnClickedRead(object sender, System.EventArgs e) {
			string filePath;
			if (DialogResult.OK != MakeWaveformDlgCtrl.SelectFilePath(MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.READ_SINGLE_PT, out filePath)) {
				return;
			}
			uint ret	= ReadWdnFile(filePath);
			if (MakeWaveformCommon.SUCCESS != ret) {
				MakeWaveformDlgCtrl.ShowErrorCode(ret);
				return;
			}
			ShowPattern();
		}	//private void OnBnClickedRead(object sender, System.EventArgs e)

		//*************************************************
		/// <summary>
		/// "Write": the pattern to a .wdn file
		/// </summary>
		//*************************************************
		private void OnBnClickedWrite(object sender, System.EventArgs e) {
			string filePath;
			if (DialogResult.OK != MakeWaveformDlgCtrl.SelectFilePath(MakeWaveformWdaData.ENUM_WF_SELECT_FILE_MODE_CTRL_TYPE.WRITE_SINGLE_PT, out filePath)) {
				return;
			}
			ApplyNameAndComment();
			uint ret	= WriteWdnFile(filePath);
			if (MakeWaveformCommon.SUCCESS != ret) {
				MakeWaveformDlgCtrl.ShowErrorCode(ret);
			}
		}	//private void OnBnClickedWrite(object sender, System.EventArgs e)

		//*************************************************
		/// <summary>
		/// "OK": keeps the pattern
		/// </summary>
		//*************************************************
		private void OnBnClickedOK(object sender, System.EventArgs e) {
			ApplyNameAndComment();
			DialogResult	= System.Windows.Forms.DialogResult.OK;
		}	//private void OnBnClickedOK(object sender, System.EventArgs e)

		#endregion

		#region Graph mapping

		//*************************************************
		/// <summary>
		/// Graph range of a pattern. A zero x range falls back to the last point's x (at least 1),
		/// a zero y range to WF_DIGITAL_MIN .. WF_DIGITAL_MAX.
		/// </summary>
		//*************************************************
		private static void GetGraphRange(MakeWaveformCommon.WaveInfEx waveInf, out int xOrigin, out int xSpan, out int yOrigin, out int ySpan) {
			MakeWaveformCommon.WaveGraphPointRange range	= waveInf.wavePtnInfo.wfGraphPointRange;
			List<MakeWaveformCommon.WavePoint> points		= waveInf.graphPoint.wavePointAry;

			xOrigin	= range.ptOrigin.xPos;
			xSpan	= range.ptMaxXY.xPos - xOrigin;
			if (0 >= xSpan) {
				xSpan	= (null != points && 0 < points.Count) ? points[points.Count - 1].xPos - xOrigin : 0;
				xSpan	= Math.Max(xSpan, 1);
			}

			yOrigin	= range.ptOrigin.yPos;
			ySpan	= range.ptMaxXY.yPos - yOrigin;
			if (0 >= ySpan) {
				yOrigin	= MakeWaveformCommon.WF_DIGITAL_MIN;
				ySpan	= MakeWaveformCommon.WF_DIGITAL_MAX - MakeWaveformCommon.WF_DIGITAL_MIN;
			}
		}	//private static void GetGraphRange(...)

		//*************************************************
		/// <summary>
		/// Pixel column of x (inside rect)
		/// </summary>
		//*************************************************
		private static int MapX(int x, int xOrigin, int xSpan, Rectangle rect) {
			long offset	= (long)(x - xOrigin) * (rect.Width - 1) / xSpan;
			return rect.X + (int)Math.Min(Math.Max(offset, 0), rect.Width - 1);
		}	//private static int MapX(int x, int xOrigin, int xSpan, Rectangle rect)

		//*************************************************
		/// <summary>
		/// Pixel row of y (inside rect, larger values higher)
		/// </summary>
		//*************************************************
		private static int MapY(int y, int yOrigin, int ySpan, Rectangle rect) {
			long offset	= (long)(y - yOrigin) * (rect.Height - 1) / ySpan;
			offset		= Math.Min(Math.Max(offset, 0), rect.Height - 1);
			return rect.Bottom - 1 - (int)offset;
		}	//private static int MapY(int y, int yOrigin, int ySpan, Rectangle rect)

		//*************************************************
		/// <summary>
		/// Adds one pixel column of a compressed graph: its lowest and highest value in the order
		/// they come (one point when they are the same sample)
		/// </summary>
		//*************************************************
		private static void AddColumnPoints(List<MakeWaveformCommon.WavePoint> points, int lowIdx, int highIdx, int column, int yOrigin, int ySpan, Rectangle rect, List<Point> drawPt) {
			if (0 > lowIdx) {
				return;
			}
			int first	= Math.Min(lowIdx, highIdx);
			int second	= Math.Max(lowIdx, highIdx);
			drawPt.Add(new Point(column, MapY(points[first].yPos, yOrigin, ySpan, rect)));
			if (first != second) {
				drawPt.Add(new Point(column, MapY(points[second].yPos, yOrigin, ySpan, rect)));
			}
		}	//private static void AddColumnPoints(...)

		//*************************************************
		/// <summary>
		/// Sample value at x (0 when there is none)
		/// </summary>
		//*************************************************
		private static int GetSampleValue(List<MakeWaveformCommon.WavePoint> points, int x) {
			//Samples usually sit at their own index
			if (x < points.Count && points[x].xPos == x) {
				return points[x].yPos;
			}
			foreach (MakeWaveformCommon.WavePoint point in points) {
				if (point.xPos == x) {
					return point.yPos;
				}
			}
			return 0;
		}	//private static int GetSampleValue(List<MakeWaveformCommon.WavePoint> points, int x)

		#endregion
	}
}
