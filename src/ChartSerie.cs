using System;
using System.Drawing;

class myChartText {
    public string caption;
    public string Xaxis;
    public string Yaxis;
    public PointF posXaxis;
    public PointF posYaxis;

    /// <summary>
    /// Empty texts; the X axis text goes under the end of the X axis and the Y axis text above
    /// the Y axis, as myChartAxis lays them out by default.
    /// </summary>
    public void ToDefault() {
        caption = "";
        Xaxis = "";
        Yaxis = "";
        posXaxis = new PointF(290, 425);
        posYaxis = new PointF(20, 15);
    }
};//myChartText

partial class Chart {
    /// <summary>
    /// Draws series n in its colour, joining its points. X is the frequency on the logarithmic
    /// axis from Xmin to Xmax, Y the level on the linear axis from Ymin to Ymax. Unset points are
    /// skipped.
    /// </summary>
    protected void DrawDataSerie(int n) {
        Pen myPen = new Pen(m_colors.series[n], m_axis.width);
        double logMin = Math.Log10(m_grid.Xmin);
        double Xscale = (m_axis.Hend.X - m_axis.origin.X) / (Math.Log10(m_grid.Xmax) - logMin);
        double Yscale = (m_axis.origin.Y - m_axis.Vend.Y) / (double)(m_grid.Ymax - m_grid.Ymin);
        PointF last = PointF.Empty;
        bool haveLast = false;
        for (int i = 0; i < m_DataSerie.GetLength(1); i++) {
            if (m_DataSerie[n, i] == null) {
                continue;
            }
            PointF value = (PointF)m_DataSerie[n, i];
            PointF point = new PointF(
                (float)(m_axis.origin.X + (Math.Log10(value.X) - logMin) * Xscale),
                (float)(m_axis.origin.Y - (value.Y - m_grid.Ymin) * Yscale));
            if (haveLast) {
                myGraphics.DrawLine(myPen, last, point);
            }
            last = point;
            haveLast = true;
        }
        myPen.Dispose();
    }
}; //Chart
