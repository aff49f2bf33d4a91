// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Mono build throws
// NotImplementedException: a chart control that draws its title and its points as labelled bars.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartColorPalette { None, BrightPastel }

    public class ChartCollection<T> : Collection<T>
    {
        internal Control Owner;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Owner?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Owner?.Invalidate();
        }
    }

    public class Title
    {
        public string Text { get; set; }
    }

    public class TitleCollection : ChartCollection<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double YValue { get; private set; }

        public void SetValueY(params object[] yValue)
        {
            YValue = Convert.ToDouble(yValue[0], CultureInfo.InvariantCulture);
        }
    }

    public class Series
    {
        public Series(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public ChartCollection<DataPoint> Points { get; } = new ChartCollection<DataPoint>();
        public string ToolTip { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
    }

    public class SeriesCollection : ChartCollection<Series>
    {
        public Series Add(string name)
        {
            Series series = new Series(name);
            series.Points.Owner = Owner;
            Add(series);
            return series;
        }

        public Series this[string name]
        {
            get { return this.First(s => s.Name == name); }
        }
    }

    public class Chart : Control
    {
        private static readonly Color[] BrightPastel = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191) };

        public Chart()
        {
            Series = new SeriesCollection { Owner = this };
            Titles = new TitleCollection { Owner = this };
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; }
        public TitleCollection Titles { get; }
        public ChartColorPalette Palette { get; set; }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            float top = 4;
            foreach (Title title in Titles)
            {
                SizeF size = g.MeasureString(title.Text, Font);
                g.DrawString(title.Text, Font, Brushes.Black, (Width - size.Width) / 2, top);
                top += size.Height + 4;
            }
            DataPoint[] points = Series.SelectMany(s => s.Points).ToArray();
            if (points.Length == 0) return;
            double max = Math.Max(1, points.Max(p => p.YValue));
            float labelWidth = Width / 3f;
            float rowHeight = Math.Max(1, (Height - top - 4) / points.Length);
            for (int i = 0; i < points.Length; i++)
            {
                float y = top + i * rowHeight;
                float barWidth = (float)((Width - labelWidth - 40) * points[i].YValue / max);
                RectangleF label = new RectangleF(0, y, labelWidth - 4, rowHeight);
                g.DrawString(points[i].AxisLabel, Font, Brushes.Black, label, new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter });
                using (Brush brush = new SolidBrush(Palette == ChartColorPalette.BrightPastel ? BrightPastel[i % BrightPastel.Length] : Color.SteelBlue))
                    g.FillRectangle(brush, labelWidth, y + rowHeight * 0.15f, Math.Max(1, barWidth), rowHeight * 0.7f);
                g.DrawString(points[i].YValue.ToString(CultureInfo.CurrentCulture), Font, Brushes.Black, labelWidth + barWidth + 4, y + (rowHeight - Font.Height) / 2);
            }
        }
    }
}
