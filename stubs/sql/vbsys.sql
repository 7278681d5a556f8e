-- Visma Business system database for the SQL Server stand-in.
CREATE TABLE Frm (FrmNo INTEGER, Nm TEXT);
INSERT INTO Frm VALUES (1, 'Havbris AS'), (2, 'Lyngheia Drift AS');
