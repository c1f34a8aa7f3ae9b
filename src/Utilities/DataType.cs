namespace AutoMate.Plugins.Database.UI.Utilities
{
    /// <summary>
    /// The data type of a stored procedure's parameter, as StoredProcedureEditor.SetDataType names it.
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Unknown comes first, so it is the zero and default value. Inserting a member renumbers
        /// every member after it.
        /// </summary>
        Unknown,
        String,
        Integer,
        Array,
        ADT,
        AutoInc,
        BCD,
        Blob,
        Boolean,
        Bytes,
        Currency,
        Cursor,
        Dataset,
        Date,
        DateTime,
        DBaseOle,
        FixedChar,
        Float,
        FmtMemo,
        Graphic,
        Guid,
        IDispatch,
        Interface,
        Largeint,
        Meno,
        OraBlob,
        OraClob,
        ParadoxOle,
        Reference,
        Smallint,
        Time,
        TypeBinary,
        VarBytes,
        Variant,
        WideString,
        Word
    }
}
