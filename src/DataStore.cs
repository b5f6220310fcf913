using System;
using System.Data;

/// <summary>
/// Builds the in-memory table schema once per instance and registers it in a private DataSet.
/// </summary>
public sealed class DataStore
{
    public DataStore()
    {
        this.table = new DataTable(StringDecoder.sw(-2060331124));
        // Type.GetType returns null for an unknown name, and a DataColumn with a null type fails,
        // so the type strings must be full type names.
        DataColumn dc = new DataColumn(StringDecoder.sw(-2060331073), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc2 = new DataColumn(StringDecoder.sw(-2060331044), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dataColumn = new DataColumn(StringDecoder.sw(-2060331063), Type.GetType(StringDecoder.sw(-2060331014)));
        DataColumn dataColumn2 = new DataColumn(StringDecoder.sw(-2060331026), Type.GetType(StringDecoder.sw(-2060331014)));
        DataColumn dataColumn3 = new DataColumn(StringDecoder.sw(-2060331499), Type.GetType(StringDecoder.sw(-2060331014)));
        DataColumn dc3 = new DataColumn(StringDecoder.sw(-2060331514), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc4 = new DataColumn(StringDecoder.sw(-2060331472), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc5 = new DataColumn(StringDecoder.sw(-2060331457), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc6 = new DataColumn(StringDecoder.sw(-2060331480), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc7 = new DataColumn(StringDecoder.sw(-2060331435), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc8 = new DataColumn(StringDecoder.sw(-2060331450), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc9 = new DataColumn(StringDecoder.sw(-2060331443), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc10 = new DataColumn(StringDecoder.sw(-2060331394), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dc11 = new DataColumn(StringDecoder.sw(-2060331419), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dataColumn4 = new DataColumn(StringDecoder.sw(-2060331376), Type.GetType(StringDecoder.sw(-2060331364)));
        DataColumn dataColumn5 = new DataColumn(StringDecoder.sw(-2060331341), Type.GetType(StringDecoder.sw(-2060331096)));
        DataColumn dataColumn6 = new DataColumn(StringDecoder.sw(-2060331358), Type.GetType(StringDecoder.sw(-2060331096)));
        // Columns are added in this order, which fixes their ordinal positions; dataColumn4 comes
        // before dc11, not in creation order.
        this.table.Columns.Add(dc);
        this.table.Columns.Add(dc2);
        this.table.Columns.Add(dataColumn);
        this.table.Columns.Add(dataColumn2);
        this.table.Columns.Add(dataColumn3);
        this.table.Columns.Add(dc3);
        this.table.Columns.Add(dc4);
        this.table.Columns.Add(dc5);
        this.table.Columns.Add(dc6);
        this.table.Columns.Add(dc7);
        this.table.Columns.Add(dc8);
        this.table.Columns.Add(dc9);
        this.table.Columns.Add(dc10);
        this.table.Columns.Add(dataColumn4);
        this.table.Columns.Add(dataColumn5);
        this.table.Columns.Add(dataColumn6);
        this.table.Columns.Add(dc11);
        // The key column must be unique and non-null in every row, or Rows.Add throws
        // ConstraintException.
        this.table.PrimaryKey = new DataColumn[]
        {
            dataColumn4
        };
        // A table can belong to only one DataSet; adding it elsewhere later would throw.
        this.dataSet.Tables.Add(this.table);
    }

    private DataSet dataSet = new DataSet();

    private DataTable table;

    /// <summary>
    /// Row cursor field; the constructor never sets it, so it starts null.
    /// </summary>
    private DataRow currentRow;
}
