CREATE TABLE ItemMaster (
    Id INTEGER NOT NULL,
    ProdCode VARCHAR(32),
    ProdName VARCHAR(200),
    QtyPrinted INTEGER,
    DateLastPrint TIMESTAMP,
    PRIMARY KEY (Id)
)
