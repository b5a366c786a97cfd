-- The one office row that holds the suite's data folder, and the procedure that DataFolderDAL
-- reads it through (SqlCommandBuilder writes the row back by its key).
CREATE TABLE tblTS_Office (
    OfficeID int NOT NULL PRIMARY KEY,
    DataFolder nvarchar(260) NULL
)
GO

INSERT INTO tblTS_Office (OfficeID, DataFolder) VALUES (1, NULL)
GO

CREATE PROCEDURE sp_GetDataFolder
AS
    SELECT OfficeID, DataFolder FROM tblTS_Office
GO
