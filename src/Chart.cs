/*
 * Lays out and draws a line chart with GDI+: a horizontal and a vertical axis, grid lines, axis
 * numbers and captions, with up to four data series held as boxed PointF values. Four small
 * settings classes hold layout, grid, colour and label values, and each has its own ToDefault.
 * Chart owns one instance of each and resets them all in its constructor. SetGraphics must be
 * called before DrawChart. DrawChart runs SetChartGrid to turn the grid counts, steps and axis
 * ends into pixel positions in pX and pY, and then DrawGrid and DrawChartText read those arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Pixel geometry of the plot. By default the horizontal axis runs from origin (60,400) to Hend
/// (320,400), 260 px long, and the vertical axis runs up from origin to Vend (60,40), 360 px long.
/// </summary>
class myChartAxis {
    public Point origin;
    public Point Hend;
    public Point Vend;
    public UInt16 width;
    public UInt16 grid_width;
    
    public Rectangle border;
    public UInt16 border_width;    

    public UInt16 X_left_margin;
    public UInt16 X_right_margin;

    public UInt16 Y_top_margin;
    public UInt16 Y_bottom_margin;

    public UInt16 border_margin;
 
    public void ToDefault() {
        origin = new Point(60, 400);

        Hend = new Point(320, 400);

        Vend = new Point(60, 40);
        width = 2;

        grid_width = 1;

        border = new Rectangle(4, 4, 356, 456);
        border_width = 4;

        X_left_margin = 60;
        X_right_margin = 40;
        Y_top_margin = 40;
        Y_bottom_margin = 60;

        border_margin = 4;
    }

    /// <summary>
    /// Only stores the five values. It does not move origin, Hend or Vend, so axis placement keeps
    /// its old values.
    /// </summary>
    public void SetMargins(UInt16 left, UInt16 right,
                    UInt16 top, UInt16 bottom, UInt16 border) {
        X_left_margin = left;
        X_right_margin = right;
        Y_top_margin = top;
        Y_bottom_margin = bottom;

        border_margin = border;
    }

};//myChartAxis

/// <summary>
/// Data range and grid spacing. For each axis either the count (Xnum) or the step (Xstep) is the
/// input, and SetChartGrid derives the other from it.
/// </summary>
class myChartGrid {
    public float Xmin, Xmax;
    public float Ymin, Ymax;

    public float Xstep, Ystep;
    public float minorXstep, minorYstep;

    public UInt16 Xnum, Ynum;
    public UInt16 minorXnum, minorYnum;

    /// <summary>
    /// Bit 0x20 selects a logarithmic X axis in SetChartGrid and DrawChartText; the default sets
    /// it.
    /// </summary>
    public ushort type;
    /// <summary>
    /// Pixel positions of the grid lines, boxed ushorts. They stay null until SetChartGrid fills
    /// them, and a null slot is skipped when DrawGrid draws the lines.
    /// </summary>
    public System.ValueType[] pX;
    public System.ValueType[] pY;
    
    public void ToDefault() {
    
        Xmin = 60;
        Xmax = 5000;
        Ymin = 0;
        Ymax = 100;

        Xstep = 10;
        Ystep = 1;

        minorXstep = 0;
        minorYstep = 0;
        
        // With Xnum 20, SetChartGrid overrides Xstep 10 with (5000-60)/20 = 247. With Ynum 20,
        // Ystep becomes 5.
        Xnum = 20;
        Ynum = 20;

        minorXnum = 0;
        minorYnum = 0;
        
        type = 0x0020;
        pX = null;
        pY = null;
    }
};//myChartGrid

class myChartColors {
    public Color backrond;
    public Color axis;
    public Color minor_grid;
    public Color major_grid;
    public Color axis_text;
    public Color axis_label;

    public Color chart_area;
    public Color border;

    public Color[] series = new Color[4];

    public myChartColors() {
    }
    public void ToDefault() {
        backrond = Color.FromArgb(233, 233, 233);

        axis = Color.FromArgb(0, 0, 255);

        minor_grid = Color.FromArgb(200, 200, 200);

        major_grid = Color.FromArgb(150, 150, 150);

        axis_text = Color.FromArgb(0, 0, 0);

        axis_label = Color.FromArgb(0, 0, 0);

        chart_area = Color.FromArgb(240, 240, 240);
        
        border = Color.FromArgb( 200, 0 , 0 );

        int num;
        num = 0;
        // Fills the four series colours so they alternate: num 0 gives green (0,255,0), num 1
        // gives blue (0,0,255), num 2 green, num 3 blue.
        do {
            int next = num + 1;
            series[num] = Color.FromArgb(0, next % 2 * 255, (num & 1) * 255);
            num = next;
        }
        while (num < 4);

    }
    /// <summary>
    /// Returns false and leaves the colours unchanged when num is 4 or more.
    /// </summary>
    public bool SetSerie(int num, Color col)
    {
        if (num < 4)
        {
            series[num] = col;
            return true;
        }
        return false;
    }

};//myChartColors


class myChartLabel {
    /// <summary>
    /// X label values, parallel to the grid's pX. A null slot marks a log grid line that gets no
    /// label text.
    /// </summary>
    public System.ValueType[] pX;
    public System.ValueType[] pY;
    public UInt16 Xmargin;
    public UInt16 Ymargin;

    public UInt16 X_font_size;
    public UInt16 Y_font_size;

    public UInt16 X_precision;
    public UInt16 Y_precision;
    
    public void ToDefault() {
        Xmargin = 5;
        Ymargin = 30;

        X_font_size = 10;
        Y_font_size = 10;

        X_precision = 1;
        Y_precision = 1;
    }
};

partial class Chart {
    protected readonly myChartAxis m_axis;
    protected readonly myChartGrid m_grid;
    protected readonly myChartText m_text;
    protected readonly myChartColors m_colors;
    protected readonly myChartLabel m_label;

    protected System.ValueType m_rcBound;

    protected Graphics myGraphics;

    protected System.ValueType[,] m_DataSerie;

    /// <summary>
    /// rect is kept boxed in m_rcBound. Every settings object is reset to its defaults before the
    /// chart is used.
    /// </summary>
    public Chart(System.ValueType rect) {
        m_axis = new myChartAxis();
        m_grid = new myChartGrid();
        m_text = new myChartText();
        m_colors = new myChartColors();
        m_label = new myChartLabel();
        
        m_axis.ToDefault();
        m_grid.ToDefault();
        m_text.ToDefault();
        m_colors.ToDefault();
        m_label.ToDefault();

        m_rcBound = rect;

        // Room for four series of sixteen points. SetDataSerie writes row n, column i.
        m_DataSerie = new System.ValueType[4, 16];
    }

    public void SetCaption(string str) {
        m_text.caption = str;
    }

    public void SetYtext(string str) {
        m_text.Yaxis = str;
    }

    public void SetXtext(string str) {
        m_text.Xaxis = str;
    }

    public void SetGraphics(Graphics gr) {
        myGraphics = gr;
    }

    /// <summary>
    /// Order matters. SetChartGrid must run before DrawGrid and DrawChartText because both read the
    /// pX and pY arrays it builds. Series 1 is requested before series 0.
    /// </summary>
    public void DrawChart() {
        try {
            myGraphics.Clear(Color.White);

            DrawAxis();

            // Recomputed on each draw, so changes to the grid counts or the axis points take
            // effect on the next DrawChart.
            SetChartGrid();

            DrawGrid();
            DrawChartText();

            DrawDataSerie(1);
            DrawDataSerie(0);
        }
        catch(Exception) {
            String.Concat("Chart::DrawChart", ": Error");
        }
    }

    /// <summary>
    /// Pairs Xaxis[i] with data[i] into PointF(x, y) for i below len. n must be below 4 and len at
    /// most 16, otherwise the array store throws IndexOutOfRangeException.
    /// </summary>
    public unsafe void SetDataSerie(int n, float* data, float* Xaxis, int len) {
        float* ptr;
        int i = 0;
        if (0 < len) {
            ptr = Xaxis;
            do {
                PointF value = new PointF(*ptr, data[i]);
                m_DataSerie[n, i] = value;
                i = i + 1;
                ptr = ptr + 1;
            } while (i < len);
        }
    }

    /// protected member functions ///
    protected void DrawAxis() {
        // Both axes share one pen in the axis colour, and the pen is disposed once both lines are
        // drawn.
        Pen myPen = new Pen(m_colors.axis);
        
        myGraphics.DrawLine(myPen, m_axis.origin, m_axis.Hend);
        
        myGraphics.DrawLine(myPen, m_axis.origin, m_axis.Vend);
        myPen.Dispose();
    }
    /// <summary>
    /// Vertical lines span from Vend.Y down to origin.Y at each pX, and horizontal lines span from
    /// origin.X to Hend.X at each pY. All are drawn in the major grid colour.
    /// </summary>
    protected void DrawGrid() {
        int i, j;
        myChartGrid grid = m_grid;
        Pen myPen = new Pen(m_colors.major_grid);

        j = 0;
        if (0 < grid.Xnum) {
            do {
                if ( grid.pX[j] != null ) {
                    Point p1 = new Point(Convert.ToInt16(grid.pX[j]), m_axis.Vend.Y);
                    Point p2 = new Point(Convert.ToInt16(grid.pX[j]), m_axis.origin.Y);
                    myGraphics.DrawLine(myPen, p2, p1);
                }
                j = j + 1;
            } while (j < grid.Xnum);
        }

        i = 0;
        if (0 < grid.Ynum) {
            do {
                if ( grid.pY[i] != null ) {
                    Point p2 = new Point(m_axis.Hend.X, Convert.ToInt16(grid.pY[i]));
                    Point p1 = new Point(m_axis.origin.X, Convert.ToInt16(grid.pY[i]));
                    myGraphics.DrawLine(myPen, p1, p2);
                }
                i = i + 1;
            } while (i < grid.Ynum);
        }
        myPen.Dispose();
    }
    /// <summary>
    /// For each of the four count/step pairs, a nonzero count wins and sets the step. Otherwise a
    /// nonzero step sets the count, truncated. Example: Xmax 5000, Xmin 60 and Xstep 247 with Xnum
    /// 0 gives Xnum = 4940/247 = 20.
    /// </summary>
    protected void SetChartGrid() {
        myChartGrid grid = m_grid;
        
        if (grid.Xnum != 0) {
            grid.Xstep = (float)( ( (double)grid.Xmax - grid.Xmin ) / grid.Xnum );
        }
        else 
            if( grid.Xstep != 0 )
                grid.Xnum = (UInt16)(uint)( ((double)grid.Xmax - grid.Xmin) / grid.Xstep );

        if (grid.Ynum != 0) {
            grid.Ystep = (float) ( ((double)grid.Ymax - grid.Ymin) / grid.Ynum );
        }
        else
            if ( grid.Ystep != 0 )
                grid.Ynum = (UInt16)(uint)( ((double)grid.Ymax - grid.Ymin) / grid.Ystep );

        if (grid.minorXnum != 0) {
            grid.minorXstep = (float) ( ( (double)grid.Xmax - grid.Xmin ) / grid.minorXnum );
        } 
        else
            if ( grid.minorXstep != 0 )
                grid.minorXnum = (UInt16)(uint)( ((double)grid.Xmax - grid.Xmin) / grid.minorXstep );

        if (grid.minorYnum != 0) {
            grid.minorYstep = (float) ( ((double)grid.Ymax - grid.Ymin) / grid.minorYnum );
        }
        else
            if ( grid.minorYstep != 0 )
                grid.minorYnum = (UInt16)(uint)( ((double)grid.Ymax - grid.Ymin) / grid.minorYstep );

        if (0 < grid.Xnum) {
            grid.pX = new System.ValueType[grid.Xnum + 1];
            m_label.pX = new System.ValueType[grid.Xnum + 1];
            int Xstart = m_axis.origin.X;
            int Xfinish = m_axis.Hend.X;
            int Xrange = Xfinish - Xstart;
            int Xinterval = Xrange / grid.Xnum;
            int i;
            // Log mode places line i at the integer nearest 10^(1.9+0.1*i) on a log scale from
            // Xmin to Xmax, storing it in slot i+1. Slot 0 is never filled.
            if ( (grid.type & 32) == 32 ) {
                // Pixels per decade. With defaults this is 260 / (log10 5000 - log10 60), about
                // 260 / 1.921 = 135.3.
                float fXScale = (float)(Xrange / 
                            ( System.Math.Log10(grid.Xmax) 
                            - System.Math.Log10(grid.Xmin) ));
                i = 0;
                if (0 < grid.Xnum) {
                    do {
                        // i=0 gives exponent 1.9, value 79. Its position is (log10 79 - log10 60)
                        // * 135.3 + 0.5, which is about 16 px right of the origin.
                        double exponent = (i - 1) * 0.1 + 2.0;
                        int posX = (int)(uint)(( System.Math.Log10((ushort)(uint)(System.Math.Pow(10.0, exponent) + 0.5)) - 
                            System.Math.Log10(grid.Xmin) ) 
                            * fXScale + 0.5) & 65535;
                        int j = i + 1;
                        grid.pX[j] = (ushort)(m_axis.origin.X + posX);
                        // Only i = 1, 4, 7, ... get a label, rounded to the nearest 50. i=1 gives
                        // 10^2.0 = 100, and (100+25)/50*50 = 100. i=4 gives 10^2.3, truncated to
                        // 199, and (199+25)/50*50 = 200.
                        if ( (i + 2) % 3 == 0 ) {
                            m_label.pX[j] = (ushort)(( 
                                                (int)(ushort)(uint)System.Math.Pow(10.0, exponent) + 25 ) / 50 * 50);
                        } 
                        else {
                            m_label.pX[j] = null;
                        }

                        i = i + 1;
                    } while (i < grid.Xnum);
                }
            }
            else {
                // Linear mode starts one interval right of the origin and fills slots until it
                // passes the axis end. Each position is rounded from the exact interval, so there
                // are Xnum entries and the last one is the axis end. With 260 px and 20 lines the
                // interval is 13 px; with 30 lines it is 8.67 px.
                UInt16 posX = (ushort)(Xinterval + Xstart);
                i = 0;
                if (posX <= Xfinish) {
                    do {
                        grid.pX[i] = posX;
                        i = i + 1;
                        posX = (UInt16)( Xstart + (i + 1) * Xrange / grid.Xnum );
                    } while (posX <= Xfinish);
                }
            }
        }

        // pY[0] is the top line at Vend.Y, and lines step downward. The origin row itself is not
        // included. Defaults give a step of (400-40)/20 = 18, so the rows run 40, 58, ..., 382.
        if (0 < grid.Ynum) {
            grid.pY = new System.ValueType[grid.Ynum + 1];
            int Intervalstart = m_axis.origin.Y;
            int Intervalfinish = m_axis.Vend.Y;
            float Intervalstep = (float) ( (double)(Intervalstart - Intervalfinish) / grid.Ynum );

            float posY = Intervalfinish;
            int i;
            i = 0;
            if (0 < grid.Ynum) {
                do {
                    grid.pY[i] = (UInt16)(uint)(posY + 0.5);
                    posY = (float)( posY + Intervalstep );
                    i = i + 1;
                } while (i < grid.Ynum);
            }
        }
    }
    /// <summary>
    /// X numbers are drawn 10 px left of each grid line and Xmargin px below the axis. Y numbers
    /// are right-aligned to end 5 px left of the vertical axis.
    /// </summary>
    protected void DrawChartText() {
        int i, j;
        myChartGrid grid = m_grid;
        SolidBrush myBrush;
        Font myFont = new Font("Arial", m_label.X_font_size);

        myBrush = new SolidBrush(m_colors.axis_text);


        string str;

        StringFormat strFormat = new StringFormat(StringFormatFlags.NoClip);
        strFormat.Alignment = StringAlignment.Far; 

        j = 0;

        string str2;

        if (0 < grid.Xnum) {
            do {
                if ( (grid.type & 32) == 32 ) {
                    if (m_label.pX[j] != null)
                        str = string.Format("{0}", m_label.pX[j]);
                    else {
                        str = "";
                    }
                }
                else {
                    // The linear label for slot j is Xmin + Xstep*(j+1), which matches the grid
                    // position one interval per slot right of the origin.
                    str = string.Format("{0}", (float)(grid.Xmin + (double)grid.Xstep * (float)(j + 1)));
                }

                myGraphics.DrawString( str, myFont, myBrush, 
                    (float)(Convert.ToInt16(grid.pX[j]) - 10), 
                    (float)(Convert.ToInt16(m_axis.origin.Y + m_label.Xmargin)) );

                j = j + 1;
            } while (j < grid.Xnum);
        }

        i = 0;
        if (0 < grid.Ynum) {
            do {
                // Row i is labelled Ystep*(Ynum-i), so the top row shows Ynum*Ystep and the bottom
                // one shows Ystep. With defaults these are 100 and 5. Ymin is not added.
                str2 = string.Format("{0}", (float)((double)grid.Ystep * (float)(grid.Ynum - i)));
                myGraphics.DrawString( str2, myFont, myBrush,
                                (float)( Convert.ToInt16(m_axis.origin.X - 5) ),
                                (float)( Convert.ToInt16(grid.pY[i]) - 5 ), strFormat );
                i = i + 1;
            } while (i < grid.Ynum);
        }

        // Captions are drawn at the positions held in m_text, in the same font and brush as the
        // numbers.
        myGraphics.DrawString( m_text.Xaxis, myFont, myBrush, 
                                    m_text.posXaxis.X, m_text.posXaxis.Y );

        myGraphics.DrawString( m_text.Yaxis, myFont, myBrush, 
                                    m_text.posYaxis.X, m_text.posYaxis.Y );
        myFont.Dispose();
        myBrush.Dispose();
        strFormat.Dispose();
    } //DrawChartText
}; //Chart
