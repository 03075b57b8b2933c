CREATE TABLE FormDat (
    Id INTEGER NOT NULL,
    Productcode INTEGER,
    Formcode INTEGER,
    Form VARCHAR(60),
    Rx VARCHAR(3),
    Rx_text VARCHAR(255),
    Compositions BLOB SUB_TYPE 1,
    Brand VARCHAR(100),
    Directions BLOB SUB_TYPE 1,
    PRIMARY KEY (Id)
)
