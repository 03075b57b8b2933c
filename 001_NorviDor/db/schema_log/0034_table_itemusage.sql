CREATE TABLE ItemUsage (
    Id INTEGER NOT NULL,
    QtyUsed SMALLINT,
    DateCreate TIMESTAMP,
    ItemMaster INTEGER,
    PRIMARY KEY (Id)
)
