CREATE TABLE GmMan (
    Id INTEGER NOT NULL,
    Mancode INTEGER,
    Gencode INTEGER,
    PRIMARY KEY (Id)
)
