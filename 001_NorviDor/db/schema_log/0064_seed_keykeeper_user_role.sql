INSERT INTO KeyKeeper (KEY_CODE, NEXT_ID) VALUES ('user_role', 1)
