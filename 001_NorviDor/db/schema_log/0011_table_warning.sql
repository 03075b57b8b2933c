CREATE TABLE Warning (
    warnId INTEGER NOT NULL,
    Code VARCHAR(32),
    Description VARCHAR(250),
    updVersion BIGINT,
    PRIMARY KEY (warnId)
)
