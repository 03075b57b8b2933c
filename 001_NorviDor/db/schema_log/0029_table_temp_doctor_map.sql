CREATE TABLE temp_doctor_map (
    tempId INTEGER NOT NULL,
    oldID INTEGER,
    newID INTEGER,
    OldDRCode VARCHAR(255),
    PRIMARY KEY (tempId)
)
