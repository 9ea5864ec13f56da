-- Creates the table that Database1Entities.States maps to, in the database Database1.
CREATE TABLE [dbo].[States] (
    [Id]    UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [Label] NVARCHAR (MAX)   NULL
);
