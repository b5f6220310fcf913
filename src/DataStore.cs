/*
 * Builds an in-memory table of seventeen columns inside a DataSet, with one column as its primary
 * key. Column names and type names are strings from StringDecoder.sw, and the type names go to
 * Type.GetType; three type strings are used in all. The constructor creates only the schema and
 * adds no rows.
 */
using System;
using System.Data;

public sealed class DataStore
{
    public DataStore()
    {
        // The table name uses the same StringDecoder.sw value as one of the form names tested in
        // BaseForm.ProcessCmdKey.
        this.table = new DataTable(StringDecoder.sw(-2060331124));
        DataColumn column1 = new DataColumn(StringDecoder.sw(-2060331073), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column2 = new DataColumn(StringDecoder.sw(-2060331044), Type.GetType(StringDecoder.sw(-2060331096)));
        // column3, column4 and column5 share one type string, keyColumn has its own, and every
        // other column uses a third.
        DataColumn column3 = new DataColumn(StringDecoder.sw(-2060331063), Type.GetType(StringDecoder.sw(-2060331014)));
        DataColumn column4 = new DataColumn(StringDecoder.sw(-2060331026), Type.GetType(StringDecoder.sw(-2060331014)));
        DataColumn column5 = new DataColumn(StringDecoder.sw(-2060331499), Type.GetType(StringDecoder.sw(-2060331014)));
        DataColumn column6 = new DataColumn(StringDecoder.sw(-2060331514), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column7 = new DataColumn(StringDecoder.sw(-2060331472), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column8 = new DataColumn(StringDecoder.sw(-2060331457), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column9 = new DataColumn(StringDecoder.sw(-2060331480), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column10 = new DataColumn(StringDecoder.sw(-2060331435), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column11 = new DataColumn(StringDecoder.sw(-2060331450), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column12 = new DataColumn(StringDecoder.sw(-2060331443), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column13 = new DataColumn(StringDecoder.sw(-2060331394), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column14 = new DataColumn(StringDecoder.sw(-2060331419), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn keyColumn = new DataColumn(StringDecoder.sw(-2060331376), Type.GetType(StringDecoder.sw(-2060331364)));
        DataColumn column15 = new DataColumn(StringDecoder.sw(-2060331341), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn column16 = new DataColumn(StringDecoder.sw(-2060331358), Type.GetType(StringDecoder.sw(-2060331096)));
        // Columns are added in this order, which fixes their ordinal positions; keyColumn, column15
        // and column16 come before column14, not in creation order.
        this.table.Columns.Add(column1);
        this.table.Columns.Add(column2);
        this.table.Columns.Add(column3);
        this.table.Columns.Add(column4);
        this.table.Columns.Add(column5);
        this.table.Columns.Add(column6);
        this.table.Columns.Add(column7);
        this.table.Columns.Add(column8);
        this.table.Columns.Add(column9);
        this.table.Columns.Add(column10);
        this.table.Columns.Add(column11);
        this.table.Columns.Add(column12);
        this.table.Columns.Add(column13);
        this.table.Columns.Add(keyColumn);
        this.table.Columns.Add(column15);
        this.table.Columns.Add(column16);
        this.table.Columns.Add(column14);
        // Setting PrimaryKey makes the table require unique, non-null values in keyColumn, so
        // adding a row that repeats an existing key throws a ConstraintException.
        this.table.PrimaryKey = new DataColumn[]
        {
            keyColumn
        };
        // From here on the table belongs to dataSet; a DataTable can be in only one DataSet at a
        // time.
        this.dataSet.Tables.Add(this.table);
    }

    private DataSet dataSet = new DataSet();

    private DataTable table;

    /// <summary>
    /// Starts null, and the constructor does not set it.
    /// </summary>
    private DataRow currentRow;
}
