CREATE TABLE CmpManDat (
    Id INTEGER NOT NULL,
    Cmpcode INTEGER,
    Company VARCHAR(100),
    Compabbrev VARCHAR(100),
    PRIMARY KEY (Id)
)
