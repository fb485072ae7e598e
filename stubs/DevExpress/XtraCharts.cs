// Stand-in for the DevExpress WinForms suite, which can't be had here: the chart, a model of
// series, points and axes that draws itself as lines over time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
	public enum DateTimeMeasurementUnit
	{
		Millisecond,
		Second,
		Minute,
		Hour,
		Day
	}

	public enum ScaleType
	{
		Qualitative,
		Numerical,
		DateTime,
		Auto
	}

	public enum DateTimeFormat
	{
		ShortDate,
		LongDate,
		ShortTime,
		LongTime,
		General
	}

	public enum LegendAlignmentHorizontal
	{
		Left,
		Center,
		Right
	}

	public enum LegendAlignmentVertical
	{
		Top,
		TopOutside,
		Center,
		Bottom
	}

	public enum LegendDirection
	{
		TopToBottom,
		LeftToRight
	}

	/// <summary>
	/// Something a chart draws; a change to it redraws the chart.
	/// </summary>
	public abstract class ChartElement : ISupportInitialize
	{
		internal ChartControl Chart { get; set; }

		protected void Changed()
		{
			if (Chart != null)
				Chart.Redraw();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class AxisTitle
	{
		public string Text { get; set; }
		public bool Visible { get; set; }
	}

	public class AxisLabel
	{
		public bool Staggered { get; set; }
	}

	public class NumericOptions
	{
		public int Precision { get; set; } = 2;
	}

	public class DateTimeOptions
	{
		public DateTimeFormat Format { get; set; } = DateTimeFormat.General;
	}

	public class ScrollingRange
	{
		public bool SideMarginsEnabled { get; set; }
	}

	public class AxisRange
	{
		public bool Auto { get; set; } = true;
		public ScrollingRange ScrollingRange { get; } = new ScrollingRange();
		public bool SideMarginsEnabled { get; set; }

		/// <summary>
		/// The top of the range; setting it ends the automatic range.
		/// </summary>
		public double MaxValue
		{
			get { return maxValue; }
			set
			{
				maxValue = value;
				Auto = false;
			}
		}

		internal double maxValue = double.NaN;
	}

	public class AxisBase : ChartElement
	{
		private bool visible = true;

		public AxisRange Range { get; } = new AxisRange();
		public string VisibleInPanesSerializable { get; set; }
		public AxisTitle Title { get; } = new AxisTitle();
		public AxisLabel Label { get; } = new AxisLabel();
		public NumericOptions NumericOptions { get; } = new NumericOptions();

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				Changed();
			}
		}
	}

	public class AxisX : AxisBase
	{
		public DateTimeMeasurementUnit DateTimeGridAlignment { get; set; }
		public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; }
		public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
	}

	public class AxisYBase : AxisBase
	{
	}

	public class AxisY : AxisYBase
	{
	}

	public class SecondaryAxisY : AxisYBase
	{
		public int AxisID { get; set; }
		public string Name { get; set; }
	}

	public class SecondaryAxisYCollection
	{
		private readonly List<SecondaryAxisY> axes = new List<SecondaryAxisY>();

		public SecondaryAxisY this[int index]
		{
			get { return axes[index]; }
		}

		internal int Count
		{
			get { return axes.Count; }
		}

		public void AddRange(SecondaryAxisY[] items)
		{
			axes.AddRange(items);
		}
	}

	public class Diagram : ChartElement
	{
	}

	public class XYDiagram : Diagram
	{
		public AxisY AxisY { get; } = new AxisY();
		public AxisX AxisX { get; } = new AxisX();
		public SecondaryAxisYCollection SecondaryAxesY { get; } = new SecondaryAxisYCollection();
	}

	public class Legend
	{
		public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
		public LegendAlignmentVertical AlignmentVertical { get; set; }
		public LegendDirection Direction { get; set; }
	}

	public class SeriesLabelBase : ChartElement
	{
		public bool LineVisible { get; set; }
		public bool Visible { get; set; } = true;
	}

	public class PointSeriesLabel : SeriesLabelBase
	{
	}

	public class MarkerOptions
	{
		public int Size { get; set; } = 8;
	}

	public class SeriesViewBase : ChartElement
	{
	}

	public class LineSeriesView : SeriesViewBase
	{
		private AxisYBase axisY;

		/// <summary>
		/// The value axis the series is drawn against: the diagram's own AxisY unless another
		/// is set.
		/// </summary>
		public AxisYBase AxisY
		{
			get
			{
				XYDiagram xy = Chart == null ? null : Chart.Diagram as XYDiagram;
				return axisY ?? (xy == null ? null : xy.AxisY);
			}
			set { axisY = value; }
		}
		public MarkerOptions LineMarkerOptions { get; } = new MarkerOptions();
	}

	public class SeriesPoint
	{
		public SeriesPoint(DateTime argument, params double[] values)
		{
			DateTimeArgument = argument;
			Values = values;
		}

		public DateTime DateTimeArgument { get; set; }
		public double[] Values { get; set; }
	}

	public class SeriesPointCollection
	{
		private readonly List<SeriesPoint> points = new List<SeriesPoint>();
		private readonly SeriesBase series;

		internal SeriesPointCollection(SeriesBase series)
		{
			this.series = series;
		}

		public int Count
		{
			get { return points.Count; }
		}

		public SeriesPoint this[int index]
		{
			get { return points[index]; }
		}

		public void Add(SeriesPoint point)
		{
			points.Add(point);
			series.PointsChanged();
		}

		public void RemoveAt(int index)
		{
			points.RemoveAt(index);
			series.PointsChanged();
		}

		internal List<SeriesPoint> Items
		{
			get { return points; }
		}
	}

	public class SeriesBase : ChartElement
	{
		/// <summary>
		/// A new series gets a line view in this stub, whereas in DevExpress a series made without
		/// a view type is shown as side-by-side bars.
		/// </summary>
		private SeriesViewBase view = new LineSeriesView();

		internal SeriesBase()
		{
			Points = new SeriesPointCollection(this);
		}

		public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
		public SeriesLabelBase Label { get; set; } = new PointSeriesLabel();
		public bool Visible { get; set; } = true;
		public SeriesPointCollection Points { get; private set; }

		public SeriesViewBase View
		{
			get { return view; }
			set
			{
				view = value;
				Changed();
			}
		}

		internal void PointsChanged()
		{
			Changed();
		}
	}

	public class Series : SeriesBase
	{
		public object Tag { get; set; }
		public string Name { get; set; }

		/// <summary>
		/// A copy with the same name, settings, view and points; the tag is not copied.
		/// </summary>
		public object Clone()
		{
			Series copy = new Series();
			copy.Name = Name;
			copy.ArgumentScaleType = ArgumentScaleType;
			copy.Label = Label;
			copy.Visible = Visible;
			LineSeriesView line = View as LineSeriesView;
			if (line != null)
			{
				LineSeriesView viewCopy = new LineSeriesView();
				viewCopy.AxisY = line.AxisY;
				viewCopy.LineMarkerOptions.Size = line.LineMarkerOptions.Size;
				copy.View = viewCopy;
			}
			copy.Points.Items.AddRange(Points.Items);
			return copy;
		}
	}

	public class SeriesCollection : IEnumerable<Series>
	{
		private readonly List<Series> series = new List<Series>();
		private readonly ChartControl chart;

		internal SeriesCollection(ChartControl chart)
		{
			this.chart = chart;
		}

		public int Count
		{
			get { return series.Count; }
		}

		public Series this[int index]
		{
			get { return series[index]; }
		}

		public void Add(Series item)
		{
			item.Chart = chart;
			if (item.View != null)
				item.View.Chart = chart;
			series.Add(item);
			chart.Redraw();
		}

		public void Remove(SeriesBase item)
		{
			if (series.Remove(item as Series))
				item.Chart = null;
			chart.Redraw();
		}

		public void Clear()
		{
			series.Clear();
			chart.Redraw();
		}

		public Series[] ToArray()
		{
			return series.ToArray();
		}

		public IEnumerator<Series> GetEnumerator()
		{
			return series.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return series.GetEnumerator();
		}
	}

	/// <summary>
	/// A chart of line series over time, drawn from the model whenever it changes: the primary
	/// value axis on the left, the secondary one on the right, the legend on top.
	/// </summary>
	public class ChartControl : Control, ISupportInitialize
	{
		/// <summary>
		/// Series colours come from this fixed list by position, and PaletteName and AppearanceName
		/// are never read, whereas DevExpress takes colours from the named palette and appearance.
		/// </summary>
		private static readonly Color[] palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkOrchid, Color.Goldenrod, Color.Teal, Color.Crimson, Color.SlateGray };
		private Diagram diagram;
		private int initCount;

		public ChartControl()
		{
			Series = new SeriesCollection(this);
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			BackColor = Color.White;
		}

		public SeriesCollection Series { get; private set; }
		public Legend Legend { get; } = new Legend();
		public SeriesBase SeriesTemplate { get; } = new Series();
		public string AppearanceName { get; set; }
		public string PaletteName { get; set; }

		public Diagram Diagram
		{
			get { return diagram; }
			set
			{
				diagram = value;
				XYDiagram xy = value as XYDiagram;
				if (xy != null)
				{
					xy.Chart = this;
					xy.AxisX.Chart = this;
					xy.AxisY.Chart = this;
					for (int i = 0; i < xy.SecondaryAxesY.Count; i++)
						xy.SecondaryAxesY[i].Chart = this;
				}
				Redraw();
			}
		}

		public Series[] SeriesSerializable
		{
			get { return Series.ToArray(); }
			set
			{
				Series.Clear();
				foreach (Series item in value)
					Series.Add(item);
			}
		}

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			initCount--;
			Redraw();
		}

		internal void Redraw()
		{
			if (initCount <= 0)
				Invalidate();
		}

		private AxisYBase AxisOf(Series series, XYDiagram xy)
		{
			LineSeriesView line = series.View as LineSeriesView;
			return line != null && line.AxisY != null ? line.AxisY : xy.AxisY;
		}

		/// <summary>
		/// The top of an axis: its fixed maximum, or the largest value drawn against it.
		/// </summary>
		private double Top(AxisYBase axis, XYDiagram xy)
		{
			if (!axis.Range.Auto && !double.IsNaN(axis.Range.maxValue))
				return axis.Range.maxValue;
			double top = 0;
			foreach (Series series in Series)
				if (series.Visible && AxisOf(series, xy) == axis)
					foreach (SeriesPoint point in series.Points.Items)
						if (point.Values.Length > 0)
							top = Math.Max(top, point.Values[0]);
			return top <= 0 ? 1 : top * (axis.Range.SideMarginsEnabled ? 1.1 : 1);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			XYDiagram xy = diagram as XYDiagram;
			if (xy == null)
				return;
			Graphics g = e.Graphics;
			// Only the first secondary axis is drawn and scaled. A series bound to any other
			// secondary axis is drawn against the primary axis's top, which does not count that
			// series' values, whereas DevExpress draws each secondary axis.
			SecondaryAxisY secondary = xy.SecondaryAxesY.Count > 0 ? xy.SecondaryAxesY[0] : null;
			int legendHeight = DrawLegend(g);
			Rectangle plot = new Rectangle(60, legendHeight + 10, Width - 120, Height - legendHeight - 40);
			if (plot.Width <= 10 || plot.Height <= 10)
				return;
			// Every argument is read as a date and time whatever ArgumentScaleType says, and only
			// the first value of each point is plotted.
			DateTime first = DateTime.MaxValue, last = DateTime.MinValue;
			foreach (Series series in Series)
				if (series.Visible)
					foreach (SeriesPoint point in series.Points.Items)
					{
						if (point.DateTimeArgument < first)
							first = point.DateTimeArgument;
						if (point.DateTimeArgument > last)
							last = point.DateTimeArgument;
					}
			g.DrawRectangle(Pens.Gray, plot);
			double primaryTop = Top(xy.AxisY, xy);
			double secondaryTop = secondary != null ? Top(secondary, xy) : 1;
			if (xy.AxisY.Visible)
				DrawValueAxis(g, xy.AxisY, primaryTop, plot, plot.Left, StringAlignment.Far);
			if (secondary != null && secondary.Visible)
				DrawValueAxis(g, secondary, secondaryTop, plot, plot.Right, StringAlignment.Near);
			if (first > last)
				return;
			double span = Math.Max(1, (last - first).TotalSeconds);
			if (xy.AxisX.Visible)
				for (int i = 0; i <= 4; i++)
				{
					DateTime time = first.AddSeconds(span * i / 4);
					int x = plot.Left + plot.Width * i / 4;
					// Of the x-axis settings, only a LongTime format is honoured; any other format
					// gives ToString's full date and time. DateTimeGridAlignment and
					// DateTimeMeasureUnit are ignored, so the five labels always fall at even
					// quarters of the span, where DevExpress aligns them to the chosen unit.
					string text = xy.AxisX.DateTimeOptions.Format == DateTimeFormat.LongTime ? time.ToLongTimeString() : time.ToString();
					g.DrawString(text, Font, Brushes.Black, x - g.MeasureString(text, Font).Width / 2, plot.Bottom + 4);
				}
			int index = 0;
			foreach (Series series in Series)
			{
				Color color = palette[index++ % palette.Length];
				if (!series.Visible || series.Points.Count == 0)
					continue;
				double top = AxisOf(series, xy) == secondary && secondary != null ? secondaryTop : primaryTop;
				List<PointF> points = new List<PointF>();
				foreach (SeriesPoint point in series.Points.Items)
					points.Add(new PointF(
						plot.Left + (float)((point.DateTimeArgument - first).TotalSeconds / span * plot.Width),
						plot.Bottom - (float)(Math.Min(point.Values.Length > 0 ? point.Values[0] : 0, top) / top * plot.Height)));
				using (Pen pen = new Pen(color, 2))
				{
					if (points.Count > 1)
						g.DrawLines(pen, points.ToArray());
					// Markers are 4-pixel dots whatever LineMarkerOptions.Size holds, and no point
					// labels are drawn even when the series label is visible, unlike DevExpress,
					// which honours both.
					foreach (PointF point in points)
						g.FillEllipse(new SolidBrush(color), point.X - 2, point.Y - 2, 4, 4);
				}
			}
		}

		private void DrawValueAxis(Graphics g, AxisYBase axis, double top, Rectangle plot, int x, StringAlignment alignment)
		{
			using (StringFormat format = new StringFormat { Alignment = alignment, LineAlignment = StringAlignment.Center })
			{
				for (int i = 0; i <= 4; i++)
				{
					int y = plot.Bottom - plot.Height * i / 4;
					string text = (top * i / 4).ToString("N" + axis.NumericOptions.Precision);
					g.DrawString(text, Font, Brushes.Black, new RectangleF(alignment == StringAlignment.Far ? x - 58 : x + 4, y - 8, 54, 16), format);
				}
				if (axis.Title.Visible && !string.IsNullOrEmpty(axis.Title.Text))
					g.DrawString(axis.Title.Text, Font, Brushes.DimGray, alignment == StringAlignment.Far ? 2 : x + 4, plot.Top - 2 - Font.Height);
			}
		}

		/// <summary>
		/// The series names with their colours in a row on top; returns the height used.
		/// </summary>
		private int DrawLegend(Graphics g)
		{
			// Only a Left horizontal alignment is honoured; any other alignment starts the row a
			// third of the way across. The vertical alignment and direction are ignored, so the
			// legend is always one row along the top, where DevExpress places and stacks it as
			// those properties say.
			int x = Legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left ? 8 : Width / 3;
			int index = 0;
			foreach (Series series in Series)
			{
				Color color = palette[index++ % palette.Length];
				if (!series.Visible)
					continue;
				string name = series.Name ?? "";
				using (SolidBrush brush = new SolidBrush(color))
					g.FillRectangle(brush, x, 6, 10, 10);
				g.DrawString(name, Font, Brushes.Black, x + 14, 4);
				x += 30 + (int)g.MeasureString(name, Font).Width;
			}
			return Font.Height + 8;
		}
	}
}
