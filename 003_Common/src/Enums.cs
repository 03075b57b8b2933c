namespace Common
{
    /// <summary>
    /// Database type
    /// </summary>
    public enum DatabaseType
    {
        Firebird,
        SQL
    }


    /// <summary>
    /// This emum contains the data types of Firebird.
    /// </summary>
    public enum FBDataType
    {
        INTEGER,
        INT64,
        SMALLINT,
        FLOAT,
        SHORT,
        LONG,
        TEXT,
        DOUBLE,
        DOUBLE_PRECISION,
        DECIMAL,
        NUMERIC,
        DATE, //Date
        TIME, //Time
        TIMESTAMP, //DateTime
        CHAR,
        VARCHAR,
        VARYING,
        BLOB, //Blob

    }


    /// <summary>
    /// This emum contain the separator of SQLDataType
    /// </summary>
    public enum SQLDataType
    {
        BIT,
        INT,
        SMALLINT,
        TINYINT,
        NUMERIC,
        DECIMAL,
        FLOAT,
        DATETIME,
        DATE,
        TIME,
        TIMESTAMP,
        CHAR,
        VARCHAR,
        IMAGE,
        VARBINARY,
        TEXT
    }

    public enum SendDataType
    {
        Insert,
        Update,
        Delete
    }
}
