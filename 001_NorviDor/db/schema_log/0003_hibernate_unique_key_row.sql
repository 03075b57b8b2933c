INSERT INTO hibernate_unique_key (next_hi) VALUES (1)
