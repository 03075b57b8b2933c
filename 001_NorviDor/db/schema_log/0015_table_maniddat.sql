CREATE TABLE ManIdDat (
    Id INTEGER NOT NULL,
    Mancode INTEGER,
    Grid INTEGER,
    Description VARCHAR(255),
    Colour VARCHAR(50),
    Alpha VARCHAR(50),
    ImageName VARCHAR(50),
    PRIMARY KEY (Id)
)
