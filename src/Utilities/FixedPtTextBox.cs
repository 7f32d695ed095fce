using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvvaRo.Utilities
{
   /// <summary>
   /// A TextBox holding a decimal Value shown with a fixed number of decimals. A number typed
   /// in is taken on Enter or on leaving the box; the mouse wheel and the Up and Down keys step
   /// the Value by ScrollIncrement.
   /// </summary>
   public class FixedPtTextBox : TextBox
   {
      decimal value = 0;
      int precision = 2;
      decimal increment = 1;
      Color negativeColor = Color.Red;
      Color positiveColor;

      public event EventHandler ValueChanged;

      public FixedPtTextBox()
      {
         positiveColor = ForeColor;
         show();
      }

      public decimal Value
      {
         get { return value; }
         set
         {
            bool changed = (value != this.value);
            this.value = value;
            show();
            if (changed && ValueChanged != null) ValueChanged(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// How many decimals are shown
      /// </summary>
      public int Precision
      {
         get { return precision; }
         set
         {
            precision = value;
            show();
         }
      }

      public decimal ScrollIncrement
      {
         get { return increment; }
         set { increment = value; }
      }

      public Color NegativeColor
      {
         get { return negativeColor; }
         set
         {
            negativeColor = value;
            show();
         }
      }

      public override Color ForeColor
      {
         get { return base.ForeColor; }
         set
         {
            positiveColor = value;
            show();
         }
      }

      void show()
      {
         Text = value.ToString("F" + precision, CultureInfo.CurrentCulture);
         base.ForeColor = (value < 0) ? negativeColor : positiveColor;
      }

      /// <summary>
      /// Takes the number typed in; text that is no number puts the shown value back
      /// </summary>
      void enter()
      {
         decimal typed;
         if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
            Value = typed;
         else
            show();
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         switch (e.KeyCode)
         {
            case Keys.Enter:
               enter();
               e.SuppressKeyPress = true;
               break;
            case Keys.Up:
               Value += increment;
               e.Handled = true;
               break;
            case Keys.Down:
               Value -= increment;
               e.Handled = true;
               break;
         }
         base.OnKeyDown(e);
      }

      protected override void OnLeave(EventArgs e)
      {
         enter();
         base.OnLeave(e);
      }

      protected override void OnMouseWheel(MouseEventArgs e)
      {
         if (e.Delta > 0) Value += increment;
         else if (e.Delta < 0) Value -= increment;
         base.OnMouseWheel(e);
      }
   }
}
