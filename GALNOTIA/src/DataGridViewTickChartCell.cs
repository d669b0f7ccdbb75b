/*
 * Image cell of a market watch's Chart column: it keeps the last prices stored in it (boxed longs)
 * and draws them as a small line, light on the dark theme and dark on the others.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class DataGridViewTickChartCell : DataGridViewImageCell
    {
        public enum DisplayStyles
        {
            WhiteTheme,
            DarkTheme
        }

        private readonly List<long> _ticks = new List<long>();

        public DisplayStyles DisplayStyle { get; set; }

        public DataGridViewTickChartCell() : this(DisplayStyles.DarkTheme, "")
        {
        }

        public DataGridViewTickChartCell(DisplayStyles style, string description)
        {
            DisplayStyle = style;
            Description = description;
        }

        public override object Clone()
        {
            var cell = (DataGridViewTickChartCell)base.Clone();
            cell.DisplayStyle = DisplayStyle;
            return cell;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            if (value is long tick && tick != 0 && (_ticks.Count == 0 || _ticks[_ticks.Count - 1] != tick))
            {
                _ticks.Add(tick);
                if (_ticks.Count > 30)
                    _ticks.RemoveAt(0);
            }
            return base.SetValue(rowIndex, value);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return null;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, null, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (_ticks.Count < 2)
                return;
            long min = _ticks.Min(), max = _ticks.Max();
            var area = Rectangle.Inflate(cellBounds, -3, -3);
            var points = _ticks.Select((t, i) => new PointF(area.Left + (float)area.Width * i / (_ticks.Count - 1),
                area.Bottom - (max == min ? area.Height / 2f : (float)area.Height * (t - min) / (max - min)))).ToArray();
            using (var pen = new Pen(DisplayStyle == DisplayStyles.DarkTheme ? Color.LightGray : Color.DimGray))
                graphics.DrawLines(pen, points);
        }
    }
}
