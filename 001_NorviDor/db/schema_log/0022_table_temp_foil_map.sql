CREATE TABLE temp_foil_map (
    tempId INTEGER NOT NULL,
    PatientOldID INTEGER,
    OldID INTEGER,
    NewID INTEGER,
    PRIMARY KEY (tempId)
)
