-- Sample source database of the SQL Server stand-in (database "source"): products to import.
-- ImageFile names a file in stubs/SqlServer/files/.
CREATE TABLE Products (
	ProductID integer PRIMARY KEY,
	Name varchar(100) NOT NULL,
	Price decimal(10, 2) NOT NULL,
	Description text,
	ImageFile varchar(200)
);

INSERT INTO Products (ProductID, Name, Price, Description, ImageFile) VALUES
	(1, 'Chair', 49.90, 'A wooden chair with a red seat.', 'chair.png'),
	(2, 'Table', 199.00, 'A dining table for six.', 'table.jpg'),
	(3, 'Lamp', 24.50, 'A desk lamp with a brown shade.', 'lamp.png');
