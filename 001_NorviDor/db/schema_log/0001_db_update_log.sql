CREATE TABLE db_update_log (
    filename VARCHAR(1024),
    tsApplied TIMESTAMP,
    tsFailed TIMESTAMP,
    errorMessage BLOB SUB_TYPE 1
)
