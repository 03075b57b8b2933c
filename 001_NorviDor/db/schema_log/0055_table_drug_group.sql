CREATE TABLE drug_group (
    group_id INTEGER,
    group_name VARCHAR(255),
    data_version INTEGER
)
