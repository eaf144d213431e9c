CREATE TABLE SYRITIA.dbo.Storage (
	scn nvarchar(10) NULL,
	cycleno nvarchar(10) NOT NULL,
	containerno nvarchar(17) NOT NULL,
	size nvarchar(2) NULL,
	contType nvarchar(4) NULL,
	contStatus nvarchar(3) NULL,
	Operator nvarchar(10) NULL,
	contAgent nvarchar(10) NULL,
	inMode nvarchar(10) NULL,
	DateIn datetime NULL,
	DateOut datetime NULL,
	Vouchered bit NULL,
	VoucherNo nvarchar(15) NULL,
	VoucherBy nvarchar(10) NULL,
	VoucherOn datetime NULL,
	VoucherPrinted bit NULL,
	VouPrintedOn datetime NULL,
	VouPrintedBy nvarchar(10) NULL,
	PRIMARY KEY (containerno, cycleno)
)
GO
CREATE TABLE SYRITIA.dbo.ImportHdr (
	SCN nvarchar(10) NOT NULL PRIMARY KEY,
	shipAgent nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.ExportHdr (
	SCN nvarchar(10) NOT NULL PRIMARY KEY,
	shipAgent nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.ImportItem (
	SCN nvarchar(10) NULL,
	containerno nvarchar(17) NULL,
	transhipment bit NULL,
	cylocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.ExportItem (
	SCN nvarchar(10) NULL,
	containerno nvarchar(17) NULL,
	transhipment bit NULL,
	cylocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.Inward (
	cycleno nvarchar(10) NULL,
	transmode nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.Outward (
	cycleno nvarchar(10) NULL,
	transmode nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.RunningNo (
	voucherNo int NULL
)
GO
CREATE TABLE SYRITIA.dbo.WIC (
	WicRefno nvarchar(15) NULL,
	refno nvarchar(15) NULL,
	scn nvarchar(10) NULL,
	shift nvarchar(5) NULL,
	mode nvarchar(1) NULL,
	dateIn datetime NULL,
	containerno nvarchar(17) NULL,
	size nvarchar(2) NULL,
	status nvarchar(3) NULL,
	transhipment bit NULL,
	loaded bit NULL,
	unloaded bit NULL,
	restowB bit NULL,
	restowV bit NULL,
	restowY bit NULL,
	voucherPrinted bit NULL
)
GO
CREATE TABLE SYRITIA.dbo.wicdishdr (
	scn nvarchar(10) NULL,
	refno nvarchar(15) NULL,
	craneno nvarchar(5) NULL
)
GO
CREATE TABLE SYRITIA.dbo.JobNo (
	Prefix nvarchar(10) NOT NULL,
	apply_date nvarchar(10) NOT NULL,
	Counter int NULL,
	PRIMARY KEY (Prefix, apply_date)
)
GO
CREATE TABLE SYRITIA.dbo.UserPass (
	userid nvarchar(10) NOT NULL PRIMARY KEY,
	username nvarchar(50) NULL,
	level int NULL
)
GO
CREATE TABLE SYRITIA.dbo.UserLog (
	userid nvarchar(10) NULL,
	date datetime NULL,
	module nvarchar(100) NULL,
	activity nvarchar(250) NULL
)
GO
