INSERT INTO Roles (ROLE_ID, ROLE_NAME) VALUES (1, 'Administrator')
