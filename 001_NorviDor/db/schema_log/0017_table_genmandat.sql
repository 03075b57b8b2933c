CREATE TABLE GenManDat (
    Id INTEGER NOT NULL,
    Gencode INTEGER,
    Generic VARCHAR(100),
    Approved INTEGER,
    Mims VARCHAR(2),
    Tfgeneric VARCHAR(100),
    PRIMARY KEY (Id)
)
