CREATE TABLE temp_patient_map (
    tempId INTEGER NOT NULL,
    OldID INTEGER,
    NewID INTEGER,
    PRIMARY KEY (tempId)
)
