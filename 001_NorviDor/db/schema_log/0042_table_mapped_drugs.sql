CREATE TABLE mapped_drugs (
    ID INTEGER NOT NULL,
    Austr INTEGER,
    PropNameID INTEGER,
    Brand VARCHAR(250),
    GenericName VARCHAR(250),
    Strength VARCHAR(50),
    HDrugName VARCHAR(250),
    HForm VARCHAR(50),
    HStrength VARCHAR(50),
    Image VARCHAR(50),
    PRIMARY KEY (ID)
)
