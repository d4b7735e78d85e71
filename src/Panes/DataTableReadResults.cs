/*
 * Defines a DataTable whose rows are created as DataRowReadResult, so each row carries a result ID
 * and attribute flags next to its column values. The two overrides make the rows the table creates
 * use that row type. A separate enum classifies dropped files, and several of its names are
 * aliases for the same values.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;

  [Serializable]
  public class DataTableReadResults : DataTable
  {
    #region constructors
    public DataTableReadResults() : base()
    {
    }

    public DataTableReadResults(string tableName) : base(tableName)
    {
    }

    public DataTableReadResults(string tableName, string tableNamespace) : base (tableName, tableNamespace)
    {
    }

    public DataTableReadResults(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }
    #endregion constructors

    /// <summary>
    /// GetRowType and NewRowFromBuilder must name the same row class, because the DataTable uses
    /// the first when it creates row arrays and the second when it builds each new row.
    /// </summary>
    protected override Type GetRowType()
    {
      return typeof(DataRowReadResult);
    }

    protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
    {
      return new DataRowReadResult(builder);
    }
  }

  [Serializable]
  public class DataRowReadResult : DataRow
  {
    public int ResultID
    {
      get;
      set;
    }

    public ReadResultHistory.ResultAttributes Attributes
    {
      get;
      set;
    }

    #region constructors
    public DataRowReadResult() : base((DataRowBuilder)null)
    {
      InitResult();
    }

    public DataRowReadResult(DataRowBuilder builder) : base(builder)
    {
      InitResult();
    }
    #endregion constructors

    /// <summary>
    /// Every row starts with ResultID -1 and Attributes None until a caller sets them. These are
    /// plain properties, not columns, so they are not part of the table's column data.
    /// </summary>
    private void InitResult()
    {
      this.ResultID = -1;
      this.Attributes = ReadResultHistory.ResultAttributes.None;
    }
  }
}
namespace Cognex.GalnoRia.DataMan.UI
{
  public enum DroppedFileType
  {
    Unknown = 0,
    Image,
    Cfg,
    Cdc,
    Firmware,
    License,
    /// <summary>
    /// The FileOnly names and Other reuse existing values, so ImageFileOnly equals Image (1) and
    /// Other equals Unknown (0) when compared.
    /// </summary>
    ImageFileOnly = Image,
    ConfigFileOnly = Cfg,
    FormatFileOnly = Cdc,
    FirmwareFileOnly = Firmware,
    LicenseFileOnly = License,
    Other = Unknown,
  }
}
