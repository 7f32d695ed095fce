/*
 * Holds one nutrient row read from an object array and turns its quantity into display text. The
 * quantity is treated as an amount per 100 units of weight, so Format scales it to any weight,
 * rounds it and adds the unit.
 */
using System;

namespace EvvaRo.USDA
{
	struct NutrientResult
	{
		private int code;
		private string name;
		private string unit;
		private int decimals;
		private decimal qty;
		private bool hidden;

		public int Code
		{
			get {return code;}
			set {code = value;}
		}
		
		internal string Name
		{
			get {return name;}
			set {name = value;}
		}

		internal string Unit
		{
			get {return unit;}
			set {unit = value;}
		}

		internal decimal Qty
		{
			get {return qty;}
			set {qty = value;}
		}

		public bool Hidden
		{
			get {return hidden;}
		}

		/// <summary>
		/// Expects at least six columns in this order: code, name, unit, decimal places, quantity,
		/// and a hidden flag.
		/// </summary>
		internal NutrientResult(object[] result)
		{
			code = Convert.ToInt32(result[0]);
			name = result[1].ToString();
			unit = result[2].ToString();
			decimals = Convert.ToInt32(result[3]);
			qty = Convert.ToDecimal(result[4]);
			// A hidden flag of any value other than DBNull marks the row hidden.
			hidden = (result[5] != DBNull.Value);
		}

		public override string ToString()
		{
			return name;
		}

		internal object[] ToArray()
		{
			return new object[] {this.name, Format(100), Format(100)};
		}

		internal string Format(decimal weight)
		{
			return Format(weight, decimals);
		}

		internal string Format(decimal weight, int precision)
		{
			// Example: qty 12.5, weight 250, precision 1 gives 31.25, which rounds away from zero
			// to 31.3.
			decimal natural = Math.Round(weight * qty/100, precision, MidpointRounding.AwayFromZero);
			return string.Format("{0} {1}", natural, unit);
		}
	}
}
