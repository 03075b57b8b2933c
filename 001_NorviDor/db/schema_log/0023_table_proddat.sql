CREATE TABLE ProdDat (
    Id INTEGER NOT NULL,
    Productcode INTEGER,
    Cmpcode INTEGER,
    Mancode INTEGER,
    ProductName VARCHAR(100),
    UseIndications BLOB SUB_TYPE 1,
    Contradictions BLOB SUB_TYPE 1,
    Precautions BLOB SUB_TYPE 1,
    AdverseReactions BLOB SUB_TYPE 1,
    DrugInteractions BLOB SUB_TYPE 1,
    Warning BLOB SUB_TYPE 1,
    S11 VARCHAR(3),
    Tfproduct VARCHAR(100),
    PRIMARY KEY (Id)
)
