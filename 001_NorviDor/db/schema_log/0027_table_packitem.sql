CREATE TABLE PackItem (
    Id INTEGER NOT NULL,
    Productcode INTEGER,
    Formcode INTEGER,
    Packcode INTEGER,
    Itemcode INTEGER,
    PRIMARY KEY (Id)
)
