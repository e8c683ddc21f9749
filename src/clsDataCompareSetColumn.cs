/*
 * Holds one compared column pair: the left and right names and types, a tolerance taken from the
 * left column name, and running difference statistics. InitializeColumnLeft and
 * InitializeColumnRight are called separately, and each maps a type name through ParseDataType
 * unless compare-as-string forces String. Only the left call sets the tolerance. The tolerance,
 * IsToleranceCapable and the MinDifference and MaxDifference strings all switch on the left type,
 * so a different right type never changes them. The statistic fields are public and start at
 * sentinel values that the two difference getters read as "nothing recorded".
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ASTools = ActiproSoftware.Text.Utility;
using ASWinForms = ActiproSoftware.Text.WinForms;
using DaldaTra.Database;
using DaldaTra.Database.CommonControls;
using sb = DaldaTra.Database;
using System.Data.Common;

namespace dbCompare
{
    /// <summary>
    /// One entry per column position; clsDataCompareSetColumns creates these and fills each side by
    /// index.
    /// </summary>
    public class clsDataCompareSetColumn
    {
        /// <summary>
        /// Sets the left name and type, then derives the tolerance. It must run before anything
        /// reads DataTypeLeft, IsToleranceDefined or the tolerance values, which keep their
        /// defaults until then; calling it again recomputes the name, type, flag and tolerance
        /// string.
        /// </summary>
        public void InitializeColumnLeft(string name, string datatype, bool isCompareAsString)
        {
            _columnNameLeft = name;

            // Check Compare As
            if (isCompareAsString)
            {
                _dataTypeLeft = DataCompareSetColumnTypeEnum.String;
            }
            else
            {
                // Unrecognized names become Undefined, which falls to the default case below and
                // so never carries a tolerance.
                _dataTypeLeft = ParseDataType(datatype);
            }

            // Compute tolerance from name
            Regex r = new Regex(@"__TOL_\d+$|__TOL_\d+x\d+$", RegexOptions.IgnoreCase);
            // Matches a suffix only at the very end of the name, in any letter case: either digits
            // alone ("__TOL_5") or digits, an x and digits, where the x stands for the decimal
            // point ("__TOL_0x05").
            Match mtch = null;
            _tolerance = string.Empty;

            // Look for tolerance part of column name
            mtch = r.Match(ColumnNameLeft);
            // Reads the ColumnNameLeft property, which returns the field assigned at the top, so
            // the name must be set before this point.
            if (mtch.Success)
            {
                // Lowercasing first lets an uppercase X act as the separator too, and Substring(6)
                // drops the six-character "__tol_" prefix; for example "PRICE__TOL_0X05" matches
                // "__TOL_0X05", becomes "__tol_0.05", and leaves "0.05".
                _isToleranceDefined = true;

                // Get tolerance
                _tolerance = mtch.ToString().ToLower().Replace('x', '.').Substring(6);
            }
            else
            {
                _isToleranceDefined = false;
            }

            // Assign tol value
            if (_isToleranceDefined == true)
            {
                // A suffix alone is not enough: the parsed value must be non-zero and the left
                // type one of the six numeric cases, otherwise the string is cleared and the flag
                // reset, so IsToleranceDefined being true means a non-zero value sits in the field
                // for DataTypeLeft.
                switch (this.DataTypeLeft)
                {
                    case DataCompareSetColumnTypeEnum.Decimal:
                        // InvariantCulture keeps the dot produced from the x as the decimal
                        // separator whatever the current culture is.
                        ToleranceDecimal = decimal.Parse(_tolerance, System.Globalization.CultureInfo.InvariantCulture);
                        // A "__TOL_0" or "__TOL_0x00" suffix parses to zero and counts as no
                        // tolerance.
                        if (ToleranceDecimal == decimal.Zero)
                        {
                            _tolerance = string.Empty;
                            _isToleranceDefined = false;
                        }
                        break;
                    case DataCompareSetColumnTypeEnum.Single:
                        ToleranceSingle = float.Parse(_tolerance, System.Globalization.CultureInfo.InvariantCulture);
                        if (ToleranceSingle == (float)0)
                        {
                            _tolerance = string.Empty;
                            _isToleranceDefined = false;
                        }
                        break;
                    case DataCompareSetColumnTypeEnum.Double:
                        ToleranceDouble = double.Parse(_tolerance, System.Globalization.CultureInfo.InvariantCulture);
                        if (ToleranceDouble == (double)0)
                        {
                            _tolerance = string.Empty;
                            _isToleranceDefined = false;
                        }
                        break;
                    // Whole-number types cut a fractional tolerance to whole units; whole-number
                    // differences within 1.5 are the same as those within 1.
                    case DataCompareSetColumnTypeEnum.Int16:
                        // The explicit decimal-to-short cast truncates toward zero and throws
                        // OverflowException outside the Int16 range, as with "__TOL_40000".
                        // "__TOL_0x9" gives 0, so the tolerance is dropped, while "__TOL_2x7"
                        // gives 2 and Tolerance still reads "2.7".
                        ToleranceInt16 = (short)decimal.Parse(_tolerance, System.Globalization.CultureInfo.InvariantCulture);
                        if (ToleranceInt16 == 0)
                        {
                            _tolerance = string.Empty;
                            _isToleranceDefined = false;
                        }
                        break;
                    case DataCompareSetColumnTypeEnum.Int32:
                        ToleranceInt32 = (Int32)decimal.Parse(_tolerance, System.Globalization.CultureInfo.InvariantCulture);
                        if (ToleranceInt32 == 0)
                        {
                            _tolerance = string.Empty;
                            _isToleranceDefined = false;
                        }
                        break;
                    case DataCompareSetColumnTypeEnum.Int64:
                        // Same truncation with Int64 bounds; decimal.Parse itself throws
                        // OverflowException for a digit string beyond decimal's range.
                        ToleranceInt64 = (Int64)decimal.Parse(_tolerance, System.Globalization.CultureInfo.InvariantCulture);
                        if (ToleranceInt64 == 0)
                        {
                            _tolerance = string.Empty;
                            _isToleranceDefined = false;
                        }
                        break;
                    // Boolean, Byte, DateTime, String and every other type discard the tolerance,
                    // so compare-as-string columns never have one.
                    default:
                        _tolerance = string.Empty;
                        _isToleranceDefined = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Touches only the right name and type; tolerance and statistics stay tied to the left
        /// side, so this can run before or after InitializeColumnLeft.
        /// </summary>
        public void InitializeColumnRight(string name, string datatype, bool isCompareAsString)
        {
            _columnNameRight = name;

            // Check Compare As
            if (isCompareAsString)
            {
                _dataTypeRight = DataCompareSetColumnTypeEnum.String;
            }
            else
            {
                _dataTypeRight = ParseDataType(datatype);
            }
        }
        #region "Access"
        /// <summary>
        /// Defaults to Data; within this class only the setter changes it.
        /// </summary>
        private DataCompareSetColumnCatagoryEnum _category = DataCompareSetColumnCatagoryEnum.Data;
        public DataCompareSetColumnCatagoryEnum Category
        {
            get { return _category; }
            set { _category = value; }
        }

        private string _columnNameLeft = string.Empty;
        public string ColumnNameLeft
        {
            get { return _columnNameLeft; }
        }

        private string _columnNameRight = string.Empty;
        public string ColumnNameRight
        {
            get { return _columnNameRight; }
        }

        private DataCompareSetColumnTypeEnum _dataTypeLeft;
        public DataCompareSetColumnTypeEnum DataTypeLeft
        {
            get { return _dataTypeLeft; }
        }

        private DataCompareSetColumnTypeEnum _dataTypeRight;
        public DataCompareSetColumnTypeEnum DataTypeRight
        {
            get { return _dataTypeRight; }
        }

        /// <summary>
        /// Depends only on the left type and lists the same six types the tolerance switch keeps;
        /// Byte is not among them even though its affinity is Integer.
        /// </summary>
        public bool IsToleranceCapable
        {
            get
            {
                switch (this.DataTypeLeft)
                {
                    case DataCompareSetColumnTypeEnum.Single:
                    case DataCompareSetColumnTypeEnum.Double:
                    case DataCompareSetColumnTypeEnum.Decimal:
                    case DataCompareSetColumnTypeEnum.Int16:
                    case DataCompareSetColumnTypeEnum.Int32:
                    case DataCompareSetColumnTypeEnum.Int64:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Computed on every read from the current type, so it follows any later reinitialization.
        /// </summary>
        public DataCompareSetColumnAffinityEnum AffinityLeft
        {
            get { return GetAffinity(_dataTypeLeft); }
        }

        public DataCompareSetColumnAffinityEnum AffinityRight
        {
            get { return GetAffinity(_dataTypeRight); }
        }

        private bool _isToleranceDefined = false;
        public bool IsToleranceDefined
        {
            get { return _isToleranceDefined; }
        }

        /// <summary>
        /// Holds the suffix text with the x turned into a dot, or empty when no tolerance is kept;
        /// for whole-number types it can keep a fraction that the typed field has dropped.
        /// </summary>
        private string _tolerance = string.Empty;
        public string Tolerance
        {
            get { return _tolerance; }
        }
        /// <summary>
        /// Only the field matching DataTypeLeft is set, and only when a suffix is present; the
        /// others keep earlier or default values, so read them through the left type.
        /// </summary>
        public short ToleranceInt16;
        public int ToleranceInt32;
        public long ToleranceInt64;
        public decimal ToleranceDecimal;
        public float ToleranceSingle;
        public double ToleranceDouble;

        #region "Stats"
        /// <summary>
        /// Both counters start at zero; nothing in this class updates them.
        /// </summary>
        public int DifferenceCount = 0;
        public int ApproxMatchCount = 0;

        // used for calculating max differences
        public int MaxDiffInt16 = short.MinValue;
        /// <summary>
        /// Each maximum starts at its type's smallest value, which MaxDifference treats as no
        /// difference recorded; MaxDiffInt16 is an int but uses short.MinValue as its start and
        /// sentinel.
        /// </summary>
        public int MaxDiffInt32 = Int32.MinValue;
        public long MaxDiffInt64 = Int64.MinValue;
        public decimal MaxDiffDecimal = decimal.MinValue;
        public float MaxDiffSingle = float.MinValue;
        public double MaxDiffDouble = double.MinValue;
        private string _maxDifference = string.Empty;
        public string MaxDifference
        {
            get
            {
                // Picks the field by the left type and formats it with the current culture, so 0.5
                // shows as "0,5" under a comma-decimal culture; an untouched sentinel or a
                // non-numeric type yields an empty string.
                switch (this.DataTypeLeft)
                {
                    case DataCompareSetColumnTypeEnum.Decimal:
                        if (this.MaxDiffDecimal == decimal.MinValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MaxDiffDecimal.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Single:
                        if (this.MaxDiffSingle == float.MinValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MaxDiffSingle.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Double:
                        if (this.MaxDiffDouble == double.MinValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MaxDiffDouble.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Int16:
                        if (this.MaxDiffInt16 == short.MinValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MaxDiffInt16.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Int32:
                        if (this.MaxDiffInt32 == Int32.MinValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MaxDiffInt32.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Int64:
                        if (this.MaxDiffInt64 == Int64.MinValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MaxDiffInt64.ToString();
                        }
                    default:
                        return string.Empty;
                }
            }
        }

        // used for calculating min differences
        public int MinDiffInt16 = Int32.MaxValue;
        /// <summary>
        /// Minimums start at their type's largest value as the untouched sentinel; MinDiffInt16
        /// uses Int32.MaxValue, matching its check in MinDifference.
        /// </summary>
        public int MinDiffInt32 = Int32.MaxValue;
        public long MinDiffInt64 = Int64.MaxValue;
        public decimal MinDiffDecimal = decimal.MaxValue;
        public float MinDiffSingle = float.MaxValue;
        public double MinDiffDouble = double.MaxValue;
        public string MinDifference
        {
            get
            {
                // Mirrors MaxDifference, with MaxValue as the sentinel.
                switch (this.DataTypeLeft)
                {
                    case DataCompareSetColumnTypeEnum.Decimal:
                        if (this.MinDiffDecimal == decimal.MaxValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MinDiffDecimal.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Single:
                        if (this.MinDiffSingle == float.MaxValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MinDiffSingle.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Double:
                        if (this.MinDiffDouble == double.MaxValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MinDiffDouble.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Int16:
                        if (this.MinDiffInt16 == Int32.MaxValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MinDiffInt16.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Int32:
                        if (this.MinDiffInt32 == Int32.MaxValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MinDiffInt32.ToString();
                        }
                    case DataCompareSetColumnTypeEnum.Int64:
                        if (this.MinDiffInt64 == Int64.MaxValue)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.MinDiffInt64.ToString();
                        }
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Removes every "System." and lowercases, so "System.Int32", "Int32" and "INT32" all map
        /// to Int32; a name not listed, such as "System.Byte[]" which becomes "byte[]", maps to
        /// Undefined, and a null name throws NullReferenceException.
        /// </summary>
        private DataCompareSetColumnTypeEnum ParseDataType(string dataType)
        {
            switch (dataType.Replace("System.", string.Empty).ToLower())
            {
                case "boolean":
                    return DataCompareSetColumnTypeEnum.Boolean;
                case "byte":
                    return DataCompareSetColumnTypeEnum.Byte;
                case "bytes":
                    return DataCompareSetColumnTypeEnum.Bytes;
                case "char":
                    return DataCompareSetColumnTypeEnum.Char;
                case "chars":
                    return DataCompareSetColumnTypeEnum.Chars;
                case "datetime":
                    return DataCompareSetColumnTypeEnum.DateTime;
                case "decimal":
                    return DataCompareSetColumnTypeEnum.Decimal;
                case "double":
                    return DataCompareSetColumnTypeEnum.Double;
                case "single":
                    return DataCompareSetColumnTypeEnum.Single;
                case "guid":
                    return DataCompareSetColumnTypeEnum.Guid;
                case "int16":
                    return DataCompareSetColumnTypeEnum.Int16;
                case "int32":
                    return DataCompareSetColumnTypeEnum.Int32;
                case "int64":
                    return DataCompareSetColumnTypeEnum.Int64;
                case "string":
                    return DataCompareSetColumnTypeEnum.String;
                default:
                    return DataCompareSetColumnTypeEnum.Undefined;
            }
        }

        /// <summary>
        /// Groups types into Integer (Byte and the three IntNN types), Real (Single, Double),
        /// Numeric (Decimal), Text (Char, DateTime, String) and None for the rest, Undefined
        /// included.
        /// </summary>
        private DataCompareSetColumnAffinityEnum GetAffinity(DataCompareSetColumnTypeEnum columntype)
        {
            switch (columntype)
            {
                case DataCompareSetColumnTypeEnum.Boolean:
                    return DataCompareSetColumnAffinityEnum.None;
                case DataCompareSetColumnTypeEnum.Byte:
                    return DataCompareSetColumnAffinityEnum.Integer;
                case DataCompareSetColumnTypeEnum.Bytes:
                    return DataCompareSetColumnAffinityEnum.None;
                case DataCompareSetColumnTypeEnum.Char:
                    return DataCompareSetColumnAffinityEnum.Text;
                case DataCompareSetColumnTypeEnum.Chars:
                    return DataCompareSetColumnAffinityEnum.None;
                case DataCompareSetColumnTypeEnum.DateTime:
                    return DataCompareSetColumnAffinityEnum.Text;
                case DataCompareSetColumnTypeEnum.Decimal:
                    return DataCompareSetColumnAffinityEnum.Numeric;
                case DataCompareSetColumnTypeEnum.Double:
                    return DataCompareSetColumnAffinityEnum.Real;
                case DataCompareSetColumnTypeEnum.Single:
                    return DataCompareSetColumnAffinityEnum.Real;
                case DataCompareSetColumnTypeEnum.Guid:
                    return DataCompareSetColumnAffinityEnum.None;
                case DataCompareSetColumnTypeEnum.Int16:
                    return DataCompareSetColumnAffinityEnum.Integer;
                case DataCompareSetColumnTypeEnum.Int32:
                    return DataCompareSetColumnAffinityEnum.Integer;
                case DataCompareSetColumnTypeEnum.Int64:
                    return DataCompareSetColumnAffinityEnum.Integer;
                case DataCompareSetColumnTypeEnum.String:
                    return DataCompareSetColumnAffinityEnum.Text;
                default:
                    return DataCompareSetColumnAffinityEnum.None;
            }
        }
    }
}
