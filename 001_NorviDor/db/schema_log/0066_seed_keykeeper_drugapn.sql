INSERT INTO KeyKeeper (KEY_CODE, NEXT_ID) VALUES ('drugapn', 0)
