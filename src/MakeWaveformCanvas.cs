using System;
using System.Collections.Generic;
using System.Drawing;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
	/// <summary>
	/// Draws a waveform graph (scale and line) into a rectangle of a Graphics with
	/// MakeWaveformGraphRender. Used for the pattern grid's graphs and the pattern dialog's graph.
	/// </summary>
	public class MakeWaveformCanvas
	{
		#region Fields

		/// <summary>
		/// Background color the rectangle is cleared to before drawing
		/// </summary>
		private static readonly Color BACKGROUND_COLOR = Color.White;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public MakeWaveformCanvas()
		{
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Clears the rectangle and draws the scale and the graph of the points into it
		/// </summary>
		/// <param name="drawPt">Points in the coordinates of g, inside rect (as GetCompressedGraphPointData gives them). Index 0 is not drawn. An empty list (or null) draws the scale alone.</param>
		/// <param name="rect">Drawing area</param>
		/// <param name="g">Graphics to draw to</param>
		/// <param name="highlightRect">Part to highlight, in the coordinates of g (only X and Width are used); the rest of the area is grayed out. Null draws no highlight.</param>
		public void CreateWaveGraphData(List<Point> drawPt, Rectangle rect, Graphics g, Rectangle? highlightRect = null)
		{
			MakeWaveformGraphRender render = new MakeWaveformGraphRender();

			// Clears the whole area, so that nothing of an earlier graph is left.
			using (Brush brush = new SolidBrush(BACKGROUND_COLOR))
			{
				g.FillRectangle(brush, rect);
			}

			render.SetSize(rect.Width, rect.Height);
			render.SetBasePoint(rect.X, rect.Y);

			// The render takes the highlight relative to its base point.
			if (highlightRect.HasValue)
			{
				render.SetHighlight(new Rectangle(highlightRect.Value.X - rect.X, 0, highlightRect.Value.Width, rect.Height));
			}
			else
			{
				render.UnsetHighlight();
			}

			// Scale (and highlight) first, the graph over it
			render.DrawScale(g);

			if (null == drawPt)
			{
				drawPt = new List<Point>();
			}
			// The points are already in the coordinates of g, so the graph is drawn from the
			// origin of g.
			render.SetBasePoint(0, 0);
			render.SetGraphPointAry(drawPt);
			render.DrawPositionGraph(g);
		}

		#endregion
	}
}
