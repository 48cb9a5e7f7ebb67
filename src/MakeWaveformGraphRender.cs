/*
 * Draws a waveform graph onto a caller-supplied Graphics: a grid with optional grey-out around a
 * highlighted span, and a polyline through a list of points. Callers set the area with SetSize and
 * SetBasePoint, then pass a Graphics to DrawScale and DrawPositionGraph. Every drawn coordinate is
 * offset by the base point, so the point list and the highlight rectangle are relative to the
 * graph's top-left corner. SetGraphPointAry must run before DrawPositionGraph, since the point
 * list starts null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
    public class MakeWaveformGraphRender
    {
        /// <summary>
        /// 基準線の太さを保持
        /// </summary>
        double m_strokeBase;

        /// <summary>
        /// ハイライトフラグ
        /// </summary>
        bool m_setHighlight = false;

        /// <summary>
        /// ハイライトするストロークを保持
        /// </summary>
        Rectangle m_highlightRect = new Rectangle();

        /// <summary>
        /// グラフを価する点列を保持
        /// </summary>
        List<Point> m_graphPointAry;

        /// <summary>
        /// グラフのサイズ設定
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>

        Size m_graphSize = new Size();
        public void SetSize(int width,int height)
        {
            // Width and Height bound the frame, the grid spacing and the grey-out fills drawn by
            // DrawScale.
            m_graphSize.Width = width;
            m_graphSize.Height = height;
        }

        /// <summary>
        /// グラフの基準点を設定
        /// </summary>
        /// <param name="xPos">x座標</param>
        /// <param name="yPos">y座標</param>
        Point m_graphBase = new Point();
        public void SetBasePoint(int xPos,int yPos)
        {
            m_graphBase.X = xPos;
            m_graphBase.Y = yPos;
        }
        
        /// <summary>
        /// 描画する基準線の設定
        /// </summary>
        /// <param name="baseValue">値</param>
        public void SetStrokeBase(double baseValue)
        {
            m_strokeBase = baseValue;
        }

        /// <summary>
        /// 作図領域に目盛線を描画する
        /// </summary>
        /// <param name="drawToBitmap">描画したいグラフィックオブジェクト</param>
        public void DrawScale(Graphics drawToBitmap)
        {
            Pen pen = new Pen(Color.Black, 1);
            Pen penScale = new Pen(MakeWaveformCommon.LINE_SCALE_COLOR);

            //ストロークがONに設定されていたら次にハイライトを引く
            if (m_setHighlight)
            {
                // The left fill runs from the base to the highlight's X (its width expression
                // reduces to m_highlightRect.X), and the right fill runs from X+Width to the
                // graph's right edge; both are painted before the grid so the lines stay visible
                // over the grey.
                Brush brash = new SolidBrush(MakeWaveformCommon.NO_HIGHLIGHT_COLOR);
                //ハイライト部より左のグレーアウト
                drawToBitmap.FillRectangle(brash, m_graphBase.X, m_graphBase.Y, 
                                              (m_graphBase.X + m_highlightRect.X) - m_graphBase.X, m_graphSize.Height);
                //ハイライト部より右のグレーアウト
                drawToBitmap.FillRectangle(brash, m_graphBase.X + m_highlightRect.X + m_highlightRect.Width, m_graphBase.Y,
                                              m_graphSize.Width - (m_highlightRect.X + m_highlightRect.Width), m_graphSize.Height);
                brash.Dispose();
            }

            //X軸目盛り
            for (int i = 1; i < 36; i++)
            {
                // Multiplying before the integer division keeps spacing even: Width 360 with base
                // X 10 gives minor lines at 20, 30 … 360, and i stops at 35 so no line falls on
                // the frame's left edge.
                int xPos = m_graphSize.Width * i / 36 + m_graphBase.X;
                // The line ends at Height-1 past the base, the frame's bottom row.
                drawToBitmap.DrawLine(penScale, xPos, m_graphBase.Y, xPos, m_graphSize.Height + m_graphBase.Y - 1);
            }

            //X軸の主目盛り
            for (int i = 1; i < 4; i++)
            {
                // Major quarter lines are drawn after the minor ones, so where they coincide
                // (every ninth minor line) black covers the scale color; Width 360 with base 10
                // gives 100, 190 and 280.
                int xPos = m_graphSize.Width * i / 4 + m_graphBase.X;
                drawToBitmap.DrawLine(pen, xPos, m_graphBase.Y, xPos, m_graphSize.Height + m_graphBase.Y - 1);
            }
            
            //枠のみ描画
            drawToBitmap.DrawRectangle(pen, m_graphBase.X, m_graphBase.Y, m_graphSize.Width - 1, m_graphSize.Height - 1);
            // The centre axis sits at Height/2, e.g. Height 200 puts it 100 rows below the base.
            drawToBitmap.DrawLine(pen, m_graphBase.X, m_graphSize.Height / 2 + m_graphBase.Y, 
                                           m_graphSize.Width + m_graphBase.X, m_graphSize.Height / 2 + m_graphBase.Y);
            pen.Dispose();
            penScale.Dispose();

        }

        /// <summary>
        /// 描画する座標の点列を設定
        /// </summary>
        /// <param name="pointAry">点列</param>
        public void SetGraphPointAry(List<Point> pointAry)
        {
            // The list is copied, so later changes to the caller's list do not alter the drawn
            // graph; a null argument makes the List constructor throw ArgumentNullException.
            m_graphPointAry = new List<Point>(pointAry);
        }

        /// <summary>
        /// 作図領域にグラフを描画する
        /// </summary>
        /// <param name="drawToBitmap">描画したいグラフィックオブジェクト</param>
        public void DrawPositionGraph(Graphics drawToBitmap)
        {

            // Drawing starts at index 1, so a list needs at least three points before any segment
            // appears.
            if (m_graphPointAry.Count < 2)
            {
                return;
            }

            // Round caps on this 3-pixel pen fill the joints where consecutive segments meet.
            Pen pen = new Pen(MakeWaveformCommon.LINE_GRAPH_COLOR, 3);
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;


            //始点を設定
            int xPrePos, yPrePos;
            // Index 0 is not drawn; the polyline begins at the second stored point.
            xPrePos = m_graphPointAry[1].X + m_graphBase.X;
            yPrePos = m_graphPointAry[1].Y + m_graphBase.Y;

            //配列の添え字は0...距離の算出とか考えて1から始める
            for (int i = 2; i < m_graphPointAry.Count; i++)
            {
                //始点から終点に繫がるようにラインを引く
                int xNextPos = m_graphPointAry[i].X + m_graphBase.X;
                int yNextPos = m_graphPointAry[i].Y + m_graphBase.Y;
                drawToBitmap.DrawLine(pen, xPrePos, yPrePos, xNextPos, yNextPos);
                //描いた終点を次の始点に(繫げる)
                xPrePos = xNextPos;
                yPrePos = yNextPos;
            }
            pen.Dispose();
        }

        /// <summary>
        /// グラフの基準点を設定
        /// </summary>
        /// <param name="basePoint">位置</param>
        public void SetBasePoint(Point basePoint)
        {
            // Replaces the whole base point, with the same effect as the integer overload.
            m_graphBase = basePoint;
        }

        /// <summary>
        /// 設定したいハイライトポイントを設定
        /// </summary>
        /// <param name="rect">ハイライトしたい領域</param>
        public void SetHighlight(Rectangle rect)
        {
            // Sets the flag and copies the rectangle, which DrawScale reads on its next call.
            m_setHighlight = true;
            m_highlightRect.X = rect.X;
            m_highlightRect.Y = rect.Y;
            m_highlightRect.Width = rect.Width;
            m_highlightRect.Height = rect.Height;
        }

        /// <summary>
        /// ハイライトポイントを消去
        /// </summary>
        public void UnsetHighlight()
        {
            // Only the flag is cleared; the stored rectangle stays until SetHighlight overwrites
            // it.
            m_setHighlight = false;
        }
    }
}
