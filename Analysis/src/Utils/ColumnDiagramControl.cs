using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Analysis.Utils
{
/// <summary>
/// Column chart drawn with GDI+: a headline, a value axis from 0 to MaxPossibleVal (or the largest
/// value, if higher) and one labelled column per entry, ordered by the columns' index.
/// </summary>
public class ColumnDiagramControl : Control
{

  /// <summary>
  /// One column: its position, its height and the name shown below it.
  /// </summary>
  public class Column
  {
    private int _index;
    private int _value;
    private string _name;

    public Column(int index, int value)
    {
      _index = index;
      _value = value;
      _name = "";
    }

    public int Index
    {
      get { return _index; }
    }

    public int Value
    {
      get { return _value; }
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
  }


  private Control _owner;
  private List<Column> _columns;
  private int _max_possible_val;
  private string _head_line;


  public ColumnDiagramControl(Control owner)
  {
    _owner = owner;
    _columns = new List<Column>();
    _max_possible_val = 0;
    _head_line = "";

    this.BackColor = Color.White;
    // Double buffering avoids flicker; ResizeRedraw repaints the whole control, since every
    // position depends on the client size.
    this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
      ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
  }

  /// <summary>
  /// Changing this list does not repaint; call Invalidate afterwards.
  /// </summary>
  public List<Column> Columns
  {
    get { return _columns; }
  }

  /// <summary>
  /// Top of the value axis; setting it repaints the chart.
  /// </summary>
  public int MaxPossibleVal
  {
    get { return _max_possible_val; }
    set
    {
      _max_possible_val = value;
      Invalidate();
    }
  }

  public string HeadLine
  {
    get { return _head_line; }
    set
    {
      _head_line = value;
      Invalidate();
    }
  }

  protected override void OnPaint(PaintEventArgs e)
  {
    base.OnPaint(e);

    Graphics g = e.Graphics;
    // The owner's font keeps the chart in step with the surrounding form.
    Font font = _owner != null ? _owner.Font : this.Font;
    int line = font.Height;

    g.DrawString(_head_line, font, Brushes.Black, 4, 2);

    // value axis on the left, names below the columns
    int max = Math.Max(_max_possible_val, 1);
    // max is at least 1, so the height division below never divides by zero, and a larger value
    // lifts the axis top. Example: MaxPossibleVal 0 with values 3 and 7 gives max 7, so the column
    // for 3 is 3/7 of the plot high.
    foreach (Column column in _columns)
    {
      max = Math.Max(max, column.Value);
    }
    string max_text = max.ToString();
    int left = (int)g.MeasureString(max_text, font).Width + 8;
    Rectangle plot = new Rectangle(left, 2 * line + 4, ClientSize.Width - left - 8,
      ClientSize.Height - 4 * line - 8);
    if (plot.Width <= 0 || plot.Height <= 0)
    {
      return;
    }

    g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
    g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
    g.DrawString("0", font, Brushes.Black, plot.Left - g.MeasureString("0", font).Width - 2, plot.Bottom - line / 2);
    g.DrawString(max_text, font, Brushes.Black, 2, plot.Top - line / 2);
    using (Pen grid = new Pen(Color.LightGray))
    {
      g.DrawLine(grid, plot.Left + 1, plot.Top, plot.Right, plot.Top);
    }

    if (_columns.Count == 0)
    {
      return;
    }

    // Sorts a copy so the caller's order stays; List.Sort is unstable, so columns with equal
    // indexes may swap.
    List<Column> columns = new List<Column>(_columns);
    columns.Sort(delegate(Column x, Column y) { return x.Index.CompareTo(y.Index); });

    // Example: plot width 300 and 5 columns give 60 px slots with 36 px bars and a 12 px margin on
    // each side.
    float slot = (float)plot.Width / columns.Count;
    float width = Math.Max(slot * 0.6f, 1f);
    StringFormat centered = new StringFormat();
    centered.Alignment = StringAlignment.Center;
    centered.Trimming = StringTrimming.EllipsisCharacter;
    centered.FormatFlags = StringFormatFlags.NoWrap;
    for (int i = 0; i < columns.Count; i++)
    {
      Column column = columns[i];
      float height = (float)column.Value * plot.Height / max;
      float x = plot.Left + i * slot + (slot - width) / 2;
      float y = plot.Bottom - height;
      g.FillRectangle(Brushes.SteelBlue, x, y, width, height);
      g.DrawRectangle(Pens.Black, x, y, width, height);
      RectangleF value_rect = new RectangleF(plot.Left + i * slot, y - line, slot, line);
      g.DrawString(column.Value.ToString(), font, Brushes.Black, value_rect, centered);
      RectangleF name_rect = new RectangleF(plot.Left + i * slot, plot.Bottom + 2, slot, line);
      g.DrawString(column.Name, font, Brushes.Black, name_rect, centered);
    }
    centered.Dispose();
  }

}


}
