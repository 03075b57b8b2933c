CREATE TABLE GenDat (
    Id INTEGER NOT NULL,
    Gencode INTEGER,
    Approved INTEGER,
    Generic VARCHAR(255),
    Mims VARCHAR(255),
    Tfgeneric VARCHAR(255),
    PRIMARY KEY (Id)
)
