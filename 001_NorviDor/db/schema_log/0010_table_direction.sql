CREATE TABLE Direction (
    dirId INTEGER NOT NULL,
    Code VARCHAR(32),
    Instruction VARCHAR(250),
    Description VARCHAR(250),
    updVersion BIGINT,
    PRIMARY KEY (dirId)
)
