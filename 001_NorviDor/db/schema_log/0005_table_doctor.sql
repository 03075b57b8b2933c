CREATE TABLE Doctor (
    docId INTEGER NOT NULL,
    Lastname VARCHAR(255),
    Firstname VARCHAR(255),
    Phone VARCHAR(255),
    Mobile VARCHAR(255),
    Address VARCHAR(255),
    ExternalCode VARCHAR(255),
    PBS_APPROVAL VARCHAR(50),
    PRIMARY KEY (docId)
)
