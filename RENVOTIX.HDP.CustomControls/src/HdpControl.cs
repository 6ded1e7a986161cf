using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.CustomControls
{
    /// <summary>
    /// Base of the graph controls. Draws GraphCount graphs stacked top to bottom on a Canvas, each
    /// with a grid of rows and columns and one rod per DataRange, and reports the mouse on a rod
    /// through ToolTipHandler and a click on it through SwitchToDataDetialHandler.
    /// </summary>
    public abstract class HdpControl : UserControl
    {
        /// <summary>
        /// action is 0 for mouse leave, 1 for mouse over and 2 for mouse move; point is relative
        /// to the control.
        /// </summary>
        public delegate void ShowToolTip(int action, int column, int rodIndex, Point point);

        public delegate void SwitchToDataDetail(int columnIndex, int rodIndex);

        public event ShowToolTip ToolTipHandler;

        public event SwitchToDataDetail SwitchToDataDetialHandler;

        private Canvas canvas = new Canvas();

        /// <summary>
        /// Runs the subclass's Init, which sets the graph lists, then draws again on every size
        /// change.
        /// </summary>
        protected HdpControl()
        {
            MarginLeft = 30;
            Init();
            canvas.ClipToBounds = true;
            Content = canvas;
            SizeChanged += delegate { DrawAll(); };
        }

        /// <summary>
        /// Text put before each graph's unit, shared by all controls.
        /// </summary>
        public static string UnitStr { get; set; }

        /// <summary>
        /// Room on the left for the row labels.
        /// </summary>
        protected double MarginLeft { get; set; }

        protected int GraphCount { get; set; }

        public int ColumnCount { get; set; }

        protected List<int> RowCountList { get; set; }

        /// <summary>
        /// Share of the height taken by each graph.
        /// </summary>
        protected List<double> GraphPortion { get; set; }

        /// <summary>
        /// [0] is the space above each graph, where its unit is written; [1] the space below the
        /// last graph, where the column labels are written.
        /// </summary>
        protected List<int> VSpaceList { get; set; }

        /// <summary>
        /// Per graph, the rods of each column keyed by column index.
        /// </summary>
        protected List<Dictionary<int, IList<DataRange>>> ValueDictList { get; set; }

        /// <summary>
        /// Per graph, the row labels from the floor up.
        /// </summary>
        protected List<List<string>> VCoordinatesList { get; set; }

        protected List<double> LowValueList { get; set; }

        protected List<double> HighValueList { get; set; }

        public List<string> HCoordinates { get; set; }

        /// <summary>
        /// Per graph, the unit written after UnitStr.
        /// </summary>
        public List<string> VCordinateUnitList { get; set; }

        protected abstract void Init();

        /// <summary>
        /// Called by DrawAll with the highest and lowest value of a graph that has values. This one
        /// leaves the range as it is.
        /// </summary>
        protected virtual void SetGraphRange(int graph, double highValue, double lowValue)
        {
        }

        /// <summary>
        /// Empties the values of every graph and draws the empty grid.
        /// </summary>
        public void ClearGraph()
        {
            for (int i = 0; i < GraphCount; i++)
            {
                ValueDictList[i] = new Dictionary<int, IList<DataRange>>();
            }
            DrawAll();
        }

        /// <summary>
        /// Draws every graph again. Nothing is drawn until the control has a size.
        /// </summary>
        public void DrawAll()
        {
            canvas.Children.Clear();
            double plotWidth = ActualWidth - MarginLeft - 10;
            double plotHeight = ActualHeight - VSpaceList[1];
            if (plotWidth <= 0 || plotHeight <= 0)
            {
                return;
            }
            double columnWidth = plotWidth / ColumnCount;
            double bandTop = 0;
            for (int i = 0; i < GraphCount; i++)
            {
                bool hasValues = false;
                double highest = double.MinValue;
                double lowest = double.MaxValue;
                for (int column = 0; column < ColumnCount; column++)
                {
                    IList<DataRange> rods;
                    if (ValueDictList[i].TryGetValue(column, out rods))
                    {
                        foreach (DataRange range in rods)
                        {
                            hasValues = true;
                            highest = Math.Max(highest, range.HighValue);
                            lowest = Math.Min(lowest, range.LowValue);
                        }
                    }
                }
                if (hasValues)
                {
                    SetGraphRange(i, highest, lowest);
                }

                double gridTop = bandTop + VSpaceList[0];
                double gridBottom = bandTop + plotHeight * GraphPortion[i];
                double low = LowValueList[i];
                double high = HighValueList[i];
                int rowCount = RowCountList[i];

                if (VCordinateUnitList != null && i < VCordinateUnitList.Count)
                {
                    AddText(UnitStr + VCordinateUnitList[i], MarginLeft, bandTop);
                }
                for (int row = 0; row <= rowCount; row++)
                {
                    double y = gridBottom - (gridBottom - gridTop) * row / rowCount;
                    AddLine(MarginLeft, y, MarginLeft + plotWidth, y, row == 0 ? Brushes.Black : Brushes.LightGray);
                    if (row < VCoordinatesList[i].Count)
                    {
                        AddText(VCoordinatesList[i][row], 0, y - FontSize * 0.65);
                    }
                }
                for (int column = 0; column <= ColumnCount; column++)
                {
                    double x = MarginLeft + columnWidth * column;
                    AddLine(x, gridTop, x, gridBottom, column == 0 ? Brushes.Black : Brushes.LightGray);
                }

                double scale = (gridBottom - gridTop) / (high - low);
                for (int column = 0; column < ColumnCount; column++)
                {
                    IList<DataRange> rods;
                    if (!ValueDictList[i].TryGetValue(column, out rods) || rods.Count == 0)
                    {
                        continue;
                    }
                    double slot = columnWidth / rods.Count;
                    for (int rodIndex = 0; rodIndex < rods.Count; rodIndex++)
                    {
                        // Values outside the range are held at its edge.
                        double top = gridBottom - (Math.Min(Math.Max(rods[rodIndex].HighValue, low), high) - low) * scale;
                        double bottom = rods[rodIndex].LowValue == 0 ? gridBottom : gridBottom - (Math.Min(Math.Max(rods[rodIndex].LowValue, low), high) - low) * scale;
                        double height = Math.Max(bottom - top, 2);
                        Rectangle rod = new Rectangle();
                        rod.Width = slot / 2;
                        rod.Height = height;
                        rod.Fill = Brushes.SteelBlue;
                        Canvas.SetLeft(rod, MarginLeft + columnWidth * column + slot * rodIndex + slot / 4);
                        Canvas.SetTop(rod, bottom - height);
                        AddRodEvents(rod, column, rodIndex);
                        canvas.Children.Add(rod);
                    }
                }
                bandTop += plotHeight * GraphPortion[i];
            }

            if (HCoordinates != null)
            {
                for (int column = 0; column < ColumnCount && column < HCoordinates.Count; column++)
                {
                    TextBlock label = AddText(HCoordinates[column], 0, plotHeight + 2);
                    label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    Canvas.SetLeft(label, MarginLeft + columnWidth * (column + 0.5) - label.DesiredSize.Width / 2);
                }
            }
        }

        /// <summary>
        /// Raises ToolTipHandler on enter (1), move (2) and leave (0), and SwitchToDataDetialHandler
        /// on a click.
        /// </summary>
        private void AddRodEvents(Rectangle rod, int column, int rodIndex)
        {
            rod.MouseEnter += delegate(object sender, MouseEventArgs e) { RaiseToolTip(1, column, rodIndex, e); };
            rod.MouseMove += delegate(object sender, MouseEventArgs e) { RaiseToolTip(2, column, rodIndex, e); };
            rod.MouseLeave += delegate(object sender, MouseEventArgs e) { RaiseToolTip(0, column, rodIndex, e); };
            rod.MouseLeftButtonDown += delegate
            {
                if (SwitchToDataDetialHandler != null)
                {
                    SwitchToDataDetialHandler(column, rodIndex);
                }
            };
        }

        private void RaiseToolTip(int action, int column, int rodIndex, MouseEventArgs e)
        {
            if (ToolTipHandler != null)
            {
                ToolTipHandler(action, column, rodIndex, e.GetPosition(this));
            }
        }

        private void AddLine(double x1, double y1, double x2, double y2, Brush stroke)
        {
            Line line = new Line();
            line.X1 = x1;
            line.Y1 = y1;
            line.X2 = x2;
            line.Y2 = y2;
            line.Stroke = stroke;
            line.StrokeThickness = 1;
            canvas.Children.Add(line);
        }

        private TextBlock AddText(string text, double left, double top)
        {
            TextBlock block = new TextBlock();
            block.Text = text;
            Canvas.SetLeft(block, left);
            Canvas.SetTop(block, top);
            canvas.Children.Add(block);
            return block;
        }
    }
}
