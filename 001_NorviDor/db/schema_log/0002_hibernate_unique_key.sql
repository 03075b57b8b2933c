CREATE TABLE hibernate_unique_key (
    next_hi INTEGER
)
