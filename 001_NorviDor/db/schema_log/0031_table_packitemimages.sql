CREATE TABLE PackItemImages (
    Id INTEGER NOT NULL,
    Annualcode INTEGER,
    Productcode INTEGER,
    Formcode INTEGER,
    Packcode INTEGER,
    Itemcode INTEGER,
    Imagename VARCHAR(255),
    Description VARCHAR(255),
    PRIMARY KEY (Id)
)
