CREATE TABLE GsmMan (
    Id INTEGER NOT NULL,
    Mancode INTEGER,
    Gencode INTEGER,
    Approved INTEGER,
    PRIMARY KEY (Id)
)
