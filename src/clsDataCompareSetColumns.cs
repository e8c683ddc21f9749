/*
 * Builds the per-position column list for a comparison and a DataTable that mirrors it for
 * display. The schema constructor pairs left and right schema rows by index, not by name, and
 * creates one clsDataCompareSetColumn per position up to the longer side. It initializes each
 * side, then rebuilds the table and copies names, types, affinities and tolerances into it. The
 * integer constants index that table's columns and must stay in the order ColumnTableInitialize
 * adds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ASTools = ActiproSoftware.Text.Utility;
using ASWinForms = ActiproSoftware.Text.WinForms;
using DaldaTra.Database;
using DaldaTra.Database.CommonControls;
using sb = DaldaTra.Database;
using System.Data.Common;

namespace dbCompare
{
    public class clsDataCompareSetColumns
    {
        #region "Constants"
        /// <summary>
        /// Ordinals into ColumnTable, each matching the position of the Columns.Add call with the
        /// same name, so inserting or moving a column there shifts every later index.
        /// </summary>
        public const int COL_SELECTED = 0;
        public const int COL_IMAGE = 1;
        public const int COL_TYPE = 2;
        public const int COL_NUMBER = 3;
        public const int COL_CATEGORY = 4;
        public const int COL_LEFT_NAME = 5;
        public const int COL_LEFT_TYPE = 6;
        public const int COL_TOLERANCE = 7;
        public const int COL_RIGHT_TYPE = 8;
        public const int COL_RIGHT_NAME = 9;
        public const int COL_ERROR = 10;
        public const int COL_DIFFERENCE_COUNT = 11;
        public const int COL_APPROX_MATCH_COUNT = 12;
        public const int COL_MIN_DIFFERENCE = 13;
        public const int COL_MAX_DIFFERENCE = 14;
        public const int COL_LEFT_AFFINITY = 15;
        public const int COL_RIGHT_AFFINITY = 16;
        #endregion

        /// <summary>
        /// Leaves the column list null, so Columns returns null and ColumnCount returns 0, while
        /// the table has its columns but no rows.
        /// </summary>
        public clsDataCompareSetColumns()
        {
            this.ColumnTableInitialize(0);
        }

        /// <summary>
        /// Either schema may be null and then counts as zero rows; each row must have "ColumnName"
        /// and "DataType" fields. With 5 left rows and 3 right rows, 5 entries are made, and
        /// entries at index 3 and 4 keep an empty right name and the enum default for the right
        /// type.
        /// </summary>
        public clsDataCompareSetColumns(System.Data.DataTable dtSchemaLeft, System.Data.DataTable dtSchemaRight, bool isCompareAsString)
        {
            int leftCount = 0;
            int rightCount = 0;

            // Get column counts if possible
            if (dtSchemaLeft != null)
            {
                leftCount = dtSchemaLeft.Rows.Count;
            }

            if (dtSchemaRight != null)
            {
                rightCount = dtSchemaRight.Rows.Count;
            }

            // Initialize column count
            this._columns = new List<clsDataCompareSetColumn>();
            for (int i = 0; i < Math.Max(leftCount, rightCount); i++)
            {
                // Every position needs an entry before either side is initialized, because both
                // loops below index straight into the list.
                this._columns.Add(new clsDataCompareSetColumn());
            }

            // Get data
            for (int i = 0; i < leftCount; i++)
            {
                this._columns[i].InitializeColumnLeft(dtSchemaLeft.Rows[i]["ColumnName"].ToString(), dtSchemaLeft.Rows[i]["DataType"].ToString(), isCompareAsString);
            }

            for (int i = 0; i < rightCount; i++)
            {
                this._columns[i].InitializeColumnRight(dtSchemaRight.Rows[i]["ColumnName"].ToString(), dtSchemaRight.Rows[i]["DataType"].ToString(), isCompareAsString);
            }

            // Initialize column dataset
            this.ColumnTableInitialize(Math.Max(leftCount, rightCount));

            // Add data to column dataset
            for (int i = 0; i < leftCount; i++)
            {
                // Rows exist only because ColumnTableInitialize above added one per position;
                // writing before that call would index missing rows.
                this.ColumnTable.Rows[i][COL_LEFT_NAME] = this.Columns[i].ColumnNameLeft;
                this.ColumnTable.Rows[i][COL_LEFT_TYPE] = this.Columns[i].DataTypeLeft;
                this.ColumnTable.Rows[i][COL_LEFT_AFFINITY] = this.Columns[i].AffinityLeft;

                // Only the left column's tolerance reaches the table, and only when defined, so
                // the cell stays DBNull otherwise; the value comes from the typed field, so an
                // Int32 suffix of 2x7 shows 2.
                if (this.Columns[i].IsToleranceDefined == true)
                {
                    // Set once and never cleared, so a single tolerant column makes
                    // IsAnyToleranceDefined true.
                    this._isAnyToleranceDefined = true;
                    // No default case is needed: InitializeColumnLeft clears the flag for every
                    // type outside these six.
                    switch (this.Columns[i].DataTypeLeft)
                    {
                        case DataCompareSetColumnTypeEnum.Single:
                            this.ColumnTable.Rows[i][COL_TOLERANCE] = this.Columns[i].ToleranceSingle;
                            break;
                        case DataCompareSetColumnTypeEnum.Double:
                            this.ColumnTable.Rows[i][COL_TOLERANCE] = this.Columns[i].ToleranceDouble;
                            break;
                        case DataCompareSetColumnTypeEnum.Decimal:
                            this.ColumnTable.Rows[i][COL_TOLERANCE] = this.Columns[i].ToleranceDecimal;
                            break;
                        case DataCompareSetColumnTypeEnum.Int16:
                            this.ColumnTable.Rows[i][COL_TOLERANCE] = this.Columns[i].ToleranceInt16;
                            break;
                        case DataCompareSetColumnTypeEnum.Int32:
                            this.ColumnTable.Rows[i][COL_TOLERANCE] = this.Columns[i].ToleranceInt32;
                            break;
                        case DataCompareSetColumnTypeEnum.Int64:
                            this.ColumnTable.Rows[i][COL_TOLERANCE] = this.Columns[i].ToleranceInt64;
                            break;
                    }
                }
            }

            // Right-side cells for positions at or beyond rightCount stay DBNull.
            for (int i = 0; i < rightCount; i++)
            {
                this.ColumnTable.Rows[i][COL_RIGHT_NAME] = this.Columns[i].ColumnNameRight;
                this.ColumnTable.Rows[i][COL_RIGHT_TYPE] = this.Columns[i].DataTypeRight;
                this.ColumnTable.Rows[i][COL_RIGHT_AFFINITY] = this.Columns[i].AffinityRight;
            }
        }

        #region "Access"
        /// <summary>
        /// Replaced by each ColumnTableInitialize call; the setter swaps the table without touching
        /// Columns.
        /// </summary>
        private DataTable _columnTable;
        public DataTable ColumnTable
        {
            get { return _columnTable; }
            set { _columnTable = value; }
        }

        private List<clsDataCompareSetColumn> _columns;
        public List<clsDataCompareSetColumn> Columns
        {
            get { return _columns; }
        }

        public int ColumnCount
        {
            get
            {
                if (this._columns == null) return 0;
                return this._columns.Count;
            }
        }

        private bool _isAnyToleranceDefined = false;
        public bool IsAnyToleranceDefined
        {
            get { return _isAnyToleranceDefined; }
        }
        #endregion

        /// <summary>
        /// Creates a fresh table in which "selected" is Boolean, "image" is a byte array and the
        /// rest, added by name only, are string columns. Each of columnCount rows starts unselected
        /// with a 1-based number and DBNull elsewhere, so 3 rows are numbered 1, 2 and 3.
        /// </summary>
        private void ColumnTableInitialize(int columnCount)
        {
            // create columns
            this._columnTable = new DataTable();
            this._columnTable.Columns.Add("selected", System.Type.GetType("System.Boolean"));
            this._columnTable.Columns.Add("image", System.Type.GetType("System.Byte[]"));
            this._columnTable.Columns.Add("type");
            this._columnTable.Columns.Add("number");
            this._columnTable.Columns.Add("category");
            this._columnTable.Columns.Add("left_name");
            this._columnTable.Columns.Add("left_type");
            this._columnTable.Columns.Add("tolerance");
            this._columnTable.Columns.Add("right_type");
            this._columnTable.Columns.Add("right_name");
            this._columnTable.Columns.Add("error");
            this._columnTable.Columns.Add("difference_count");
            this._columnTable.Columns.Add("approx_match_count");
            this._columnTable.Columns.Add("min_difference");
            this._columnTable.Columns.Add("max_difference");
            this._columnTable.Columns.Add("left_affinity");
            this._columnTable.Columns.Add("right_affinity");

            for (int i = 0; i < columnCount; i++)
            {
                // The array holds one value per column, 17 in all, in the order the columns were
                // added above.
                this.ColumnTable.Rows.Add(new object[] { false, System.DBNull.Value, System.DBNull.Value, 
                                                        (i + 1), System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, 
                                                        System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, 
                                                        System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value,
                                                        System.DBNull.Value});
            }
        }
    }
}
