CREATE TABLE UpdateLog (
    FileName VARCHAR(255),
    FileTimestamp DATETIME,
    tsUpdated DATETIME
);
