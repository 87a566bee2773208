-- The CMS database of the SQL Server stand-in (stubs/SqlServer), in PostgreSQL: the plainest schema
-- and seed of the CMS tables that 002_SQLImport and the CMS stand-in (stubs/CMS) read and write.
-- Names are lower case and unquoted; each key column is a plain integer (the CMS stand-in takes the
-- next value itself), and each coupled table of a document type begins with its primary key.

-- Classes: document types and the coupled table that holds each type's own fields.
create table cms_class (
	classid integer primary key,
	classname varchar(100) not null,
	classdisplayname varchar(100) not null,
	classisdocumenttype integer not null,
	classtablename varchar(100)
);

create table cms_site (
	siteid integer primary key,
	sitename varchar(100) not null,
	sitedisplayname varchar(200) not null
);

create table cms_culture (
	cultureid integer primary key,
	culturename varchar(200) not null,
	culturecode varchar(10) not null
);

create table cms_siteculture (
	siteid integer not null,
	cultureid integer not null,
	primary key (siteid, cultureid)
);

create table cms_user (
	userid integer primary key,
	username varchar(100) not null,
	fullname varchar(200)
);

-- The document tree: one node a document, found by its alias path within its site.
create table cms_tree (
	nodeid integer primary key,
	nodealiaspath varchar(450) not null,
	nodename varchar(100) not null,
	nodeclassid integer not null,
	nodeparentid integer,
	nodesiteid integer not null,
	nodeowner integer
);

-- The culture versions of each node; documentforeignkeyvalue is the row of the coupled table.
create table cms_document (
	documentid integer primary key,
	documentname varchar(100) not null,
	documentculture varchar(10) not null,
	documentnodeid integer not null,
	documentforeignkeyvalue integer,
	documentcreatedbyuserid integer,
	documentmodifiedbyuserid integer,
	documentmodifiedwhen timestamp
);

create table cms_attachment (
	attachmentid integer primary key,
	attachmentguid uuid not null,
	attachmentname varchar(255) not null,
	attachmentextension varchar(50),
	attachmentmimetype varchar(100),
	attachmentsize integer not null,
	attachmentbinary bytea,
	attachmentdocumentid integer,
	attachmentlasthistoryid integer
);

create table cms_searchtask (
	searchtaskid integer primary key,
	searchtasktype varchar(100) not null,
	searchtaskobjecttype varchar(100),
	searchtaskfield varchar(200),
	searchtaskvalue varchar(600),
	searchtaskcreated timestamp
);

-- Coupled tables of the two document types.
create table cms_folder (
	folderid integer primary key,
	foldername varchar(100)
);

create table demo_product (
	productid integer primary key,
	productname varchar(200) not null,
	productprice numeric(10, 2),
	productdescription text,
	productimage uuid
);

insert into cms_class values
	(1, 'cms.root', 'Root', 0, null),
	(2, 'cms.folder', 'Folder', 1, 'cms_folder'),
	(3, 'demo.product', 'Product', 1, 'demo_product');

insert into cms_site values (1, 'DemoSite', 'Demo site');

insert into cms_culture values (1, 'English - United States', 'en-US'), (2, 'Czech - Czech Republic', 'cs-CZ');

insert into cms_siteculture values (1, 1), (1, 2);

insert into cms_user values (1, 'administrator', 'Global Administrator');

insert into cms_tree values
	(1, '/', 'Root', 1, null, 1, 1),
	(2, '/Products', 'Products', 2, 1, 1, 1);

insert into cms_folder values (1, 'Products');

insert into cms_document values
	(1, 'Root', 'en-US', 1, null, 1, 1, current_timestamp),
	(2, 'Products', 'en-US', 2, 1, 1, 1, current_timestamp);
