/*
 * Holds one serving measure of a food: its food number, sequence, amount, description and gram
 * weight. GetWeights builds it either from explicit values or from a query row, and ToString
 * returns the same description as Unit.
 */
using System;

namespace EvvaRo.USDA
{
    class Weight
    {
        int NDB_No;
        int seq;
        decimal amount;
        string Msre_Desc;
        decimal Gm_Wgt;
        /// <summary>
        /// Creates a weight from explicit values, such as the default of 100 grams
        /// </summary>
        internal Weight(int NDB_No, int seq, decimal amount, string Msre_Desc, decimal Gm_Wgt)
        {
            this.NDB_No = NDB_No;
            this.seq = seq;
            this.amount = amount;
            this.Msre_Desc = Msre_Desc;
            this.Gm_Wgt = Gm_Wgt;
        }
        /// <summary>
        /// Expects the columns in the order NDB_No, Seq, Amount, Msre_Desc, Gm_Wgt, as GetWeights
        /// selects them.
        /// </summary>
        internal Weight(object[] obj)
        {
            NDB_No = Convert.ToInt32(obj[0]);
            seq = Convert.ToInt32(obj[1]);
            amount = Convert.ToDecimal(obj[2]);
            Msre_Desc = obj[3].ToString();
            Gm_Wgt = Convert.ToDecimal(obj[4]);
        }
        internal string Unit { get { return Msre_Desc; } }
        public override string ToString() { return Msre_Desc; }
        internal decimal Amount { get { return amount; } }
        internal decimal Grams { get { return Gm_Wgt; } }
    }
}
