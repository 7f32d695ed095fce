/*
 * Value types and helpers for a food database. FileLength wraps a byte count with arithmetic and
 * readable formatting. FoodResult and FoodGroupResult hold rows built from positional object
 * arrays. Regexp registers a case-insensitive REGEXP function with SQLite so SQL text can use that
 * operator.
 */
using System;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace EvvaRo.USDA
{
    internal struct FileLength
    {
        private long filesize; 
        public FileLength(long length) { filesize = length; }

        public override string ToString() 
        { 
            string result; 
            // Thresholds are powers of 1024. Kilobytes use integer division, so 1536 shows as "1
            // KB". Megabytes use decimal division, so 3,500,000 shows as "3.3 MB".
            if (filesize < 1024) 
                result = string.Format("{0:N0} Bytes", filesize); 
            else 
                if (filesize < 1024 * 1024) 
                    result = string.Format("{0:N0} KB", filesize / 1024); 
                else 
                    result = string.Format("{0:N1} MB", (decimal)filesize / 1024 / 1024); 
            return result; 
        }

        public long Value { get { return filesize; } }

        public static FileLength operator +(FileLength a, FileLength b) { return new FileLength(a.filesize + b.filesize); }
        public static FileLength operator +(FileLength a, long b) { return new FileLength(a.filesize + b); }
        public static FileLength operator -(FileLength a, FileLength b) { return new FileLength(a.filesize - b.filesize); }
        public static FileLength operator *(FileLength a, int b) { return new FileLength(a.filesize * b); }
        /// <summary>
        /// The double quotient is cast to long, which drops the fraction toward zero.
        /// </summary>
        public static FileLength operator /(FileLength a, double b) { return new FileLength((long)(a.filesize / b)); }
        /// <summary>
        /// Returns a decimal ratio. A zero divisor throws DivideByZeroException.
        /// </summary>
        public static decimal operator /(FileLength a, FileLength b) { return (decimal)a.filesize / (decimal)b.filesize; }
        public static bool operator ==(FileLength a, FileLength b) { return (a.filesize == b.filesize); }
        public static bool operator !=(FileLength a, FileLength b) { return (a.filesize != b.filesize); }

        public override bool Equals(object obj)
        {
            if (obj is FileLength)
                return this == (FileLength)obj;
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    internal struct FoodResult
    {
        private string name;
        private int code;
        private string manufacturer;

        internal FoodResult(string name, int code)
        {
            this.name = name;
            this.code = code;
            manufacturer = "";
        }
     
        /// <summary>
        /// Expects at least three elements, in the order name, code, manufacturer. A null element
        /// fails on ToString, and a non-numeric code makes Convert.ToInt32 throw.
        /// </summary>
        internal FoodResult(Object[] obj)
        {
            this.name = obj[0].ToString();
            this.code = Convert.ToInt32(obj[1]);
            this.manufacturer = obj[2].ToString();
        }

        internal string Name { get { return name; } set { name = value; } }
        internal int Code { get { return code; } set { code = value; } }
        public string Manufacturer { get { return manufacturer; } }
        public override string ToString() { return name; }
    }

    [SQLiteFunction(Name = "REGEXP", Arguments = 2, FuncType = FunctionType.Scalar)]
    class Regexp : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            // SQLite turns "X REGEXP Y" into regexp(Y, X), so args[0] is the pattern and args[1]
            // is the text being tested.
            return Regex.IsMatch(Convert.ToString(args[1]), Convert.ToString(args[0]), RegexOptions.IgnoreCase);
        }
    }

    internal class FoodGroupResult
    {
        private string name;
        private string code;
        private int qty;

        internal string Name { get { return name; } set { name = value; } }
        internal string Code { get { return code; } set { code = value; } }
        internal int Qty { get { return qty; } set { qty = value; } }

        internal FoodGroupResult(int qty, string name, string code)
        {
            this.qty = qty;
            this.name = name;
            this.code  = code;
        }
     
        /// <summary>
        /// Element order is qty, name, code. The direct string casts throw on any non-string value
        /// such as DBNull.
        /// </summary>
        internal FoodGroupResult(Object[] obj)
        {
            this.qty = Convert.ToInt32(obj[0]);
            this.name = (string)obj[1];
            this.code = (string)obj[2];
        }

        /// <summary>
        /// Pads qty to width 3, so qty 7 with name "Dairy" gives "  7 Dairy".
        /// </summary>
        public override string ToString() { return string.Format("{0,3} {1}", qty, name); }

        /// <summary>
        /// Only qty and name are packed. Code is left out.
        /// </summary>
        internal Object[] ToArray()
        {
            Object[] obj = new Object[2];
            obj[0] = qty;
            obj[1] = name;
            return obj;
        }
        
    }
}
