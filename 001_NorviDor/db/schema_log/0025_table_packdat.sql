CREATE TABLE PackDat (
    Id INTEGER NOT NULL,
    Productcode INTEGER,
    Formcode INTEGER,
    Packcode INTEGER,
    PRIMARY KEY (Id)
)
