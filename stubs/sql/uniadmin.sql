-- Uni Økonomi V3 administration database for the SQL Server stand-in.
CREATE TABLE adm_Client (ID INTEGER, Number INTEGER, Name TEXT, Year INTEGER);
INSERT INTO adm_Client VALUES (1, 5, 'Vestvind Regnskap AS', 2023), (2, 5, 'Vestvind Regnskap AS', 2024);
