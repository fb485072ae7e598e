/*
 * Shows live server monitor counters as DevExpress line charts, with one series per checked
 * counter for the chosen site. On opening, it fills the site dropdown with an "(All sites)" row
 * keyed by Guid.Empty plus the machine's server sites. It then builds the counter checklist and
 * restores the saved selection and site, and setting the site rebuilds the series. Each refresh
 * asks AppState.ServerLink for data newer than the last timestamp and appends it. Checking or
 * unchecking a counter adds or removes one series. On hiding, the counter codes and site are saved
 * in Settings.Default for the next opening.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;

using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.License;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Properties;
using DevExpress.XtraEditors.Controls;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
    public class PerformanceView : ViewBase
    {
        Logger log = Logger.GetLogger("PerformanceView");

        /// <summary>
        /// Copy of the designer's "Template" series. AddSeries clones it so each new series gets
        /// the same DateTime argument scale, hidden labels and line view.
        /// </summary>
        Series templateSeries;
        /// <summary>
        /// True while LoadSeriesChoices sets check states in code, so seriesList_ItemCheck does not
        /// add or remove chart series for those changes.
        /// </summary>
        bool _ignoreSeriesChanges = false;
        /// <summary>
        /// Lower bound for the next refresh request. It starts at MinValue so the first refresh
        /// asks from the earliest time. Afterwards it is the last returned TimeReference plus one
        /// millisecond.
        /// </summary>
        DateTime previousTimestamp = DateTime.MinValue;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private DevExpress.XtraEditors.PopupContainerEdit seriesPopup;
        private DevExpress.XtraCharts.ChartControl chartControl;
        private DevExpress.XtraEditors.PopupContainerControl seriesPopupContainer;
        private DevExpress.XtraEditors.CheckedListBoxControl seriesList;
        private DevExpress.XtraEditors.LookUpEdit siteSelector;
        private System.Windows.Forms.BindingSource siteBindingSource;
        private System.Windows.Forms.Label siteSelectorLabel;

        public PerformanceView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates Series[0]. The template itself stays
            // in the chart with a null Tag until the series are cleared.
            templateSeries = (Series) chartControl.Series[0].Clone();
        }

        /// <summary>
        /// Any failure here is shown, logged and cancels the opening.
        /// </summary>
        void PerformanceView_ViewOpening(object _sender, CancelEventArgs e)
        {
            try
            {
                // load sites into dropdown
                DataTable siteData = new DataTable("ServerSites");
                // These column names match the siteSelector's ValueMember "SiteID" and
                // DisplayMember "Name".
                siteData.Columns.Add("SiteID", typeof(Guid));
                siteData.Columns.Add("Name", typeof(string));

                // add pseudo-site row
                siteData.Rows.Add(new object[] {
                    Guid.Empty,
                    "(All sites)"
                });

                foreach (ConfigDataSet.ServerSiteRow serverSite in AppState.ServerLink.GetConfig().MachineServerRow.GetServerSiteRows())
                {
                    siteData.Rows.Add(new object[] {
                        serverSite.SiteID,
                        serverSite.SiteRow.Name
                    });
                }

                // Replaces the designer binding to ConfigDataSet's "Site" member with this
                // standalone table, so DataMember is cleared.
                this.siteBindingSource.DataSource = siteData;
                this.siteBindingSource.DataMember = null;

                // Order matters: the checklist must be filled first, because setting the site
                // fires siteSelector_EditValueChanged, which builds series from the checked items.
                LoadSeriesChoices();
                LoadSiteForReload();
            }
            catch (Exception ex)
            {
                MsgBox.ShowAndLog(this, ex, log);
                e.Cancel = true;
            }
        }

        void PerformanceView_ViewHiding(object sender, CancelEventArgs e)
        {
            SaveChartForReload();
        }

        /// <summary>
        /// Guid.Empty here means the "(All sites)" row.
        /// </summary>
        Guid SiteID
        {
            get { return (Guid) this.siteSelector.EditValue; }
        }

        void PerformanceView_ViewRefreshing(object _sender, EventArgs e)
        {
            PrimaryAxisY.Range.Auto = true;
            SiteMonitorSpec[] selected = GetSelectedSeries();
            if (selected == null || selected.Length == 0)
            {
                // none selected: don't bother requesting anything
                return;
            }

            // The server expects the start time as UTC ticks.
            MonitorData data = AppState.ServerLink.GetMonitorData(previousTimestamp.ToUniversalTime().Ticks, selected);
            if ( data != null )
            {
                AppendData(data, this.chartControl.Series.ToArray());
                // The extra millisecond keeps the next request from returning the same final
                // sample again.
                previousTimestamp = data.TimeReference.AddMilliseconds(1);
            }
        }

        void PerformanceView_InterfaceSwitched(object _sender, InterfaceSwitchedEventArgs e)
        {
            LoadSeriesChoices();
            // The site selector is shown only from the Professional edition up. The list is
            // rebuilt because counter names are formatted by edition.
            bool visible = e.Edition >= Edition.Professional;
            siteSelectorLabel.Visible = siteSelector.Visible = visible;
        }

        void LoadSeriesChoices()
        {
            // The previous flag is restored in finally, so a nested or failing call leaves it as
            // it was.
            bool wasLoading = _ignoreSeriesChanges;
            try
            {
                _ignoreSeriesChanges = true;

                // Clearing leaves every counter unchecked, so existing series must be re-checked
                // below.
                seriesList.Items.Clear();

                foreach (MonitorSpec spec in MonitorSpec.All)
                {
                    // setup values string with varying units
                    spec.ToStringDelegate = new ToStringDelegate(VariousUnitsKilobytesPerSecondToString);
                    seriesList.Items.Add(spec, false);
                }

                // Removals are collected first, because removing inside the foreach would change
                // the collection being enumerated.
                List<SeriesBase> toRemove = new List<SeriesBase>();

                // remove ones that are no longer valid
                foreach (Series series in chartControl.Series)
                {
                    // Only tagged series are examined, so the untagged template is neither
                    // re-checked nor removed.
                    if (series.Tag is SiteMonitorSpec)
                    {
                        CheckedListBoxItem item = GetSeriesItem(((SiteMonitorSpec) series.Tag).Spec);
                        if (item != null)
                        {
                            // re-check
                            item.CheckState = CheckState.Checked;
                        }
                        else
                        {
                            toRemove.Add(series);
                        }
                    }
                }

                foreach (SeriesBase removeMe in toRemove)
                {
                    chartControl.Series.Remove(removeMe);
                }

                // now check reasonable defaults
                int foundSelections = 0;
                // The setting is the ';'-joined counter codes written by SaveChartForReload.
                // Entries that fail to parse are logged and skipped. Parsed entries not in the
                // list are skipped silently and not counted.
                if (Settings.Default.RealTimeChartSeries != null &&
                    Settings.Default.RealTimeChartSeries.Trim() != "")
                {
                    foreach (string str in Settings.Default.RealTimeChartSeries.Split(';'))
                    {
                        try
                        {
                            MonitorSpec spec = MonitorSpec.Parse(str);
                            CheckedListBoxItem item = GetSeriesItem(spec);
                            if (item == null)
                            {
                                continue;
                            }

                            item.CheckState = CheckState.Checked;
                            foundSelections++;
                        }
                        catch (Exception ex)
                        {
                            log.Warn("Unrecognized MonitorSpec", ex);
                        }
                    }
                }

                // Defaults apply only when no saved entry matched. Each default is assumed to be
                // present in the checklist.
                if (foundSelections == 0)
                {
                    // load defaults
                    foreach (MonitorSpec spec in MonitorSpec.Defaults)
                    {
                        GetSeriesItem(spec).CheckState = CheckState.Checked; 
                    }
                }
            }
            finally
            {
                _ignoreSeriesChanges = wasLoading;
            }
        }

        /// <summary>
        /// Passes true to MonitorSpec.ToString when the edition's numeric value is above 1.
        /// </summary>
        string VariousUnitsKilobytesPerSecondToString(object _spec)
        {
            MonitorSpec spec = (MonitorSpec) _spec;
            return spec.ToString((int)MainForm.Instance.GetEdition() > 1);
        }

        /// <summary>
        /// Every series belongs to one site, so a site change clears the chart. It then re-adds one
        /// series per checked counter, each with its history loaded.
        /// </summary>
        void siteSelector_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // when the site changes, the available series need to change
                chartControl.Series.Clear();
                foreach (CheckedListBoxItem item in this.seriesList.CheckedItems)
                {
                    MonitorSpec spec = (MonitorSpec) item.Value;
                    AddSeries(new SiteMonitorSpec(this.SiteID, spec), true);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowAndLog(this, ex, log);
            }
        }

        /// <summary>
        /// Falls back to Guid.Empty ("(All sites)") when the setting is empty, is not a valid Guid,
        /// or names no site in the config.
        /// </summary>
        void LoadSiteForReload()
        {
            Guid siteId = Guid.Empty;

            if(!String.IsNullOrEmpty(Settings.Default.RealTimeChartSite))
            {
                try
                {
                    ConfigDataSet.SiteRow siteRow = AppState.ServerLink.GetConfig().Site.FindBySiteID(
                        new Guid(Settings.Default.RealTimeChartSite));
                    if(siteRow != null)
                    {
                        siteId = siteRow.SiteID;
                    }
                }
                catch (Exception)
                {
                    // ignore bad input here
                }
            }

            // A changed value raises siteSelector_EditValueChanged, which builds the chart.
            siteSelector.EditValue = siteId;
        }

        private void SaveChartForReload()
        {
            // When only the untagged template is present, nothing is saved and the earlier
            // settings stay.
            if (chartControl.Series.Count == 1 && chartControl.Series[0].Tag == null)
            {
                // skip template series
                return;
            }

            // Codes are joined with ';'; for example, series with codes A and B give "A;B", which
            // LoadSeriesChoices splits again.
            Settings.Default.RealTimeChartSeries = "";
            foreach (Series series in chartControl.Series)
            {
                if (Settings.Default.RealTimeChartSeries.Length > 0)
                {
                    Settings.Default.RealTimeChartSeries += ";";
                }

                Settings.Default.RealTimeChartSeries += ((SiteMonitorSpec) series.Tag).Spec.Code;
            }

            Settings.Default.RealTimeChartSite = SiteID.ToString();
        }

        /// <summary>
        /// Clones the template, tags it with the site and counter for later lookups, and chooses
        /// the axis by unit. It can also load history.
        /// </summary>
        void AddSeries(SiteMonitorSpec siteSpec, bool addHistory)
        {
            Series series = (Series)templateSeries.Clone();
            series.Name = siteSpec.Spec.ToString((int)MainForm.Instance.GetEdition() > 1);
            series.Tag = siteSpec;
            chartControl.Series.Add(series);

            // Byte counters go on the secondary axis, titled kilobytes per second, and AppendData
            // divides them by 1024. All other counters use the primary "Count" axis.
            if(siteSpec.Spec.Unit == MonitorUnit.Bytes)
            {
                // put these on the secondary axis
                ((LineSeriesView) series.View).AxisY = SecondaryAxisY;
                SecondaryAxisY.Visible = true;
            }
            else
            {
                ((XYDiagram) chartControl.Diagram).AxisY.Visible = true;
            }

            if (addHistory)
            {
                // Asks for a month of history, but AppendData keeps only the latest points.
                DateTime historyStart = DateTime.Now.AddMonths(-1);
                MonitorData data = AppState.ServerLink.GetMonitorData(historyStart.ToUniversalTime().Ticks, new SiteMonitorSpec[] { siteSpec });
                if (data != null)
                {
                    AppendData(data, series);
                }
            }
        }

        /// <summary>
        /// Returns the list view item containing the given series, or null if
        /// it's not there.
        /// </summary>
        CheckedListBoxItem GetSeriesItem(MonitorSpec spec)
        {
            // Matches items by MonitorSpec.Equals rather than by reference.
            foreach (CheckedListBoxItem item in this.seriesList.Items)
            {
                if (spec.Equals((MonitorSpec) item.Value))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the chart series for the given selected series, or
        /// null if it doesn't exist.
        /// </summary>
        Series GetChartSeries(SiteMonitorSpec spec)
        {
            foreach (Series series in this.chartControl.Series)
            {
                // Series are found by their SiteMonitorSpec tag, so the same counter for another
                // site does not match.
                if (series.Tag.Equals(spec))
                {
                    return series;
                }
            }
            return null;
        }

        /// <summary>
        /// Merges the returned values into each given series, looked up by its tag. Primary-axis
        /// series get auto range.
        /// </summary>
        void AppendData(MonitorData data, params Series[] series)
        {
            foreach (Series s in series)
            {
                AxisYBase axisY = ((LineSeriesView)s.View).AxisY;
                bool isSecondaryAxis = (axisY == SecondaryAxisY);

                Dictionary<DateTime, int> timesAndValues = data.GetSpecValues(
                    (SiteMonitorSpec) s.Tag);

                if (!isSecondaryAxis)
                {
                    axisY.Range.Auto = true;
                }

                foreach (DateTime ts in timesAndValues.Keys)
                {
                    // Skips a value whose timestamp equals the series' last point, so overlapping
                    // requests do not duplicate it.
                    if (s.Points.Count > 0 &&
                        ts == s.Points[s.Points.Count - 1].DateTimeArgument)
                    {
                        // timestamp already exists in the series
                        continue;
                    }

                    // Once a series holds more than 40 points, the oldest is dropped before each
                    // add. A series therefore keeps at most 41 points: 41 becomes 40, then 41
                    // again.
                    if (s.Points.Count > 40)
                    {
                        s.Points.RemoveAt(0);
                    }

                    // on the secondary axis, scale the values down to kilobytes
                    double value = timesAndValues[ts];
                    if (isSecondaryAxis)
                    {
                        // Secondary-axis values are bytes a second, divided by 1024 before
                        // plotting, so a raw 25600 is drawn as 25.
                        value = value / 1024d;
                    }

                    s.Points.Add(new SeriesPoint(ts, new double[] { value }));
                }
            }
        }

        /// <summary>
        /// Returns all site monitor specs that are checked.
        /// </summary>
        SiteMonitorSpec[] GetSelectedSeries()
        {
            // Each call builds new specs for the current site, so the result follows the site
            // selector.
            List<SiteMonitorSpec> specs = new List<SiteMonitorSpec>();

            foreach (CheckedListBoxItem item in this.seriesList.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    specs.Add(new SiteMonitorSpec(this.SiteID, (MonitorSpec) item.Value));
                }
            }

            return specs.ToArray();
        }

        void seriesList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Skips check changes made by LoadSeriesChoices.
            if (_ignoreSeriesChanges)
            {
                //step past this event if we're not including series
                return;
            }

            MonitorSpec modified = (MonitorSpec) ((CheckedListBoxItem) this.seriesList.Items[e.Index]).Value;
            if (e.State == CheckState.Checked)
            {
                AddSeries(new SiteMonitorSpec(this.SiteID, modified), true);
            }
            else
            {
                // remove series
                Series series = GetChartSeries(new SiteMonitorSpec(this.SiteID, modified));
                // The axis is read before removal so the secondary axis can be re-ranged
                // afterwards.
                AxisYBase axisY = ((LineSeriesView)series.View).AxisY;

                // remove series
                this.chartControl.Series.Remove(series);

                if (axisY == SecondaryAxisY)
                {
                    // auto-range the secondary axis and ensure it's no smaller
                    // than 10k
                    axisY.Range.Auto = true;
                    // After auto-ranging, a maximum below 10 kilobytes per second is raised to 10.
                    if ((double) axisY.Range.MaxValue < 10)
                    {
                        axisY.Range.MaxValue = 10d;
                    }
                }
            }

            // Either axis may now have no series left.
            UpdateAxisVisibility();
        }

        /// <summary>
        /// Each axis is shown only while at least one visible series is plotted on it. The template
        /// is visible and sits on the primary axis.
        /// </summary>
        void UpdateAxisVisibility()
        {
            bool primaryAxisVisible = false;
            bool secondaryAxisVisible = false;

            foreach (Series series in this.chartControl.Series)
            {
                if (!series.Visible)
                {
                    continue;
                }

                if (!primaryAxisVisible &&
                    ((LineSeriesView) series.View).AxisY == PrimaryAxisY)
                {
                    primaryAxisVisible = true;
                }

                if (!secondaryAxisVisible &&
                    ((LineSeriesView) series.View).AxisY == SecondaryAxisY)
                {
                    secondaryAxisVisible = true;
                }
            }

            if (PrimaryAxisY != null)
            {
                PrimaryAxisY.Visible = primaryAxisVisible;
            }

            if (SecondaryAxisY != null)
            {
                SecondaryAxisY.Visible = secondaryAxisVisible;
            }
        }

        /// <summary>
        /// Returns null when the chart has no diagram.
        /// </summary>
        AxisY PrimaryAxisY
        {
            get
            {
                if (chartControl.Diagram == null)
                {
                    return null;
                }

                return ((XYDiagram) chartControl.Diagram).AxisY;
            }
        }

        SecondaryAxisY SecondaryAxisY
        {
            get
            {
                if (chartControl.Diagram == null)
                {
                    return null;
                }

                // The only secondary axis is the one created in InitializeComponent.
                return ((XYDiagram) chartControl.Diagram).SecondaryAxesY[0];
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: seriesList sits in a popup container opened by seriesPopup, both axes
        /// start hidden, and the "Template" series becomes Series[0]. The view and control events
        /// are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY1 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            this.seriesPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.seriesList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.siteSelector = new DevExpress.XtraEditors.LookUpEdit();
            this.siteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.siteSelectorLabel = new System.Windows.Forms.Label();
            this.seriesPopup = new DevExpress.XtraEditors.PopupContainerEdit();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.seriesPopupContainer)).BeginInit();
            this.seriesPopupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seriesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteSelector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seriesPopup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // seriesPopupContainer
            // 
            this.seriesPopupContainer.Controls.Add(this.seriesList);
            this.seriesPopupContainer.Location = new System.Drawing.Point(501, 3);
            this.seriesPopupContainer.Name = "seriesPopupContainer";
            this.seriesPopupContainer.Size = new System.Drawing.Size(169, 213);
            this.seriesPopupContainer.TabIndex = 8;
            // 
            // seriesList
            // 
            this.seriesList.CheckOnClick = true;
            this.seriesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seriesList.Location = new System.Drawing.Point(0, 0);
            this.seriesList.Name = "seriesList";
            this.seriesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.seriesList.Size = new System.Drawing.Size(169, 213);
            this.seriesList.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.seriesList.TabIndex = 0;
            this.seriesList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.seriesList_ItemCheck);
            // 
            // chartControl
            // 
            this.chartControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartControl.AppearanceName = "Light";
            xyDiagram1.AxisX.DateTimeGridAlignment = DevExpress.XtraCharts.DateTimeMeasurementUnit.Second;
            xyDiagram1.AxisX.DateTimeMeasureUnit = DevExpress.XtraCharts.DateTimeMeasurementUnit.Second;
            xyDiagram1.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.LongTime;
            xyDiagram1.AxisX.Label.Staggered = true;
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.NumericOptions.Precision = 0;
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Title.Text = "Count";
            xyDiagram1.AxisY.Title.Visible = true;
            xyDiagram1.AxisY.Visible = false;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.Name = "secondaryAxisY1";
            secondaryAxisY1.Range.ScrollingRange.SideMarginsEnabled = true;
            secondaryAxisY1.Range.SideMarginsEnabled = true;
            secondaryAxisY1.Title.Text = "kilobytes / second";
            secondaryAxisY1.Title.Visible = true;
            secondaryAxisY1.Visible = false;
            secondaryAxisY1.VisibleInPanesSerializable = "-1";
            xyDiagram1.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] {
            secondaryAxisY1});
            this.chartControl.Diagram = xyDiagram1;
            this.chartControl.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Left;
            this.chartControl.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.TopOutside;
            this.chartControl.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartControl.Location = new System.Drawing.Point(3, 26);
            this.chartControl.Name = "chartControl1";
            this.chartControl.PaletteName = "Mixed";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            pointSeriesLabel1.LineVisible = true;
            pointSeriesLabel1.Visible = false;
            series1.Label = pointSeriesLabel1;
            series1.Name = "Template";
            lineSeriesView1.LineMarkerOptions.Size = 2;
            series1.View = lineSeriesView1;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            this.chartControl.SeriesTemplate.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            pointSeriesLabel2.LineVisible = true;
            this.chartControl.SeriesTemplate.Label = pointSeriesLabel2;
            this.chartControl.SeriesTemplate.View = lineSeriesView2;
            this.chartControl.Size = new System.Drawing.Size(685, 391);
            this.chartControl.TabIndex = 7;
            // 
            // siteSelector
            // 
            this.siteSelector.Location = new System.Drawing.Point(203, 3);
            this.siteSelector.Name = "siteSelector";
            this.siteSelector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.siteSelector.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 33, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.siteSelector.Properties.DataSource = this.siteBindingSource;
            this.siteSelector.Properties.DisplayMember = "Name";
            this.siteSelector.Properties.NullText = "No site selected";
            this.siteSelector.Properties.ValueMember = "SiteID";
            this.siteSelector.Size = new System.Drawing.Size(114, 20);
            this.siteSelector.TabIndex = 10;
            this.siteSelector.EditValueChanged += new System.EventHandler(this.siteSelector_EditValueChanged);
            // 
            // siteBindingSource
            // 
            this.siteBindingSource.DataMember = "Site";
            this.siteBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet);
            // 
            // siteSelectorLabel
            // 
            this.siteSelectorLabel.AutoSize = true;
            this.siteSelectorLabel.Location = new System.Drawing.Point(174, 6);
            this.siteSelectorLabel.Name = "siteSelectorLabel";
            this.siteSelectorLabel.Size = new System.Drawing.Size(28, 13);
            this.siteSelectorLabel.TabIndex = 11;
            this.siteSelectorLabel.Text = "Site:";
            // 
            // seriesPopup
            // 
            this.seriesPopup.EditValue = "Select counters...";
            this.seriesPopup.Location = new System.Drawing.Point(3, 3);
            this.seriesPopup.Name = "seriesPopup";
            this.seriesPopup.Properties.AutoHeight = false;
            this.seriesPopup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seriesPopup.Properties.PopupControl = this.seriesPopupContainer;
            this.seriesPopup.Properties.PopupFormMinSize = new System.Drawing.Size(200, 350);
            this.seriesPopup.Properties.PopupSizeable = false;
            this.seriesPopup.Size = new System.Drawing.Size(128, 20);
            this.seriesPopup.TabIndex = 6;
            // 
            // PerformanceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.seriesPopupContainer);
            this.Controls.Add(this.chartControl);
            this.Controls.Add(this.siteSelector);
            this.Controls.Add(this.seriesPopup);
            this.Controls.Add(this.siteSelectorLabel);
            this.Name = "PerformanceView";
            this.Size = new System.Drawing.Size(691, 420);
            this.ViewRefreshing += new System.EventHandler(this.PerformanceView_ViewRefreshing);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.PerformanceView_InterfaceSwitched);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.PerformanceView_ViewOpening);
            this.ViewHiding += new System.ComponentModel.CancelEventHandler(this.PerformanceView_ViewHiding);
            ((System.ComponentModel.ISupportInitialize)(this.seriesPopupContainer)).EndInit();
            this.seriesPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seriesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteSelector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seriesPopup.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
