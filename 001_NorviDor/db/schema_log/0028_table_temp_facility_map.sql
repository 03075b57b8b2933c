CREATE TABLE temp_facility_map (
    tempId INTEGER NOT NULL,
    OldID INTEGER,
    NewID INTEGER,
    ts1 VARCHAR(255),
    ts2 VARCHAR(255),
    ts3 VARCHAR(255),
    ts4 VARCHAR(255),
    PRIMARY KEY (tempId)
)
