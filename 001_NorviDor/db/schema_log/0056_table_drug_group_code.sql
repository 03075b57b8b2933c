CREATE TABLE drug_group_code (
    group_id INTEGER,
    drug_code VARCHAR(255)
)
