// Stand-in for the DevExpress WinForms suite, which can't be had here: the chart, a model of
// series, points and axes drawn by System.Windows.Forms.DataVisualization's Chart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MsCharting = System.Windows.Forms.DataVisualization.Charting;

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

		internal void ApplyTo(MsCharting.Axis axis)
		{
			axis.Enabled = Visible ? MsCharting.AxisEnabled.True : MsCharting.AxisEnabled.False;
			axis.Title = Title.Visible ? Title.Text ?? "" : "";
			axis.IsMarginVisible = Range.SideMarginsEnabled;
			if (Range.Auto)
				axis.Maximum = double.NaN;
			else
				axis.Maximum = Range.maxValue;
			axis.LabelStyle.IsStaggered = Label.Staggered;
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
		/// <summary>
		/// The value axis the series is drawn against: the diagram's own AxisY when null.
		/// </summary>
		public AxisYBase AxisY { get; set; }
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
	/// A chart of line series over time: the model here is drawn anew on a DataVisualization
	/// chart whenever it changes.
	/// </summary>
	public class ChartControl : Control, ISupportInitialize
	{
		private readonly MsCharting.Chart chart = new MsCharting.Chart();
		private Diagram diagram;
		private int initCount;

		public ChartControl()
		{
			Series = new SeriesCollection(this);
			chart.Dock = DockStyle.Fill;
			chart.ChartAreas.Add(new MsCharting.ChartArea("area"));
			chart.Legends.Add(new MsCharting.Legend("legend"));
			Controls.Add(chart);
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

		/// <summary>
		/// Draws the series, axes and legend as the model now has them.
		/// </summary>
		internal void Redraw()
		{
			if (initCount > 0)
				return;
			MsCharting.ChartArea area = chart.ChartAreas[0];
			XYDiagram xy = diagram as XYDiagram;
			SecondaryAxisY secondary = xy != null && xy.SecondaryAxesY.Count > 0 ? xy.SecondaryAxesY[0] : null;
			if (xy != null)
			{
				xy.AxisX.ApplyTo(area.AxisX);
				area.AxisX.LabelStyle.Format = xy.AxisX.DateTimeOptions.Format == DateTimeFormat.LongTime ? "T" : "";
				xy.AxisY.ApplyTo(area.AxisY);
				area.AxisY.LabelStyle.Format = "N" + xy.AxisY.NumericOptions.Precision;
				if (secondary != null)
					secondary.ApplyTo(area.AxisY2);
			}
			MsCharting.Legend legend = chart.Legends[0];
			legend.Docking = Legend.AlignmentVertical == LegendAlignmentVertical.Bottom ? MsCharting.Docking.Bottom : MsCharting.Docking.Top;
			legend.Alignment = Legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left ? System.Drawing.StringAlignment.Near : System.Drawing.StringAlignment.Center;
			chart.Series.Clear();
			foreach (Series series in Series)
			{
				MsCharting.Series drawn = new MsCharting.Series(series.Name ?? "Series " + chart.Series.Count);
				if (chart.Series.IndexOf(drawn.Name) >= 0)
					drawn.Name += " " + chart.Series.Count;
				drawn.ChartType = MsCharting.SeriesChartType.Line;
				drawn.XValueType = MsCharting.ChartValueType.DateTime;
				drawn.Enabled = series.Visible;
				LineSeriesView line = series.View as LineSeriesView;
				if (line != null && line.AxisY != null && line.AxisY == secondary)
					drawn.YAxisType = MsCharting.AxisType.Secondary;
				foreach (SeriesPoint point in series.Points.Items)
					drawn.Points.AddXY(point.DateTimeArgument, point.Values.Length > 0 ? point.Values[0] : 0);
				chart.Series.Add(drawn);
			}
		}
	}
}
