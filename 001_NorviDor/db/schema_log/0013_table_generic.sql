CREATE TABLE Generic (
    genId INTEGER NOT NULL,
    Name VARCHAR(255),
    PRIMARY KEY (genId)
)
