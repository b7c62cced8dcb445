-- Detail component database: the tables and columns that the library reads.
-- A parent group id of zero or below means no parent.
CREATE TABLE Fingerprint (Id INTEGER PRIMARY KEY, Picture TEXT);
CREATE TABLE ComponentGroups (Id INTEGER PRIMARY KEY, ParentGroupId INTEGER NOT NULL DEFAULT 0, Picture TEXT, PathKey TEXT);
CREATE TABLE Components (Id INTEGER PRIMARY KEY, ParentGroupId INTEGER NOT NULL DEFAULT 0, Picture TEXT, TableName TEXT);
CREATE TABLE PathKeys (PathKey TEXT PRIMARY KEY, Path TEXT);
-- Each component has a table of its own rows, named by Components.TableName; this one is an example.
CREATE TABLE ExampleComponent (Id INTEGER PRIMARY KEY, Picture TEXT);
