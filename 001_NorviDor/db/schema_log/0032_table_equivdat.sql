CREATE TABLE EquivDat (
    Id INTEGER NOT NULL,
    Prodcode1 INTEGER,
    Formcode1 INTEGER,
    Packcode1 INTEGER,
    Prodcode2 INTEGER,
    Formcode2 INTEGER,
    Packcode2 INTEGER,
    PRIMARY KEY (Id)
)
